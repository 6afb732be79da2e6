/*
 * Connector-level settings: a list of UA connection configs plus an optional message size limit.
 */
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.UA.Config
{
    public class UAConnectorConfigV1 : ConnectorConfig<UAConnectionConfigV1>
    {
        public UAConnectorConfigV1()
        {
        }
        public int? MaxMessageSizeInBytes { get; set; }
    }
}
