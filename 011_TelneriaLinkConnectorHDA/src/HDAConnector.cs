using System;
using System.Linq;
using System.Reflection;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK;

using log4net;

namespace Telneria.Link.Connector.HDA
{
    using Wrapper.GalneLin.Com;

    /// <summary>
    /// Connector entry point for the host. Initialize merges enumerated OPC-HDA servers into the
    /// saved config, fills in defaults, registers one connection per usable entry and saves the
    /// result.
    /// </summary>
    public class HDAConnector : IConnectorV2
    {
// ReSharper disable UnusedMember.Local
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
// ReSharper restore UnusedMember.Local

        public const int MaxConcurrentRequestsDeltaV = 1;
        /// <summary>
        /// Used when a connection's MaxConcurrentRequests is zero or negative and its name does not
        /// contain "DeltaV".
        /// </summary>
        public const int MaxConcurrentRequestsDefault = 4;

        /// <summary>
        /// Called by Link when startup of your connector is desired.
        /// </summary>
        /// <param name="connectorService"></param>
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");

            // Load the configuration.  The entity config classes allow for any version conversion
            config = MigrateConfig(connectorService.LoadConfig(new ConfigObject[] {
                new Config.HDAConnectorConfigV4(),
                new Config.HDAConnectorConfigV3(),
                new Config.HDAConnectorConfigV2(),
                new Config.HDAConnectorConfigV1() }));

            Wrapper.GalneLin.Server[] servers = null;
            try
            {
                // Only HDA 1.0 servers are enumerated. If enumeration throws, startup continues
                // with the saved connections alone.
                servers = serverEnumerator.GetAvailableServers(Opc.Specification.COM_HDA_10);
            }
            catch (Exception e)
            {
                log.Warn("Could not instantiate OPC Server Enumerator. Are the OPC Core Components installed?", e);
            }

            if (null != servers)
            {
                foreach (Wrapper.GalneLin.Server server in servers)
                {
                    // Matching by URL first keeps a saved entry tied to the same server across
                    // restarts, so its Id and settings are reused instead of a duplicate being
                    // added.
                    Config.HDAServerConfigV3 existingConfig = config.Connections.Find(x => x.URL == server.Url.ToString());

                    if (existingConfig == null)
                    {
                        // Falls back to entries saved without a URL but with the same Name, so the
                        // URL filled in below adopts them rather than creating a second entry.
                        existingConfig = config.Connections.Find(x => x.URL == null && x.Name == server.Name);
                    }

                    if (existingConfig == null)
                    {
                        existingConfig = new Config.HDAServerConfigV3();
                        // Example: a server named "Srv" on a URL with no host name becomes "<this
                        // machine>/Srv".
                        existingConfig.Name = (server.Url.HostName ?? Environment.MachineName) + "/" + server.Name;
                        existingConfig.Id = System.Guid.NewGuid().ToString();
                        // Newly discovered servers start disabled, so no data is pulled until a
                        // user enables them.
                        existingConfig.Enabled = false;
                        existingConfig.OpcApiCallTimeout = "60m";

                        // Simulated servers carry their simulation file into the new entry so the
                        // connection can replay it.
                        if (server is Wrapper.Sim.Hda.Server)
                        {
                            Wrapper.Sim.Hda.Server simServer = server as Wrapper.Sim.Hda.Server;
                            existingConfig.SimulationFile = simServer.SimulationFile;
                        }

                        config.Connections.Add(existingConfig);
                    }

                    // Always update the URL with what we just enumerated
                    existingConfig.URL = server.Url.ToString();
                }
            }

            // An empty list gets a disabled placeholder entry, so the saved file shows the shape
            // of a connection for a user to edit.
            if (config.Connections.Count == 0)
            {
                Config.HDAServerConfigV3 sampleConnectionConfig = new Config.HDAServerConfigV3
                {
                    Name = "My HDA Server",
                    URL = "opchda://HostName/ProgID",
                    Id = System.Guid.NewGuid().ToString(),
                    Enabled = false,
                    MaxConcurrentRequests = MaxConcurrentRequestsDefault
                };
                config.Connections.Add(sampleConnectionConfig);
            }

            var helper = new ConnectorHelper();

