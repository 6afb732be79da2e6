// Stand-in for the plant Data Access Service's locator (IDataAccessServiceLocator): lists the time-series service
// with the data file's tag sources, and the OData service with its entity sets.
using System;
using System.Linq;
using System.ServiceModel;
using DataAccessServiceClients.MasterDataAccessService;

namespace DasServer
{
    /// <summary>
    /// Builds the locator's answer afresh on every call from the loaded data: one time-series entry
    /// naming all tag sources and their details, and, only when an OData address was given and at
    /// least one entity set exists, an OData entry whose entity types list each set's properties
    /// followed by its references as Reference or SetReference properties. The lookups by entity
    /// set, tag source and entity type all filter that same list, matching names exactly and
    /// case-sensitively.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LocatorService : IDataAccessServiceLocator
    {
        private readonly DasData data;
        private readonly string timeSeriesUrl;
        private readonly string timeSeriesExternalUrl;
        private readonly string odataUrl;

        public LocatorService(DasData data, string timeSeriesUrl, string timeSeriesExternalUrl, string odataUrl)
        {
            this.data = data;
            this.timeSeriesUrl = timeSeriesUrl;
            this.timeSeriesExternalUrl = timeSeriesExternalUrl;
            this.odataUrl = odataUrl;
        }

        public GetServicesResponseMessage GetServices(GetServicesRequestMessage request)
        {
            return new GetServicesResponseMessage(Services());
        }

        private DataAccessService[] Services()
        {
            // A caller that reached the locator over HTTP is given the time-series service's HTTP address as its Url.
            var to = OperationContext.Current?.IncomingMessageHeaders?.To;
            var timeSeries = new DataAccessService
            {
                DataAccessInstanceName = data.InstanceName,
                ServiceType = "WCFTimeSeries",
                Url = to != null && to.Scheme == Uri.UriSchemeHttp ? timeSeriesExternalUrl : timeSeriesUrl,
                ExternalUrl = timeSeriesExternalUrl,
                TagSources = data.TagSources.Select(s => s.Name).ToArray(),
                TagSourceDetails = data.TagSources.Select(s => new TagSourceDetail
                {
                    TagSource = s.Name,
                    Description = s.Description,
                    Application = s.Application,
                    ConnectionName = s.ConnectionName,
                    PluginType = s.PluginType,
                    ContextNames = s.ContextNames,
                    CanWrite = s.CanWrite
                }).ToArray(),
                EntitySetNames = new string[0]
            };
            if (odataUrl == null || data.OData.EntitySets.Count == 0)
            {
                return new[] { timeSeries };
            }
            var odata = new DataAccessService
            {
                DataAccessInstanceName = data.InstanceName,
                ServiceType = "OData",
                Url = odataUrl,
                ExternalUrl = odataUrl,
                EntitySetNames = data.OData.EntitySets.Select(s => s.Name).ToArray(),
                EntitySetDetails = data.OData.EntitySets.Select(s => new EntitySetDetail
                {
                    EntitySet = s.Name,
                    ConnectionName = data.InstanceName,
                    Description = s.Description,
                    Application = "OData",
                    PluginType = "OData",
                    IsHidden = s.IsHidden,
                    IsRoot = s.IsRoot,
                    EntityTypes = new[]
                    {
                        new EntityTypeDetail
                        {
                            EntityTypeName = s.Type,
                            Properties = s.Properties.Select(p => new EntityPropertyDetail
                            {
                                PropertyName = p.Name,
                                PropertyType = p.Type,
                                Kind = (PropertyKind)Enum.Parse(typeof(PropertyKind), p.Kind, true)
                            }).Concat(s.References.Select(r => new EntityPropertyDetail
                            {
                                PropertyName = r.Name,
                                PropertyType = "System.Object",
                                Kind = r.Many ? PropertyKind.SetReference : PropertyKind.Reference,
                                TargetSet = r.Target
                            })).ToArray()
                        }
                    }
                }).ToArray()
            };
            return new[] { timeSeries, odata };
        }

        public ServicesByEntitySetResponseMessage ServicesByEntitySet(ServicesByEntitySetRequestMessage request)
        {
            return new ServicesByEntitySetResponseMessage(Services().Where(s => s.EntitySetNames.Contains(request.EntitySet)).ToArray());
        }

        public GetEntityTypesResponseMessage GetEntityTypes(GetEntityTypesRequestMessage request)
        {
            return new GetEntityTypesResponseMessage(Services().Where(s => s.EntitySetDetails != null)
                .SelectMany(s => s.EntitySetDetails).Where(e => e.EntitySet == request.EntitySet).SelectMany(e => e.EntityTypes).ToArray());
        }

        public ServicesByTagSourceResponseMessage ServicesByTagSource(ServicesByTagSourceRequestMessage request)
        {
            return new ServicesByTagSourceResponseMessage(Services().Where(s => s.TagSources != null && s.TagSources.Contains(request.TagSource)).ToArray());
        }
    }
}
