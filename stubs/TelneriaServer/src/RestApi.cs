// Stands in for the central Telneria server's REST API under /api: login and tokens, ping, server status (with the
// websocket pool size), the licence answer (always refusing), the agents' remote configuration, the indexing calls of
// the Link SDK hosts (datasources, items and properties, signals, conditions, scalars, assets, trees, user groups,
// clean-up, jobs, requests), item reads, dependencies and swaps, sample reads forwarded to the agent that indexed the
// signal (one value at a time, boundaries and periods computed from the samples), samples stored in the server (PUT/GET
// by datasource class, id and data id), capsules stored for a condition, and the few formulas clients run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace TelneriaServer
{
    public class HttpError : Exception
    {
        public int Status;
        public HttpError(int status, string message) : base(message) { Status = status; }
    }

    public class RestApi
    {
        readonly Store store;
        readonly AgentLinks links;
        readonly string keyUser;
        readonly string keySecret;
        public volatile int PoolSize;
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        int logins;

        public int Logins => logins;
        readonly List<(string Method, Regex Path, Func<Request, Task<JsonNode>> Handler)> routes = new List<(string, Regex, Func<Request, Task<JsonNode>>)>();

        public class Request
        {
            public HttpListenerContext Context;
            public Match Match;
            public JsonNode Body;
            public string Token;
            public string this[string group] => Uri.UnescapeDataString(Match.Groups[group].Value);
            public string Query(string name) => Context.Request.QueryString[name];
            public string Header(string name) => Context.Request.Headers[name];
        }

        public RestApi(Store store, AgentLinks links, string keyUser, string keySecret, int poolSize)
        {
            this.store = store;
            this.links = links;
            this.keyUser = keyUser;
            this.keySecret = keySecret;
            PoolSize = poolSize;

            // Start and login
            Route("POST", "/auth/login", Login, anonymous: true);
            Route("POST", "/auth/logout", Logout, anonymous: true);
            Route("GET", "/system/ping", r => Json(new JsonObject()));
            Route("GET", "/system/open-ping", r => Json(new JsonObject()), anonymous: true);
            Route("GET", "/system/status", ServerStatus);
            Route("GET", "/system/server-status", ServerStatus);
            Route("GET", "/system/license", License);

            // Agents and their remote configuration
            Route("GET", "/agents/(?<agent>[^/]+)/connectors/(?<connector>[^/]+)/connections", Connections);
            Route("GET", "/agents/(?<agent>[^/]+)/connectors/(?<connector>[^/]+)", r => Config("connector", r["agent"] + "/" + r["connector"]));
            Route("POST", "/agents/(?<agent>[^/]+)/connectors/(?<connector>[^/]+)", r => SaveConfig("connector", r["agent"] + "/" + r["connector"], r.Body));
            Route("GET", "/agents/(?<agent>[^/]+)", r => Config("agent", r["agent"]));
            Route("POST", "/agents/(?<agent>[^/]+)", r => SaveConfig("agent", r["agent"], r.Body));

            // Indexing
            Route("GET", "/datasources", GetDatasources);
            Route("POST", "/datasources", r => Json(DatasourceJson(store.CreateDatasource(Obj(r.Body)))));
            Route("GET", "/datasources/(?<id>[^/]+)", r => Json(DatasourceJson(Datasource(r["id"]))));
            Route("POST", "/datasources/(?<id>[^/]+)/cleanup", CleanUp);
            Route("GET", "/items/(?<id>[^/]+)", r => Json(Item(r["id"]).ToJson(true)));
            Route("GET", "/items/(?<id>[^/]+)/dependencies", Dependencies);
            Route("POST", "/items/(?<id>[^/]+)/swap", Swap);
            Route("GET", "/workbooks/(?<id>[^/]+)", r => throw new HttpError(404, "No workbook " + r["id"] + ": the stand-in keeps no workbooks (nothing creates them)"));
            Route("POST", "/items/(?<id>[^/]+)/properties", SetProperties);
            Route("POST", "/items/(?<id>[^/]+)/properties/(?<name>[^/]+)", SetProperty);
            Route("DELETE", "/items/(?<id>[^/]+)/properties/(?<name>[^/]+)", DeleteProperty);
            Route("GET", "/items", SearchItems);
            Route("DELETE", "/requests/(?<id>.+)", r => throw new HttpError(404, "No request " + r["id"] + " is running"));
            Route("PUT", "/signals/batch", r => PutBatch(r, "signals", "StoredSignal"));
            Route("POST", "/signals/batch", r => PutBatch(r, "signals", "StoredSignal"));
            Route("PUT", "/conditions/batch", r => PutBatch(r, "conditions", "StoredCondition"));
            Route("PUT", "/scalars", r => PutBatch(r, "scalars", "LiteralScalar"));
            Route("PUT", "/usergroups", r => PutBatch(r, "userGroups", "UserGroup"));
            Route("POST", "/assets/batch", r => PutBatch(r, "assets", "Asset"));
            Route("POST", "/trees/assets", MoveToRoot);
            Route("POST", "/trees/assets/batch", MoveToParents);
            Route("GET", "/trees/assets", r => TreeJson(null));
            Route("GET", "/trees/assets/(?<id>[^/]+)", r => TreeJson(Item(r["id"])));
            Route("GET", "/jobs/(?<group>[^/]+)/(?<id>[^/]+)", GetJob);
            Route("DELETE", "/jobs/(?<group>[^/]+)/(?<id>[^/]+)", r => store.DeleteJob(r["group"], r["id"]) ? Json(new JsonObject()) : throw new HttpError(404, "No such job"));

            // Data reads
            Route("GET", "/signals/(?<id>[^/]+)", r => Json(SignalJson(Item(r["id"]))));
            Route("GET", "/signals/(?<id>[^/]+)/samples", GetSamples);
            Route("GET", "/signals/(?<id>[^/]+)/sample/(?<key>[^/]+)", GetSample);
            Route("GET", "/signals/(?<class>[^/]+)/(?<dsid>[^/]+)/(?<dataId>[^/]+)/samples", GetStoredSamples);
            Route("PUT", "/signals/(?<class>[^/]+)/(?<dsid>[^/]+)/(?<dataId>[^/]+)/samples", PutStoredSamples);
            Route("GET", "/formulas/run", RunFormula);
            Route("GET", "/conditions/(?<id>[^/]+)", r => Json(Item(r["id"]).ToJson(true)));
            Route("GET", "/conditions/(?<id>[^/]+)/capsules", GetCapsules);
            Route("POST", "/conditions/(?<id>[^/]+)/capsules", AddCapsules);
        }

        void Route(string method, string path, Func<Request, Task<JsonNode>> handler, bool anonymous = false)
        {
            Func<Request, Task<JsonNode>> checkedHandler = handler;
            if (!anonymous)
            {
                checkedHandler = r =>
                {
                    if (!IsValidToken(r.Token))
                    {
                        throw new HttpError(401, "The auth token is missing, invalid or expired");
                    }
                    return handler(r);
                };
            }
            routes.Add((method, new Regex("^/api" + path + "/?$"), checkedHandler));
        }

        static Task<JsonNode> Json(JsonNode node) => Task.FromResult(node);

        static JsonObject Obj(JsonNode body) => body as JsonObject ?? throw new HttpError(400, "A JSON object body is required");

        public bool IsValidToken(string token) => token != null && tokens.ContainsKey(token);

        /// <summary>
        /// Drops every token handed out, as a server restart does; the agent's next call gets 401 and it logs in again.
        /// </summary>
        public int ExpireTokens()
        {
            int count = tokens.Count;
            tokens.Clear();
            return count;
        }

        public static string TokenOf(HttpListenerRequest request)
        {
            return request.Headers["x-sq-auth"] ?? request.Cookies["sq-auth"]?.Value;
        }

        public async Task<bool> TryHandle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var method = context.Request.HttpMethod;
            foreach (var route in routes)
            {
                if (route.Method != method) continue;
                var match = route.Path.Match(path);
                if (!match.Success) continue;

                var request = new Request { Context = context, Match = match, Token = TokenOf(context.Request) };
                try
                {
                    if (context.Request.HasEntityBody)
                    {
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        {
                            var text = await reader.ReadToEndAsync();
                            request.Body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
                        }
                    }
                    var result = await route.Handler(request);
                    await Reply(context, 200, result);
                }
                catch (HttpError e)
                {
                    Log.Info("{0} {1} -> {2} {3}", method, path, e.Status, e.Message);
                    await Reply(context, e.Status, new JsonObject { ["statusMessage"] = e.Message });
                }
                catch (Exception e)
                {
                    Log.Info("{0} {1} -> 500 {2}", method, path, e);
                    await Reply(context, 500, new JsonObject { ["statusMessage"] = e.Message });
                }
                return true;
            }
            return false;
        }

        public static async Task Reply(HttpListenerContext context, int status, JsonNode body)
        {
            var bytes = Encoding.UTF8.GetBytes(body?.ToJsonString() ?? "{}");
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/vnd.telneria.v1+json";
            context.Response.ContentLength64 = bytes.Length;
            await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        Task<JsonNode> Login(Request r)
        {
            var body = Obj(r.Body);
            if ((string) body["username"] != keyUser || (string) body["password"] != keySecret)
            {
                throw new HttpError(401, "Login failed: the agent key does not match");
            }
            var token = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).TrimEnd('=').Replace('/', '_').Replace('+', '-');
            tokens[token] = keyUser;
            System.Threading.Interlocked.Increment(ref logins);
            r.Context.Response.Headers["x-sq-auth"] = token;
            r.Context.Response.Headers.Add("Set-Cookie", "sq-auth=" + token + "; Path=/");
            Log.Info("Login of '{0}' ({1}): token issued", keyUser, (string) body["authProviderClass"] + "/" + (string) body["authProviderId"]);
            return Json(new JsonObject { ["id"] = "AGENT-USER", ["name"] = keyUser, ["username"] = keyUser, ["type"] = "User" });
        }

        Task<JsonNode> Logout(Request r)
        {
            if (r.Token != null && tokens.TryRemove(r.Token, out _))
            {
                Log.Info("Logout: token dropped");
            }
            return Json(new JsonObject());
        }

        Task<JsonNode> ServerStatus(Request r)
        {
            return Json(new JsonObject
            {
                ["version"] = "stand-in",
                ["configurationOptions"] = new JsonArray(new JsonObject { ["path"] = "Features/WebSocketPool/Size", ["value"] = PoolSize }),
            });
        }

        /// <summary>
        /// The licence answer always refuses: no additional feature is valid, so a licence check stays in force.
        /// </summary>
        Task<JsonNode> License(Request r)
        {
            return Json(new JsonObject { ["additionalFeatures"] = new JsonArray() });
        }

        Task<JsonNode> Connections(Request r)
        {
            var list = new JsonArray();
            foreach (var c in links.ConnectionsOf(r["agent"]))
            {
                var ds = store.Datasources(c.DatasourceClass, c.DatasourceId, true).FirstOrDefault();
                if (ds == null) continue;
                list.Add(new JsonObject
                {
                    ["id"] = ds.Id, ["name"] = c.DatasourceName, ["datasourceId"] = c.DatasourceId, ["datasourceClass"] = c.DatasourceClass,
                });
            }
            return Json(new JsonObject { ["connections"] = list });
        }

        Task<JsonNode> Config(string kind, string key)
        {
            var config = store.GetConfig(kind + ":" + key);
            if (config == null)
            {
                throw new HttpError(404, "No " + kind + " configuration for " + key);
            }
            return Json(config);
        }

        Task<JsonNode> SaveConfig(string kind, string key, JsonNode body)
        {
            store.SetConfig(kind + ":" + key, body);
            Log.Info("Remote configuration of {0} '{1}' saved", kind, key);
            return Json(body ?? new JsonObject());
        }

        Item Item(string id) => store.Get(id) ?? throw new HttpError(404, "No item " + id);

        Item Datasource(string id)
        {
            var item = Item(id);
            return item.Type == "Datasource" ? item : throw new HttpError(404, "No datasource " + id);
        }

        JsonObject DatasourceJson(Item ds)
        {
            var json = ds.ToJson(false);
            json["storedInTelneria"] = ds.Input["storedInTelneria"]?.DeepClone() ?? false;
            json["cacheEnabled"] = ds.Input["cacheEnabled"]?.DeepClone() ?? false;
            json["indexingScheduleSupported"] = ds.Input["indexingScheduleSupported"]?.DeepClone() ?? false;
            json["additionalProperties"] = ds.ToJson(true)["properties"].DeepClone();
            return json;
        }

        Task<JsonNode> GetDatasources(Request r)
        {
            bool archived = string.Equals(r.Query("includeArchived"), "true", StringComparison.OrdinalIgnoreCase);
            var all = store.Datasources(r.Query("datasourceClass"), r.Query("datasourceId"), archived);
            int offset = int.TryParse(r.Query("offset"), out var o) ? o : 0;
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 40;
            var list = new JsonArray(all.Skip(offset).Take(limit).Select(d => (JsonNode) DatasourceJson(d)).ToArray());
            return Json(new JsonObject { ["datasources"] = list, ["offset"] = offset, ["limit"] = limit });
        }

        Task<JsonNode> CleanUp(Request r)
        {
            var ds = Datasource(r["id"]);
            int archived = store.CleanUp(ds, Obj(r.Body));
            Log.Info("Clean-up of datasource '{0}': {1} item(s) archived", ds.Name, archived);
            var result = new JsonObject { ["numNewlyArchivedItems"] = archived };
            if (IsAsync(r))
            {
                var job = store.AddJob("DatasourceCleanUp", result.ToJsonString());
                return Json(new JsonObject { ["jobInfo"] = JobInfo(job) });
            }
            return Json(result);
        }

        Task<JsonNode> SetProperties(Request r)
        {
            var item = Item(r["id"]);
            foreach (var p in (r.Body as JsonArray ?? throw new HttpError(400, "A JSON array of properties is required")).OfType<JsonObject>())
            {
                store.SetProperty(item, (string) p["name"], p["value"]?.ToString(), (string) p["unitOfMeasure"]);
            }
            return Json(item.ToJson(true));
        }

        Task<JsonNode> SetProperty(Request r)
        {
            var item = Item(r["id"]);
            var body = r.Body as JsonObject;
            store.SetProperty(item, r["name"], body?["value"]?.ToString(), (string) body?["unitOfMeasure"]);
            return Json(item.ToJson(true));
        }

        Task<JsonNode> DeleteProperty(Request r)
        {
            var item = Item(r["id"]);
            if (!store.DeleteProperty(item, r["name"]))
            {
                throw new HttpError(404, "No property " + r["name"] + " on " + item.Id);
            }
            return Json(new JsonObject());
        }

        /// <summary>
        /// Item search: the filters "name==X" and "name~=X" (case-insensitive part), and the types list.
        /// </summary>
        Task<JsonNode> SearchItems(Request r)
        {
            var filters = r.Context.Request.QueryString.GetValues("filters") ?? new string[0];
            var types = r.Context.Request.QueryString.GetValues("types") ?? new string[0];
            IEnumerable<Item> items = store.All().Where(i => !i.IsArchived && i.Type != "Datasource");
            if (types.Length > 0) items = items.Where(i => types.Contains(i.Type));
            foreach (var filter in filters.Where(f => !string.IsNullOrEmpty(f)))
            {
                var m = Regex.Match(filter, "^(\\w+)(==|~=)(.*)$");
                if (!m.Success) continue;
                Func<Item, string> field = m.Groups[1].Value switch
                {
                    "name" => i => i.Name,
                    "dataId" => i => i.DataId,
                    "datasourceId" => i => i.DatasourceId,
                    "datasourceClass" => i => i.DatasourceClass,
                    _ => i => null,
                };
                string value = m.Groups[3].Value;
                items = m.Groups[2].Value == "=="
                    ? items.Where(i => field(i) == value)
                    : items.Where(i => field(i)?.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            var list = items.ToList();
            int offset = int.TryParse(r.Query("offset"), out var o) ? o : 0;
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 40;
            return Json(new JsonObject
            {
                ["items"] = new JsonArray(list.Skip(offset).Take(limit).Select(i => (JsonNode) i.ToJson(false)).ToArray()),
                ["offset"] = offset, ["limit"] = limit,
            });
        }

        /// <summary>
        /// One handler for every batch put: each element of the list is stored under its datasource (given on the element,
        /// on the body, or through the body's hostId) and answered with an item update.
        /// </summary>
        Task<JsonNode> PutBatch(Request r, string listName, string type)
        {
            var body = Obj(r.Body);
            var list = body[listName] as JsonArray ?? new JsonArray();
            var host = store.FindDatasourceByHostId((string) body["hostId"]);
            var updates = new JsonArray();
            foreach (var element in list.OfType<JsonObject>())
            {
                string dsClass = (string) element["datasourceClass"] ?? (string) body["datasourceClass"] ?? host?.DatasourceClass;
                string dsId = (string) element["datasourceId"] ?? (string) body["datasourceId"] ?? host?.DatasourceId;
                var elementHost = store.FindDatasourceByHostId((string) element["hostId"]);
                dsClass ??= elementHost?.DatasourceClass;
                dsId ??= elementHost?.DatasourceId;
                var update = new JsonObject { ["dataId"] = (string) element["dataId"] };
                if (dsClass == null || dsId == null)
                {
                    update["errorMessage"] = "The datasource of '" + (string) element["name"] + "' is not given";
                }
                else
                {
                    var item = store.Put(type, dsClass, dsId, (JsonObject) element.DeepClone());
                    update["item"] = new JsonObject { ["id"] = item.Id, ["name"] = item.Name, ["type"] = item.Type };
                }
                updates.Add(update);
            }
            Log.Info("{0} {1}: {2} {3} stored", r.Context.Request.HttpMethod, r.Context.Request.Url.AbsolutePath, list.Count, listName);
            return Json(new JsonObject { ["itemUpdates"] = updates });
        }

        Task<JsonNode> MoveToRoot(Request r)
        {
            var updates = new JsonArray();
            foreach (var id in (Obj(r.Body)["items"] as JsonArray ?? new JsonArray()).Select(n => n.ToString()))
            {
                var item = store.Get(id);
                if (item != null) store.SetParent(item, null);
                updates.Add(new JsonObject
                {
                    ["dataId"] = item?.DataId,
                    ["item"] = item == null ? null : new JsonObject { ["id"] = item.Id, ["name"] = item.Name },
                    ["errorMessage"] = item == null ? "No item " + id : null,
                });
            }
            return Json(new JsonObject { ["itemUpdates"] = updates });
        }

        Task<JsonNode> MoveToParents(Request r)
        {
            var body = Obj(r.Body);
            var childHost = store.FindDatasourceByHostId((string) body["childHostId"]);
            var parentHost = store.FindDatasourceByHostId((string) body["parentHostId"]) ?? childHost;
            var updates = new JsonArray();
            foreach (var rel in (body["relationships"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
            {
                string childDataId = (string) rel["childDataId"];
                string parentDataId = (string) rel["parentDataId"];
                var child = childHost == null ? null : FindAny(childHost, childDataId);
                var parent = parentHost == null ? null : FindAny(parentHost, parentDataId);
                var update = new JsonObject { ["dataId"] = childDataId };
                if (child == null || parent == null)
                {
                    update["errorMessage"] = "Could not find " + (child == null ? childDataId : parentDataId);
                }
                else
                {
                    store.SetParent(child, parent);
                    update["item"] = new JsonObject { ["id"] = child.Id, ["name"] = child.Name };
                }
                updates.Add(update);
            }
            var result = new JsonObject { ["itemUpdates"] = updates };
            if (IsAsync(r))
            {
                var job = store.AddJob("AssetTreeBatch", updates.ToJsonString());
                return Json(new JsonObject { ["jobInfo"] = JobInfo(job) });
            }
            return Json(result);
        }

        Item FindAny(Item host, string dataId) => store.FindByDataId(host.DatasourceClass, host.DatasourceId, dataId);

        static bool IsAsync(Request r) => string.Equals(r.Header("x-sq-async-job"), "true", StringComparison.OrdinalIgnoreCase);

        static JsonObject JobInfo(Job job) => new JsonObject { ["jobGroup"] = job.Group, ["jobId"] = job.Id };

        Task<JsonNode> GetJob(Request r)
        {
            var job = store.GetJob(r["group"], r["id"]) ?? throw new HttpError(404, "No such job");
            return Json(new JsonObject { ["status"] = "SUCCESS", ["result"] = job.Result, ["jobGroup"] = job.Group, ["jobId"] = job.Id });
        }

        Task<JsonNode> TreeJson(Item parent)
        {
            var children = new JsonArray(store.Children(parent?.Id).Select(i => (JsonNode) i.ToJson(false)).ToArray());
            return Json(new JsonObject { ["item"] = parent?.ToJson(false), ["children"] = children });
        }

        /// <summary>
        /// A sample read of an indexed signal: the samples stored in the server or read through the agent connection of
        /// its datasource, keys as ISO-8601 text, paged by offset and limit. Without period or boundaryValues they are
        /// answered as read; with a period other than 0, the value every period from start to end; else the samples from
        /// start to end (Inclusive), with the nearest one before and after (Outside), or with the values at start and end
        /// (Interpolate).
        /// </summary>
        async Task<JsonNode> GetSamples(Request r)
        {
            var signal = Item(r["id"]);
            long start = AgentLinks.ToNanos(ParseTime(r.Query("start"), DateTimeOffset.UtcNow.AddDays(-1)));
            long end = AgentLinks.ToNanos(ParseTime(r.Query("end"), DateTimeOffset.UtcNow));
            int offset = int.TryParse(r.Query("offset"), out var o) ? o : 0;
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 1000;
            string boundary = r.Query("boundaryValues");
            long period = AgentLinks.MaxInterpolationNanos(r.Query("period") ?? "0");
            List<(long Key, JsonNode Value)> data;
            if (boundary == null && period == 0)
            {
                data = await ReadSeries(signal, start, end, offset + limit + 1);
            }
            else
            {
                var around = await ReadAround(signal, start, end);
                data = period > 0 ? new List<(long Key, JsonNode Value)>() : around.Where(s => s.Key >= start && s.Key <= end).ToList();
                if (period > 0)
                {
                    for (long key = start; key <= end; key += period) data.Add((key, ValueAt(signal, around, key)));
                }
                else if (boundary == "Outside")
                {
                    data.InsertRange(0, around.Where(s => s.Key < start).TakeLast(1));
                    data.AddRange(around.Where(s => s.Key > end).Take(1));
                }
                else if (boundary == "Interpolate")
                {
                    data = data.Where(s => s.Key > start && s.Key < end).Prepend((start, ValueAt(signal, around, start))).Append((end, ValueAt(signal, around, end))).ToList();
                }
            }
            var samples = new JsonArray(data.Skip(offset).Take(limit).Select(s => (JsonNode) new JsonObject { ["key"] = AgentLinks.FromNanos(s.Key), ["value"] = s.Value?.DeepClone() }).ToArray());
            Log.Info("Samples of '{0}' read: {1}", signal.Name, samples.Count);
            return new JsonObject { ["samples"] = samples, ["next"] = data.Count > offset + limit ? "offset=" + (offset + limit) : null, ["id"] = signal.Id, ["name"] = signal.Name };
        }

        /// <summary>
        /// The samples of a signal from start to end, oldest first: the ones stored in the server when any were stored
        /// for it (PUT .../samples), else read through the agent connection that serves its datasource.
        /// </summary>
        async Task<List<(long Key, JsonNode Value)>> ReadSeries(Item signal, long start, long end, int limit)
        {
            var stored = store.StoredSamples(signal.DatasourceClass, signal.DatasourceId, signal.DataId, start, end);
            return stored != null ? stored.Take(limit).ToList() : await links.ReadSampleData(signal, start, end, limit);
        }

        /// <summary>
        /// The samples of a signal from its maximum interpolation before start to its maximum interpolation after end:
        /// the neighbours that the values at start and end are interpolated between.
        /// </summary>
        async Task<List<(long Key, JsonNode Value)>> ReadAround(Item signal, long start, long end)
        {
            long reach = MaxInterpolation(signal);
            return (await ReadSeries(signal, start - reach, end + reach, 1000000)).OrderBy(s => s.Key).ToList();
        }

        static long MaxInterpolation(Item signal) => AgentLinks.MaxInterpolationNanos((string) signal.Input["maximumInterpolation"]);

        /// <summary>
        /// A signal's value at a key: the sample there, else interpolated between the samples either side (linear, or
        /// held from the one before for a step signal or a value that is no number); none without both or across a gap
        /// longer than the signal's maximum interpolation.
        /// </summary>
        static JsonNode ValueAt(Item signal, List<(long Key, JsonNode Value)> samples, long key)
        {
            int next = samples.FindIndex(s => s.Key >= key);
            if (next >= 0 && samples[next].Key == key) return samples[next].Value;
            if (next <= 0) return null;
            var (before, after) = (samples[next - 1], samples[next]);
            if (after.Key - before.Key > MaxInterpolation(signal)) return null;
            if (string.Equals((string) signal.Input["interpolationMethod"], "step", StringComparison.OrdinalIgnoreCase)
                || !(before.Value is JsonValue b && b.TryGetValue<double>(out var from) && after.Value is JsonValue a && a.TryGetValue<double>(out var to)))
            {
                return before.Value;
            }
            return from + (to - from) * (key - before.Key) / (after.Key - before.Key);
        }

        /// <summary>
        /// One sample of a signal: with lookup AtOrBefore the sample at or before the key, else the value at the key
        /// (ValueAt); looked for within the signal's maximum interpolation; no sample when there is none.
        /// </summary>
        async Task<JsonNode> GetSample(Request r)
        {
            var signal = Item(r["id"]);
            long key = ParseNanos(r["key"]);
            var around = await ReadAround(signal, key, key);
            var found = r.Query("lookup") == "AtOrBefore"
                ? around.Where(s => s.Key <= key).Select(s => ((long Key, JsonNode Value)?) s).LastOrDefault()
                : ValueAt(signal, around, key) is JsonNode value ? (key, value) : null;
            Log.Info("Sample of '{0}' at {1} ({2}): {3}", signal.Name, AgentLinks.FromNanos(key), r.Query("lookup"), found == null ? "none" : AgentLinks.FromNanos(found.Value.Key));
            return found == null
                ? new JsonObject()
                : new JsonObject { ["sample"] = new JsonObject { ["key"] = AgentLinks.FromNanos(found.Value.Key), ["value"] = found.Value.Value?.DeepClone() } };
        }

        /// <summary>
        /// A signal as read by id: the item with its interpolation method ("linear" where the indexing gave none).
        /// </summary>
        static JsonObject SignalJson(Item signal)
        {
            var json = signal.ToJson(true);
            json["interpolationMethod"] = (string) signal.Input["interpolationMethod"] ?? "linear";
            return json;
        }

        /// <summary>
        /// The samples stored in the server for a signal given by datasource class, datasource id and data id, with keys
        /// from start to end (both included), paged by offset and limit; keys as ISO-8601 text.
        /// </summary>
        Task<JsonNode> GetStoredSamples(Request r)
        {
            long start = ParseNanos(r.Query("start") ?? throw new HttpError(400, "start is required"));
            long end = ParseNanos(r.Query("end") ?? throw new HttpError(400, "end is required"));
            int offset = int.TryParse(r.Query("offset"), out var o) ? o : 0;
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 1000;
            var all = store.StoredSamples(r["class"], r["dsid"], r["dataId"], start, end) ?? new List<(long Key, JsonNode Value)>();
            var page = all.Skip(offset).Take(limit).ToList();
            Log.Info("Stored samples of '{0}' read: {1}", r["dataId"], page.Count);
            return Json(new JsonObject
            {
                ["samples"] = new JsonArray(page.Select(s => (JsonNode) new JsonObject { ["key"] = AgentLinks.FromNanos(s.Key), ["value"] = s.Value }).ToArray()),
                ["next"] = offset + limit < all.Count ? r.Context.Request.Url.AbsolutePath + "?offset=" + (offset + limit) : null,
            });
        }

        /// <summary>
        /// Stores samples in the server for a signal given by datasource class, datasource id and data id, replacing the
        /// stored ones between the first and last key given. Keys are nanoseconds since 1970 or ISO-8601 text.
        /// </summary>
        Task<JsonNode> PutStoredSamples(Request r)
        {
            var samples = (Obj(r.Body)["samples"] as JsonArray ?? throw new HttpError(400, "A samples list is required"))
                .OfType<JsonObject>().Select(s => (ParseNanos(s["key"]?.ToString()), s["value"])).ToList();
            store.OverwriteSamples(r["class"], r["dsid"], r["dataId"], samples);
            Log.Info("PUT samples of '{0}': {1} stored", r["dataId"], samples.Count);
            return Json(new JsonObject());
        }

        /// <summary>
        /// The dependencies of an item: the item itself, with the assets above it in the tree (root first).
        /// </summary>
        Task<JsonNode> Dependencies(Request r)
        {
            var item = Item(r["id"]);
            var ancestors = new JsonArray(store.Ancestors(item).Select(a => (JsonNode) new JsonObject { ["id"] = a.Id, ["name"] = a.Name, ["type"] = a.Type }).ToArray());
            return Json(new JsonObject
            {
                ["id"] = item.Id, ["name"] = item.Name,
                ["dependencies"] = new JsonArray(new JsonObject { ["id"] = item.Id, ["name"] = item.Name, ["type"] = item.Type, ["ancestors"] = ancestors }),
            });
        }

        /// <summary>
        /// Swaps an item for its counterpart: for each pair whose swap-out asset lies above the item, the item found under
        /// the swap-in asset by the same names (from below the swap-out asset down to the item). 404 when the swap-in asset
        /// holds no such item.
        /// </summary>
        Task<JsonNode> Swap(Request r)
        {
            var item = Item(r["id"]);
            foreach (var pair in (r.Body as JsonArray ?? throw new HttpError(400, "A JSON array of swaps is required")).OfType<JsonObject>())
            {
                var path = store.Ancestors(item).Append(item).ToList();
                int below = path.FindIndex(a => a.Id == (string) pair["swapOut"]);
                if (below < 0) continue;
                var swapped = Item((string) pair["swapIn"]);
                foreach (var step in path.Skip(below + 1))
                {
                    swapped = store.AllChildren(swapped.Id).FirstOrDefault(c => c.Name == step.Name)
                              ?? throw new HttpError(404, "No item '" + step.Name + "' under '" + swapped.Name + "' to swap '" + item.Name + "' for");
                }
                item = swapped;
            }
            return Json(new JsonObject { ["id"] = item.Id, ["name"] = item.Name, ["type"] = item.Type });
        }

        /// <summary>
        /// Runs the formulas its clients send, on one item named by a parameter ("a=&lt;id&gt;"): "$a" (a signal's samples
        /// or a condition's capsules), "$a.merge(0,true)" (a condition's capsules, overlapping or touching ones merged)
        /// and "$a.spikecatcher(&lt;n&gt;ns)" (of each n-nanosecond period from start, the lowest and highest samples).
        /// Samples and capsules are read as the samples reads do (capsules stored in the server first), paged by offset and
        /// limit; keys in nanoseconds; a capsule still open is uncertain.
        /// Any other formula is answered 400.
        /// </summary>
        async Task<JsonNode> RunFormula(Request r)
        {
            var run = Stopwatch.StartNew();
            var gcBefore = GC.GetTotalPauseDuration();
            string formula = (r.Query("formula") ?? "").Trim();
            var parameters = (r.Context.Request.QueryString.GetValues("parameters") ?? new string[0])
                .Select(p => p.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            var m = Regex.Match(formula, @"^\$(?<var>\w+)(?<op>\.merge\(\s*0\s*,\s*true\s*\)|\.spikecatcher\(\s*(?<period>\d+)\s*ns\s*\))?$");
            if (!m.Success)
            {
                throw new HttpError(400, "The stand-in evaluates only $x, $x.merge(0,true) and $x.spikecatcher(<n>ns), not '" + formula + "'");
            }
            if (!parameters.TryGetValue(m.Groups["var"].Value, out var id))
            {
                throw new HttpError(400, "No parameter gives $" + m.Groups["var"].Value);
            }
            var item = Item(id);
            var database = run.Elapsed;
            long start = ParseNanos(r.Query("start") ?? throw new HttpError(400, "start is required"));
            long end = ParseNanos(r.Query("end") ?? throw new HttpError(400, "end is required"));
            int offset = int.TryParse(r.Query("offset"), out var o) ? o : 0;
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 1000;
            string op = m.Groups["op"].Value;
            bool isCondition = item.Type == "StoredCondition";
            if ((isCondition && op.StartsWith(".spikecatcher")) || (!isCondition && op.StartsWith(".merge")))
            {
                throw new HttpError(400, "'" + formula + "' does not apply to the " + item.Type + " '" + item.Name + "'");
            }

            if (isCondition)
            {
                var capsules = store.StoredCapsules(item.Id, start, end) ?? await links.ReadCapsuleData(item, start, end, offset + limit + 1);
                var capsulesRead = run.Elapsed - database;
                int capsuleCount = capsules.Count;
                if (op.StartsWith(".merge")) capsules = Merge(capsules);
                var page = capsules.Skip(offset).Take(limit).Select(c => (JsonNode) new JsonObject
                {
                    ["start"] = c.Start, ["end"] = c.End, ["isUncertain"] = c.End == null, ["properties"] = c.Properties.DeepClone(),
                }).ToArray();
                Log.Info("Formula '{0}' on '{1}': {2} capsule(s)", formula, item.Name, page.Length);
                SetMeters(r, run, gcBefore, database, capsulesRead, 0, capsuleCount);
                return new JsonObject
                {
                    ["capsules"] = new JsonObject { ["capsules"] = new JsonArray(page), ["next"] = capsules.Count > offset + limit ? "offset=" + (offset + limit) : null },
                };
            }

            // One more than the page tells whether a next page exists; one more again for the sample before start that a
            // connection may send.
            var samples = await ReadSeries(item, start, end, op == "" ? offset + limit + 2 : 1000000);
            var samplesRead = run.Elapsed - database;
            int sampleCount = samples.Count;
            samples = samples.Where(s => s.Key >= start && s.Key <= end).ToList();
            if (op != "") samples = SpikeCatcher(samples, start, long.Parse(m.Groups["period"].Value));
            var sampleList = samples.Skip(offset).Take(limit).Select(s => (JsonNode) new JsonObject { ["key"] = s.Key, ["value"] = s.Value?.DeepClone() }).ToArray();
            Log.Info("Formula '{0}' on '{1}': {2} sample(s)", formula, item.Name, sampleList.Length);
            SetMeters(r, run, gcBefore, database, samplesRead, sampleCount, 0);
            string interpolation = (string) item.Input["interpolationMethod"] ?? "linear";
            return new JsonObject
            {
                ["samples"] = new JsonObject { ["samples"] = new JsonArray(sampleList), ["next"] = samples.Count > offset + limit ? "offset=" + (offset + limit) : null },
                ["metadata"] = new JsonObject
                {
                    ["Value Unit Of Measure"] = (string) item.Input["valueUnitOfMeasure"] ?? "",
                    ["Interpolation Method"] = char.ToUpperInvariant(interpolation[0]) + interpolation.Substring(1).ToLowerInvariant(),
                },
            };
        }

        /// <summary>
        /// The Server-Timing and Server-Meters headers of a formula answer, from the stand-in's own run: the item's lookup
        /// (one item read from its database), the read of the samples or capsules (from the server's store or through
        /// the agent: the item's datasource), the rest of the run (processing) and the garbage collection pauses during
        /// it. The stand-in has no cache and no queues: they read nothing and take no time.
        /// </summary>
        static void SetMeters(Request r, Stopwatch run, TimeSpan gcBefore, TimeSpan database, TimeSpan read, int samples, int capsules)
        {
            static string Meter(string desc, double dur) => FormattableString.Invariant($"{desc.Replace(" ", "")};dur={dur:0.###};desc=\"{desc}\"");
            var timing = new[] { Meter("Telneria Database", database.TotalMilliseconds), Meter("Datasource", read.TotalMilliseconds),
                Meter("Processing", (run.Elapsed - database - read).TotalMilliseconds), Meter("GC", (GC.GetTotalPauseDuration() - gcBefore).TotalMilliseconds),
                Meter("Cache", 0), Meter("Calc Engine Queue", 0), Meter("Request Queue", 0) };
            var meters = new[] { Meter("Database Items Read", 1), Meter("Database Relationships Read", 0), Meter("Datasource Samples Read", samples),
                Meter("Datasource Capsules Read", capsules), Meter("Cache Samples Read", 0), Meter("Cache Capsules Read", 0),
                Meter("Cache In-Memory Samples Read", 0), Meter("Cache In-Memory Capsules Read", 0) };
            r.Context.Response.Headers["Server-Timing"] = string.Join(",", timing);
            r.Context.Response.Headers["Server-Meters"] = string.Join(",", meters);
        }

        /// <summary>
        /// Capsules that overlap or touch, merged into one (an open capsule swallows every later one).
        /// </summary>
        static List<(long Start, long? End, JsonArray Properties)> Merge(List<(long Start, long? End, JsonArray Properties)> capsules)
        {
            var merged = new List<(long Start, long? End, JsonArray Properties)>();
            foreach (var c in capsules.OrderBy(c => c.Start))
            {
                if (merged.Count > 0 && (merged[^1].End == null || c.Start <= merged[^1].End))
                {
                    var last = merged[^1];
                    merged[^1] = (last.Start, last.End == null || c.End == null ? null : Math.Max(last.End.Value, c.End.Value), new JsonArray());
                }
                else
                {
                    merged.Add((c.Start, c.End, new JsonArray()));
                }
            }
            return merged;
        }

        /// <summary>
        /// Of each period from start on, the lowest and the highest numeric sample, in time order (one when they are the
        /// same sample); samples without a number are kept as they are.
        /// </summary>
        static List<(long Key, JsonNode Value)> SpikeCatcher(List<(long Key, JsonNode Value)> samples, long start, long period)
        {
            if (period <= 0) throw new HttpError(400, "The spikecatcher period must be positive");
            var kept = new List<(long Key, JsonNode Value)>();
            foreach (var bucket in samples.GroupBy(s => (s.Key - start) / period))
            {
                var numeric = bucket.Where(s => s.Value is JsonValue v && v.TryGetValue<double>(out _)).ToList();
                var extremes = numeric.Count == 0 ? new List<(long Key, JsonNode Value)>()
                    : new[] { numeric.OrderBy(s => s.Value.GetValue<double>()).First(), numeric.OrderBy(s => s.Value.GetValue<double>()).Last() }.Distinct().ToList();
                kept.AddRange(bucket.Where(s => extremes.Contains(s) || !numeric.Contains(s)));
            }
            return kept;
        }

        /// <summary>
        /// A time as the clients send it: nanoseconds since 1970 (a plain number or "&lt;n&gt; ns") or ISO-8601 text.
        /// </summary>
        public static long ParseNanos(string text)
        {
            var m = Regex.Match(text ?? "", @"^\s*(-?\d+)\s*(ns)?\s*$");
            if (m.Success) return long.Parse(m.Groups[1].Value);
            return AgentLinks.ToNanos(ParseTime(text, default));
        }

        /// <summary>
        /// A capsule read of an indexed condition becomes a condition request to the connection of its datasource.
        /// </summary>
        async Task<JsonNode> GetCapsules(Request r)
        {
            var condition = Item(r["id"]);
            var start = ParseTime(r.Query("start"), DateTimeOffset.UtcNow.AddDays(-1));
            var end = ParseTime(r.Query("end"), DateTimeOffset.UtcNow);
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 1000;
            var capsules = await links.ReadCapsules(condition, start, end, limit);
            Log.Info("Capsules of '{0}' read through the agent: {1}", condition.Name, capsules.Count);
            return new JsonObject { ["capsules"] = capsules, ["id"] = condition.Id, ["name"] = condition.Name };
        }

        /// <summary>
        /// Stores capsules in the server for a condition: the body's "capsules", each with a start and an end (null or
        /// none while open), as nanoseconds since 1970 or ISO-8601 text. A formula over the condition reads them instead
        /// of asking its agent.
        /// </summary>
        Task<JsonNode> AddCapsules(Request r)
        {
            var condition = Item(r["id"]);
            var capsules = (Obj(r.Body)["capsules"] as JsonArray ?? throw new HttpError(400, "A capsules list is required")).OfType<JsonObject>()
                .Select(c => (ParseNanos(c["start"]?.ToString()), c["end"] == null ? (long?) null : ParseNanos(c["end"].ToString()), new JsonArray())).ToList();
            store.AddCapsules(condition.Id, capsules);
            Log.Info("Capsules of '{0}' stored: {1}", condition.Name, capsules.Count);
            return Json(new JsonObject());
        }

        static DateTimeOffset ParseTime(string text, DateTimeOffset fallback)
        {
            if (string.IsNullOrEmpty(text)) return fallback;
            return DateTimeOffset.TryParse(text, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal, out var t) ? t : throw new HttpError(400, "Bad time '" + text + "'");
        }
    }
}