            foreach (Config.HDAServerConfigV3 connectionConfig in config.Connections)
            {
                // Entries whose Id fails the uniqueness check are neither defaulted nor
                // registered, but they stay in the list and are still saved.
                if (helper.IsIdUnique(connectionConfig.Id, connectionConfig.Name, Name, log))
                {
                    if (null == connectionConfig.URL)
                    {
                        log.ErrorFormat("HDA server config \"{0}\" ({1}) has no URL, skipping", connectionConfig.Name, connectionConfig.Id);
                        // Entries without a URL are skipped, not removed, so they remain in the
                        // saved config for a user to complete.
                        continue;
                    }

                    var opcURL = new Opc.URL(connectionConfig.URL);

                    // Provide some default behavior for typical customer connections
                    if (0 == connectionConfig.Filters.Count && opcURL.Path.Contains("PHDServerHDA"))
                    {
                        // Workaround: filter out the weird folders at the top-level of PHD and eliminate the PHD2 testing node
                        connectionConfig.Filters.Add(new Config.Filter("**", Config.FilterType.Include, true));
                        // Filters are only added when the entry has none, so user-defined filters
                        // are never overridden. Once added, they are saved and the next startup
                        // finds them non-empty.
                        connectionConfig.Filters.Add(new Config.Filter("localhost", Config.FilterType.Exclude, true));
                        // Avoids adding the same "localhost" exclude twice.
                        if (opcURL.HostName != "localhost")
                            connectionConfig.Filters.Add(new Config.Filter(opcURL.HostName, Config.FilterType.Exclude, true));
                    }

                    // Runs after the block above, so a URL path containing both markers only gets
                    // the first set of filters.
                    if (0 == connectionConfig.Filters.Count && opcURL.Path.Contains("OSI.HDA"))
                    {
                        // Exclude Last Updated nodes from PI
                        connectionConfig.Filters.Add(new Config.Filter("**/%OSI", Config.FilterType.Exclude, true));
                    }

                    // Zero is the constructor default. A value written here is saved, so the
                    // choice between the DeltaV and general limit is made only once per entry.
                    if (connectionConfig.MaxConcurrentRequests <= 0)
                    {
                        // The 0 tells it to use the special-case values in the constructor
                        if (connectionConfig.Name.Contains("DeltaV"))
                        {
                            connectionConfig.MaxConcurrentRequests = MaxConcurrentRequestsDeltaV;
                            // For a DeltaV connection with reduced concurrent requests, don't ask
                            // for HCAPI quality. It typically adds a little latency, and there was
                            // a case that getting it led to a transient drop in connection (while
                            // reading large consecutive spans of data).
                            // Request 'NoData' instead... there is also the possibility of setting
                            // this to 'None', but that might have a cost in the future when we
                            // implement some status indication feature.
                            connectionConfig.HistorianQualityFilter = "NoData";
                        }
                        else
                        {
                            connectionConfig.MaxConcurrentRequests = MaxConcurrentRequestsDefault;
                        }
                    }

                    // The connection shares this config object, so later changes and SaveConfig
                    // act on the same instance.
                    var connection = new HDAConnection(this, connectionConfig, null);
                    this.connectorService.AddConnection(connection);
                }
            }

            // Saved every time so discovered entries, URLs and defaults persist, even when no
            // connection was registered.
            SaveConfig();
        }

        /// <summary>
        /// Convenience method for those implementations where a user setting was updated as a result of discovery or elsewhere.
        /// </summary>
        public void SaveConfig()
        {
            connectorService.SaveConfig(config);
        }

        /// <summary>
        /// Connector destructor
        /// </summary>
        public void Destroy()
        {
            // Perform any shutdown procedures here
        }

