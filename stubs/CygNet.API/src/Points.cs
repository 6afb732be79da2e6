// Stands in for the CygNet .NET API: point tags, point records and the point (PNT) config client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CygNet.Data.Core;
using CygNet.Internal;

namespace CygNet.Data.Points
{
    public enum ComparisonOperator
    {
        Equals,
        NotEquals
    }

    public enum ComparisonMethod
    {
        CaseSensitive,
        CaseInsensitive
    }

    public class FilterCriteria
    {
        public CygNetCoreProperties.CygNetProperty PropertyId { get; set; }
        public string Value { get; set; }
        public ComparisonOperator ComparisonOperator { get; set; }
        public ComparisonMethod ComparisonMethod { get; set; }
    }

    /// <summary>A point tag "SITE.SERVICE:POINTID"; points listed by a service also carry UDC, long id and facility.</summary>
    public class PointTag
    {
        private readonly string facilityTag;

        public PointTag(string pointIdFull)
        {
            var parts = DomainData.SplitTag(pointIdFull);
            Site = parts.Item1;
            Service = parts.Item2;
            PointId = parts.Item3;
        }

        internal PointTag(PointData data) : this(data.Tag)
        {
            UDC = data.UDC;
            LongId = data.LongId;
            facilityTag = data.Facility;
            FacilityId = data.Facility == null ? null : new FacilityTag(data.Facility).FacilityId;
        }

        public string Site { get; }
        public string Service { get; }
        public string PointId { get; }
        public string UDC { get; }
        public string LongId { get; }
        public string FacilityId { get; }

        public string GetTagPointIdFull() => Site + "." + Service + ":" + PointId;

        /// <summary>The point's facility, or null when it has none.</summary>
        public FacilityTag GetFacilityTag() => facilityTag == null ? null : new FacilityTag(facilityTag);

        public override string ToString() => GetTagPointIdFull();
    }

    public class PointConfigRecord
    {
        internal PointConfigRecord(PointData data)
        {
            PointDataType = data.DataType;
            IsActive = data.Active;
            Description = data.Description;
            PrimaryUnits = data.PrimaryUnits;
            AlternateUnits = data.AlternateUnits;
            HistoryOnLineDays = data.HistoryOnLineDays;
            DigitalOnString = data.DigitalOnString;
        }

        /// <summary>"ai", "ao", "di", "do", "ei", "eo", "si" or "so".</summary>
        public string PointDataType { get; }
        public bool IsActive { get; }
        public string Description { get; }
        public string PrimaryUnits { get; }
        public string AlternateUnits { get; }
        public int HistoryOnLineDays { get; }
        public string DigitalOnString { get; }
    }
}

namespace CygNet.API.Points
{
    using CygNet.Data.Points;

    /// <summary>Reads point tags and point records from one point (PNT) service.</summary>
    public class ConfigClient
    {
        public ConfigClient(DomainSiteService siteService)
        {
            SiteService = siteService ?? throw new ArgumentNullException(nameof(siteService));
        }

        public DomainSiteService SiteService { get; }

        private DomainData Service()
        {
            var data = DomainData.Load();
            if (data.ServiceVersion(SiteService.ToString()) == null)
            {
                throw new InvalidOperationException("Service " + SiteService + " is down");
            }
            return data;
        }

        /// <summary>Points of this site whose named property matches the filter value.</summary>
        public IList<PointTag> GetPointTagList(FilterCriteria filter, CancellationToken cancellation)
        {
            var data = Service();
            var result = new List<PointTag>();
            var comparison = filter.ComparisonMethod == ComparisonMethod.CaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // A SiteService value without a service ("HOU") names the site: it matches the site's points of any service.
            var property = filter.PropertyId == CygNetCoreProperties.CygNetProperty.SiteService && filter.Value?.Contains(".") == false
                ? CygNetCoreProperties.CygNetProperty.Site : filter.PropertyId;
            foreach (var point in data.PointsOf(SiteService.Site))
            {
                cancellation.ThrowIfCancellationRequested();
                var equal = string.Equals(PropertyValue(point, property), filter.Value, comparison);
                if (equal == (filter.ComparisonOperator == ComparisonOperator.Equals))
                {
                    result.Add(new PointTag(point));
                }
            }
            return result;
        }

        private static string PropertyValue(PointData point, CygNetCoreProperties.CygNetProperty property)
        {
            var parts = DomainData.SplitTag(point.Tag);
            switch (property)
            {
                case CygNetCoreProperties.CygNetProperty.PointIdFull: return parts.Item1 + "." + parts.Item2 + ":" + parts.Item3;
                case CygNetCoreProperties.CygNetProperty.PointId: return parts.Item3;
                case CygNetCoreProperties.CygNetProperty.LongId: return point.LongId;
                case CygNetCoreProperties.CygNetProperty.UDC: return point.UDC;
                case CygNetCoreProperties.CygNetProperty.SiteService: return parts.Item1 + "." + parts.Item2;
                case CygNetCoreProperties.CygNetProperty.Site: return parts.Item1;
                case CygNetCoreProperties.CygNetProperty.Service: return parts.Item2;
                case CygNetCoreProperties.CygNetProperty.FacilityId: return point.Facility == null ? null : new FacilityTag(point.Facility).FacilityId;
                case CygNetCoreProperties.CygNetProperty.FacilityTag: return point.Facility;
                case CygNetCoreProperties.CygNetProperty.Description: return point.Description;
                case CygNetCoreProperties.CygNetProperty.PointDataType: return point.DataType;
                case CygNetCoreProperties.CygNetProperty.PrimaryUnits: return point.PrimaryUnits;
                default: return null;
            }
        }

        /// <summary>The point's config record, or null when the point does not exist.</summary>
        public PointConfigRecord ReadPointRecord(PointTag tag)
        {
            var point = Service().FindPoint(tag.GetTagPointIdFull());
            return point == null ? null : new PointConfigRecord(point);
        }
    }
}
