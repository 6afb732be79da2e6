using Telneria.Link.SDK;

namespace Telneria.Link.Connector.WITSML.Config
{
    // Connector input arguments. Instantiate and populate then use to call the connector constructor.
    public class WITSMLConnectorConfigV1 : ConnectorConfig<WITSMLConnectionConfigV1>
    {
    }
}
