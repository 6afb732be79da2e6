// Runs the central server stand-in for a test; shared by the Agent, UA, PI and DataReference tests (each compiles this
// file as a linked item).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Telneria.Tests.Shared
{
    /// <summary>
    /// Runs stubs/TelneriaServer (built beside the test project) as a process on a free localhost port, with its own agent
    /// data folder holding the agent key it wrote; the folder goes when it is disposed.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The dotnet process that runs the server dll. Both of its output streams go into the
        /// builder below.
        /// </summary>
        private readonly Process process;
        /// <summary>
        /// Appended to from the process's event threads and read by the Output getter, so every
        /// access locks on it.
        /// </summary>
        private readonly StringBuilder output = new StringBuilder();

        /// <param name="options">Further command line options of the stand-in.</param>
        public StandIn(string options = "--poolSize=2")
        {
            // The folder and port are made before the process because the command line carries
            // both.
            DataFolder = TempFolder();
            Port = FreePort();
            Url = "http://localhost:" + Port;
            process = new Process
            {
                StartInfo = new ProcessStartInfo("dotnet", $"\"{ServerDll()}\" --url={Url}/ --data=\"{DataFolder}\"" + (options.Length > 0 ? " " + options : ""))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
            };
            // e.Data is null when a stream closes; AppendLine then adds an empty line.
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.Start();
            // The asynchronous reads can only begin after Start. Draining both pipes keeps a
            // chatty server from blocking on a full buffer.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // The constructor blocks until open-ping returns JSON, for up to 60 seconds, and
            // throws if the process exits first.
            WaitFor(() => Get("/api/system/open-ping") != null, TimeSpan.FromSeconds(60), "the stand-in to start");
        }

        public int Port { get; }
        public string Url { get; }
        public string DataFolder { get; }

        public string Output
        {
            get { lock (output) return output.ToString(); }
        }

        public JToken Get(string path)
        {
            return Call("GET", path);
        }

        public JToken Post(string path)
        {
            return Call("POST", path);
        }

        /// <summary>
        /// Logs in with the agent key the stand-in wrote, as any REST client of the server does, and returns the token.
        /// </summary>
        public string Login()
        {
            // The key file must hold the username on its first line and the password on its
            // second; fewer lines make the indexing throw.
            var lines = File.ReadAllLines(Path.Combine(DataFolder, "keys", "agent.key"));
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Unlike Call, a failed login is not caught here: a WebException reaches the test.
                client.UploadString(Url + "/api/auth/login", "POST",
                    new JObject { ["username"] = lines[0], ["password"] = lines[1], ["authProviderClass"] = "Auth", ["authProviderId"] = "Telneria" }.ToString());
                // Null when the response has no x-sq-auth header.
                return client.ResponseHeaders["x-sq-auth"];
            }
        }

        /// <summary>
        /// Any WebException, such as a refused connection or an error status, becomes null, which
        /// WaitFor conditions read as not yet ready. A body that is not JSON makes JToken.Parse
        /// throw instead.
        /// </summary>
        public JToken Call(string method, string path, string token = null)
        {
            try
            {
                using (var client = new WebClient())
                {
                    if (token != null)
                    {
                        client.Headers["x-sq-auth"] = token;
                    }
                    // Methods other than GET send an empty body.
                    var text = method == "GET" ? client.DownloadString(Url + path) : client.UploadString(Url + path, method, "");
                    return JToken.Parse(text);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }

        public void WaitFor(Func<bool> condition, TimeSpan timeout, string what)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (stopwatch.Elapsed > timeout)
                {
                    throw new TimeoutException("Timed out waiting for " + what + ". Stand-in output:\n" + Output);
                }
                if (process.HasExited)
                {
                    throw new InvalidOperationException("The stand-in exited. Its output:\n" + Output);
                }
                Thread.Sleep(200);
            }
        }

        public void Dispose()
        {
            try
            {
                // The InvalidOperationException caught below covers a process that ends between
                // this check and Kill.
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
            try
            {
                // Recursive delete; only IOException is swallowed, so a folder still in use is
                // left behind without failing the test.
                Directory.Delete(DataFolder, true);
            }
            catch (IOException)
            {
            }
        }

        public static string TempFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), typeof(StandIn).Assembly.GetName().Name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The stand-in's build output, found from this test assembly's folder up to the repository root.
        /// </summary>
        private static string ServerDll()
        {
            // Walks up from the test binaries, one parent at a time, until a folder holds
            // stubs/TelneriaServer.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "TelneriaServer")))
            {
                dir = dir.Parent;
            }
            if (dir == null)
            {
                throw new FileNotFoundException("stubs/TelneriaServer not found above " + AppDomain.CurrentDomain.BaseDirectory);
            }
            var bin = new DirectoryInfo(Path.Combine(dir.FullName, "stubs", "TelneriaServer", "bin"));
            // Takes the most recently written TelneriaServer.dll anywhere under bin, so whichever
            // configuration or framework was built last is the one run.
            var dll = bin.Exists ? bin.GetFiles("TelneriaServer.dll", SearchOption.AllDirectories).OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault() : null;
            if (dll == null)
            {
                throw new FileNotFoundException("Build stubs/TelneriaServer first: no TelneriaServer.dll under " + bin.FullName);
            }
            return dll.FullName;
        }
    }
}
