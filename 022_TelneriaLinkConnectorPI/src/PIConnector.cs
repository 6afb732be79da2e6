using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.Connector.PI.Config;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common.Wrapper;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;

namespace Telneria.Link.Connector.PI
{
    /// <summary>
    /// Connector that keeps one connection per configured historian server and adds newly
    /// discovered servers to the saved settings.
    /// </summary>
    public class PIConnector : IConnectorV2
    {
        public static readonly string WRITE_TO_PI = "Write_To_PI";
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IPISystems piSystems;
        private IPIServers piServers;
        private PIConnectorConfigV3 connectorConfig;
        private Thread refreshThread;
        private IConnectorServiceV2 connectorService;

        public PIConnector()
        {
            // Use default implementation (see .Initialize)
        }
        /// <summary>
        /// Construct with OSIsoft APIs provided externally (e.g. for mocking and testing)
        /// </summary>
        /// <param name="piSystems"></param>
        public PIConnector(IPISystems piSystems)
        {
            this.piSystems = piSystems;
        }
        public string Name
        {
            get { return "OSIsoft PI Connector"; }
        }

        /// <summary>
        /// Runs until Destroy interrupts it; any other error is logged and the loop goes on, so one
        /// failed refresh never stops later discovery.
        /// </summary>
        private void refreshLoop()
        {
            // Give this thread a name so that the remote control interface can show it
            Thread.CurrentThread.Name = "PI Refresh Loop";

            while (true)
            {
                try
                {
                    populateConfig();

                    // The interrupt can land here or inside populateConfig, which is why both
                    // catch blocks check for it.
                    Thread.Sleep(15000);
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception e)
                {
                    // An interrupt can arrive wrapped in another exception, so the innermost cause
                    // is checked too.
                    if (e.GetBaseException() is ThreadInterruptedException)
                    {
                        break;
                    }
                    const string errorMessage = "Error in PI Refresh Loop";
                    log.Error(errorMessage, e);
                }
            }

            log.Debug("PI connector refresh loop thread shut down.");
        }

        /// <summary>
        /// Adds an entry for each discovered server not yet in the settings, matched by either ID
        /// or UniqueID. Existing entries are never changed or removed.
        /// </summary>
        private void populateConfig()
        {
            // With discovery off the settings are left alone, even on the first call from
            // Initialize.
            if (!connectorConfig.ServerDiscoveryEnabled)
                return;
            piServers.Refresh();
            List<IPIServer> servers = this.piServers.GetServers();
            bool configChanged = false;
            foreach (var server in servers)
            {
                var config = connectorConfig.Connections
                    .Find(x => (x.PIServerID == server.ID.ToString()) || (x.PIServerID == server.UniqueID));
                // Servers with a blank UniqueID are skipped, since that value becomes the key of
                // the new entry.
                if (config == null && !string.IsNullOrWhiteSpace(server.UniqueID))
                {
                    // Note that property getters are designed to use the source data from PI rather than
                    // user-supplied info in the config. This is important to allow for checks against
                    // the PI system to make sure the connector is talking to the right PI resources.
                    config = new PIServerConfigV1
                    {
                        Id = Guid.NewGuid().ToString(),
                        PIServerID = server.UniqueID,
                        Name = server.Name,
                        Enabled = (piServers.DefaultPIServer.UniqueID == server.UniqueID),
                    };
                    // Only a connection the settings accept counts as a change.
                    if (connectorConfig.AddConnection(config))
                    {
                        log.InfoFormat("PI server added to config: {0} ({1})", server.Name, server.UniqueID);
                        configChanged = true;
                    }
                }
            }
            // The user may have turned off the server discovery feature, so don't save the config
            // if everything's the same as before.
            if (configChanged)
                SaveConfig();
        }

