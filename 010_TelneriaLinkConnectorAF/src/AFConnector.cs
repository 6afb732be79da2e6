/*
 * Runs the AF connector. Initialize loads the saved config and upgrades it to V3, sets up the PI
 * systems wrapper, and adds newly found AF servers to the config. It then builds one AFConnection
 * for each configured server that the client knows and that passes validation, and hands it to the
 * connector service. A background thread repeats discovery every 15 seconds until Destroy
 * interrupts it. connectorConfig, connectorService and piSystems are all set in Initialize, so
 * SaveConfig and the refresh thread depend on Initialize having run first.
 */
using System;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.SDK.Utilities;
using System.Reflection;
using Telneria.Link.SDK;
using System.Net;
using Telneria.Link.Connector.PI.Common.Wrapper;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.Connector.PI.Common;
using Telneria.Sdk.Model;
using Telneria.Link.Connector.PI.Common.Interfaces;
using System.Threading;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Utilities;
using log4net;
using Telneria.Link.SDK.Services;

namespace Telneria.Link.Connector.AF
{
    public class AFConnector : IConnectorV2
    {
        /// <summary>
        /// Injected through the constructor or, when null, created in Initialize; read both by
        /// Initialize and by the refresh thread.
        /// </summary>
        private IPISystems piSystems;
        /// <summary>
        /// Per-instance flag, so the local-host warning is logged once per connector instance
        /// rather than every 15-second pass.
        /// </summary>
        private bool localAfServerWarningIssued = false;
        private Thread refreshThread = null;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public string Name => "OSIsoft AF Connector";
        /// <summary>
        /// Passing null makes Initialize create the real PISystems wrapper.
        /// </summary>
        public AFConnector() : this(null)
        {
        }

        /// <summary>
        /// Captured at construction and compared case-insensitively against discovered server names
        /// to spot an AF server on this machine.
        /// </summary>
        private string hostname = Dns.GetHostName();
        public AFConnector(IPISystems piSystems)
        {
            
            this.piSystems = piSystems;
        }

        private void refreshLoop()
        {
            Thread.CurrentThread.Name = "AF Refresh Loop";

            // Only ThreadInterruptedException ends the loop; any other exception is logged and the
            // loop keeps running.
            while (true)
            {
                try
                {
                    populateConfig();
                    Thread.Sleep(15000);
                }
                catch (ThreadInterruptedException)
                {
                    // We've been asked to shut down
                    break;
                }
                catch (Exception e)
                {
                    // Covers an interrupt that arrives wrapped inside another exception thrown
                    // from populateConfig.
                    if (e.GetBaseException() is ThreadInterruptedException)
                        break;

                    log.Error("Error in AF Refresh Loop", e);
                }
            }

            log.Debug("AF connector refresh loop thread shut down.");
        }

