/*
 * Runs AppLib end to end as a console program: it updates and saves the settings, adds a device to
 * the TCP connection tree, packs the command-line files into a zip, dumps its own memory and then
 * runs a dispatcher timer for three ticks. All output files go to the one per-user configuration
 * folder read at the start. Each step prints a numbered line. Main returns only after the timer
 * handler ends the dispatcher frame.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using AppLib.Connect;
using AppLib.Logging;
using AppLib.Settings;
using AppLib.Timers;
using pclibCS;
using pclibCS.Connect;

namespace Example
{
    /// <summary>
    /// Uses AppLib as a program would: settings, the connect file, zipping the files given
    /// on the command line, a memory dump of itself and a dispatcher timer.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string folder = CommonSettings.ProgramConfigCompanyAndProductAndAppPath;

            AppLibSettings settings = AppConfigProvider<AppLibSettings>.GetConfigData;
            // The history change is made before SaveConfigData so that the save writes it.
            settings.AddNewHistoryItem(settings.Address);
            AppConfigProvider<AppLibSettings>.SaveConfigData();
            Console.WriteLine("1. Settings {0}: {1} history items", Path.Combine(folder, "AppConfig.config"), settings.AddressHistory.Count);

            // The tests show that Dispose writes the file back only after a load, so loading first
            // lets the added device be saved when the using block ends.
            using (var repository = new ConnectRepository(Path.Combine(folder, "Connect.config")))
            {
                repository.LoadFromCurrentFile();
                ConnectTcp tcp = repository.Connect.Tcp;
                // The counter is incremented before GetUniqueName sees it, and taken numbers are
                // skipped: with Device 1 and Device 2 present, a start of 1 gives Device 3.
                tcp.Items.Add(new TcpHiearchicalItem() { Name = tcp.GetUniqueName(tcp.Items, "Device", ++tcp.DeviceNameCounter) });
                Console.WriteLine("2. Connect tree: {0}", string.Join(", ", tcp.Items.Select(x => x.Name)));
            }

            string zip = Path.Combine(folder, "logs.zip");
            Console.WriteLine("3. Pack {0} files to {1}: {2}", args.Length, zip, Zip.Pack(zip, args, true));

            string dump = Path.Combine(folder, "Example.dmp");
            Console.WriteLine("4. Memory dump to {0}: {1}", dump, MemoryDump.CreateMemDump(Process.GetCurrentProcess(), dump, true));

            var frame = new DispatcherFrame();
            ILnTimer timer = new WpfTimerFactory().Create();
            int ticks = 0;
            timer.MsInterval = 200;
            timer.Run += () =>
            {
                Console.WriteLine("5. Timer tick {0}", ++ticks);
                if (ticks == 3)
                {
                    timer.Stop();
                    frame.Continue = false;
                }
            };
            timer.Start();
            // PushFrame runs a nested message loop on this thread until the Run handler sets
            // Continue to false. Without it Main would return before any tick.
            Dispatcher.PushFrame(frame);
        }
    }
}
