using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Newtonsoft.Json.Linq;
using RestSharp;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Reads and writes export directives. A Telneria item is exported by a connection when it
    /// carries the property "Export Directive - Connection" naming that connection; the other
    /// "Export Directive - " properties (Item Name, Latency, Backfill Date, Clean, Verbose) fill in
    /// the directive. Without an Item Name the item is written under its own name.
    /// </summary>
    public static class ExportDirectives
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const string Prefix = "Export Directive - ";
        public const string Connection = Prefix + "Connection";
        public const string ItemName = Prefix + "Item Name";
        public const string Latency = Prefix + "Latency";
        public const string BackfillDate = Prefix + "Backfill Date";
        public const string Clean = Prefix + "Clean";
        public const string Verbose = Prefix + "Verbose";

        private const int PageSize = 200;

        /// <summary>
        /// The directives of every item exported by the named connection. A latency below the
        /// minimum is raised to it. An item whose directive cannot be read is logged and skipped.
        /// </summary>
        public static IEnumerable<ExportDirective> Read(string connectionName, IItemsApi itemsApi, TimeSpan minimumLatency)
        {
            var directives = new List<ExportDirective>();
            for (int offset = 0; ; offset += PageSize)
            {
                var ids = searchItemIds(itemsApi, Connection + "==" + connectionName, offset);
                foreach (var id in ids)
                {
                    try
                    {
                        var directive = read(itemsApi.GetItemAndAllProperties(id), id, connectionName);
                        if (directive == null)
                            continue;
                        if (directive.GetLatencyOrDefault(minimumLatency) < minimumLatency)
                            directive.Latency = null;
                        directives.Add(directive);
                    }
                    catch (Exception e)
                    {
                        log.Error($"Could not read the export directive of item {id}", e);
                    }
                }
                if (ids.Count < PageSize)
                    break;
            }
            return directives;
        }

        /// <summary>
        /// Stores the directive's settings back on its Telneria item.
        /// </summary>
        public static void Write(ExportDirective directive, IItemsApi itemsApi)
        {
            itemsApi.SetProperties(directive.TelneriaItemID, new List<ScalarPropertyV1>
            {
                new ScalarPropertyV1(ItemName, value: directive.ItemName),
                new ScalarPropertyV1(Latency, value: directive.Latency ?? ""),
                new ScalarPropertyV1(BackfillDate, value: directive.BackfillDate ?? ""),
                new ScalarPropertyV1(Clean, value: directive.Clean.ToString().ToLowerInvariant()),
                new ScalarPropertyV1(Verbose, value: directive.Verbose.ToString().ToLowerInvariant())
            });
        }

        /// <summary>
        /// One page of the item search (GET /items). The search result model carries no members,
        /// so the reply is read as JSON through the same API client.
        /// </summary>
        private static List<string> searchItemIds(IItemsApi itemsApi, string filter, int offset)
        {
            var apiClient = ((IApiAccessor)itemsApi).Configuration.ApiClient;
            var query = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("filters", filter),
                new KeyValuePair<string, string>("offset", offset.ToString()),
                new KeyValuePair<string, string>("limit", PageSize.ToString())
            };
            var headers = new Dictionary<string, string> { ["Accept"] = "application/vnd.telneria.v1+json" };
            var response = (IRestResponse)apiClient.CallApi("/items", Method.GET, query, null, headers,
                new Dictionary<string, string>(), new Dictionary<string, FileParameter>(), new Dictionary<string, string>(), null);
            if ((int)response.StatusCode >= 300 || response.StatusCode == 0)
                throw new ApiException((int)response.StatusCode, "Item search failed: " + response.Content);
            var items = JObject.Parse(response.Content)["items"] as JArray ?? new JArray();
            return items.Select(item => (string)item["id"]).Where(id => id != null).ToList();
        }

        private static ExportDirective read(ItemOutputV1 item, string id, string connectionName)
        {
            var properties = (item.Properties ?? new List<PropertyOutputV1>())
                .GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First().Value);
            string value(string name) => properties.TryGetValue(name, out var v) && !string.IsNullOrWhiteSpace(v) ? v : null;

            // The search may match loosely; only the named connection's items are taken.
            if (value(Connection) != connectionName)
                return null;

            return new ExportDirective
            {
                TelneriaItemID = id,
                ItemName = value(ItemName) ?? item.Name,
                Latency = value(Latency),
                BackfillDate = value(BackfillDate),
                Clean = string.Equals(value(Clean), "true", StringComparison.OrdinalIgnoreCase),
                Verbose = string.Equals(value(Verbose), "true", StringComparison.OrdinalIgnoreCase)
            };
        }
    }
}
