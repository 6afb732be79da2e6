using System;
using System.Collections.Generic;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// An instruction, kept as properties of a Telneria item, to write that item's samples to the
    /// item ItemName of a datasource.
    /// </summary>
    public class ExportDirective
    {
        /// <summary>
        /// How far back an item with no backfill date is exported from the first time.
        /// </summary>
        private static readonly TimeSpan DefaultBackfill = TimeSpan.FromDays(7);

        /// <summary>
        /// The name of the item in the datasource to write to.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// The ID of the Telneria item whose samples are exported.
        /// </summary>
        public string TelneriaItemID { get; set; }

        public bool Verbose { get; set; }

        /// <summary>
        /// Export again from the backfill date, replacing what was written before; cleared after
        /// the first page.
        /// </summary>
        public bool Clean { get; set; }

        /// <summary>
        /// Friendly duration between exports of this item, or null for the connection's.
        /// </summary>
        public string Latency { get; set; }

        /// <summary>
        /// ISO-8601 time to export from, or null for a week before the first export.
        /// </summary>
        public string BackfillDate { get; set; }

        public TimeSpan GetLatencyOrDefault(TimeSpan defaultLatency)
        {
            return string.IsNullOrWhiteSpace(Latency) ? defaultLatency : TimeInterval.ParseFriendlyDuration(Latency);
        }

        public TimeInstant GetBackfillDateOrDefault()
        {
            return string.IsNullOrWhiteSpace(BackfillDate)
                ? new TimeInstant(DateTime.UtcNow - DefaultBackfill)
                : TimeInstant.ParseIso(BackfillDate);
        }

        /// <summary>
        /// Labels the server requests made for this export.
        /// </summary>
        public string GetUsageLabel()
        {
            return $"Export of {TelneriaItemID} to {ItemName}";
        }

        public string GetUsageUrl(IDatasourceConnectionServiceV2 connectionService)
        {
            return itemUrl(TelneriaItemID, connectionService);
        }

        /// <summary>
        /// Text for the datasource item written to, naming the Telneria item it comes from.
        /// </summary>
        public static string GetExtendedDescriptor(string id, IDatasourceConnectionServiceV2 connectionService)
        {
            return $"Exported from Telneria item {id} ({itemUrl(id, connectionService)})";
        }

        public override string ToString()
        {
            var flags = new List<string>();
            if (Clean)
                flags.Add("clean");
            if (Verbose)
                flags.Add("verbose");
            if (Latency != null)
                flags.Add("latency " + Latency);
            if (BackfillDate != null)
                flags.Add("backfill from " + BackfillDate);
            return $"{TelneriaItemID} -> {ItemName}" + (flags.Count > 0 ? " (" + string.Join(", ", flags) + ")" : "");
        }

        private static string itemUrl(string id, IDatasourceConnectionServiceV2 connectionService)
        {
            return (connectionService.AgentService.TelneriaServerURL ?? "").TrimEnd('/') + "/item?id=" + Uri.EscapeDataString(id ?? "");
        }
    }
}
