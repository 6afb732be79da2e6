using log4net;
using Telneria.Link.SDK.Interfaces;
using System.Collections.Generic;
using System.Reflection;

namespace Telneria.Link.Connector.PI.Common
{
    public class PIAuthPropertiesManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Uses the groupsToSync - which represent groups that exist on domain/machine, but not in Telneria (yet)
        /// stores the PI "piworld" mapping (or whatever its name is), so that it can be referenced as part of the Telneria sync
        /// job (i.e., presumably we will encounter some identity named "piworld" and use that mapping appropriately).
        /// More generically this function also stores properties onto the datasource for the identity mappings.
        /// groupToSync may be empty if the user doesn't have identity mapping configured (i.e.: `includePIIdentitiesInIndex`
        /// is set to false)
        /// </summary>
        public static void UpdateAuthProperties(IDatasourceConnectionServiceV2 connectionService,
                                                HashSet<string> groupToSync,
                                                bool includePIIdentitiesInIndex,
                                                string identityMappingDatasourceClass,
                                                string identityMappingDatasourceId)
        {
            // When identity sync is off, no mapping datasource is set, or nothing is left to sync,
            // the stale properties are removed. A null groupToSync throws here.
            if (!includePIIdentitiesInIndex || identityMappingDatasourceId == null || identityMappingDatasourceClass == null || groupToSync.Count == 0)
            {
                log.Debug("Removing datasource properties referencing LDAP/WinAuth datasource - if existing");
                connectionService.DeleteDatasourceProperties(new List<string>
                {
                    PIConstants.AdditionalGroupsToSyncPropertyName,
                    PIConstants.ReferencedDatasourceIdPropertyName,
                    PIConstants.ReferencedDatasourceClassPropertyName
                });
            }

            // Otherwise, with sync turned on, a mapping datasource set and groups present,
            // the properties are written.
            else
            {
                var datasourceProperties = new List<Sdk.Model.ScalarPropertyV1>
                {
                    new Sdk.Model.ScalarPropertyV1
                    {
                        Name = PIConstants.AdditionalGroupsToSyncPropertyName,
                        Value = string.Join(", ", groupToSync)
                    },
                    new Sdk.Model.ScalarPropertyV1
                    {
                        Name = PIConstants.ReferencedDatasourceIdPropertyName,
                        Value = identityMappingDatasourceId
                    },
                    new Sdk.Model.ScalarPropertyV1
                    {
                        Name = PIConstants.ReferencedDatasourceClassPropertyName,
                        Value = identityMappingDatasourceClass
                    },
                };

                // An unset StoredInTelneria counts as false.
                bool storedInTelneria = connectionService.Datasource.StoredInTelneria.GetValueOrDefault();

                connectionService.StoreDatasourceProperties(storedInTelneria, datasourceProperties);
            }
        }
    }
}
