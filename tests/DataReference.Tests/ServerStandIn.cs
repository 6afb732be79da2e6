using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Telneria.Link.DataReference.AF.Tests
{
    /// <summary>
    /// Runs stubs/TelneriaServer (built beside this project) as a process on a free localhost port; its agent key
    /// (user and secret) is what the data reference logs in with.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public ServerStandIn()
        {
            var data = Path.Combine(Path.GetTempPath(), "dataref-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = new Process
            {
                StartInfo = new ProcessStartInfo("dotnet", $"\"{ServerDll()}\" --url=http://localhost:{Port}/ --data=\"{data}\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
            };
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            var keyFile = Path.Combine(data, "keys", "agent.key");
            var watch = Stopwatch.StartNew();
            while (!Answers() || !File.Exists(keyFile))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(60) || process.HasExited)
                    throw new InvalidOperationException("The server stand-in did not start. Its output:\n" + output);
                Thread.Sleep(200);
            }
            var key = File.ReadAllLines(keyFile);
            User = key[0];
            Secret = key[1];
        }

        public int Port { get; }
        public string User { get; }
        public string Secret { get; }

        private bool Answers()
        {
            try
            {
                using (var client = new WebClient())
                    client.DownloadString($"http://localhost:{Port}/api/system/open-ping");
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            process.Dispose();
        }

        private static string ServerDll()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "TelneriaServer")))
                dir = dir.Parent;
            if (dir == null)
                throw new FileNotFoundException("stubs/TelneriaServer not found above " + AppDomain.CurrentDomain.BaseDirectory);
            var bin = new DirectoryInfo(Path.Combine(dir.FullName, "stubs", "TelneriaServer", "bin"));
            var dll = bin.Exists ? bin.GetFiles("TelneriaServer.dll", SearchOption.AllDirectories).OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
            if (dll == null)
                throw new FileNotFoundException("Build stubs/TelneriaServer first: no TelneriaServer.dll under " + bin.FullName);
            return dll.FullName;
        }
    }
}
