/*
 * Extends the IP21 connector configuration with a query method, written to JSON by name and
 * defaulting to ADO.NET, and a query timeout that defaults to 900 seconds.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.IP21.Config
{
    public class IP21ConnectorConfigV2 : ConnectorConfig<IP21ConnectionConfigV1>
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public IP21QueryMethod QueryMethod = IP21QueryMethod.ado;
        public int QueryTimeoutInSeconds = 900;
    }
}
