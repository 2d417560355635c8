/*
 * Captures a memory dump of a running process by launching an external dump executable from the
 * directory of the executing assembly and waiting for it to exit. The result reports only whether
 * starting and waiting threw. Errors are logged and returned as false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using NLog;

namespace AppLib.Logging
{
    public class MemoryDump
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates a memory dump of the specified process.
        /// </summary>
        /// <param name="currentProcess"> the running process</param>
        /// <param name="dumpFilePath"> path to the saved dump</param>
        /// <returns> True if no exception was generated</returns>
        public static bool CreateMemDump(System.Diagnostics.Process currentProcess, string dumpFilePath, bool full)
        {
            logger.Debug("Create full:{0} mem dump of process {1} to file '{2}'.", full, currentProcess.ToString(), dumpFilePath);
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();

                // Builds "-ma " only when full, then "-o", the process name with ".exe" and the
                // quoted target. For example, full=true, process App and path d.dmp give: -ma -o
                // App.exe "d.dmp". The quotes keep a path with spaces as one argument.
                processStartInfo.Arguments = (full ? "-ma " : "") + "-o " + currentProcess.ProcessName + ".exe " + "\"" + dumpFilePath + "\"";
                processStartInfo.FileName =
                             System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\procdump.exe";
                processStartInfo.CreateNoWindow = true;

                Process process = Process.Start(processStartInfo);
                // Blocks the caller until the external tool ends, so the tool has finished by the
                // time true is returned.
                process.WaitForExit();
                process.Dispose();

                return true;
            }
            catch(Exception ex)
            {
                // Any failure, such as a missing executable, is logged with the full exception
                // text and turned into false instead of propagating.
                logger.Error("Create full:{0} mem dump of process {1} to file '{2}' caused error '{3}'", full, currentProcess.ToString(), dumpFilePath, ex.ToString());
                return false;
            }
        }
    }
}
