/*
 * Adapts the generic identity indexer to PI servers. The PI server's identities and identity
 * mappings become the two suppliers, and "piworld" is used as the world identity name. Each
 * abstract accessor maps directly onto a PI mapping or identity property. Building the user group
 * is handed to PIIdentitiesUtilities.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Telneria.Link.Connector.PI.Common
{
    /// <summary>
    /// PIIdentitiesIndexer is the PI implementation of IdentitiesIndexer.
    /// </summary>
    public class PIIdentitiesIndexer : IdentitiesIndexer<IPIIdentity, IPIIdentityMapping>
    {
        /// <summary>
        /// piServer is captured by the supplier lambdas and only dereferenced when IndexIdentities
        /// runs. A null server therefore passes the base constructor checks and fails later.
        /// </summary>
        public PIIdentitiesIndexer(IPIServer piServer,
            IDatasourceConnectionServiceV2 connectionService,
            string datasourceId,
            string identityMappingDatasourceClass,
            string identityMappingDatasourceId,
            string piWorldMapping,
            HashSet<string> groupSidsToSyncAccumulator,
            Regex identityMappingsStopRegex
            ): base(() => piServer.Identities,
                    () => piServer.IdentityMappings,
                    connectionService,
                    datasourceId,
                    identityMappingDatasourceClass,
                    identityMappingDatasourceId,
                    PIConstants.PIWORLD_IDENTITY_NAME,
                    piWorldMapping,
                    groupSidsToSyncAccumulator,
                    identityMappingsStopRegex
            )
        {
        }

        /// <summary>
        /// This is the key that groups mappings in IndexIdentities. It must equal an identity's
        /// Name for the mapping to attach to that identity.
        /// </summary>
        public override string GetIdentityName(IPIIdentityMapping mapping)
        {
            return mapping.Identity;
        }

        public override string GetIdentityName(IPIIdentity identity)
        {
            return identity.Name;
        }

        /// <summary>
        /// Returns the same property that ToMappedIdentity stores as Principal, which the base
        /// class's principal lookup requires.
        /// </summary>
        public override string GetMappingPrincipal(IPIIdentityMapping mapping)
        {
            return mapping.Principal;
        }

        /// <summary>
        /// Disabled mappings are filtered out before any mapping group is put.
        /// </summary>
        public override bool IsMappingActive(IPIIdentityMapping mapping)
        {
            return mapping.IsEnabled;
        }

        public override MappedIdentity ToMappedIdentity(IPIIdentityMapping mapping)
        {
            return new MappedIdentity(mapping.PrincipalName, mapping.Principal, mapping.Name, mapping.Description);
        }

        public override UserGroupWithIdInputV1 ToUserGroupWithIdInputV1(IPIIdentity identity, List<MappedIdentity> mappedIdentities, string syncToken)
        {
            // Passes the base class's protected datasource fields so the identity's mapping links
            // name the same mapping datasource that the mapping groups were put under.
            return PIIdentitiesUtilities.UserGroupInputFromPIIdentity(identity, mappedIdentities, DatasourceId, IdentityMappingDatasourceClass, IdentityMappingDatasourceId, syncToken);
        }
    }
}
