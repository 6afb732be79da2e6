// Stands in for the central Telneria server's item store: datasources, signals, conditions, scalars, assets and user
// groups indexed by agents, with their properties, asset tree links, archive flags and asynchronous jobs, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace TelneriaServer
{
    public class Item
    {
        public string Id;
        public string Type;
        public string Name;
        public string DatasourceClass;
        public string DatasourceId;
        public string DataId;
        public string SyncToken;
        public bool IsArchived;
        public string ParentId;
        public JsonObject Input = new JsonObject();
        public readonly Dictionary<string, (string Value, string Unit)> Properties = new Dictionary<string, (string, string)>();

        public JsonObject ToJson(bool withProperties)
        {
            var json = new JsonObject
            {
                ["id"] = Id,
                ["type"] = Type,
                ["name"] = Name,
                ["datasourceClass"] = DatasourceClass,
                ["datasourceId"] = DatasourceId,
                ["dataId"] = DataId,
                ["isArchived"] = IsArchived,
            };
            if (withProperties)
            {
                var props = new JsonArray();
                foreach (var p in Properties)
                {
                    props.Add(new JsonObject { ["name"] = p.Key, ["value"] = p.Value.Value, ["unitOfMeasure"] = p.Value.Unit });
                }
                json["properties"] = props;
            }
            return json;
        }
    }

    public class Job
    {
        public string Group;
        public string Id;
        public string Result;
    }

    public class Store
    {
        readonly object sync = new object();
        readonly Dictionary<string, Item> itemsById = new Dictionary<string, Item>();
        readonly Dictionary<(string, string, string), Item> itemsByKey = new Dictionary<(string, string, string), Item>();
        readonly Dictionary<(string, string), Job> jobs = new Dictionary<(string, string), Job>();
        readonly Dictionary<string, JsonNode> remoteConfig = new Dictionary<string, JsonNode>();

        static string NewId() => Guid.NewGuid().ToString().ToUpperInvariant();

        public Item Get(string id)
        {
            lock (sync)
            {
                return id != null && itemsById.TryGetValue(id, out var item) ? item : null;
            }
        }

        public List<Item> All()
        {
            lock (sync)
            {
                return itemsById.Values.ToList();
            }
        }

        public List<Item> Datasources(string datasourceClass, string datasourceId, bool includeArchived)
        {
            lock (sync)
            {
                return itemsById.Values.Where(i => i.Type == "Datasource"
                                                   && (datasourceClass == null || i.DatasourceClass == datasourceClass)
                                                   && (datasourceId == null || i.DatasourceId == datasourceId)
                                                   && (includeArchived || !i.IsArchived)).ToList();
            }
        }

        public Item CreateDatasource(JsonObject input)
        {
            var item = new Item
            {
                Id = NewId(),
                Type = "Datasource",
                Name = (string) input["name"],
                DatasourceClass = (string) input["datasourceClass"],
                DatasourceId = (string) input["datasourceId"],
                DataId = (string) input["datasourceId"],
                Input = input,
            };
            if (input["additionalProperties"] is JsonArray props)
            {
                foreach (var p in props.OfType<JsonObject>())
                {
                    item.Properties[(string) p["name"]] = (p["value"]?.ToString(), (string) p["unitOfMeasure"]);
                }
            }
            lock (sync)
            {
                itemsById[item.Id] = item;
                itemsByKey[("Datasource", item.DatasourceClass, item.DatasourceId)] = item;
            }
            return item;
        }

        /// <summary>
        /// Creates or updates one indexed item, keyed by datasource class, datasource id and data id as the server does, and
        /// returns it. The sync token and archive flag are refreshed so a later clean-up can archive the items not seen.
        /// </summary>
        public Item Put(string type, string datasourceClass, string datasourceId, JsonObject input)
        {
            string dataId = (string) input["dataId"] ?? (string) input["name"];
            lock (sync)
            {
                if (!itemsByKey.TryGetValue((datasourceClass, datasourceId, dataId), out var item))
                {
                    item = new Item { Id = NewId(), DatasourceClass = datasourceClass, DatasourceId = datasourceId, DataId = dataId };
                    itemsByKey[(datasourceClass, datasourceId, dataId)] = item;
                    itemsById[item.Id] = item;
                }
                item.Type = type;
                item.Name = (string) input["name"] ?? dataId;
                item.SyncToken = (string) input["syncToken"];
                item.IsArchived = false;
                item.Input = input;
                if ((input["additionalProperties"] ?? input["properties"]) is JsonArray props)
                {
                    foreach (var p in props.OfType<JsonObject>())
                    {
                        item.Properties[(string) p["name"]] = (p["value"]?.ToString(), (string) p["unitOfMeasure"]);
                    }
                }
                return item;
            }
        }

        public Item FindByDataId(string datasourceClass, string datasourceId, string dataId)
        {
            lock (sync)
            {
                return itemsByKey.TryGetValue((datasourceClass, datasourceId, dataId), out var item) ? item : null;
            }
        }

        public Item FindDatasourceByHostId(string hostId)
        {
            var host = Get(hostId);
            return host != null && host.Type == "Datasource" ? host : null;
        }

        public void SetProperty(Item item, string name, string value, string unit)
        {
            lock (sync)
            {
                item.Properties[name] = (value, unit);
            }
        }

        public bool DeleteProperty(Item item, string name)
        {
            lock (sync)
            {
                return item.Properties.Remove(name);
            }
        }

        public void SetParent(Item child, Item parent)
        {
            lock (sync)
            {
                child.ParentId = parent?.Id;
            }
        }

        public List<Item> Children(string parentId)
        {
            lock (sync)
            {
                return itemsById.Values.Where(i => i.Type == "Asset" && i.ParentId == parentId && !i.IsArchived).ToList();
            }
        }

        /// <summary>
        /// Archives the items of a datasource whose sync token differs from the one of the sync that just finished,
        /// narrowed by the clean-up filters, and returns how many were newly archived.
        /// </summary>
        public int CleanUp(Item datasource, JsonObject input)
        {
            string syncToken = (string) input["syncToken"];
            var types = (input["itemTypeFilter"] as JsonArray)?.Select(n => n.ToString()).ToList();
            Regex nameFilter = Regex((string) input["itemNameRegexFilter"]);
            Regex nameExclude = Regex((string) input["itemNameExcludeRegexFilter"]);
            Regex dataIdFilter = Regex((string) input["itemDataIdRegexFilter"]);
            Regex dataIdExclude = Regex((string) input["itemDataIdExcludeRegexFilter"]);
            int count = 0;
            lock (sync)
            {
                foreach (var item in itemsById.Values.Where(i => i.Type != "Datasource"
                                                               && i.DatasourceClass == datasource.DatasourceClass
                                                               && i.DatasourceId == datasource.DatasourceId
                                                               && !i.IsArchived
                                                               && i.SyncToken != syncToken))
                {
                    if (types != null && types.Count > 0 && !types.Contains(item.Type)) continue;
                    if (nameFilter != null && !nameFilter.IsMatch(item.Name ?? "")) continue;
                    if (nameExclude != null && nameExclude.IsMatch(item.Name ?? "")) continue;
                    if (dataIdFilter != null && !dataIdFilter.IsMatch(item.DataId ?? "")) continue;
                    if (dataIdExclude != null && dataIdExclude.IsMatch(item.DataId ?? "")) continue;
                    item.IsArchived = true;
                    count++;
                }
            }
            return count;
        }

        static Regex Regex(string pattern) => string.IsNullOrEmpty(pattern) ? null : new Regex(pattern);

        public Job AddJob(string group, string result)
        {
            var job = new Job { Group = group, Id = NewId(), Result = result };
            lock (sync)
            {
                jobs[(job.Group, job.Id)] = job;
            }
            return job;
        }

        public Job GetJob(string group, string id)
        {
            lock (sync)
            {
                return jobs.TryGetValue((group, id), out var job) ? job : null;
            }
        }

        public bool DeleteJob(string group, string id)
        {
            lock (sync)
            {
                return jobs.Remove((group, id));
            }
        }

        public JsonNode GetConfig(string key)
        {
            lock (sync)
            {
                return remoteConfig.TryGetValue(key, out var node) ? node.DeepClone() : null;
            }
        }

        public void SetConfig(string key, JsonNode value)
        {
            lock (sync)
            {
                remoteConfig[key] = value?.DeepClone();
            }
        }
    }
}
