// Stand-in for the plant Data Access Service: console entry point. Data file: --data or DAS_SERVER_DATA (default
// data/das.json beside the exe); ports: --http-port / DAS_SERVER_HTTP_PORT (34371), --tcp-port / DAS_SERVER_TCP_PORT
// (34373, 0 for none; the time-series service takes the next port). Options as "--data <file>" or "--data=<file>".
// The OData service shares the HTTP port.
using System;
using System.IO;
using System.Threading;

namespace DasServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string Setting(string option, string variable, string otherwise)
            {
                var given = Array.Find(args, a => a.StartsWith(option + "="));
                if (given != null) return given.Substring(option.Length + 1);
                var index = Array.IndexOf(args, option);
                if (index >= 0 && index + 1 < args.Length) return args[index + 1];
                return Environment.GetEnvironmentVariable(variable) ?? otherwise;
            }

            var dataFile = Setting("--data", "DAS_SERVER_DATA", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "das.json"));
            var httpPort = int.Parse(Setting("--http-port", "DAS_SERVER_HTTP_PORT", "34371"));
            var tcpPort = int.Parse(Setting("--tcp-port", "DAS_SERVER_TCP_PORT", "34373"));

            using (var host = DasHost.Start(dataFile, httpPort, tcpPort))
            {
                Console.WriteLine("DAS stand-in serving " + dataFile);
                Console.WriteLine("  locator " + host.LocatorHttpUrl + (host.LocatorTcpUrl != null ? " and " + host.LocatorTcpUrl : ""));
                Console.WriteLine("  OData   " + host.ODataUrl);
                Console.WriteLine("Press Ctrl+C to stop");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
