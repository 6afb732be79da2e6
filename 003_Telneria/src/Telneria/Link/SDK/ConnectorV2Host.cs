/*
 * Wraps one IConnectorV2 and stands between it and the agent service. It tracks the connections
 * the connector registers, relays their state changes, routes incoming data documents to them by
 * connection ID, and loads and saves the connector's configuration through the agent's config
 * service. Initialize must run before any member that uses AgentService. Initialize registers a
 * config-change callback whose handler tears everything down with Destroy and then runs Initialize
 * again. Every access to the connection list takes a lock on it, and readers get a copy through
 * Connections. Saving configuration also pushes each connection's datasource class to the matching
 * agent connection items.
 */
using log4net;
using Telneria.Link.SDK.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.telneria.link.messages.agent;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Hosts and encapsulates a connector. Meant for internal use only.
    /// Facilitates communication between the agent and the connector.
    /// Hosts one or more connections.
    /// </summary>
    public class ConnectorV2Host : IConnector, IConnectorServiceV2
    {
        /// <summary>
        /// The logger is named after the connector's concrete type, so host messages appear under
        /// the connector's own logger.
        /// </summary>
        public ConnectorV2Host(IConnectorV2 connector)
        {
            this.connector = connector;
            Log = LogManager.GetLogger(connector.GetType());
        }

        public ILog Log { get; }
        public string Name => connector.Name;

        /// <summary>
        /// Raised for each state change of any hosted connection, through the handler that
        /// AddConnection attaches to every new connection.
        /// </summary>
        public event ConnectionStateChangedHandler ConnectionStateChanged;
        
        /// <summary>
        /// The flag is reset at the start of each Initialize and set by SaveConfig, so this only
        /// reflects saves since the last initialization.
        /// </summary>
        internal bool WasSaveConfigCalled()
        {
            return saveConfigCalled;
        }

        public IEnumerable<IDatasourceConnection> Connections
        {
            get
            {
                lock (connectionsUnsafe)
                {
                    // Returns a snapshot copy, so callers such as Destroy and ProcessMessage can
                    // iterate without holding the lock while the list is added to or cleared.
                    return new List<DatasourceConnectionV2Host>(connectionsUnsafe);
                }
            }
        }

        /// <summary>
        /// Each capability interface the connection implements adds one service, so several can
        /// apply at once; for example, a connection implementing both
        /// ISignalPullDatasourceConnection and IIndexingDatasourceConnection yields [SIGNAL,
        /// CONNECTION_INDEX].
        /// </summary>
        public static DatasourceService[] DetermineServices(IDatasourceConnectionV2 connection)
        {
            var services = new List<DatasourceService>();
            if (connection is ISignalPullDatasourceConnection)
            {
                services.Add(DatasourceService.SIGNAL);
            }
            if (connection is IConditionPullDatasourceConnection)
            {
                services.Add(DatasourceService.CONDITION);
            }
            if (connection is IAddOnCalculationDatasourceConnection)
            {
                services.Add(DatasourceService.EXTERNAL_CALC);
            }
            if (connection is IAuthDatasourceConnection)
            {
                services.Add(DatasourceService.AUTH);
            }
            if (connection is IOAuth2DatasourceConnection)
            {
                services.Add(DatasourceService.OAUTH2);
            }
            if (connection is IIndexingDatasourceConnection)
            {
                services.Add(DatasourceService.CONNECTION_INDEX);
            }

            // API_ONLY is added only when nothing else matched, so it never appears alongside
            // another service.
            if (services.Count == 0)
            {
                services.Add(DatasourceService.API_ONLY);
            }

            return services.ToArray();
        }

        /// <summary>
        /// Runs under the instance lock from Synchronized as well as the list lock, so it is
        /// serialized with Initialize, Destroy and OnConfigChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddConnection(IDatasourceConnectionV2 connection)
        {
            lock (connectionsUnsafe)
            {
                // A connection counts as a duplicate if either its ID or its name matches
                // case-insensitively; for example, "Plant1" and "plant1" collide even when the IDs
                // differ.
                var duplicate = connectionsUnsafe.Find(c => c.DatasourceId.Equals(connection.DatasourceId, StringComparison.InvariantCultureIgnoreCase) ||
                                                            c.DatasourceName.Equals(connection.DatasourceName, StringComparison.InvariantCultureIgnoreCase));
                if (duplicate != null)
                {
                    throw new ArgumentException($"Connections with duplicate name or ID detected:\n'{duplicate.DatasourceId}' '{duplicate.DatasourceName}'\n'{connection.DatasourceId}' '{connection.DatasourceName}'\nTo fix, edit the '{connector.Name}.json' configuration file and provide unique names and IDs.");
                }

                // The wrapper is initialized before it is added, so if Initialize throws, the
                // connection never enters the list.
                var newConnection = new DatasourceConnectionV2Host(AgentService, this, connection, DetermineServices(connection));
                // Forwards the original sender, state and message unchanged to subscribers of
                // ConnectionStateChanged.
                newConnection.StateChanged += (sender, state, message) => { ConnectionStateChanged?.Invoke(sender, state, message); };
                newConnection.Initialize();
                connectionsUnsafe.Add(newConnection);
            }
        }

        public IAgentService AgentService { get; private set; }

        public void SetConnectorDeveloperName(string connectorDeveloperName)
        {
            Preconditions.CheckArgument(!string.IsNullOrWhiteSpace(connectorDeveloperName), "ConnectorDeveloperName must not be blank");
            this.connectorDeveloperName = connectorDeveloperName;
        }

        public void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl)
        {
            Preconditions.CheckArgument(!string.IsNullOrWhiteSpace(connectorDeveloperSupportUrl) && connectorDeveloperSupportUrl.StartsWith("https://"),
                "ConnectorDeveloperSupportUrl must not be blank and must start with 'https://'");
            this.connectorDeveloperSupportUrl = connectorDeveloperSupportUrl;
        }

        public string GetConnectorDeveloperName()
        {
            return connectorDeveloperName;
        }

        public string GetConnectorDeveloperSupportUrl()
        {
            return connectorDeveloperSupportUrl;
        }

        /// <summary>
        /// Stores the current datasource class of each hosted connection on the matching
        /// connection item of the agent wherever the stored datasource class differs.
        /// </summary>
        private void saveDatasourceClassOnConfigurationObjects()
        {
            // Maps datasource ID to datasource class using the indexer, so a repeated ID
            // overwrites the earlier entry instead of throwing.
            var datasourceClassesByDatasourceId = new Dictionary<string, string>();
            lock (connectionsUnsafe)
            {
                connectionsUnsafe.ForEach(connection => datasourceClassesByDatasourceId[connection.DatasourceId] = connection.DatasourceClass);
            }

            // The two filters keep only agent connection items whose datasource ID belongs to this
            // host and whose stored class differs. For example, local ID "A" with class "X"
            // against an item storing "Y" gets a SetProperty call, while an item already storing
            // "X" gets no call.
            Func<ConnectionOutputV1, bool> containsDatasources =
                connectionOutput => datasourceClassesByDatasourceId.ContainsKey(connectionOutput.DatasourceId);
            Func<ConnectionOutputV1, bool> datasourcesNeedSaving =
                connectionOutput => !datasourceClassesByDatasourceId[connectionOutput.DatasourceId].Equals(connectionOutput.DatasourceClass);
            IItemsApi itemsApi = AgentService.ApiProvider.CreateItemsApi();
            AgentService.ApiProvider.CreateAgentsApi()
                .GetConnections(AgentService.AgentIdentification, Name)
                .Connections
                .Where(containsDatasources)
                .Where(datasourcesNeedSaving)
                .ToList()
                .ForEach(connectionOutput => itemsApi.SetProperty(connectionOutput.Id, "Datasource Class", 
                    new PropertyInputV1{ Value = datasourceClassesByDatasourceId[connectionOutput.DatasourceId] }));
        }
        
        /// <summary>
        /// Initializes the connector and agent service, also registers to get the config after a service update request.
        /// Will throw if the connector doesn't properly save its configuration during initialization
        /// </summary>
        /// <param name="agentService">A handle to the agent service</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Initialize(IAgentService agentService)
        {
            // AgentService is set first because the connector's own Initialize calls back into
            // LoadConfig and SaveConfig, which use it.
            AgentService = agentService;
            AgentService.ConfigService.RegisterChangeCallback(connector.Name, OnConfigChanged);

            // Resetting the flag means only a save made during this initialization counts.
            saveConfigCalled = false;
            connector.Initialize(this);
            // If a configurable connector did not save, the host saves the config held from the
            // last LoadConfig on its behalf. If nothing was ever loaded, it throws instead.
            if (!saveConfigCalled && !(connector is INonConfigurableConnector))
            {
                if (config == null) {
                    throw new InvalidOperationException($"The connector '{Name}' didn't save its configuration during the `initialize` method. A connector must either implement the `{nameof(INonConfigurableConnector)}` interface or save the configuration by calling `connectorService.saveConfig(connectorConfig)`.");
                }

                SaveConfig();
                Log.InfoFormat("The connector '{0}' didn't save its configuration during the `initialize` method, so it was saved automatically afterwards.", Name);
            }
            // Reports the IDs of all connections hosted after this initialization as
            // reinitialized.
            AgentService.MarkConnectionsAsReinitialized(Connections.Select(c => c.ConnectionId).ToList());
        }

        /// <summary>
        /// Shuts down the connector if it is running and removes all connections.
        /// Intended to be called right before deleting or modifying the connector
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Destroy()
        {
            // Stops config-change callbacks for this connector; Initialize registers the callback
            // again.
            AgentService.ConfigService.UnregisterChangeCallback(connector.Name);
            foreach (var connection in Connections)
            {
                // Each connection is destroyed in its own try block, so one failure is logged and
                // the rest are still destroyed, and the list is still cleared.
                try
                {
                    connection.Destroy();
                }
                catch (Exception e)
                {
                    Log.ErrorFormat("Error encountered destroying connection '{0}'", connection.ConnectionId, e);
                }
            }

            lock (connectionsUnsafe)
            {
                connectionsUnsafe.Clear();
            }

            // The connector is destroyed only after all of its connections, and any failure is
            // logged rather than rethrown.
            try
            {
                connector.Destroy();
            }
            catch (Exception e)
            {
                Log.ErrorFormat("Error encountered destroying connector '{0}'", connector.Name, e);
            }
        }

        /// <summary>
        /// Offers the document to a connection
        /// </summary>
        /// <param name="destinationConnectorInstanceId">The ID of the connection to offer the document to</param>
        /// <param name="document">The document to offer to the connection</param>
        /// <returns>True if the document was handled by any connection</returns>
        public bool ProcessMessage(string destinationConnectorInstanceId, DataDocument document)
        {
            // The ID match uses ordinal, case-sensitive string equality. True means the document
            // was handed to that connection, and an exception from the connection propagates to
            // the caller.
            var connection = Connections.FirstOrDefault(c => c.ConnectionId == destinationConnectorInstanceId);
            if (connection != null)
            {
                connection.ProcessMessage(document);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the connector configuration from disk. Should be called by the
        /// connector from within its `initialize` method.
        /// </summary>
        /// <param name="supportedObjects">A list of objects that this connector supports for deserializing</param>
        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects)
        {
            // The result is cached for the parameterless SaveConfig and for the fallback save in
            // Initialize.
            config = AgentService.ConfigService.LoadConfigObject(Name, supportedObjects);
            return config;
        }

        /// <summary>
        /// Saves the last loaded connector config to disk
        /// </summary>
        public void SaveConfig()
        {
            // Does nothing when no configuration has been loaded.
            if (config == null)
            {
                return;
            }
            SaveConfig(config);
        }

        /// <summary>
        /// Updates the connector configuration on disk. Should be called by the
        /// connector from within its `initialize` method.
        /// </summary>
        /// <param name="configObject">The configuration object to save</param>
        public void SaveConfig(ConfigObject configObject) {
            if (this.connector is INonConfigurableConnector)
            {
                throw new InvalidOperationException($"{nameof(SaveConfig)} cannot be called for a {nameof(INonConfigurableConnector)}");
            }
            AgentService.ConfigService.SaveConfigObject(Name, configObject);
            // The flag is set only after both the disk save and the datasource class sync succeed,
            // so a throw from either leaves it unchanged.
            saveDatasourceClassOnConfigurationObjects();
            saveConfigCalled = true;
        }

        /// <summary>
        /// Shares the instance lock with Initialize and Destroy. Each step's exception is logged on
        /// its own, so a failed Destroy still attempts Initialize.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void OnConfigChanged(string name)
        {
            Log.InfoFormat("{0} configuration changed", Name);
            try
            {
                Destroy();
            }
            catch (Exception e)
            {
                Log.ErrorFormat("Error destroying connector\n{0}", e);
            }
            
            try
            {
                Initialize(AgentService);
            }
            catch (Exception e)
            {
                Log.ErrorFormat("Error initializing connector\n{0}", e);
            }
        }

        private readonly IConnectorV2 connector;
        private ConfigObject config;
        private bool saveConfigCalled;
        /// <summary>
        /// Guarded by locking on the list itself; the suffix marks it as unsafe to touch without
        /// that lock.
        /// </summary>
        private readonly List<DatasourceConnectionV2Host> connectionsUnsafe = new List<DatasourceConnectionV2Host>();
        private string connectorDeveloperName;
        private string connectorDeveloperSupportUrl;
    }
}
