/*
 * Current settings layout, adding a restart timeout kept as text and a server discovery switch.
 */
using System;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;

namespace Telneria.Link.Connector.PI.Config
{
    public class PIConnectorConfigV3 : ConnectorConfig<PIServerConfigV1>
    {
        public string ApplicationIdentity { get; set;  }
        public string RestartAgentAfterErrorTimeout { get; set; }
        /// <summary>
        /// Discovery stays on unless stored settings turn it off.
        /// </summary>
        public bool ServerDiscoveryEnabled { get; set; } = true;
    }
}
