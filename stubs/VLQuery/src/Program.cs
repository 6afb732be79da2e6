// Stand-in for the ValveLink VLQuery server program (an outside .NET exe that the 020 connector starts and queries).
// It takes the real server's arguments (type=solo root="..." port=N sdf="..." timezone="..."; "timezones" lists the
// time zones), loads the valve tree and the recorded series from a data file (VLQUERY_DATA, else data/valvelink.json
// beside this exe), prints its ready line ("Press any key ..."), answers the query API on http://localhost:<port>/
// and stops on the first line (or end) of its standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VLQuery
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = ParseArguments(args);
            if (options.ContainsKey("timezones"))
            {
                foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
                    Console.WriteLine(zone.Id);
                return 0;
            }

            if (!options.TryGetValue("port", out var portText) || !int.TryParse(portText, out var port))
            {
                Console.Error.WriteLine("Missing or invalid port= argument");
                return 1;
            }

            string rootName = options.TryGetValue("root", out var r) && r.Length > 0 ? r : "ValveLink";
            var dataPath = Environment.GetEnvironmentVariable("VLQUERY_DATA");
            if (string.IsNullOrEmpty(dataPath))
                dataPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "data", "valvelink.json");

            Store store;
            try
            {
                store = Store.Load(dataPath, rootName);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Cannot open the ValveLink database {dataPath}: {ex.Message}");
                return 3;
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"Cannot listen on port {port}: {ex.Message}");
                return 2;
            }

            var api = new Api(store);
            var serving = new Thread(() => Serve(listener, api)) { IsBackground = true };
            serving.Start();

            Console.WriteLine($"VLQuery server ({options.GetValueOrDefault("type")}) for root \"{rootName}\" on port {port}, " +
                              $"sdf \"{options.GetValueOrDefault("sdf")}\", timezone \"{options.GetValueOrDefault("timezone")}\"");
            Console.WriteLine("Press any key to stop the server");
            Console.Out.Flush();

            Console.In.ReadLine();
            listener.Stop();
            Console.WriteLine("Server stopped");
            return 0;
        }

        static string GetValueOrDefault(this Dictionary<string, string> options, string key)
        {
            return options.TryGetValue(key, out var value) ? value : "";
        }

        /// <summary>name=value pairs (the process arguments have their quotes already removed); a bare word has an empty value.</summary>
        static Dictionary<string, string> ParseArguments(string[] args)
        {
            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var arg in args)
            {
                var eq = arg.IndexOf('=');
                if (eq < 0) options[arg] = "";
                else options[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }
            return options;
        }

        static void Serve(HttpListener listener, Api api)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => api.Handle(context));
            }
        }
    }

    /// <summary>The HTTP query API: server version and status, the index pages and the recorded data of one tag.</summary>
    class Api
    {
        readonly Store store;
        readonly DateTime upSince = DateTime.UtcNow;
        int numQueries;

        public Api(Store store)
        {
            this.store = store;
        }

        public void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            object answer;
            try
            {
                Interlocked.Increment(ref numQueries);
                var path = request.Url.AbsolutePath.TrimEnd('/');
                var query = request.QueryString;
                if (request.HttpMethod != "GET")
                {
                    status = 405;
                    answer = new { Error = "Only GET is served" };
                }
                else if (path == "/api/v1/server/version")
                {
                    answer = new
                    {
                        Server = VersionOf(Assembly.GetExecutingAssembly().GetName().Version),
                        VLDAL = store.Version,
                        API = new { Major = 1, Minor = 0, Build = 0 }
                    };
                }
                else if (path == "/api/v1/server/status")
                {
                    answer = new
                    {
                        IsConnectedToDb = true,
                        UpSince = upSince,
                        NumQueries = numQueries,
                        NumSignals = store.Signals.Count,
                        NumAssets = store.Assets.Count,
                        NumRelationships = store.Assets.Count
                    };
                }
                else if (path.StartsWith("/api/v1/query/index/"))
                {
                    var type = path.Substring("/api/v1/query/index/".Length);
                    int offset = ParseInt(query["offset"], 0);
                    int limit = ParseInt(query["limit"], int.MaxValue);
                    answer = Index(type, offset, limit);
                    if (answer == null)
                    {
                        status = 404;
                        answer = new { Error = $"Unknown index type {type}" };
                    }
                }
                else if (path == "/api/v1/query/data")
                {
                    answer = Data(query["tag"], ParseTime(query["start"]), ParseTime(query["end"]),
                        ParseInt(query["limit"], int.MaxValue), out status);
                }
                else
                {
                    status = 404;
                    answer = new { Error = $"No such path {path}" };
                }
            }
            catch (FormatException ex)
            {
                status = 400;
                answer = new { Error = ex.Message };
            }

            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        static object VersionOf(Version v) => new { Major = v.Major, Minor = v.Minor, Build = v.Build };

        /// <summary>One page of the index: roots, assets, the asset-to-asset links or the signals, under the name of its list.</summary>
        object Index(string type, int offset, int limit)
        {
            IEnumerable<T> Page<T>(IEnumerable<T> items) => items.Skip(offset).Take(limit);
            switch (type)
            {
                case "roots":
                    return new { roots = Page(new[] { new { UniqueId = store.RootId, Name = store.RootName, Description = "ValveLink database" } }) };
                case "assets":
                    return new { assets = Page(store.Assets.Select(a => new { a.UniqueId, a.Name, a.Description })) };
                case "relationships_assets_only":
                    return new { relationships = Page(store.Assets.Select(a => new { ChildUniqueId = a.UniqueId, ParentUniqueId = a.Parent ?? store.RootId })) };
                case "signals":
                    return new
                    {
                        signals = Page(store.Signals.Select(s => new
                        {
                            s.UniqueId,
                            s.Name,
                            s.Description,
                            s.UnitOfMeasure,
                            RecommendedInterpolationMethod = s.Interpolation,
                            RecommendedMaximumInterpolation = s.MaximumInterpolation,
                            Properties = new[] { new { Name = "Path", Value = (object)s.Asset } }
                                .Concat(s.Properties.Select(p => new { Name = p.Key, Value = (object)p.Value }))
                        }))
                    };
                default:
                    return null;
            }
        }

        /// <summary>The samples of a tag with start &lt;= time &lt;= end, oldest first, at most limit of them.</summary>
        object Data(string tag, long start, long end, int limit, out int status)
        {
            var signal = store.Signals.FirstOrDefault(s => s.UniqueId == tag);
            if (signal == null)
            {
                status = 404;
                return new { Error = $"Unknown tag {tag}" };
            }
            status = 200;
            return signal.Samples.Where(p => p.Key >= start && p.Key <= end).Take(limit)
                .Select(p => new { nsSinceEpoch = p.Key, value = p.Value }).ToArray();
        }

        static int ParseInt(string text, int fallback)
        {
            if (string.IsNullOrEmpty(text)) return fallback;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) || value < 0)
                throw new FormatException($"Not a count: {text}");
            return value;
        }

        /// <summary>An ISO time; one without an offset is taken as UTC.</summary>
        static long ParseTime(string text)
        {
            if (string.IsNullOrEmpty(text)) throw new FormatException("Missing start or end");
            var time = DateTime.Parse(text, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            return Store.ToNanos(time);
        }
    }

    /// <summary>The valve tree and recorded series read from the data file.</summary>
    class Store
    {
        public string RootId;
        public string RootName;
        public object Version;
        public List<Asset> Assets;
        public List<Signal> Signals;

        public class Asset
        {
            public string UniqueId, Name, Description, Parent;
        }

        public class Signal
        {
            public string UniqueId, Name, Description, UnitOfMeasure, Interpolation, MaximumInterpolation, Asset;
            public Dictionary<string, object> Properties = new Dictionary<string, object>();
            public List<KeyValuePair<long, object>> Samples = new List<KeyValuePair<long, object>>();
        }

        public static Store Load(string path, string rootName)
        {
            var json = JObject.Parse(File.ReadAllText(path));
            var store = new Store
            {
                RootId = (string)json["RootId"] ?? "ROOT",
                RootName = rootName,
                Version = json["Version"] ?? new JObject { ["Major"] = 0, ["Minor"] = 0, ["Build"] = 0 },
                Assets = (json["Assets"] ?? new JArray()).ToObject<List<Asset>>(),
                Signals = new List<Signal>()
            };
            foreach (var s in json["Signals"] ?? new JArray())
            {
                var signal = s.ToObject<Signal>();
                signal.Properties = s["Properties"]?.ToObject<Dictionary<string, object>>() ?? new Dictionary<string, object>();
                signal.Samples = (s["Samples"] ?? new JArray())
                    .Select(p => new KeyValuePair<long, object>(ToNanos(ReadTime(p[0])), ((JValue)p[1]).Value))
                    .OrderBy(p => p.Key).ToList();
                store.Signals.Add(signal);
            }
            return store;
        }

        static DateTime ReadTime(JToken token)
        {
            if (token.Type == JTokenType.Date) return ((DateTime)token).ToUniversalTime();
            return DateTime.Parse((string)token, CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        public static long ToNanos(DateTime utc)
        {
            return (utc.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) * 100;
        }
    }
}
