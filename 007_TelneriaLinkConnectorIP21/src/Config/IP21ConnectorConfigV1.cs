/*
 * Binds the generic connector configuration to the IP21 connection settings type and adds no
 * members of its own.
 */
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.IP21.Config
{
    public class IP21ConnectorConfigV1 : ConnectorConfig<IP21ConnectionConfigV1>
    {
    }
}
