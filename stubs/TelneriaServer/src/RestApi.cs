// Stands in for the central Telneria server's REST API under /api: login and tokens, ping, server status (with the
// websocket pool size), the licence answer (always refusing), the agents' remote configuration, the indexing calls of
// the Link SDK hosts (datasources, items and properties, signals, conditions, scalars, assets, trees, user groups,
// clean-up, jobs, requests), item reads, and sample reads forwarded to the agent that indexed the signal.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
            Route("GET", "/signals/(?<id>[^/]+)", r => Json(Item(r["id"]).ToJson(true)));
            Route("GET", "/signals/(?<id>[^/]+)/samples", GetSamples);
            Route("GET", "/conditions/(?<id>[^/]+)", r => Json(Item(r["id"]).ToJson(true)));
            Route("GET", "/conditions/(?<id>[^/]+)/capsules", GetCapsules);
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
        /// A sample read of an indexed signal becomes a signal request to the agent connection that serves the signal's
        /// datasource; its answer comes back as samples with ISO-8601 keys.
        /// </summary>
        async Task<JsonNode> GetSamples(Request r)
        {
            var signal = Item(r["id"]);
            var start = ParseTime(r.Query("start"), DateTimeOffset.UtcNow.AddDays(-1));
            var end = ParseTime(r.Query("end"), DateTimeOffset.UtcNow);
            int limit = int.TryParse(r.Query("limit"), out var l) ? l : 1000;
            var samples = await links.ReadSamples(signal, start, end, limit);
            Log.Info("Samples of '{0}' read through the agent: {1}", signal.Name, samples.Count);
            return new JsonObject { ["samples"] = samples, ["id"] = signal.Id, ["name"] = signal.Name };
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

        static DateTimeOffset ParseTime(string text, DateTimeOffset fallback)
        {
            if (string.IsNullOrEmpty(text)) return fallback;
            return DateTimeOffset.TryParse(text, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal, out var t) ? t : throw new HttpError(400, "Bad time '" + text + "'");
        }
    }
}