        private void populateConfig()
        {
            // If server discovery is disabled, there is nothing to do here:
            if (!connectorConfig.ServerDiscoveryEnabled)
                return;

            // Refreshes the client's list of known systems before reading it, so servers added
            // since the last pass are seen.
            piSystems.Refresh(false);
            var servers = piSystems.GetSystems();

            bool configChanged = false;
            foreach (var server in servers)
            {
                // Servers with a blank UniqueID are ignored entirely and never added to the
                // config.
                if (!String.IsNullOrWhiteSpace(server.UniqueID))
                {
                    // For example, hostname "afhost01" and a server named "AFHOST01" match, so
                    // that server is warned about and never added.
                    if (server.Name.ToLower() == hostname.ToLower())
                    {
                        if (!localAfServerWarningIssued)
                        {
                            log.Warn(PIUtilities.LocalAfServerWarning(server));
                            localAfServerWarningIssued = true;
                        }
                    }
                    else
                    {
                        // Matching on either the numeric ID string or the UniqueID lets entries
                        // stored in either form be found.
                        var existingConfig = connectorConfig.Connections.Find(x =>
                            x.AFServerID == server.ID.ToString() || x.AFServerID == server.UniqueID);

                        if (existingConfig == null)
                        {
                            existingConfig = new AFServerConfigV1 { Id = Guid.NewGuid().ToString() };
                        }
                        else
                        {
                            // An existing entry is only renamed. Its Name, Enabled and other
                            // settings are left as the user set them, and it is skipped.
                            if (existingConfig.AFServerName != server.Name)
                            {
                                existingConfig.AFServerName = server.Name;
                                configChanged = true;
                            }
                            continue;
                        }

                        existingConfig.AFServerID = server.UniqueID;
                        existingConfig.AFServerName = server.Name;
                        existingConfig.Name = server.Name;
                        // Newly discovered servers start disabled
                        existingConfig.Enabled = false;

                        // The entry is only logged and counted as a change when AddConnection
                        // reports true.
                        if (connectorConfig.AddConnection(existingConfig))
                        {
                            log.InfoFormat("AF server added to config: {0} ({1})",
                                server.Name, server.UniqueID);
                            configChanged = true;
                        }
                    }
                }
            }

            // Saves only when something changed, so an unchanged pass writes nothing.
            if (configChanged)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// Upgrades step by step. A V1 object becomes V2 (Servers becomes Connections) and then
        /// falls through to the V2-to-V3 step, while a V3 object is returned unchanged. A null or
        /// any other type ends in an ArgumentException.
        /// </summary>
        public AFConnectorConfigV3 MigrateConfig(object configObject)
        {
            if (configObject is AFConnectorConfigV3)
            {
                return (configObject as AFConnectorConfigV3);
            }
            else if (configObject is AFConnectorConfigV1)
            {
                var configV1 = (AFConnectorConfigV1)configObject;
                configObject = new AFConnectorConfigV2()
                {
                    ApplicationIdentity = configV1.ApplicationIdentity,
                    Connections = configV1.Servers
                };
            }
            if (configObject is AFConnectorConfigV2)
            {
                var configV2 = (AFConnectorConfigV2)configObject;
                // Properties not copied here take their V3 defaults: RestartAgentAfterErrorTimeout
                // is null and ServerDiscoveryEnabled is true.
                var configV3 = new AFConnectorConfigV3
                {
                    ApplicationIdentity = configV2.ApplicationIdentity,
                    Connections = configV2.Connections
                };

                // Migrate transform config from old behavior to new.
                foreach (var conn in configV3.Connections)
                {
                    if (conn.Transforms != null)
                        PropertyTransformer.MigrateFromOldBehavior(conn.Transforms);
                }

                configObject = configV3;
            }

            if (!(configObject is AFConnectorConfigV3))
            {
                throw new ArgumentException($"Configuration migration failed for {this.Name}");
            }

            return (configObject as AFConnectorConfigV3);
        }


        private AFConnectorConfigV3 connectorConfig;
        private IConnectorServiceV2 connectorService;

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");

            // The three empty instances give the service the accepted config types. MigrateConfig
            // then brings the result to V3.
            var configObject = this.connectorService.LoadConfig(new AFConnectorConfigV3(), new AFConnectorConfigV2(), new AFConnectorConfigV1());
            this.connectorConfig = MigrateConfig(configObject);

            // Any failure while creating or configuring the AF objects is rethrown as
            // NotSupportedException, with the original exception's full text appended.
            try
            {
                if (ClassFactory.Instance == null)
                {
                    ClassFactory.CreateInstance();
                }
                if (this.piSystems == null)
                {
                    this.piSystems = new Telneria.Link.Connector.PI.Common.Wrapper.Real.PISystems(new OSIsoft.AF.PISystems());
                }
                if (connectorConfig.ApplicationIdentity != null)
                {
                    log.InfoFormat("AF Application Identity specified: {0}", connectorConfig.ApplicationIdentity);
                    this.piSystems.SetApplicationIdentity(connectorConfig.ApplicationIdentity);
                }

                log.InfoFormat("AF Client Version: {0}", this.piSystems.Version);
            }
            catch (Exception e)
            {
                throw new NotSupportedException(
                    $"Could not create AF System objects. Is AF SDK or PI System Explorer installed?\n{e}");
            }

            // Older servers have no AFServerID
            foreach (var serverConfig in connectorConfig.Connections)
            {
                if (serverConfig.AFServerID == null)
                {
                    // Entries without an AFServerID fall back to their own Id, so the lookups
                    // against the server list never compare against null.
                    serverConfig.AFServerID = serverConfig.Id;
                }
            }

            // Recorded before populateConfig runs, because discovery may add entries and make the
            // list non-empty.
            bool hadConnectionsBeforeDiscovery = connectorConfig.Connections.Any();
            
            // Log a summary of the actual PI systems
            var actualPISystems = piSystems.GetSystems();
            log.InfoFormat("PI systems returned by PISystems.GetSystems():\n{0}",
                string.Join("\n", actualPISystems));
            
            // Search for entries to configure:
            this.populateConfig();

            // Set the connection preference for the PI systems
            PIUtilities.SetConnectionPreference(ClassFactory.Instance.CreatePIServers(), piSystems);

            // Launch the connections for each configured AF Server:
            foreach (var serverConfig in connectorConfig.Connections)
            {
                // Make sure the AF Server is currently registered with us:
                var server = actualPISystems.Find(x => x.ID.ToString() == serverConfig.AFServerID || x.UniqueID == serverConfig.AFServerID);
                // An unknown server gets no connection. The refresh loop only updates config, so
                // the entry stays inactive until Initialize runs again.
                if (server == null)
                {
                    log.ErrorFormat(
                        "AF Server ID '{0}' (for config entry '{1}') not found in known AF connections. Please make a connection with the PI System Explorer.",
                        serverConfig.AFServerID, serverConfig.Name);
                    continue;
                }

                // Validate the config
                var errors = serverConfig.checkForErrors();
                if (errors.Count > 0)
                {
                    int err = 0;
                    // Numbers each error in order. For ["a", "b"] this yields " (1): a\n (2): b".
                    // Aggregate is safe here because the list is non-empty.
                    string errStr = errors.Select(thisErr => $" ({Interlocked.Increment(ref err)}): {thisErr}").Aggregate((e1, e2) => $"{e1}\n{e2}");
                    log.Error($"Config entry '{serverConfig.Name}' contains errors: {errStr}");
                    continue;
                }

                // Now spawn a connection for this AF Server
                var connection = new AFConnection(this, server, serverConfig);

                // Apply RestartAgentTimeout
                try
                {
                    // A badly formatted timeout only logs a warning; the connection is still
                    // added, without a restart timeout.
                    if (connectorConfig.RestartAgentAfterErrorTimeout != null)
                    {
                        var timeout = TimeInterval.ParseFriendlyDuration(connectorConfig.RestartAgentAfterErrorTimeout);
                        connection.SetAgentRestartTimeout(timeout.TotalMilliseconds);
                    }
                }
                catch (FormatException e)
                {
                    log.WarnFormat("Unable to set Agent Restart Timeout to {0} due to incorrect format",
                        connectorConfig.RestartAgentAfterErrorTimeout, e);
                }

                // Add the connection to the service (this starts it as well):
                this.connectorService.AddConnection(connection);
            }

            // Reports the value loaded from config, because the line below can still turn
            // discovery off afterwards.
            if (!connectorConfig.ServerDiscoveryEnabled)
            {
                log.Info("Server discovery is disabled. If you want the connector to find newly-added AF servers, temporarily re-enable server discovery by setting ServerDiscoveryEnabled to true, setting it back to false when the new servers have been added to the configuration.");
            }

            // If the config had no connections before discovery, turn server discovery off from now on
            if (hadConnectionsBeforeDiscovery == false)
                connectorConfig.ServerDiscoveryEnabled = false;

            // Save configuration
            SaveConfig();

            // Start our refresh loop
            refreshThread = new Thread(refreshLoop);
            refreshThread.Start();
        }

        public void Destroy()
        {
            if (refreshThread != null)
            {
                // Interrupt wakes the thread from Sleep with ThreadInterruptedException, and Join
                // waits until the loop exits. Clearing the field makes a second Destroy call do
                // nothing.
                refreshThread.Interrupt();
                refreshThread.Join();
                refreshThread = null;
            }
        }

        /// <summary>
        /// Save the serialized connector config using the connector service.
        /// </summary>
        public virtual void SaveConfig()
        {
            // Also called from the refresh thread whenever discovery changes the config.
            this.connectorService.SaveConfig(this.connectorConfig);
        }
    }
}
