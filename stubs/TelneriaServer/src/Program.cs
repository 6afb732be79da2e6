// Stands in for the central Telneria server that Link agents log in to: a console program serving the REST API under
// /api and the websocket /agent-link on http://localhost:34216, with a few control calls under /_standin (status, logs,
// items, expiring the tokens, changing the websocket pool size, sending a connection an index or an add-on calculation
// request). It writes the agent key into the agent's data folder, as a local server does.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace TelneriaServer
{
    public static class Log
    {
        public static void Info(string format, params object[] args)
        {
            var text = args.Length == 0 ? format : string.Format(format, args);
            lock (typeof(Log))
            {
                Console.WriteLine("{0:HH:mm:ss.fff} {1}", DateTime.Now, text);
            }
        }
    }

    public class Program
    {
        const string Usage = @"TelneriaServer [--url=http://localhost:34216/] [--data=<agent data folder>] [--agentKey=<key file>] [--poolSize=1]
  --url       address to listen on (env TELNERIA_SERVER_URL)
  --data      agent data folder: the agent key is written to <data>/keys/agent.key (env TELNERIA_SERVER_DATA)
  --agentKey  an existing two-line agent key file to accept instead (env TELNERIA_SERVER_AGENT_KEY)
  --poolSize  websockets each agent keeps open (env TELNERIA_SERVER_POOL_SIZE)";

        public static int Main(string[] args)
        {
            string url = Environment.GetEnvironmentVariable("TELNERIA_SERVER_URL") ?? "http://localhost:34216/";
            string data = Environment.GetEnvironmentVariable("TELNERIA_SERVER_DATA");
            string keyFile = Environment.GetEnvironmentVariable("TELNERIA_SERVER_AGENT_KEY");
            string pool = Environment.GetEnvironmentVariable("TELNERIA_SERVER_POOL_SIZE") ?? "1";
            foreach (var arg in args)
            {
                var parts = arg.TrimStart('-').Split(new[] { '=' }, 2);
                string value = parts.Length > 1 ? parts[1] : null;
                switch (parts[0])
                {
                    case "url": url = value; break;
                    case "data": data = value; break;
                    case "agentKey": keyFile = value; break;
                    case "poolSize": pool = value; break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 1;
                }
            }

            var server = new Server(url, AgentKey(data, keyFile), int.Parse(pool));
            server.Start();
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.Wait();
            server.Stop();
            return 0;
        }

        /// <summary>
        /// Reads the agent key from the given file, or from &lt;data&gt;/keys/agent.key when it holds two lines; otherwise
        /// makes a new key and writes it there.
        /// </summary>
        public static (string User, string Secret) AgentKey(string dataFolder, string keyFile)
        {
            string path = keyFile ?? (dataFolder == null ? null : Path.Combine(dataFolder, "keys", "agent.key"));
            if (path == null)
            {
                throw new ArgumentException("Give --data (the agent's data folder) or --agentKey (its key file)");
            }
            if (File.Exists(path))
            {
                var lines = File.ReadAllLines(path, Encoding.UTF8);
                if (lines.Length == 2)
                {
                    Log.Info("Agent key read from {0}", path);
                    return (lines[0], lines[1]);
                }
            }
            if (keyFile != null)
            {
                throw new ArgumentException("The agent key file " + keyFile + " must hold exactly two lines");
            }
            string secret = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "agent_api_key\n" + secret + "\n", new UTF8Encoding(false));
            Log.Info("Agent key written to {0}", path);
            return ("agent_api_key", secret);
        }
    }

    public class Server
    {
        HttpListener listener = new HttpListener();
        public readonly Store Store = new Store();
        public readonly AgentLinks Links;
        public readonly RestApi Rest;
        readonly string url;

        public Server(string url, (string User, string Secret) key, int poolSize)
        {
            this.url = url.EndsWith("/") ? url : url + "/";
            Links = new AgentLinks(Store);
            Rest = new RestApi(Store, Links, key.User, key.Secret, poolSize);
            listener.Prefixes.Add(this.url);
        }

        public void Start()
        {
            // A connection already knocking while the listener starts (an agent retrying its login) can reach it before
            // it is ready: it throws ArgumentNullException and leaves its socket open on the port. Once that socket is
            // collected (which closes it), a new listener is started.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    listener.Start();
                    break;
                }
                catch (ArgumentNullException e) when (attempt < 10)
                {
                    Log.Info("Listener start failed ({0}); starting again", e.Message);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    listener = new HttpListener();
                    listener.Prefixes.Add(url);
                }
            }
            Log.Info("Telneria server stand-in listening on {0} (REST {0}api, websocket {1}agent-link)", url, "ws" + url.Substring(4));
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            try { listener.Stop(); } catch (ObjectDisposedException) { }
        }

        async Task AcceptLoop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        async Task Handle(HttpListenerContext context)
        {
            try
            {
                var path = context.Request.Url.AbsolutePath;
                if (context.Request.HttpMethod is "POST" or "PUT" && context.Request.Headers["Content-Length"] == null && !context.Request.HasEntityBody)
                {
                    // The listener itself has answered 411 (no length, no chunked body) and closed the response: not run.
                    Log.Info("{0} {1} -> 411 from the listener: send a body, an empty one will do (curl -d '')", context.Request.HttpMethod, path);
                    return;
                }
                if (path == "/agent-link")
                {
                    await Links.Accept(context, Rest);
                }
                else if (path.StartsWith("/_standin/"))
                {
                    await Control(context, path.Substring("/_standin/".Length));
                }
                else if (!await Rest.TryHandle(context))
                {
                    Log.Info("{0} {1} -> 404 (not served by the stand-in)", context.Request.HttpMethod, path);
                    await RestApi.Reply(context, 404, new JsonObject { ["statusMessage"] = "Not found: " + path });
                }
            }
            catch (Exception e)
            {
                Log.Info("Request failed: {0}", e);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Calls for whoever runs the stand-in: what the agents reported, their streamed logs, the stored items, expiring
        /// every token (the agents get 401 and log in again), and sending a connection an index request or an add-on
        /// calculation request (the JSON body described at AgentLinks.RequestCalculation).
        /// </summary>
        async Task Control(HttpListenerContext context, string what)
        {
            var q = context.Request.QueryString;
            switch (what)
            {
                case "status":
                    var status = Links.Status();
                    status["logins"] = Rest.Logins;
                    await RestApi.Reply(context, 200, status);
                    break;
                case "logs":
                    await RestApi.Reply(context, 200, Links.Logs(int.TryParse(q["after"], out var after) ? after : 0));
                    break;
                case "items":
                    await RestApi.Reply(context, 200, new JsonArray(Store.All().Select(i => (JsonNode) i.ToJson(true)).ToArray()));
                    break;
                case "expire-tokens":
                    int count = Rest.ExpireTokens();
                    Log.Info("{0} token(s) expired", count);
                    await RestApi.Reply(context, 200, new JsonObject { ["expired"] = count });
                    break;
                case "pool-size":
                    Rest.PoolSize = int.Parse(q["size"] ?? "1");
                    Log.Info("Websocket pool size set to {0}", Rest.PoolSize);
                    await RestApi.Reply(context, 200, new JsonObject { ["poolSize"] = Rest.PoolSize });
                    break;
                case "index":
                    var answer = await Links.RequestIndex(q["connection"], q["mode"] ?? "FULL");
                    await RestApi.Reply(context, 200, answer);
                    break;
                case "calculate":
                    JsonNode body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        var text = await reader.ReadToEndAsync();
                        body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
                    }
                    try
                    {
                        await RestApi.Reply(context, 200, await Links.RequestCalculation(q["connection"], body as JsonObject));
                    }
                    catch (HttpError e)
                    {
                        await RestApi.Reply(context, e.Status, new JsonObject { ["statusMessage"] = e.Message });
                    }
                    break;
                default:
                    await RestApi.Reply(context, 404, new JsonObject { ["statusMessage"] = "Control calls: status, logs?after=N, items, expire-tokens, pool-size?size=N, index?connection=X&mode=FULL|INCREMENTAL, calculate?connection=X (JSON body)" });
                    break;
            }
        }
    }
}
