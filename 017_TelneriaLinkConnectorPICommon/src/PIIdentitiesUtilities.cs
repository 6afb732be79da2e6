/*
 * Builds the user group inputs that the indexers send to the connection service. There is one
 * builder each for mapping groups, PI identities and AF identities. The identity builders attach
 * mapping links made by a private helper. Each link names the mapped group by the same principal,
 * datasource class and datasource id that UserGroupInputFromMappedIdentity stores, so links and
 * mapping groups refer to the same records.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Sdk.Model;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common
{
    /// <summary>
    /// PIIdentitiesUtilities is a helper class that is used to take a PIIdentity or an AFSecurityIdentity and export
    /// them into the Telneria PutUserGroup format.
    /// </summary>
    public class PIIdentitiesUtilities
    {
        /// <summary>
        /// Mapping groups are marked as mappings and are enabled whatever the source mapping's
        /// state, since disabled mappings were already filtered out by the caller.
        /// </summary>
        public static UserGroupWithIdInputV1 UserGroupInputFromMappedIdentity(MappedIdentity mappedGroup, string datasourceClass, string datasourceId, string syncToken)
        {
            var userGroupInput = new UserGroupWithIdInputV1()
            {
                Name = mappedGroup.PrincipalName,
                Description = mappedGroup.Description,
                DataId = mappedGroup.Principal, // mapping's datasourceClass/datasourceId/dataId must be unique
                DatasourceClass = datasourceClass, // this is the datasource where it points to
                DatasourceId = datasourceId, // this is the datasource where it points to
                SyncToken = syncToken,
                Mapping = true,
                IsEnabled = true
            };

            return userGroupInput;
        }

        /// <summary>
        /// The identity name serves as both Name and DataId, so renaming an identity on the server
        /// produces a different DataId.
        /// </summary>
        public static UserGroupWithIdInputV1 UserGroupInputFromPIIdentity(IPIIdentity piIdentity,
            List<MappedIdentity> mappedIdentities,
            string datasourceId,
            string mappingsDatasourceClass,
            string mappingsDatasourceId,
            string syncToken)
        {
            var userGroupInput = new UserGroupWithIdInputV1
            {
                Name = piIdentity.Name,
                Description = piIdentity.Description,
                DataId = piIdentity.Name,
                DatasourceClass = PIConstants.PIDatasourceClass,
                DatasourceId = datasourceId,
                Mapping = false,
                IsEnabled = piIdentity.IsEnabled,
                SyncToken = syncToken
            };

            // There are three outcomes. A mapping list, even an empty one, becomes links. A null
            // list with a mapping datasource configured becomes an explicit empty link list. A
            // null list with no mapping datasource leaves Mappings unset.
            if (mappedIdentities != null)
            {
                userGroupInput.Mappings = new IdentityMappingListV1(mappedIdentities.Select(ug => UserGroupMappingFromMappedIdentity(ug, mappingsDatasourceClass, mappingsDatasourceId)).ToList());
            }
            else if (mappingsDatasourceId != null)
            {
                userGroupInput.Mappings = new IdentityMappingListV1(new List<IdentityMappingV1>());
            }

            return userGroupInput;
        }

        /// <summary>
        /// Works like UserGroupInputFromPIIdentity, but uses the AF datasource class.
        /// </summary>
        public static UserGroupWithIdInputV1 UserGroupInputFromAFIdentity(IAFSecurityIdentity afIdentity,
            List<MappedIdentity> mappedIdentities,
            string datasourceId,
            string mappingsDatasourceClass,
            string mappingsDatasourceId,
            string syncToken)
        {
            var userGroupInput = new UserGroupWithIdInputV1
            {
                Name = afIdentity.Name,
                Description = afIdentity.Description,
                DataId = afIdentity.Name,
                DatasourceClass = PIConstants.AFDatasourceClass,
                DatasourceId = datasourceId,
                Mapping = false,
                IsEnabled = afIdentity.IsEnabled && !afIdentity.IsDeleted,
                SyncToken = syncToken
            };

            if (mappedIdentities != null)
            {
                userGroupInput.Mappings = new IdentityMappingListV1(mappedIdentities.Select(ug => UserGroupMappingFromMappedIdentity(ug, mappingsDatasourceClass, mappingsDatasourceId)).ToList());
            }
            else if (mappingsDatasourceId != null)
            {
                userGroupInput.Mappings = new IdentityMappingListV1(new List<IdentityMappingV1>());
            }

            return userGroupInput;
        }

        private static IdentityMappingV1 UserGroupMappingFromMappedIdentity(MappedIdentity mappedIdentity, string datasourceClass, string datasourceId)
        {
            // MappedIdentityDataId is the principal, which matches the DataId given to the mapping
            // group in UserGroupInputFromMappedIdentity.
            return new IdentityMappingV1()
            {
                MappedIdentityDataId = mappedIdentity.Principal,
                ProviderDatasourceClass = datasourceClass,
                ProviderDatasourceId = datasourceId
            };
        }
    }
}
