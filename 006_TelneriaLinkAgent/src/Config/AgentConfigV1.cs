/*
 * Holds the version-1 agent settings: the indexing read and network timeouts as strings, optional
 * export concurrency and memory thresholds (null means unset), the connector list, a watchdog
 * override, and two switches that start out enabled.
 */
using System.Collections.Generic;
using Telneria.Link.SDK;

namespace Telneria.Link.Agent.Config
{
    /// <summary>
    /// Version-1 structure of the Agent config XML file
    /// </summary>
    public class AgentConfigV1 : ConfigObject
    {
        public string TelneriaServerReadTimeoutForIndexing { get; set; }
        public string TelneriaServerNetworkTimeoutForIndexing { get; set; }
        public int? ExportMaxConcurrencyLevel { get; set; }
        public int? HighMemoryUseThresholdGB { get; set; }
        public List<ConnectorConfigV1> Connectors { get; set; } = new List<ConnectorConfigV1>();
        /// <summary>
        /// A public field rather than a property, and pre-filled so it is never null unless a
        /// caller assigns null.
        /// </summary>
        public WatchdogConfigV1 WatchdogOverride = new WatchdogConfigV1();

        /// <summary>
        /// Both flags stay true unless a value is explicitly set to false.
        /// </summary>
        public bool ConcurrentMetadataSync { get; set; } = true;
        public bool RemoteLogStreaming { get; set; } = true;
    }
}
