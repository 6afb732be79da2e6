using log4net;
using Telneria.Link.Connector.IP21.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Sdk.Api;
using System;
using System.Reflection;

namespace Telneria.Link.Connector.IP21
{
    public class IP21Connector : IConnectorV2
    {
        private IConnectorServiceV2 connectorService;
        public IP21ConnectorConfigV2 ConnectorConfig;

        #region Public methods
        public string Name => "AspenTech IP21 Connector";

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            // tell the connector service our developer name
            this.connectorService.SetConnectorDeveloperName("Telneria");

            // load the config in either the current or the previous version
            var pluginConfig = this.connectorService.LoadConfig(new IP21ConnectorConfigV2(), new IP21ConnectorConfigV1());

            // run migration on the config obj if needed
            this.ConnectorConfig = this.MigrateConfig(pluginConfig);

            // if no connections, add a default
            if (ConnectorConfig.Connections.Count == 0)
            {
                var connection = new IP21ConnectionConfigV1();
                connection.Name = "AspenTech IP21 Server";
                connection.Id = Guid.NewGuid().ToString();
                connection.HostName = "localhost";
                connection.Port = (ushort)10014;
                connection.MaxIndexingPageSize = null;
                ConnectorConfig.Connections.Add(connection);
            }
            this.connectorService.SaveConfig(this.ConnectorConfig);

            // now create the datasources based on the config
            foreach (var connection in ConnectorConfig.Connections)
            {
                // First make sure we are assigning an Id for any connection, legacy or new, without an Id
                if (connection.Id == Guid.Empty.ToString())
                {
                    connection.Id = Guid.NewGuid().ToString();
                }

                IP21Connection ip21Connection = new IP21Connection(this, connection);
                this.connectorService.AddConnection(ip21Connection);
            }
            this.connectorService.SaveConfig(this.ConnectorConfig);
        }

        public IP21ConnectorConfigV2 MigrateConfig(object configObject)
        {
            if (configObject is IP21ConnectorConfigV1)
            {
                // migrate to v2 by adding transforms
                var configV2 = new IP21ConnectorConfigV2();
                var configV1 = (IP21ConnectorConfigV1)configObject;

                configV2.Connections = configV1.Connections;

                foreach (var connection in configV2.Connections)
                {
                    if (connection.Transforms != null)
                    {
                        // Transforms from V1 are converted in place while the connection list
                        // moves to V2.
                        PropertyTransformer.MigrateFromOldBehavior(connection.Transforms);
                    }
                }
                configObject = configV2;
            }

            // Anything that is still not V2 after migration cannot be used and stops
            // initialization.
            if (!(configObject is IP21ConnectorConfigV2))
            {
                throw new Exception("Configuration migration failed for " + this.Name);
            }

            return configObject as IP21ConnectorConfigV2;
        }

        public void Destroy()
        {
            // Since we don't manage any connections here, there is nothing to do
        }
        #endregion

        #region Configuration

        public void SaveConfig()
        {
            this.connectorService.SaveConfig(this.ConnectorConfig);
        }
        #endregion

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
