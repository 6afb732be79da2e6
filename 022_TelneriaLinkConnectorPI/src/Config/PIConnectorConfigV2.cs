/*
 * Second settings layout: server entries come from the inherited Connections, plus an optional
 * application identity.
 */
using System;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;

namespace Telneria.Link.Connector.PI.Config
{
    public class PIConnectorConfigV2 : ConnectorConfig<PIServerConfigV1>
    {
        public string ApplicationIdentity { get; set; }
    }
}
