/*
 * Holds per-connection settings: the DAS configuration file path, a comma-separated source allow
 * list that defaults to the asset manager, and quality flags.
 */
using Telneria.Link.Connector.DAS.Properties;
using Telneria.Link.SDK;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.DAS.Config
{
    public class DASConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        public string ConfigurationFilePath { get; set; }
        public string AssetSentinelTagSources { get; set; } = Resources.ASSET_MANAGER;
        public bool IncludeBadData { get; set; }
        public bool IncludeUncertainData { get; set; }
    }
}