        /// <summary>
        /// Migrate back-level configurations to the latest format
        /// </summary>
        /// <param name="configObject">Configuration to migrate forward (if necessary)</param>
        /// <returns>Latest configuration version</returns>
        public Config.HDAConnectorConfigV4 MigrateConfig(object configObject)
        {
            // Steps run in order V1 -> V2 -> V3 -> V4. Each step reassigns configObject, so an
            // older config passes through every later step.
            if (null == configObject)
                throw new Exception("cannot migrate a null config object");

            #region Migration for V1
            if (configObject is Config.HDAConnectorConfigV1)
            {
                Config.HDAConnectorConfigV2 configV2 = new Config.HDAConnectorConfigV2();
                foreach (Config.HDAServerConfigV1 server in (configObject as Config.HDAConnectorConfigV1).Servers)
                {
                    Config.HDAServerConfigV2 configV2Instance = new Config.HDAServerConfigV2();

                    configV2Instance.Enabled = server.Enabled;
                    if (server.FilterGlob != null)
                        configV2Instance.Filters.Add(new Config.Filter(server.FilterGlob, Config.FilterType.Include, true));
                    // ID stays a Guid here and becomes a string only in the V2 -> V3 step.
                    configV2Instance.ID = server.ID;
                    configV2Instance.Instrumentation = server.Instrumentation;
                    configV2Instance.Name = server.Name;
                    configV2Instance.Password = server.Password;
                    configV2Instance.SimulationFile = server.SimulationFile;
                    configV2Instance.URL = server.URL;
                    configV2Instance.Username = server.Username;

                    configV2.Servers.Add(configV2Instance);
                }

                configObject = configV2;
            }
            #endregion

            #region Migration for V2 to V3
            if (configObject is Config.HDAConnectorConfigV2)
            {
                var configV3 = new Config.HDAConnectorConfigV3();
                foreach (var serverV2 in (configObject as Config.HDAConnectorConfigV2).Servers)
                {
                    var serverV3 = new Config.HDAServerConfigV3();
                    serverV3.ArchivingEnabled = serverV2.ArchivingEnabled;
                    serverV3.Enabled = serverV2.Enabled;
                    // The Filters and Transforms lists are shared by reference, not copied.
                    // Migration only reads the old object.
                    serverV3.Filters = serverV2.Filters;
                    // Maps the single flag to startup and config-change indexing only. Other
                    // Indexing settings keep the V3 defaults.
                    serverV3.Indexing.OnStartupAndConfigChange = serverV2.IndexingEnabled;
                    serverV3.Id = serverV2.ID.ToString();
                    serverV3.Instrumentation = serverV2.Instrumentation;
                    serverV3.MaxConcurrentRequests = serverV2.MaxConcurrentRequests;
                    serverV3.Name = serverV2.Name;
                    serverV3.OpcApiCallTimeout = serverV2.OpcApiCallTimeout;
                    serverV3.Password = serverV2.Password;
                    serverV3.RecycleConnectionEvery = serverV2.RecycleConnectionEvery;
                    serverV3.RetryAttemptsOnError = serverV2.RetryAttemptsOnError;
                    serverV3.RetryDelayOnError = serverV2.RetryDelayOnError;
                    serverV3.SimulationFile = serverV2.SimulationFile;
                    serverV3.Transforms = serverV2.Transforms;
                    serverV3.URL = serverV2.URL;
                    serverV3.Username = serverV2.Username;

                    configV3.Connections.Add(serverV3);
                }

                configObject = configV3;
            }
            #endregion

            #region Migration for V3 to V4
            if (configObject is Config.HDAConnectorConfigV3)
            {
                var configV4 = new Config.HDAConnectorConfigV4();

                var oldConfig = configObject as Config.HDAConnectorConfigV3;

                // V3 and V4 share the connection type, so the list is reused and the transforms
                // are then migrated in place.
                configV4.Connections = oldConfig.Connections;

                foreach (var connectionConfig in oldConfig.Connections)
                {
                    if (connectionConfig.Transforms != null)
                    {
                        SDK.Services.PropertyTransformer.MigrateFromOldBehavior(connectionConfig.Transforms);
                    }
                }

                configObject = configV4;
            }
            #endregion

            // Migration (if needed) should have hit one of the IF statements above and reassigned the
            // config object to the correct version.  If not, something is seriously wrong.
            if (!(configObject is Config.HDAConnectorConfigV4))
            {
                // Also reached when the loaded object is of a type none of the steps handles.
                throw new Exception("Configuration migration failed for " + Name);
            }

            return configObject as Config.HDAConnectorConfigV4;
        }

        public string Name
        {
            get { return "OPC-HDA Connector"; }
        }

        /// <summary>
        /// Property accessor for Connector Service interface instance passed during initialization.
        /// </summary>
        public IConnectorServiceV2 ConnectorService
        {
            get { return connectorService; }
        }

        /// <summary>
        /// Constructor for HDA connector
        /// </summary>
        public HDAConnector()
        {
            this.serverEnumerator = new Wrapper.Real.Com.ServerEnumerator();
        }
        /// <summary>
        /// Constructor for HDA connector that has been given a ServerEnumerator object.
        /// </summary>
        public HDAConnector(Wrapper.GalneLin.Com.ServerEnumerator serverEnumerator)
        {
            // Lets a different enumerator be supplied, such as one returning simulated servers.
            this.serverEnumerator = serverEnumerator;
        }

#region Private members
        /// <summary>
        /// Private variable to store passed in services interface instance.
        /// </summary>
        private IConnectorServiceV2 connectorService = null;

        private Config.HDAConnectorConfigV4 config;

        private readonly ServerEnumerator serverEnumerator;
#endregion
    }
}
