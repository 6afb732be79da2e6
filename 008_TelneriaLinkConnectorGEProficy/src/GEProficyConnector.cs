using System.Reflection;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.GEProficy
{
    /// <summary>
    /// Loads the connector config and registers one connection per configured entry that has a
    /// unique ID.
    /// </summary>
    public class GEProficyConnector : IConnectorV2
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static string geProficyName = "GE Proficy";
        private IConnectorServiceV2 connectorService;
        private GEProficyConnectorConfigV1 connectorConfig;
        
        public string Name => geProficyName + " Connector";
        
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Northwind Labs");
            var config = this.connectorService.LoadConfig(new GEProficyConnectorConfigV1());
            connectorConfig = (GEProficyConnectorConfigV1) config;

            // A fresh install gets one disabled placeholder connection, so the config file has an
            // entry to edit.
            if (connectorConfig.Connections.Count == 0)
            {
                var connection = new GEProficyConnectionConfigV1
                {
                    Name = geProficyName,
                    Id = System.Guid.NewGuid().ToString(),
                    Enabled = false
                };
                connectorConfig.Connections.Add(connection);
            }
            // Save any config file changes
            SaveConfig();

            var connectorHelper = new ConnectorHelper();
            foreach (var connectionConfig in connectorConfig.Connections)
            {
                // An entry without an ID gets a new GUID, which is saved immediately so it
                // stays stable across restarts. This runs before the uniqueness check, which
                // cannot look up a null ID.
                if (connectionConfig.Id == null)
                {
                    // Assign a connection ID for this connection and make sure we save it on the next
                    // call to SaveConfig
                    connectionConfig.Id = System.Guid.NewGuid().ToString();
                    SaveConfig();
                }

                // Entries whose ID duplicates another are skipped and not registered.
                if (connectorHelper.IsIdUnique(connectionConfig.Id,
                        connectionConfig.Name,
                        Name,
                        log))
                {
                    this.connectorService.AddConnection(new GEProficyConnection(this, connectionConfig));
                }
            }
        }

        public void Destroy()
        {
        }
        
        public void SaveConfig()
        {
            connectorService.SaveConfig(connectorConfig);
        }
    }
}
