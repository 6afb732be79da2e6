using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.SDK;
using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common;


namespace Telneria.Link.Connector.AF.Config
{
    /// <summary>
    /// Config version 1
    /// </summary>
    public class AFConnectorConfigV1 : ConfigObject
    {
        #region Properties
        /// <summary>
        /// List of AF Servers to look for.
        /// </summary>
        public List<AFServerConfigV1> Servers { get; set; }

        /// <summary>
        /// Optional PI Application Identity. Please see the PI AF SDK help for Application Identity Descriptors.
        /// </summary>
        public string ApplicationIdentity { get; set; }
        #endregion

        #region Construction
        /// <summary>
        /// Version 1 is read only as input to MigrateConfig, which copies Servers into the
        /// Connections list of a version 2 config.
        /// </summary>
        public AFConnectorConfigV1()
        {
            // Starts non-null so a loaded config with no Servers entry still migrates to an empty
            // Connections list.
            this.Servers = new List<AFServerConfigV1>();
        }
        #endregion
    }

    /// <summary>
    /// Config version 2
    /// </summary>
    public class AFConnectorConfigV2 : ConnectorConfig<AFServerConfigV1>
    {
        /// <summary>
        /// Optional PI Application Identity. Please see the PI AF SDK help for Application Identity Descriptors.
        /// </summary>
        public string ApplicationIdentity { get; set; }
    }

    /// <summary>
    /// Config version 3
    /// </summary>
    public class AFConnectorConfigV3 : ConnectorConfig<AFServerConfigV1>
    {
        /// <summary>
        /// Optional PI Application Identity. Please see the PI AF SDK help for Application Identity Descriptors.
        /// </summary>
        public string ApplicationIdentity { get; set; }

        /// <summary>
        /// While it may not be possible to gracefully shut down indexing in all situations, you can have the
        /// Agent shut itself down after no communication occurs for the configured time. Access format is
        /// "[number] [days/hours/minutes/seconds]", for example "48 hours" for 2 days. Standard time suffixes
        /// "d", "h", "m", and "s" are recognized.
        /// </summary>
        public string RestartAgentAfterErrorTimeout { get; set; }

        /// <summary>
        /// When true, new AF servers will be added to config when the connector is run. Set this to false to speed up startup time of the connector and/or to prevent the config changing from what you have configured.
        /// </summary>
        public bool ServerDiscoveryEnabled { get; set; } = true;
    }
}