        /// <summary>
        /// Migrate from previous version(s) to current format
        /// </summary>
        /// <param name="configObject"></param>
        /// <returns></returns>
        public PIConnectorConfigV3 MigrateConfig(object configObject)
        {
            // Version 1
            if (configObject is PIConnectorConfigV1)
            {
                // Migrate property
                var configV2 = new PIConnectorConfigV2();
                var configV1 = (PIConnectorConfigV1)configObject;
                configV2.ApplicationIdentity = configV1.ApplicationIdentity;
                // The same list is handed on, not copied.
                configV2.Connections = configV1.Servers;

                // Don't need to "new" an object just to unpack and drop it; just "upgrade" its type
                configObject = configV2;
            }

            if (configObject is PIConnectorConfigV2)
            {
                // Migrate properties
                var configV3 = new PIConnectorConfigV3();
                var configV2 = (PIConnectorConfigV2)configObject;
                configV3.ApplicationIdentity = configV2.ApplicationIdentity;
                configV3.Connections = configV2.Connections;

                // Transforms run once, during the step from V2.
                foreach (var serverConfig in configV3.Connections)
                {
                    if (serverConfig.Transforms != null)
                    {
                        // Migrate property value
                        Telneria.Link.SDK.Services.PropertyTransformer.MigrateFromOldBehavior(serverConfig.Transforms);
                    }
                }

                // Don't need to "new" an object just to unpack and drop it; just "upgrade" its type
                configObject = configV3;
            }

            // Sanity check
            if (!(configObject is PIConnectorConfigV3))
            {
                throw new ArgumentException("Configuration migration failed for " + Name);
            }

            return configObject as PIConnectorConfigV3;
        }

        /// <summary>
        /// Order matters: settings must be loaded and upgraded before the server objects exist, and
        /// null IDs must be filled before populateConfig and addConnections match on them. The
        /// refresh thread starts last.
        /// </summary>
        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;

            // Per instructions from the PI team, this is the required industry-standard way to set our dev name.
            this.connectorService.SetConnectorDeveloperName("Telneria");

            // Load and migrate configuation, if needed
            var loadedConfig = this.connectorService.LoadConfig(new ConfigObject[] {
                // Order of preference in which to load / try to migrate up config objects,
                // so "highest" versions should be listed first.
                new PIConnectorConfigV3(),
                new PIConnectorConfigV2(),
                new PIConnectorConfigV1(),
            });
            // Throws ArgumentException if the loaded object cannot be brought up to V3.
            this.connectorConfig = this.MigrateConfig(loadedConfig); // throws if it fails

            try
            {
                // Only create the singleton instance if it's not already there.
                // This is to allow override before Initialize() is called. (For testing.)
                if (ClassFactory.Instance == null)
                {
                    ClassFactory.CreateInstance(false);
                }

                // Only create the real implementation if no fake was specified
                if (this.piSystems == null)
                {
                    // Left unchanged if a fake was given through the constructor.
                    this.piSystems = new Common.Wrapper.Real.PISystems(new OSIsoft.AF.PISystems());
                }

                /// Set default identity used to connect with PI archive.
                // AF SDK will use application identity specified in Integrator.exe.config
                // in place of the default specified during config.
                if (connectorConfig.ApplicationIdentity != null)
                {
                    log.InfoFormat("PI Application Identity specified: {0}", connectorConfig.ApplicationIdentity);
                    piSystems.SetApplicationIdentity(connectorConfig.ApplicationIdentity);
                }

                log.InfoFormat("AF Client Version: {0}", piSystems.Version);
                piServers = ClassFactory.Instance.CreatePIServers();
            }
            catch (Exception e)
            {
                // Any failure while setting up the client library is reported as
                // NotSupportedException, so Initialize stops here.
                throw new NotSupportedException(string.Format("Could not create PIServer objects. Is AF SDK or PI System Explorer installed?\n{0}", e));
            }

            // Convert null ID's to the config entry's Id to prevent crashes when calling LINQ methods below.
            foreach (var x in connectorConfig.Connections)
            {
                if (x.PIServerID == null)
                {
                    // After this, no entry has a null PIServerID, so the matching comparisons
                    // never meet null.
                    x.PIServerID = x.Id;
                }
            }

