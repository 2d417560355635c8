// Stand-in for Sysinternals ProcDump, a Windows tool that cannot be had here. It takes the
// arguments that AppLib's MemoryDump passes, [-ma ]-o <name>.exe "<dump path>", and writes a
// text dump of that process: the kind of dump, its id and name, and its memory map from /proc.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace ProcDump
{
    class Program
    {
        [DllImport("libc", SetLastError = true)]
        static extern int readlink(string path, byte[] buffer, int size);

        static string ReadLink(string path)
        {
            byte[] buffer = new byte[4096];
            int length = readlink(path, buffer, buffer.Length);
            return length < 0 ? "" : Encoding.UTF8.GetString(buffer, 0, length);
        }

        static int Main(string[] args)
        {
            bool full = args.Contains("-ma");
            int o = Array.IndexOf(args, "-o");
            if (o < 0 || o + 2 >= args.Length)
            {
                Console.WriteLine("usage: procdump [-ma] -o <name>.exe <dump path>");
                return 1;
            }
            string fileName = args[o + 1];
            string dumpPath = args[o + 2];

            int pid = FindProcess(fileName);
            if (pid == 0)
            {
                Console.WriteLine("No process '{0}' is running.", fileName);
                return 1;
            }

            using (var writer = new StreamWriter(dumpPath))
            {
                writer.WriteLine("{0} dump of process {1} ({2})", full ? "Full" : "Mini", pid, fileName);
                writer.Write(File.ReadAllText("/proc/" + pid + "/maps"));
            }
            Console.WriteLine("Dump of process {0} written to '{1}'.", pid, dumpPath);
            return 0;
        }

        /// <summary>
        /// The first process other than this one whose command line names fileName, as Mono runs
        /// a program, or whose executable is fileName without ".exe"; 0 when there is none.
        /// </summary>
        static int FindProcess(string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            int self = Process.GetCurrentProcess().Id;
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid) || pid == self)
                    continue;
                try
                {
                    string[] cmdline = File.ReadAllText(dir + "/cmdline").Split('\0');
                    if (cmdline.Any(arg => Path.GetFileName(arg) == fileName)
                        || Path.GetFileName(ReadLink(dir + "/exe")) == name)
                        return pid;
                }
                catch (Exception)
                {
                    // The process ended or is not ours to read.
                }
            }
            return 0;
        }
    }
}
