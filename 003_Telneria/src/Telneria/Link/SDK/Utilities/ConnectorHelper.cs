/*
 * Detects repeated connection IDs and names across calls on one instance, and builds a developer
 * attribution string for a connector. IsIdUnique keeps an ID-to-name map and a name set, and
 * records a connection only when both its ID and its name are new, so a rejected connection leaves
 * that state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK.Utilities
{
    public class ConnectorHelper
    {
        /// <summary>
        /// Maps each accepted ID to its connection name so a later duplicate can name the first
        /// holder in the error.
        /// </summary>
        private readonly Dictionary<string, string> uniqueIdMap = new Dictionary<string, string>();
        private readonly HashSet<string> uniqueNameSet = new HashSet<string>();

        public virtual bool IsIdUnique(string connectionId, string connectionName, string connectorName, ILog log)
        {
            // The ID is checked before the name, so a connection that clashes on both logs only
            // the ID error.
            if (uniqueIdMap.TryGetValue(connectionId, out var previousName))
            {
                log.ErrorFormat(
                    "'{0}' has the same ID {1} as '{2}'. To connect, edit the configuration file '{3}.json' to give '{0}' a unique ID.",
                    connectionName, connectionId, previousName, connectorName);
                return false;
            }

            if (uniqueNameSet.Contains(connectionName))
            {
                log.ErrorFormat(
                    "'{0}' has the same name as another connection of the same type. To connect, edit the configuration file '{1}.json' to give it a unique name.",
                    connectionName, connectorName);
                return false;
            }

            // Both collections are updated together and only on success, keeping every recorded ID
            // paired with a recorded name.
            uniqueIdMap.Add(connectionId, connectionName);
            uniqueNameSet.Add(connectionName);
            return true;
        }

        public static string GenerateConnectorDeveloperInfo(IConnector connector)
        {
            // Only connectors implementing the V2 service interface can supply a developer name;
            // e.g. name 'X' with an empty support URL gives 'X', and with URL 'u' gives 'X (u)'.
            if (connector is IConnectorServiceV2 connectorService)
            {
                var developerName = connectorService.GetConnectorDeveloperName();
                if (!string.IsNullOrEmpty(developerName))
                {
                    var developerSupportUrl = connectorService.GetConnectorDeveloperSupportUrl();
                    return developerName + (!string.IsNullOrEmpty(developerSupportUrl) ? $" ({developerSupportUrl})" : "");
                }
            }
            
            // Reached when the connector isn't V2 or returns a null or empty developer name.
            return "third-party developer";
        }
    }
}
