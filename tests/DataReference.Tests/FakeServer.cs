using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Telneria.Link.DataReference.AF.Tests
{
    /// <summary>
    /// A loopback HTTP server answering the REST calls 018 makes (login, licence, ping, items and their search,
    /// dependencies and swaps, asset trees, workbooks, signal samples, formula runs over a signal or a condition), over
    /// the items of data/server.json. Its licence answer refuses, as the server stand-in's does.
    /// </summary>
    public sealed class FakeServer : IDisposable
    {
        private class Item
        {
            public JObject Data;
            public List<(DateTime Key, double? Value)> Samples = new List<(DateTime, double?)>();
            public List<(DateTime Start, DateTime? End)> Capsules = new List<(DateTime, DateTime?)>();
            public string Id => (string)Data["id"];
            public string Name => (string)Data["name"];
            public string Type => (string)Data["type"];
            public bool Step => (string)Data["interpolationMethod"] == "step";
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly JObject data;
        private readonly Dictionary<string, Item> items = new Dictionary<string, Item>();
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Thread thread;

        public FakeServer(string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            foreach (JObject i in data["items"])
            {
                var item = new Item { Data = i };
                foreach (JArray s in (JArray)i["samples"] ?? new JArray())
                    item.Samples.Add((Time(s[0]), (double?)s[1]));
                foreach (JArray c in (JArray)i["capsules"] ?? new JArray())
                    item.Capsules.Add((Time(c[0]), c[1].Type == JTokenType.Null ? (DateTime?)null : Time(c[1])));
                items[item.Id] = item;
            }
            Port = FreePort();
            listener.Prefixes.Add("http://localhost:" + Port + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public int Port { get; }
        public string User => (string)data["user"];
        public string Password => (string)data["password"];
        public int Logins;
        public readonly List<string> Requests = new List<string>();

        /// <summary>Drops every token handed out, as a server restart does.</summary>
        public void ExpireTokens()
        {
            lock (items)
                tokens.Clear();
        }

        /// <summary>Adds a sample to a signal, as new data arriving at the server.</summary>
        public void AddSample(string id, DateTime key, double value)
        {
            lock (items)
                items[id].Samples.Add((key, value));
        }

        private static DateTime Time(JToken t) =>
            t.Type == JTokenType.Date ? ((DateTime)t).ToUniversalTime() : DateTime.Parse((string)t, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);

        private static string Iso(DateTime t) => t.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);

        private void Serve()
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
                int status = 200;
                JToken body;
                try
                {
                    lock (items)
                        body = Answer(context);
                }
                catch (HttpError e)
                {
                    status = e.Status;
                    body = new JObject { ["statusMessage"] = e.Message };
                }
                var bytes = Encoding.UTF8.GetBytes(body.ToString());
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/vnd.telneria.v1+json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private class HttpError : Exception
        {
            public readonly int Status;
            public HttpError(int status, string message) : base(message) { Status = status; }
        }

        private JToken Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            var q = request.QueryString;
            lock (Requests)
                Requests.Add(request.HttpMethod + " " + path);
            if (request.HttpMethod == "POST" && path == "/api/auth/login")
            {
                var login = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                if ((string)login["username"] != User || (string)login["password"] != Password)
                    throw new HttpError(401, "Login failed");
                var token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                Interlocked.Increment(ref Logins);
                context.Response.Headers["x-sq-auth"] = token;
                return new JObject { ["id"] = "U1", ["name"] = User };
            }
            if (!tokens.Contains(request.Headers["x-sq-auth"] ?? ""))
                throw new HttpError(401, "Not logged in");

            Match m;
            if (path == "/api/system/license")
                return new JObject { ["additionalFeatures"] = new JArray() };
            if (path == "/api/system/ping")
                return new JObject();
            if (path == "/api/items")
                return Search(q.GetValues("filters") ?? new string[0], q.GetValues("types") ?? new string[0], Int(q["offset"], 0), Int(q["limit"], 40));
            if ((m = Regex.Match(path, "^/api/(?:items|signals)/([^/]+)$")).Success)
            {
                var item = Find(m.Groups[1].Value);
                return new JObject
                {
                    ["id"] = item.Id, ["name"] = item.Name, ["type"] = item.Type, ["scopedTo"] = item.Data["scopedTo"],
                    ["interpolationMethod"] = item.Data["interpolationMethod"],
                };
            }
            if ((m = Regex.Match(path, "^/api/items/([^/]+)/dependencies$")).Success)
            {
                var item = Find(m.Groups[1].Value);
                var ancestors = new JArray(((JArray)item.Data["dependsOn"] ?? new JArray()).Select(a => new JObject { ["id"] = a, ["name"] = AssetName((string)a) }));
                return new JObject { ["dependencies"] = new JArray(new JObject { ["ancestors"] = ancestors }) };
            }
            if (request.HttpMethod == "POST" && (m = Regex.Match(path, "^/api/items/([^/]+)/swap$")).Success)
            {
                var item = Find(m.Groups[1].Value);
                var swaps = JArray.Parse(new StreamReader(request.InputStream).ReadToEnd());
                var id = item.Id;
                foreach (JObject s in swaps)
                {
                    var depends = ((JArray)item.Data["dependsOn"] ?? new JArray()).Select(a => (string)a).ToList();
                    var swapIn = (string)item.Data["swaps"]?[(string)s["swapIn"]];
                    if (!depends.Contains((string)s["swapOut"]) || swapIn == null)
                        throw new HttpError(400, "Cannot swap " + s["swapOut"] + " for " + s["swapIn"] + " in " + item.Id);
                    id = swapIn;
                }
                return new JObject { ["id"] = id, ["name"] = Find(id).Name };
            }
            if (path == "/api/trees/assets")
                return Tree((JArray)data["assets"], 0, 1000);
            if ((m = Regex.Match(path, "^/api/trees/assets/([^/]+)$")).Success)
                return Tree((JArray)Asset(m.Groups[1].Value)?["children"] ?? throw new HttpError(404, "No asset"), Int(q["offset"], 0), Int(q["limit"], 40));
            if ((m = Regex.Match(path, "^/api/workbooks/([^/]+)$")).Success)
            {
                var wb = data["workbooks"].FirstOrDefault(w => (string)w["id"] == m.Groups[1].Value) ?? throw new HttpError(404, "No workbook");
                return new JObject { ["name"] = wb["name"], ["owner"] = new JObject { ["name"] = wb["owner"] } };
            }
            if ((m = Regex.Match(path, "^/api/signals/([^/]+)/sample/([^/]+)$")).Success)
                return new JObject { ["sample"] = Sample(Find(m.Groups[1].Value), Time(Uri.UnescapeDataString(m.Groups[2].Value)), q["lookup"]) };
            if ((m = Regex.Match(path, "^/api/signals/([^/]+)/samples$")).Success)
                return Samples(Find(m.Groups[1].Value), Time(q["start"]), Time(q["end"]), q["period"], q["boundaryValues"], Int(q["offset"], 0), Int(q["limit"], 1000));
            if (path == "/api/formulas/run")
                return Formula(q["formula"], q.GetValues("parameters"), Time(q["start"]), Time(q["end"]), Int(q["offset"], 0), Int(q["limit"], 1000));
            throw new HttpError(404, "No route " + request.HttpMethod + " " + path);
        }

        private static int Int(string s, int otherwise) => int.TryParse(s, out var i) ? i : otherwise;

        private Item Find(string id) =>
            items.TryGetValue(id, out var item) ? item : throw new HttpError(404, "The item with ID '" + id + "' could not be found");

        private JToken Asset(string id)
        {
            IEnumerable<JToken> all(JToken list) => list.SelectMany(a => new[] { a }.Concat(all(a["children"] ?? new JArray())));
            return all(data["assets"]).FirstOrDefault(a => (string)a["id"] == id);
        }

        private string AssetName(string id) => (string)Asset(id)?["name"];

        private JObject Search(string[] filters, string[] types, int offset, int limit)
        {
            IEnumerable<Item> found = items.Values;
            if (types.Length > 0) found = found.Where(i => types.Contains(i.Type));
            foreach (var f in filters.Where(f => f.StartsWith("name~=")))
                found = found.Where(i => i.Name.IndexOf(f.Substring(6), StringComparison.OrdinalIgnoreCase) >= 0);
            return new JObject { ["items"] = new JArray(found.Skip(offset).Take(limit).Select(i => new JObject { ["id"] = i.Id, ["name"] = i.Name, ["type"] = i.Type })) };
        }

        private static JObject Tree(JArray children, int offset, int limit)
        {
            var page = children.Skip(offset).Take(limit).Select(c => new JObject { ["id"] = c["id"], ["name"] = c["name"], ["type"] = "Asset" });
            return new JObject
            {
                ["children"] = new JArray(page),
                ["next"] = offset + limit < children.Count ? "more" : null,
            };
        }

        private static JObject SampleJson(DateTime key, double? value) =>
            value.HasValue ? new JObject { ["key"] = Iso(key), ["value"] = value.Value } : new JObject { ["key"] = Iso(key) };

        /// <summary>The value at a time: interpolated (held for step signals) between two samples, none outside them.</summary>
        private static double? Interpolate(Item item, DateTime t)
        {
            var s = item.Samples.OrderBy(x => x.Key).ToList();
            var before = s.LastOrDefault(x => x.Key <= t);
            var after = s.FirstOrDefault(x => x.Key >= t);
            if (before.Key == default(DateTime) || after.Key == default(DateTime) || before.Value == null || after.Value == null)
                return null;
            if (before.Key == after.Key || item.Step)
                return before.Value;
            var f = (t - before.Key).TotalSeconds / (after.Key - before.Key).TotalSeconds;
            return before.Value + f * (after.Value - before.Value);
        }

        private static JObject Sample(Item item, DateTime t, string lookup)
        {
            if (lookup == "AtOrBefore")
            {
                var at = item.Samples.Where(x => x.Key <= t).OrderBy(x => x.Key).LastOrDefault();
                return at.Key == default(DateTime) ? null : SampleJson(at.Key, at.Value);
            }
            return SampleJson(t, Interpolate(item, t));
        }

        private static JObject Page(List<JObject> samples, int offset, int limit) => new JObject
        {
            ["samples"] = new JArray(samples.Skip(offset).Take(limit)),
            ["next"] = offset + limit < samples.Count ? "more" : null,
        };

        /// <summary>
        /// Raw samples in the range (Inclusive), with the neighbours outside it (Outside), or with values interpolated at
        /// both ends (Interpolate); with a period other than "0", values interpolated every period instead.
        /// </summary>
        private static JObject Samples(Item item, DateTime start, DateTime end, string period, string boundary, int offset, int limit)
        {
            var sorted = item.Samples.OrderBy(x => x.Key).ToList();
            var result = new List<JObject>();
            if (!string.IsNullOrEmpty(period) && period != "0")
            {
                var step = TimeSpan.FromSeconds(double.Parse(period.TrimEnd('s'), CultureInfo.InvariantCulture));
                for (var t = start; t <= end; t += step)
                    result.Add(SampleJson(t, Interpolate(item, t)));
                return Page(result, offset, limit);
            }
            var inside = sorted.Where(x => x.Key >= start && x.Key <= end).ToList();
            if (boundary == "Outside")
            {
                var before = sorted.LastOrDefault(x => x.Key < start);
                var after = sorted.FirstOrDefault(x => x.Key > end);
                if (before.Key != default(DateTime)) inside.Insert(0, before);
                if (after.Key != default(DateTime)) inside.Add(after);
            }
            else if (boundary == "Interpolate")
            {
                inside = inside.Where(x => x.Key > start && x.Key < end).ToList();
                inside.Insert(0, (start, Interpolate(item, start)));
                inside.Add((end, Interpolate(item, end)));
            }
            result.AddRange(inside.Select(x => SampleJson(x.Key, x.Value)));
            return Page(result, offset, limit);
        }

        /// <summary>
        /// "$a" over a signal: its samples in the range; "$a.spikecatcher(Nns)": per bucket of N ns the first, lowest,
        /// highest and last samples; "$a" over a condition: its capsules touching the range; ".merge(0,true)" joins
        /// overlapping ones.
        /// </summary>
        private JObject Formula(string formula, string[] parameters, DateTime start, DateTime end, int offset, int limit)
        {
            var id = parameters?.Select(p => p.Split(new[] { '=' }, 2)).FirstOrDefault(p => p[0] == "a")?[1] ?? throw new HttpError(400, "No $a");
            var item = Find(id);
            if (item.Type.EndsWith("Condition"))
            {
                var capsules = item.Capsules.Where(c => c.Start <= end && (c.End == null || c.End >= start)).OrderBy(c => c.Start).ToList();
                if (formula == "$a.merge(0,true)")
                {
                    var merged = new List<(DateTime Start, DateTime? End)>();
                    foreach (var c in capsules)
                    {
                        var last = merged.Count - 1;
                        if (last >= 0 && (merged[last].End == null || merged[last].End >= c.Start))
                            merged[last] = (merged[last].Start, merged[last].End == null || c.End == null ? null : (DateTime?)new[] { merged[last].End.Value, c.End.Value }.Max());
                        else
                            merged.Add(c);
                    }
                    capsules = merged;
                }
                else if (formula != "$a")
                    throw new HttpError(400, "Unknown formula " + formula);
                var list = capsules.Select(c => c.End == null
                    ? new JObject { ["start"] = Iso(c.Start), ["isUncertain"] = true }
                    : new JObject { ["start"] = Iso(c.Start), ["end"] = Iso(c.End.Value), ["isUncertain"] = false }).ToList();
                return new JObject { ["capsules"] = new JObject { ["capsules"] = new JArray(list.Skip(offset).Take(limit)), ["next"] = offset + limit < list.Count ? "more" : null } };
            }
            var inRange = item.Samples.Where(x => x.Key >= start && x.Key <= end).OrderBy(x => x.Key).ToList();
            var spike = Regex.Match(formula, @"^\$a\.spikecatcher\((\d+)ns\)$");
            if (spike.Success)
            {
                var bucket = long.Parse(spike.Groups[1].Value) / 100;
                inRange = inRange.GroupBy(x => (x.Key - start).Ticks / Math.Max(1, bucket))
                    .SelectMany(g => new[] { g.First(), g.OrderBy(x => x.Value).First(), g.OrderBy(x => x.Value).Last(), g.Last() }.Distinct())
                    .OrderBy(x => x.Key).ToList();
            }
            else if (formula != "$a")
                throw new HttpError(400, "Unknown formula " + formula);
            return new JObject { ["samples"] = Page(inRange.Select(x => SampleJson(x.Key, x.Value)).ToList(), offset, limit) };
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            try { listener.Stop(); } catch (ObjectDisposedException) { }
        }
    }
}
