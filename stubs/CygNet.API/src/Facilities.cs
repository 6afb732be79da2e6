// Stands in for the CygNet .NET API: facility records, attribute definitions and the facility (FAC) client.
using System;
using System.Collections.Generic;
using System.Linq;
using CygNet.Data.Core;
using CygNet.Internal;

namespace CygNet.Data.Facilities
{
    public class AttributeDefinition
    {
        internal AttributeDefinition(AttributeDefinitionData data)
        {
            ColumnName = data.ColumnName;
            AttributeProperty = data.AttributeProperty;
            Description = data.Description;
            InUse = data.InUse;
        }

        public string ColumnName { get; }
        /// <summary>The name to pass to FacilityRecord.GetNamedProperty.</summary>
        public string AttributeProperty { get; }
        public string Description { get; }
        public bool? InUse { get; }
    }

    public class FacilityRecord
    {
        private readonly Dictionary<string, string> attributes;

        internal FacilityRecord(FacilityData data)
        {
            Description = data.Description;
            Type = data.Type;
            Category = data.Category;
            IsActive = data.Active;
            attributes = new Dictionary<string, string>(data.Attributes ?? new Dictionary<string, string>(), StringComparer.OrdinalIgnoreCase);
        }

        public string Description { get; }
        public string Type { get; }
        public string Category { get; }
        public bool IsActive { get; }

        /// <summary>The attribute's value, or null when the facility has no such attribute.</summary>
        public object GetNamedProperty(string name)
        {
            return name != null && attributes.TryGetValue(name, out var value) ? value : null;
        }
    }
}

namespace CygNet.API.Facilities
{
    using CygNet.Data.Facilities;

    /// <summary>Reads facilities and attribute definitions from one facility (FAC) service.</summary>
    public class Client
    {
        public Client(DomainSiteService siteService)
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

        public ICollection<AttributeDefinition> GetAttributeDefinitions()
        {
            return Service().AttributeDefinitions.Select(a => new AttributeDefinition(a)).ToList();
        }

        /// <summary>The facility record, or null when the facility does not exist.</summary>
        public FacilityRecord ReadFacility(FacilityTag tag)
        {
            var facility = Service().FindFacility(tag.GetFacilityTag());
            return facility == null ? null : new FacilityRecord(facility);
        }
    }
}
