using System;
using System.Reflection;
using log4net;
using Telneria.Link.Connector.DAS.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.DAS
{
    /// <summary>
    /// Plug-in entry point of the DAS connector: loads the connector configuration and adds one connection for each
    /// connection configured.
    /// </summary>
    public class DASConnector : IConnectorV2
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IConnectorServiceV2 connectorService;

        private DASConnectorConfigV1 config;

        public string Name => Properties.Resources.DATASOURCE_CLASS;

        /// <summary>
        /// Loads saved settings, adds a disabled default connection if none exist, skips connections whose id or name
        /// repeats an earlier one, then saves the result.
        /// </summary>
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");

            config = (DASConnectorConfigV1)this.connectorService.LoadConfig(new[] { new DASConnectorConfigV1() });

            // A new configuration gets one disabled connection, to be pointed at a client configuration file.
            if (config.Connections.Count == 0)
            {
                config.Connections.Add(new DASConnectionConfigV1
                {
                    Id = Guid.NewGuid().ToString(),
                    Name = Properties.Resources.DATASOURCE_NAME,
                    Enabled = false
                });
            }

            var helper = new ConnectorHelper();
            foreach (var connectionConfig in config.Connections)
            {
                if (!helper.IsIdUnique(connectionConfig.Id, connectionConfig.Name, Name, log))
                {
                    continue;
                }
                this.connectorService.AddConnection(new DASConnection(this, connectionConfig));
            }

            SaveConfig();
        }

        public void Destroy()
        {
        }

        public void SaveConfig()
        {
            connectorService.SaveConfig(config);
        }
    }
}
