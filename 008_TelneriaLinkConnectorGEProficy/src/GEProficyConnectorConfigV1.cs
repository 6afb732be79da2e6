/*
 * Connector-level configuration whose connection list holds GEProficyConnectionConfigV1 entries.
 */
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.GEProficy
{
    public class GEProficyConnectorConfigV1 : ConnectorConfig<GEProficyConnectionConfigV1>
    {
    }
}
