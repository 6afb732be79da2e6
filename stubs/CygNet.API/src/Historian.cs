// Stands in for the CygNet .NET API: historical entries and the value history (VHS) client.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CygNet.Data.Core;
using CygNet.Internal;

namespace CygNet.Data.Historian
{
    public enum HistoricalEntryValueType
    {
        Double,
        Integer,
        String
    }

    /// <summary>A history name; ID is the full point id.</summary>
    public class Name
    {
        public string ID { get; set; }
    }

    public class HistoricalEntry
    {
        private readonly string value;

        internal HistoricalEntry(EntryData data)
        {
            Timestamp = DateTime.SpecifyKind(data.Time.ToUniversalTime(), DateTimeKind.Utc);
            ValueType = (HistoricalEntryValueType)Enum.Parse(typeof(HistoricalEntryValueType), data.Type ?? "String", true);
            value = data.Value;
            Status = data.Status;
        }

        public DateTime Timestamp { get; }
        public HistoricalEntryValueType ValueType { get; }
        /// <summary>Status word; the point metadata names it.</summary>
        public int Status { get; }

        public double GetValueAsDouble() => double.Parse(value, CultureInfo.InvariantCulture);
        public long GetValueAsInt64() => long.Parse(value, CultureInfo.InvariantCulture);
        public string GetValueAsString() => value;
    }
}

namespace CygNet.API.Historian
{
    using CygNet.Data.Historian;

    /// <summary>Reads value history from one history (VHS) service.</summary>
    public class Client
    {
        public Client(DomainSiteService siteService)
        {
            SiteService = siteService ?? throw new ArgumentNullException(nameof(siteService));
        }

        public DomainSiteService SiteService { get; }

        /// <summary>The point's entries with start &lt;= time &lt;= end, oldest first; none for an unknown point.</summary>
        public IEnumerable<HistoricalEntry> GetHistoricalEntries(Name name, DateTime start, DateTime end, bool includeDeleted)
        {
            var data = DomainData.Load();
            if (data.ServiceVersion(SiteService.ToString()) == null)
            {
                throw new InvalidOperationException("Service " + SiteService + " is down");
            }
            var point = data.FindPoint(name.ID);
            if (point == null || !string.Equals(DomainData.SplitTag(point.Tag).Item1, SiteService.Site, StringComparison.OrdinalIgnoreCase))
            {
                return Enumerable.Empty<HistoricalEntry>();
            }
            var from = start.ToUniversalTime();
            var to = end.ToUniversalTime();
            return point.History
                .Where(e => includeDeleted || !e.Deleted)
                .Select(e => new HistoricalEntry(e))
                .Where(e => e.Timestamp >= from && e.Timestamp <= to)
                .OrderBy(e => e.Timestamp)
                .ToList();
        }
    }
}
