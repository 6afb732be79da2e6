/*
 * Adapts AF security identities and mappings to the generic IdentitiesIndexer base. The
 * constructor gives the base delegates that read the PI system's identities and mappings, together
 * with the AF security synchronization settings. The overrides tell the base how to name each
 * item, how to filter mappings and how to convert them into Telneria inputs.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using log4net;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.Connector.PI.Common;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.AF
{
    internal class AFIdentitiesIndexer : IdentitiesIndexer<IAFSecurityIdentity, IAFSecurityMapping>
    {
        /// <summary>
        /// The lambdas read piSystem each time they are invoked rather than capturing a snapshot
        /// here. The fixed identity name "world" is paired with the configured WorldMapping.
        /// </summary>
        public AFIdentitiesIndexer(IPISystem piSystem, IDatasourceConnectionServiceV2 connectionService,
            AFSecuritySynchronizationConfigV1 securitySynchronizationConfig,
            string datasourceId,
            HashSet<string> groupSidsToSyncAccumulator,
            Regex identityMappingsStopRegex) : base(
                () => piSystem.SecurityIdentities,
                () => piSystem.SecurityMappings,
                connectionService,
                datasourceId,
                securitySynchronizationConfig.IdentityMappingsDatasourceClass,
                securitySynchronizationConfig.IdentityMappingsDatasourceId,
                "world",
                securitySynchronizationConfig.WorldMapping,
                groupSidsToSyncAccumulator,
                identityMappingsStopRegex)
        {
        }

        public override string GetIdentityName(IAFSecurityMapping mapping)
        {
            // The name comes from the identity the mapping points to, not from the mapping's own
            // Name.
            return mapping.SecurityIdentity.Name;
        }

        public override string GetIdentityName(IAFSecurityIdentity identity)
        {
            return identity.Name;
        }

        public override string GetMappingPrincipal(IAFSecurityMapping mapping)
        {
            return mapping.Account;
        }

        public override bool IsMappingActive(IAFSecurityMapping mapping)
        {
            // Deleted mappings count as inactive.
            return !mapping.IsDeleted;
        }

        public override MappedIdentity ToMappedIdentity(IAFSecurityMapping mapping)
        {
            return new MappedIdentity(
                mapping.Name,
                mapping.Account,
                mapping.AccountDisplayName,
                mapping.Description);
        }

        public override UserGroupWithIdInputV1 ToUserGroupWithIdInputV1(IAFSecurityIdentity identity, List<MappedIdentity> mappedIdentities, string syncToken)
        {
            // Combines the identity and its mapped accounts with the datasource IDs and class held
            // by the base, plus the caller's sync token.
            return PIIdentitiesUtilities.UserGroupInputFromAFIdentity(identity, mappedIdentities, DatasourceId, IdentityMappingDatasourceClass, IdentityMappingDatasourceId, syncToken);
        }
    }
}
