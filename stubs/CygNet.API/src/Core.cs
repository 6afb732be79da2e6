// Stands in for the CygNet .NET API: CygNet.Data.Core and CygNet.API.Core types used by the connector.
using System;
using System.Collections.Generic;
using System.Linq;
using CygNet.Data.Historian;
using CygNet.Internal;

namespace CygNet.Data.Core
{
    /// <summary>A service address of the form "[domain]SITE.SERVICE".</summary>
    public class DomainSiteService
    {
        private readonly string text;

        public DomainSiteService(string domainSiteService)
        {
            if (string.IsNullOrWhiteSpace(domainSiteService) || !domainSiteService.StartsWith("[") || domainSiteService.IndexOf(']') < 2)
            {
                throw new ArgumentException("Not a domain site service: " + domainSiteService);
            }
            text = domainSiteService;
        }

        public string Site => DomainData.SiteOf(text);

        public override string ToString() => text;
    }

    /// <summary>A facility tag of the form "SITE.SERVICE:FACILITYID".</summary>
    public class FacilityTag
    {
        public FacilityTag(string facilityTag)
        {
            var parts = DomainData.SplitTag(facilityTag);
            Site = parts.Item1;
            Service = parts.Item2;
            FacilityId = parts.Item3;
        }

        public string Site { get; }
        public string Service { get; }
        public string FacilityId { get; }

        public string GetFacilityTag() => Site + "." + Service + ":" + FacilityId;

        public override string ToString() => GetFacilityTag();
    }

    public static class CygNetCoreProperties
    {
        /// <summary>Point properties a point filter can name.</summary>
        public enum CygNetProperty
        {
            PointIdFull,
            PointId,
            LongId,
            UDC,
            SiteService,
            Site,
            Service,
            FacilityId,
            FacilityTag,
            Description,
            PointDataType,
            PrimaryUnits
        }
    }
}

namespace CygNet.API.Core
{
    using CygNet.Data.Core;

    public class ServiceInformation
    {
        /// <summary>The service's version, null while the service is down; throws for a service the domain lacks.</summary>
        public object GetServiceVersion(DomainSiteService service)
        {
            return DomainData.Load().ServiceVersion(service.ToString());
        }
    }

    public class PointState
    {
        public PointState(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>Point state names, loaded from the alarm (ARS) service.</summary>
    public class PointMetadata
    {
        private Dictionary<string, string> states;

        public bool LoadMetadataFromService(DomainSiteService service, ref IEnumerable<string> errors, ref IEnumerable<string> warnings)
        {
            var data = DomainData.Load();
            string version;
            try
            {
                version = data.ServiceVersion(service.ToString());
            }
            catch (Exception ex)
            {
                errors = new[] { ex.Message };
                return false;
            }
            if (version == null)
            {
                errors = new[] { "Service " + service + " is down" };
                return false;
            }
            states = new Dictionary<string, string>(data.PointStates);
            if (states.Count == 0)
            {
                warnings = new[] { "No point states defined" };
            }
            return true;
        }

        /// <summary>The state named by the entry's status, or null when none is known.</summary>
        public PointState EvaluatePointState(HistoricalEntry entry)
        {
            if (states == null || entry == null) return null;
            return states.TryGetValue(entry.Status.ToString(), out var name) ? new PointState(name) : null;
        }
    }
}
