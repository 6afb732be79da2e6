/*
 * Holds the connector's settings. The V1 connector config keeps a list of server entries that the
 * constructor starts out empty, and the V2, V3 and V4 variants reuse the generic connector config
 * with the same server entry type. Each server entry carries the host, credentials, port,
 * connection mode and import flags that the SQL commander reads in Connect.
 */
using System.Collections.Generic;
using Telneria.Link.SDK;

namespace Telneria.Link.Connector.Wonderware.Config
{
    public class WonderwareConnectorConfigV1 : ConfigObject
    {
        public List<WonderwareServerConfigV1> Servers { get; set; }

        public WonderwareConnectorConfigV1()
        {
            Servers = new List<WonderwareServerConfigV1>();
        }
    }

    public class WonderwareConnectorConfigV3 : ConnectorConfig<WonderwareServerConfigV1>
    {
    }

    public class WonderwareConnectorConfigV2 : ConnectorConfig<WonderwareServerConfigV1>
    {
    }

    public class WonderwareConnectorConfigV4 : ConnectorConfig<WonderwareServerConfigV1>
    {
    }

    public class WonderwareServerConfigV1 : PullDatasourceConnectionConfig
    {
        /// <summary>
        /// A null value falls back to 10000 rows per query when the SQL commander connects.
        /// </summary>
        public int? HistoryRequestRowsPerQuery { get; set; }
        public string Hostname { get; set; }
        public string SqlUsername { get; set; }
        public string SqlPassword { get; set; }
        public string SdkUsername { get; set; }
        public string SdkPassword { get; set; }
        public string SqlPort { get; set; }
        public string TelneriaConnectionMode { get; set; }
        public bool CreateAssetsUsingHierarchicalNames { get; set; }
        public bool ImportPublicGroups { get; set; }
    }
}
