/*
 * Connector entry point that loads its configuration, creates one AFEventFramesConnection per
 * configured AF server, and keeps the configuration in step with the AF servers the client knows
 * about. Initialize has to run first. It sets the service and config fields, creates the PISystems
 * wrapper if none was injected, registers connections, saves the config and then starts a
 * background thread. That thread calls populateConfig every 15 seconds. While server discovery is
 * enabled, populateConfig adds a disabled entry for each newly seen non-local server and saves
 * only when something was added. Destroy interrupts the thread and waits for it to end.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common.Wrapper;
using Telneria.Link.Connector.PI.Common.Wrapper.Real;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;

namespace Telneria.Link.Connector.AFEventFrames
{
    public class AFEventFramesConnector : IConnectorV2
    {
        public string Name => "OSIsoft AF Event Frames Connector";

        
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Both fields are null until Initialize runs; populateConfig and SaveConfig depend on
        /// them.
        /// </summary>
        private IConnectorServiceV2 connectorService;
        private AFEventFramesConnectorConfigV1 connectorConfig;

        public const string DatasourceClass = "OSIsoft AF Event Frames";
        public static readonly string LICENSED_FEATURE = "Telneria_Connector_Plus_PI_EF";

        // This thread will periodically check the known AF servers to 
        // see if new datasource connection config objects need to be added
        private IPISystems piSystems = null;
        /// <summary>
        /// Makes the local-server warning appear once per connector instance instead of on every
        /// refresh pass.
        /// </summary>
        private bool localAfServerWarningIssued;
        private Thread refreshThread = null;
        // Hostname check should be case insensitive; need to call toLower
        private string hostname = Dns.GetHostName();

        /// <summary>
        /// Passing null makes Initialize create a PISystems wrapper around the real AF SDK object.
        /// </summary>
        public AFEventFramesConnector() : this(null)
        {
            
        }

        public AFEventFramesConnector(IPISystems piSystems)
        {
            this.piSystems = piSystems;
        }

        /// <summary>
        /// Interrupting the thread ends the loop whether the interrupt arrives directly or wrapped
        /// inside another exception. Any other exception is logged and the loop starts its next
        /// pass.
        /// </summary>
        private void refreshLoop()
        {
            Thread.CurrentThread.Name = "AF Event Frames Refresh Loop";
            while (true)
            {
                try
                {
                    populateConfig();
                    // Repopulate config every 15 seconds
                    Thread.Sleep(15000);
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    if (ex.GetBaseException() is ThreadInterruptedException)
                    {
                        break;
                    }
                    log.Error("Error in AF Event Frames Refresh Loop", ex);
                }
            }
            log.Debug("AF Event Frames connector refresh loop thread shut down.");
        }

        private void populateConfig()
        {
            // With discovery off, no refresh is done and the configuration is left untouched.
            if (!connectorConfig.ServerDiscoveryEnabled)
            {
                return;
            }
            piSystems.Refresh(false);

            var afSystems = piSystems.GetSystems();
            var addedNewSystem = false;

            foreach(var server in afSystems)
            {
                // Servers without a unique ID are skipped because entries are matched on
                // AFServerID.
                if (string.IsNullOrWhiteSpace(server.UniqueID))
                {
                    continue;
                }

                // Can't set PISystem of local AF server;
                // Warn and don't add it to config.
                if (server.Name.ToLower() == hostname.ToLower())
                {
                    if (!localAfServerWarningIssued)
                    {
                        var msg = PIUtilities.LocalAfServerWarning(server, true);
                        log.Warn(msg);
                        localAfServerWarningIssued = true;
                    }
                    continue;
                }

                // Matching on AFServerID means a server that already has an entry, enabled or not,
                // is never added twice.
                var existing = connectorConfig.Connections.Find(x => x.AFServerID == server.UniqueID);
                
                if (existing != null)
                {
                    continue;
                }
                
                // We didn't find a datasource config for the server. Let's add one!
                var afDatasourceConfig = new AFEventFramesServerConfigV1
                {
                    Id = Guid.NewGuid().ToString(),
                    AFServerID = server.UniqueID,
                    Name = server.Name + " Event Frames",
                    Enabled = false
                };

                // New entries are created with Enabled = false, so discovered servers stay
                // inactive until someone enables them. The flag is set only when AddConnection
                // reports the entry as added.
                var addedNew = connectorConfig.AddConnection(afDatasourceConfig);
                if (addedNew)
                {
                    log.InfoFormat("For AF Event Frames Connector, AF server added to config: {0} ({1})", server.Name, server.UniqueID);
                    addedNewSystem = true;
                }
            }
            
            // Saves only when at least one server was added, which keeps quiet refresh passes from
            // writing the config.
            if (addedNewSystem)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// Accepts only an AFEventFramesConnectorConfigV1 instance; any other object, or null,
        /// raises ArgumentException.
        /// </summary>
        public AFEventFramesConnectorConfigV1 MigrateConfig(object configObject)
        {
            AFEventFramesConnectorConfigV1 result = null;

            var v1Config = configObject as AFEventFramesConnectorConfigV1;

            if (v1Config != null)
            {
                result = v1Config;
            }

            if (result == null)
            {
                throw new ArgumentException("Configuration migration failed for " + Name);
            }

            return result;
        }

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");
            var connectorConfigObject = this.connectorService.LoadConfig(new[] { new AFEventFramesConnectorConfigV1() });
            this.connectorConfig = MigrateConfig(connectorConfigObject);
            
            try
            {
                // Creates the wrapper class factory only if none exists yet, so an existing
                // instance is reused.
                if (ClassFactory.Instance == null)
                {
                    ClassFactory.CreateInstance(false);
                }
                if (piSystems == null)
                {
                    piSystems = new PISystems(new OSIsoft.AF.PISystems());
                }
                
                if (this.connectorConfig.ApplicationIdentity != null)
                {
                    log.InfoFormat("AF Application Identity specified: {0}", connectorConfig.ApplicationIdentity);
                    piSystems.SetApplicationIdentity(this.connectorConfig.ApplicationIdentity);
                }
                log.InfoFormat("AF EventFrames Connector AF Client Version: {0}", piSystems.Version);
            }
            catch (Exception e)
            {
                // Any failure while creating or configuring the AF objects is rethrown as
                // NotSupportedException with the original exception's text appended.
                throw new NotSupportedException(string.Format("Could not create AF System objects. Is AF SDK or PI System Explorer installed?\n{0}", e));
            }

            // handle a legacy config object that does not have AFServerID populated
            foreach (var legacyServerConfig in this.connectorConfig.Connections)
            {
                // If AFServerID is not populated, use Id instead. Else keep AFServerID as is.
                if (legacyServerConfig.AFServerID == null)
                {
                    legacyServerConfig.AFServerID = legacyServerConfig.Id;
                }
            }

            // Taken before populateConfig runs, so entries added by discovery do not count as
            // having been loaded from config.
            var loadedFromConfig = this.connectorConfig.Connections.Any();

            var afSystems = piSystems.GetSystems();
            log.InfoFormat("For AF Event Frames Connector, PI systems returned by PISystems.GetSystems():\n{0}", string.Join("\n", afSystems));
            populateConfig();

            // Validation uses the client SDK version, checked again on every SaveConfig.
            connectorConfig.Validate(piSystems.Version.FromVersionString());
            
            foreach (var serverConfig in this.connectorConfig.Connections)
            {
                // Each config entry must match a server known to the client. Entries with no match
                // are logged and get no connection, but they stay in the config.
                var afServer = afSystems.Find(x => x.UniqueID == serverConfig.AFServerID);
                if (afServer == null)
                {
                    log.ErrorFormat("AF Server ID '{0}' (for config entry '{1}') not found in known AF connections. Please make a connection with the PI System Explorer.", serverConfig.AFServerID, serverConfig.Name);
                    continue;
                }

                // Each connection gets its own search widget built from that server and the client
                // SDK version.
                var searchWidget = new AFEventFrameSearchWidget(afServer, piSystems.Version);
                var connection = new AFEventFramesConnection(this, afServer, serverConfig, searchWidget);
                
                try
                {
                    if (connectorConfig.RestartAgentAfterErrorTimeout != null)
                    {
                        // A value that cannot be parsed lands in the FormatException handler
                        // below. It leaves that connection without a restart timeout but still
                        // registered.
                        var timeout = TimeInterval.ParseFriendlyDuration(connectorConfig.RestartAgentAfterErrorTimeout);
                        
                        connection.SetAgentRestartTimeout(timeout.TotalMilliseconds);
                    }
                }
                catch (FormatException fe)
                {
                    log.WarnFormat("Unable to set Agent Restart Timeout to {0} due to incorrect format", connectorConfig.RestartAgentAfterErrorTimeout, fe);
                }
                
                this.connectorService.AddConnection(connection);
            }

            if (!this.connectorConfig.ServerDiscoveryEnabled)
            {
                log.Info($"Server discovery is disabled. If you want the connector to find newly-added {"AF"} servers, temporarily re-enable server discovery by setting {nameof(this.connectorConfig.ServerDiscoveryEnabled)} to true, setting it back to false when the new servers have been added to the configuration.");
            }

            // If this is a fresh config that hasn't been modified, disable server discovery.
            if (!loadedFromConfig)
            {
                // With a fresh config, discovery runs once during this Initialize and is then
                // turned off. The saved config therefore has discovery disabled, and the refresh
                // loop returns early on every pass.
                connectorConfig.ServerDiscoveryEnabled = false;
            }

            // Always saves here, which writes the AFServerID back-fill, the discovered entries and
            // the discovery flag.
            SaveConfig();
            // The thread starts only after all connections are registered and the config is saved.
            refreshThread = new Thread(refreshLoop);
            refreshThread.Start();
        }

        /// <summary>
        /// A second call finds refreshThread null and does nothing.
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

        /// <summary>
        /// Validates against the client SDK version before handing the config to the connector
        /// service.
        /// </summary>
        public virtual void SaveConfig()
        {
            connectorConfig.Validate(piSystems.Version.FromVersionString());
            connectorService.SaveConfig(connectorConfig);
        }
  }
}
