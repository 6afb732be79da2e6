// Stands in for the CygNet services of one domain (PNT, VHS, FAC, ARS): an in-memory domain loaded
// from a JSON file. The file is named by the environment variable CYGNET_DATA, or else is
// data/cygnet.json beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace CygNet.Internal
{
    internal class DomainData
    {
        /// <summary>Service name ("[5410]HOU.PNT") to its version; a null version means the service is down.</summary>
        public Dictionary<string, string> Services = new Dictionary<string, string>();
        public List<PointData> Points = new List<PointData>();
        public List<FacilityData> Facilities = new List<FacilityData>();
        public List<AttributeDefinitionData> AttributeDefinitions = new List<AttributeDefinitionData>();
        /// <summary>Status code of a history entry to the point state name (served by the ARS service).</summary>
        public Dictionary<string, string> PointStates = new Dictionary<string, string>();

        private static readonly object sync = new object();
        private static DomainData cached;
        private static string cachedPath;
        private static DateTime cachedStamp;

        public static string DataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("CYGNET_DATA");
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = Path.Combine(Path.GetDirectoryName(typeof(DomainData).Assembly.Location), "data", "cygnet.json");
                }
                return path;
            }
        }

        /// <summary>Loads the domain file, again whenever it or its path changes.</summary>
        public static DomainData Load()
        {
            lock (sync)
            {
                var path = DataPath;
                if (!File.Exists(path))
                {
                    throw new InvalidOperationException("CygNet domain data file not found: " + path);
                }
                var stamp = File.GetLastWriteTimeUtc(path);
                if (cached == null || cachedPath != path || cachedStamp != stamp)
                {
                    cached = JsonConvert.DeserializeObject<DomainData>(File.ReadAllText(path));
                    cachedPath = path;
                    cachedStamp = stamp;
                }
                return cached;
            }
        }

        /// <summary>Throws like a service that cannot be reached when the service is not in the domain.</summary>
        public string ServiceVersion(string domainSiteService)
        {
            if (!Services.TryGetValue(domainSiteService, out var version))
            {
                throw new InvalidOperationException("Service " + domainSiteService + " is not available");
            }
            return version;
        }

        public IEnumerable<PointData> PointsOf(string site)
        {
            return Points.Where(p => string.Equals(SplitTag(p.Tag).Item1, site, StringComparison.OrdinalIgnoreCase));
        }

        public PointData FindPoint(string tag)
        {
            return Points.FirstOrDefault(p => string.Equals(p.Tag, tag, StringComparison.OrdinalIgnoreCase));
        }

        public FacilityData FindFacility(string tag)
        {
            return Facilities.FirstOrDefault(f => string.Equals(f.Tag, tag, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>"SITE.SERVICE:ID" to (site, service, id).</summary>
        public static Tuple<string, string, string> SplitTag(string tag)
        {
            if (tag == null) throw new ArgumentNullException(nameof(tag));
            var colon = tag.IndexOf(':');
            var siteService = colon < 0 ? "" : tag.Substring(0, colon);
            var id = colon < 0 ? tag : tag.Substring(colon + 1);
            var dot = siteService.IndexOf('.');
            var site = dot < 0 ? siteService : siteService.Substring(0, dot);
            var service = dot < 0 ? "" : siteService.Substring(dot + 1);
            return Tuple.Create(site, service, id);
        }

        /// <summary>"[5410]HOU.PNT" to "HOU".</summary>
        public static string SiteOf(string domainSiteService)
        {
            var s = domainSiteService;
            var close = s.IndexOf(']');
            if (close >= 0) s = s.Substring(close + 1);
            var dot = s.IndexOf('.');
            return dot < 0 ? s : s.Substring(0, dot);
        }
    }

    internal class PointData
    {
        public string Tag;
        public string UDC;
        public string LongId;
        public string Facility;
        public string DataType;
        public bool Active = true;
        public string Description;
        public string PrimaryUnits;
        public string AlternateUnits;
        public int HistoryOnLineDays;
        public string DigitalOnString;
        public List<EntryData> History = new List<EntryData>();
    }

    internal class EntryData
    {
        public DateTime Time;
        /// <summary>"Double", "Integer" or "String".</summary>
        public string Type;
        public string Value;
        public int Status;
        public bool Deleted;
    }

    internal class FacilityData
    {
        public string Tag;
        public string Description;
        public string Type;
        public string Category;
        public bool Active = true;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();
    }

    internal class AttributeDefinitionData
    {
        public string ColumnName;
        public string AttributeProperty;
        public string Description;
        public bool InUse;
    }
}
