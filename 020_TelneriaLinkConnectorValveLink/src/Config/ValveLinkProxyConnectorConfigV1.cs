/*
 * Binds the connection config type to the SDK's generic connector config.
 */
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.ValveLink.Config
{
    public class ValveLinkProxyConnectorConfigV1 : ConnectorConfig<ValveLinkProxyConnectionConfigV1>
    {
    }
}