            // Taken before populateConfig, so it reflects only the entries that were already
            // saved.
            bool thereWereNonnullConnections = connectorConfig.Connections.Any();

            string loggedServers = String.Join("\n", piServers.GetServers());
            log.InfoFormat("PI servers returned by PIServers.GetServers():\n{0}", loggedServers);
            populateConfig();

            // Clear the preferred server field in the AF Databases table in AF SDK so that it doesn't mislead the user
            PIUtilities.SetConnectionPreference(this.piServers, null);

            // Populate connections dictionary
            addConnections();

            if (!this.connectorConfig.ServerDiscoveryEnabled)
            {
                const string defaultMessage = "Server discovery is disabled. If you want the connector to find newly-added {0} " +
                    "servers, temporarily re-enable server discovery by setting ServerDiscoveryEnabled to true, setting it back " +
                    "to false when the new servers have been added to the configuration.";
                log.Info(string.Format(defaultMessage, "PI"));
            }

            // On a first start with no saved entries, discovery runs once above and is then
            // switched off and saved, so later refreshes add nothing.
            if (!thereWereNonnullConnections)
            {
                this.connectorConfig.ServerDiscoveryEnabled = false;
            }
            SaveConfig();

            // Periodically check for new servers & create new connections
            // as needed.
            refreshThread = new Thread(refreshLoop);
            // The thread is not a background thread, so Destroy must be called to let the process
            // exit.
            refreshThread.Start();
        }

        /// <summary>
        /// Each entry needs a known server and an error-free check; otherwise it is logged and
        /// skipped, and the other entries still connect.
        /// </summary>
        private void addConnections()
        {
            foreach (var serverConfig in connectorConfig.Connections)
            {
                var server = this.piServers.GetServers()
                    .Find(x => (x.ID.ToString() == serverConfig.PIServerID) || (x.UniqueID == serverConfig.PIServerID));
                if (server == null)
                {
                    log.ErrorFormat(
                        "PI Server ID '{0}' (for config entry '{1}') not found in Known Servers Table. Please make a connection with the PISDKUtility or PI System Explorer.",
                        serverConfig.PIServerID, serverConfig.Name);
                    continue;
                }

                var connectionErrors = serverConfig.checkForErrors();
                if (connectionErrors.Count > 0)
                {
                    var errCount = 0;
                    // this returns a list of the errors formatted as "(1) err1\n(2) err2\n..." etc.
                    var errors = connectionErrors.Select(thisErr => $" ({Interlocked.Increment(ref errCount)}): {thisErr}")
                                                 .Aggregate((e1, e2) => e1 + "\n" + e2);
                    log.Error($"Config entry '{serverConfig.Name}' contains errors: {errors}");
                    continue;
                }

                var newConnection = new PIConnection(this, server, serverConfig);

                try
                {
                    // Set the agent restart timeout if one is configured
                    if (connectorConfig.RestartAgentAfterErrorTimeout != null)
                    {
                        // A badly formatted value only logs a warning; the connection is still
                        // added without the timeout.
                        var timeout = Telneria.Link.SDK.Utilities.TimeInterval.ParseFriendlyDuration(connectorConfig.RestartAgentAfterErrorTimeout);
                        newConnection.SetAgentRestartTimeout(timeout.TotalMilliseconds);
                    }
                }
                catch (FormatException e)
                {
                    const string message = "Unable to set Agent Restart Timeout to {0} due to incorrect format";
                    log.WarnFormat(message, connectorConfig.RestartAgentAfterErrorTimeout, e);
                }

                // Allow Connector to keep track of connections
                this.connectorService.AddConnection(newConnection);
            }
        }

        /// <summary>
        /// Interrupt wakes the thread from its sleep, and Join waits for it to finish. Safe to call
        /// twice because the field is cleared.
        /// </summary>
        public void Destroy()
        {
            if (refreshThread != null)
            {
                refreshThread.Interrupt();
                refreshThread.Join();
                refreshThread = null;
            }
        }

        public void SaveConfig()
        {
            this.connectorService.SaveConfig(this.connectorConfig);
        }
    }
}
