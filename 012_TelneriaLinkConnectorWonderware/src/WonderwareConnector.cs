/*
 * Connector plugin that loads its stored configuration through the framework service, upgrades it
 * to the V4 shape, and turns each acceptable server entry into a registered connection. Initialize
 * drives the flow: LoadConfig, MigrateConfig, seeding two disabled samples when the list is empty,
 * a duplicate-hostname check, then verifyCompatibleConfiguration and createConnection per entry,
 * and finally SaveConfig. The wonderwareServers dictionary, keyed by connection ID, is filled by
 * createConnection and can be supplied by the caller to see the servers created. SaveConfig
 * depends on the connectorService that Initialize stores, so Initialize must run first.
 */
using log4net;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.Connector.Wonderware.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareConnector : IConnectorV2
    {
        public virtual IConnectorServiceV2 connectorService { get; set; }
        public virtual WonderwareConnectorConfigV4 connectorConfig { get; set; }
        /// <summary>
        /// Each WonderwareServer receives this factory to build its commander from the connection
        /// mode. The constructor sets it to a CommanderFactory, and the public setter allows a
        /// different factory before Initialize.
        /// </summary>
        public virtual ICommanderFactory commanderFactory { get; set; }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Contains server name and metadata about categories and available properties.
        private Dictionary<string, WonderwareServer> wonderwareServers;

        /// <summary>
        /// Override for when you do not need to have access to the internal WonderwareServers, e.g. for regular production use.
        /// </summary>
        public WonderwareConnector() : this(null) { }

        /// <summary>
        /// A null dictionary is replaced by an empty one in Initialize. A dictionary passed in here
        /// is kept and receives every server that createConnection builds.
        /// </summary>
        public WonderwareConnector(Dictionary<string, WonderwareServer> wonderwareServers)
        {
            this.wonderwareServers = wonderwareServers;
            commanderFactory = new CommanderFactory();
        }

        /// <summary>
        /// Returns a user-friendly name for the data source.  Useful when the plugin has multiple data sources to differentiate them.
        /// </summary>
        public string Name => "Wonderware Connector";

        /// <summary>
        /// Initializes the plugin and its communication endpoint.
        /// </summary>
        /// <param name="connectorService"> A service that acts as a facade for all communication with the framework.</param>
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;

            connectorService.SetConnectorDeveloperName("Telneria");

            // LoadConfig gets one instance of each config version. Its result goes to
            // MigrateConfig, which accepts any of the four versions.
            var genericConfigObject = connectorService.LoadConfig(new ConfigObject[]
            { new WonderwareConnectorConfigV1(), new WonderwareConnectorConfigV2(), new WonderwareConnectorConfigV3(), new WonderwareConnectorConfigV4() });

            connectorConfig = MigrateConfig(genericConfigObject);

            // The dictionary is only created when the constructor received null, so a
            // caller-supplied dictionary is never replaced.
            if (null == wonderwareServers)
            {
                wonderwareServers = new Dictionary<string, WonderwareServer>();
            }

            // With no connections configured, two sample entries are added, one SDK and one SQL.
            // Both are written out by SaveConfig at the end of this method, so the stored file
            // shows the expected fields.
            if (0 == connectorConfig.Connections.Count)
            {
                var sampleWonderwareSDKConfig = new WonderwareServerConfigV1
                {
                    Name = "My Wonderware SDK Server",
                    Enabled = false,  // Start disabled so Link will actually function if someone forgets to update the config
                    Hostname = "localhost",
                    SqlUsername = Resources.WonderwareDefaults.Username,
                    SqlPassword = Resources.WonderwareDefaults.Password,
                    SqlPort = Resources.WonderwareDefaults.SqlPort,
                    SdkUsername = Resources.WonderwareDefaults.Username,
                    SdkPassword = Resources.WonderwareDefaults.Password,
                    TelneriaConnectionMode = Resources.TelneriaConnectionModes.SDK,
                    CreateAssetsUsingHierarchicalNames = false,
                    ImportPublicGroups = true,
                    HistoryRequestRowsPerQuery = null,
                    Id = Guid.NewGuid().ToString(),
                };
                connectorConfig.Connections.Add(sampleWonderwareSDKConfig);

                // Unlike the SDK sample, this entry leaves the SDK credentials and
                // HistoryRequestRowsPerQuery unset.
                var sampleWonderwareSQLConfig = new WonderwareServerConfigV1
                {
                    Name = "My Wonderware SQL Server",
                    Enabled = false,  // Start disabled so Link will actually function if someone forgets to update the config
                    Hostname = "localhost",
                    SqlUsername = Resources.WonderwareDefaults.Username,
                    SqlPassword = Resources.WonderwareDefaults.Password,
                    SqlPort = Resources.WonderwareDefaults.SqlPort,
                    TelneriaConnectionMode = Resources.TelneriaConnectionModes.SQL,
                    CreateAssetsUsingHierarchicalNames = false,
                    ImportPublicGroups = true,
                    Id = Guid.NewGuid().ToString(),
                };
                connectorConfig.Connections.Add(sampleWonderwareSQLConfig);
            }

            // Ensure no server hostnames are duplicated.
            var duplicateHostnameCount = connectorConfig.Connections.GroupBy(x => x.Hostname).Where(x =>
                x.Count() > 1 && x.Where(y => y.Enabled).Count() > 1).Count();
            // A hostname only counts when more than one entry shares it and more than one of those
            // entries is enabled. For example, three entries on one host with one enabled do not
            // count, but two enabled entries do.
            var hasDuplicateHostnames = duplicateHostnameCount > 0;
            // Any counted duplicate skips connection creation for every entry, not just the
            // duplicated ones. The config is still saved afterwards.
            if (hasDuplicateHostnames)
            {
                log.Error(
                    "Duplicate hostnames detected in serverConfig; this must be resolved before any connections are established.");
            }
            else
            {
                var connectorHelper = new ConnectorHelper();
                foreach (var serverConfig in connectorConfig.Connections)
                {
                    // Each entry is handled on its own. An incompatible entry is skipped silently
                    // here, because verifyCompatibleConfiguration already logged why. An exception
                    // from createConnection is logged and drops only that entry, and the loop goes
                    // on.
                    try
                    {
                        if (!verifyCompatibleConfiguration(serverConfig))
                        {
                            continue;
                        }

                        createConnection(connectorHelper, serverConfig);
                    }
                    catch (Exception ex)
                    {
                        log.ErrorFormat("Configured connection \"{0}\" not accepted : {1}.", serverConfig.Name, ex);
                        continue;
                    }
                }
            }

            // Runs on both branches. It persists the migrated config, any sample entries, and any
            // IDs assigned in createConnection.
            SaveConfig();
        }

        /// <summary>
        /// Builds the server and commander first. It then replaces a default-Guid ID with a new one
        /// and throws if ConnectorHelper reports the ID or name as not unique. Only after these
        /// checks does it store the server by ID and register a WonderwareConnection with the
        /// service. A throw here leaves the dictionary and the service untouched.
        /// </summary>
        internal void createConnection(ConnectorHelper connectorHelper, WonderwareServerConfigV1 serverConfig)
        {
            var server = new WonderwareServer(serverConfig.TelneriaConnectionMode, serverConfig.CreateAssetsUsingHierarchicalNames, commanderFactory);

            // It's possible that a user may configure this connection themselves and thus not with an ID.
            // When the ID is the default one, assign a new unique ID.
            if (serverConfig.Id == default(Guid).ToString())
            {
                serverConfig.Id = Guid.NewGuid().ToString();
                log.InfoFormat("ID for server {0} was null or default - updated to {1}", serverConfig.Name, serverConfig.Id);
            }

            if (!connectorHelper.IsIdUnique(serverConfig.Id, serverConfig.Name, Name, log))
            {
                throw new Exception("Connection name or ID not unique!");
            }

            // The indexer assignment would overwrite an entry with the same ID instead of
            // throwing. The uniqueness check above is what keeps the IDs distinct.
            wonderwareServers[serverConfig.Id] = server;

            var connection = new WonderwareConnection(this, serverConfig, server);
            connectorService.AddConnection(connection);
        }

        /// <summary>
        /// Checks that the connection mode and import options of a server configuration are valid.
        /// </summary>
        private bool verifyCompatibleConfiguration(WonderwareServerConfigV1 serverConfig)
        {
            // The mode is compared with !=, which for strings is an ordinal, case-sensitive match.
            // For example, "sql" is rejected, and so is a null mode.
            if (serverConfig.TelneriaConnectionMode != Resources.TelneriaConnectionModes.InSQL
                && serverConfig.TelneriaConnectionMode != Resources.TelneriaConnectionModes.SQL
                && serverConfig.TelneriaConnectionMode != Resources.TelneriaConnectionModes.SDK)
            {
                log.Error("For Wonderware server connection with ID " + serverConfig.Id + ", the TelneriaConnectionMode " + serverConfig.TelneriaConnectionMode + " was unrecognized.  Valid options are \"SQL\" or \"InSQL\" (case sensitive)");
                return false;
            }

            // Hierarchical asset names are refused with InSQL because that mode lacks the
            // HierarchicalName property.
            if (serverConfig.CreateAssetsUsingHierarchicalNames && serverConfig.TelneriaConnectionMode == Resources.TelneriaConnectionModes.InSQL)
            {
                log.ErrorFormat("Wonderware connection config invalid for connection named {0}.  ImportHierarchy " +
                    "cannot be true using InSQL connection mode, since the InSQL historian does not support the " +
                    "HierarchicalName property.", serverConfig.Name);
                return false;
            }

            // Hierarchical names and public groups are mutually exclusive, so enabling both
            // rejects the entry.
            if (serverConfig.CreateAssetsUsingHierarchicalNames && serverConfig.ImportPublicGroups)
            {
                log.Error("Wonderware connection config invalid for connection named " + serverConfig.Name + ": ImportPublicGroups and CreateAssetsUsingHierarchicalNames not supported for a single configuration.");
                return false;
            }

            // This only logs a warning. The entry is still accepted, and SDK mode does not use the
            // row limit.
            if (serverConfig.HistoryRequestRowsPerQuery != null
                && serverConfig.TelneriaConnectionMode == Resources.TelneriaConnectionModes.SDK)
            {
                log.Warn("Non-null HistoryRequestRowsPerQuery for Wonderware connection " + serverConfig.Name + " with ID " + serverConfig.Id + " will be ignored due to a TelneriaConnectionMode of \"SDK\"");
            }

            return true;
        }

        /// <summary>
        /// Upgrades the config in a chain. Each if converts to the next version and reassigns
        /// configObject, so a V1 passes all three steps and a V4 passes none. V1 to V2 moves
        /// Servers into Connections. V2 to V3 converts each non-null Transforms through
        /// PropertyTransformer. V3 to V4 fills a null connection mode with "SQL".
        /// </summary>
        public WonderwareConnectorConfigV4 MigrateConfig(object configObject)
        {
            if (configObject is WonderwareConnectorConfigV1)
            {
                var newConfig = new WonderwareConnectorConfigV2();
                var oldConfig = (WonderwareConnectorConfigV1)configObject;

                newConfig.Connections = oldConfig.Servers;

                configObject = newConfig;
            }

            if (configObject is WonderwareConnectorConfigV2)
            {
                var newConfig = new WonderwareConnectorConfigV3();
                var oldConfig = (WonderwareConnectorConfigV2)configObject;
                newConfig.Connections = oldConfig.Connections;

                foreach (var connection in newConfig.Connections)
                {
                    if (connection.Transforms != null)
                    {
                        PropertyTransformer.MigrateFromOldBehavior(connection.Transforms);
                    }
                }

                configObject = newConfig;
            }

            if (configObject is WonderwareConnectorConfigV3)
            {
                var newConfig = new WonderwareConnectorConfigV4();
                var oldConfig = (WonderwareConnectorConfigV3)configObject;
                newConfig.Connections = oldConfig.Connections;

                foreach (var connection in newConfig.Connections)
                {
                    if (null == connection.TelneriaConnectionMode)
                    {
                        connection.TelneriaConnectionMode = "SQL";
                        log.Info($"TelneriaConnectionMode was null for connection with Id {connection.Id}; default value of \"SQL\" has been made explicit during upgrade.");
                    }
                }

                configObject = newConfig;
            }

            // Anything that does not end as V4 throws, including null, since "is" is false for
            // null, or an unrelated type.
            if (!(configObject is WonderwareConnectorConfigV4))
            {
                throw new Exception("Configuration migration failed for " + Name);
            }

            return configObject as WonderwareConnectorConfigV4;
        }

        /// <summary>
        /// Writes the current connectorConfig through the service. This needs the connectorService
        /// stored by Initialize.
        /// </summary>
        public void SaveConfig()
        {
            connectorService.SaveConfig(connectorConfig);
        }

        public void Destroy()
        {
        }
    }
}
