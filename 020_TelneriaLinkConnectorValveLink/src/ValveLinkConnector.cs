using System;
using System.Linq;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using System.Reflection;
using Telneria.Link.Connector.ValveLink.Config;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ValveLink
{
    public class ValveLinkConnector : IConnectorV2
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IConnectorServiceV2 connectorService;

        private Config.ValveLinkProxyConnectorConfigV1 Config;

        public string Name => Properties.Resources.DATASOURCE_CLASS;

        public void Destroy()
        {
        }

        /// <summary>
        /// Loads saved settings, adds a default connection if none exist, fixes ids and names, then
        /// saves the result.
        /// </summary>
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");

            var cachedConfig =
                this.connectorService.LoadConfig(new[] {new Config.ValveLinkProxyConnectorConfigV1()}) as Config.ValveLinkProxyConnectorConfigV1;

            // fail over to default if no connections were loaded from the file
            this.Config = cachedConfig;
            // An empty file still yields one connection, created from the defaults.
            if (this.Config.Connections.Count == 0)
            {
                // fail over to default
                this.Config.Connections.Add(ValveLinkConnection.GetDefaultConfig());
            }

            // ensure there are not any id collisions
            var helper = new ConnectorHelper();
            foreach (var connection in this.Config.Connections)
            {
                // avoid id collisions if only copying source configs
                if (Guid.Empty.ToString() == connection.Id)
                    connection.Id = ValveLinkConnection.GetDefaultConfig().Id;

                // fall back to the default name if none was given
                if (String.IsNullOrWhiteSpace(connection.Name))
                    connection.Name = ValveLinkConnection.GetDefaultConfig().Name;

                // only load the connection if its id is unique
                if (!helper.IsIdUnique(connection.Id, connection.Name, this.Name, log))
                    continue;

                // Constructing the connection fills missing settings in place, so the save below
                // writes them back.
                var valveLinkConnection = new ValveLinkConnection(this, connection);
                this.connectorService.AddConnection(valveLinkConnection);
            }

            // Saved after loading so generated ids, names and defaults persist on the next start.
            SaveConfig();
        }
        public void SaveConfig()
        {
            this.connectorService.SaveConfig(this.Config);
        }
    }
}
