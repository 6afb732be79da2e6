/*
 * Binds the connector's config to DASConnectionConfigV1 as its connection settings type.
 */
using Telneria.Link.SDK;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.DAS.Config
{
    public class DASConnectorConfigV1 : ConnectorConfig<DASConnectionConfigV1>
    {

    }
}
