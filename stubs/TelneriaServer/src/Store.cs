// Stands in for the central Telneria server's item store: datasources, signals, conditions, scalars, assets and user
// groups indexed by agents, with their properties, asset tree links, archive flags and asynchronous jobs, and the samples
// and capsules stored in the server for signals and conditions, kept in memory.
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
        readonly Dictionary<(string, string, string), SortedDictionary<long, JsonNode>> storedSamples = new Dictionary<(string, string, string), SortedDictionary<long, JsonNode>>();
        readonly Dictionary<string, List<(long Start, long? End, JsonArray Properties)>> storedCapsules = new Dictionary<string, List<(long, long?, JsonArray)>>();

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

        /// <summary>
        /// Creates a datasource, or updates the one of the same class and id (as the server does: there is one datasource
        /// per class and id, however often an agent asks to create it).
        /// </summary>
        public Item CreateDatasource(JsonObject input)
        {
            string datasourceClass = (string) input["datasourceClass"];
            string datasourceId = (string) input["datasourceId"];
            lock (sync)
            {
                if (!itemsByKey.TryGetValue(("Datasource", datasourceClass, datasourceId), out var item))
                {
                    item = new Item { Id = NewId(), Type = "Datasource", DatasourceClass = datasourceClass, DatasourceId = datasourceId, DataId = datasourceId };
                    itemsById[item.Id] = item;
                    itemsByKey[("Datasource", datasourceClass, datasourceId)] = item;
                }
                item.Name = (string) input["name"];
                item.Input = input;
                item.IsArchived = false;
                if (input["additionalProperties"] is JsonArray props)
                {
                    foreach (var p in props.OfType<JsonObject>())
                    {
                        item.Properties[(string) p["name"]] = (p["value"]?.ToString(), (string) p["unitOfMeasure"]);
                    }
                }
                return item;
            }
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
        /// The items of any type directly under an asset in the tree.
        /// </summary>
        public List<Item> AllChildren(string parentId)
        {
            lock (sync)
            {
                return itemsById.Values.Where(i => i.ParentId == parentId && !i.IsArchived).ToList();
            }
        }

        /// <summary>
        /// The assets above an item in the tree, from the root down to its parent.
        /// </summary>
        public List<Item> Ancestors(Item item)
        {
            var ancestors = new List<Item>();
            lock (sync)
            {
                for (var id = item.ParentId; id != null && itemsById.TryGetValue(id, out var parent) && !ancestors.Contains(parent); id = parent.ParentId)
                {
                    ancestors.Insert(0, parent);
                }
            }
            return ancestors;
        }

        /// <summary>
        /// Stores samples of a signal (by datasource class, datasource id and data id), keyed by nanoseconds since 1970:
        /// the samples stored before between the first and the last key given are replaced by the ones given.
        /// </summary>
        public void OverwriteSamples(string datasourceClass, string datasourceId, string dataId, List<(long Key, JsonNode Value)> given)
        {
            if (given.Count == 0) return;
            long first = given.Min(s => s.Key), last = given.Max(s => s.Key);
            lock (sync)
            {
                if (!storedSamples.TryGetValue((datasourceClass, datasourceId, dataId), out var samples))
                {
                    storedSamples[(datasourceClass, datasourceId, dataId)] = samples = new SortedDictionary<long, JsonNode>();
                }
                foreach (var key in samples.Keys.Where(k => k >= first && k <= last).ToList())
                {
                    samples.Remove(key);
                }
                foreach (var sample in given)
                {
                    samples[sample.Key] = sample.Value?.DeepClone();
                }
            }
        }

        /// <summary>
        /// The stored samples of a signal with keys from start to end (both included), oldest first; null when nothing
        /// was ever stored for the signal.
        /// </summary>
        public List<(long Key, JsonNode Value)> StoredSamples(string datasourceClass, string datasourceId, string dataId, long start, long end)
        {
            lock (sync)
            {
                if (!storedSamples.TryGetValue((datasourceClass, datasourceId, dataId), out var samples)) return null;
                return samples.Where(s => s.Key >= start && s.Key <= end).Select(s => (s.Key, s.Value?.DeepClone())).ToList();
            }
        }

        public void AddCapsules(string conditionId, List<(long Start, long? End, JsonArray Properties)> capsules)
        {
            lock (sync)
            {
                if (!storedCapsules.TryGetValue(conditionId, out var list)) storedCapsules[conditionId] = list = new List<(long, long?, JsonArray)>();
                list.AddRange(capsules);
            }
        }

        /// <summary>
        /// The stored capsules of a condition that touch start to end, by start; null when none were ever stored for it.
        /// </summary>
        public List<(long Start, long? End, JsonArray Properties)> StoredCapsules(string conditionId, long start, long end)
        {
            lock (sync)
            {
                if (!storedCapsules.TryGetValue(conditionId, out var list)) return null;
                return list.Where(c => c.Start <= end && (c.End == null || c.End >= start)).OrderBy(c => c.Start)
                    .Select(c => (c.Start, c.End, (JsonArray) c.Properties.DeepClone())).ToList();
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
