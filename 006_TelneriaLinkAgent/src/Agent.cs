/*
 * Runs an agent whose work is driven by two background threads and by events from a websocket and
 * an HTTP connection to the server. Initialize builds everything from the loaded configuration,
 * subscribes the handlers, enables both connections and starts the housekeeping thread. On each
 * one-second pass that thread starts the connectors once the HTTP connection is up, resets
 * watchdog timers, resends the agent info after a quiet heartbeat period and starts due metadata
 * syncs. Incoming websocket bytes are parsed and dispatched by ProcessMessage. The connectors list
 * and the set of connections being indexed are shared across threads and locked on themselves, and
 * Destroy stops the threads before tearing the rest down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using com.telneria.link.messages;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.logging;
using log4net;
using log4net.Core;
using NodaTime;
using NodaTime.Text;
using Telneria.Link.Agent.Config;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Utilities;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using Level = com.telneria.link.messages.logging.Level;

namespace Telneria.Link.Agent
{
    /// <summary>
    /// The agent itself: it loads its configuration, keeps the websocket pool and the REST connection to Telneria Server
    /// enabled, loads and initializes the connectors, reports the state of every connection to the server (AgentInfo),
    /// hands the documents the server sends to the connection they are addressed to, streams the agent's log to the
    /// server, runs the indexing schedule of each indexing connection, and feeds the watchdog.
    /// </summary>
    public class Agent : IAgent
    {
        /// <summary>
        /// Logger for this class; its name is also put on the synthetic overflow event built in
        /// streamLogEvents.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Name of the agent's own configuration object (Agent.json in the configuration folder).
        /// </summary>
        public const string AGENT_CONFIG_NAME = "Agent";

        // A websocket member cancels its receive 120 s after its last send, so something is sent well within that.
        internal static TimeSpan HeartbeatPeriod = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Both background loops sleep this long before each pass, so the heartbeat, watchdog and
        /// indexing checks run at most once per period.
        /// </summary>
        internal static TimeSpan LoopPeriod = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Caps the events packed into one log message; whatever is left in the appender's queue
        /// waits for the next pass, so at one pass a second at most 1000 events a second are
        /// streamed.
        /// </summary>
        private const int MAX_LOG_EVENTS_PER_MESSAGE = 1000;

        private ITelneriaWsConnection telneriaWsConnection;
        private ITelneriaHttpConnection telneriaHttpConnection;
        private IConnectorLoader connectorLoader;
        private RemoteAppender remoteAppender;
        private IRemoteConfigChangeListener remoteConfigChangeListener;
        private Uri telneriaExternalUrl;
        private AgentConfigV1 config;
        private Watchdog watchdog;
        /// <summary>
        /// Initialized connectors. The agent thread, websocket handlers and Destroy all reach this
        /// list, so every access locks it and callers that call into connectors work on a copy.
        /// </summary>
        private readonly List<IConnector> connectors = new List<IConnector>();
        /// <summary>
        /// Ids of connections with a metadata sync in flight. An id is added before
        /// SpawnMetadataSync and removed by the completion callback, or at once if spawning throws,
        /// which keeps one connection from being synced twice at the same time.
        /// </summary>
        private readonly HashSet<string> connectionsBeingIndexed = new HashSet<string>();
        /// <summary>
        /// Source of outgoing message ids; Interlocked.Increment keeps them unique across the
        /// sending threads, the first one being 1.
        /// </summary>
        private long messageCounter;
        /// <summary>
        /// Set before startConnectors is called, so the loop calls it at most once, even when it
        /// throws.
        /// </summary>
        private volatile bool connectorsStarted;
        /// <summary>
        /// Volatile because both loops and startConnectors read it on their own threads while
        /// Destroy sets it on another.
        /// </summary>
        private volatile bool destroyed;
        /// <summary>
        /// MinValue makes the heartbeat check true on the first pass.
        /// </summary>
        private DateTime lastHeartbeat = DateTime.MinValue;
        private Thread agentThread;
        private Thread logStreamingThread;

        public string DisplayName { get; private set; }
        public string AgentIdentification { get; private set; }
        public string DataFolder { get; private set; }
        public bool RemoteAgent { get; private set; }
        /// <summary>
        /// Null when no external URL was passed to Initialize.
        /// </summary>
        public string TelneriaServerURL => telneriaExternalUrl?.ToString();
        public IConfigService ConfigService { get; private set; }
        /// <summary>
        /// Both providers are read from the HTTP connection, so they can be used only after
        /// Initialize has stored it.
        /// </summary>
        public ITelneriaApiProvider ApiProvider => telneriaHttpConnection.ApiProvider;
        public ITelneriaApiProvider IndexingApiProvider => telneriaHttpConnection.IndexingApiProvider;
        public ExportTaskScheduler ExportTaskScheduler { get; private set; }

        /// <summary>
        /// True only when both the websocket and the HTTP connection are connected; either one down
        /// makes it false.
        /// </summary>
        public bool IsTelneriaServerConnected =>
            telneriaWsConnection.State == ConnectionState.Connected && telneriaHttpConnection.State == ConnectionState.Connected;

        public List<IDatasourceConnection> Connections
        {
            get
            {
                lock (connectors)
                {
                    // Builds a new flattened list under the lock, so callers can iterate it while
                    // connectors are added or cleared.
                    return connectors.SelectMany(c => c.Connections).ToList();
                }
            }
        }

        /// <summary>
        /// Order matters: the configuration is loaded before the indexing timeouts, the scheduler
        /// and the watchdog are built from it, the handlers are subscribed before the connections
        /// are enabled so their first state changes and messages are handled, and the agent thread
        /// starts after everything it reads exists.
        /// </summary>
        public void Initialize(string name, ITelneriaWsConnection telneriaWsConnection, ITelneriaHttpConnection telneriaHttpConnection,
            IConnectorLoader connectorLoader, IConfigService configService, string dataFolder, bool isRemoteAgent,
            RemoteAppender remoteAppender, IRemoteConfigChangeListener remoteConfigChangeListener, Uri telneriaExternalUrl)
        {
            log.InfoFormat("Agent '{0}' being initialized", name);
            DisplayName = name;
            AgentIdentification = new AgentHelper(name).AgentIdentification;
            DataFolder = dataFolder;
            RemoteAgent = isRemoteAgent;
            ConfigService = configService;
            this.telneriaWsConnection = telneriaWsConnection;
            this.telneriaHttpConnection = telneriaHttpConnection;
            this.connectorLoader = connectorLoader;
            this.remoteAppender = remoteAppender;
            this.remoteConfigChangeListener = remoteConfigChangeListener;
            this.telneriaExternalUrl = telneriaExternalUrl;
            // Secrets resolve under <dataFolder>/configuration/link; this is set here, before any
            // connector can call ResolveSecret.
            SecretsHelper.SetBasePath(Path.Combine(Path.Combine(dataFolder, "configuration"), "link"));

            config = loadConfig();

            // Both timeouts are optional friendly duration strings; when one is absent the
            // indexing provider is left as it is.
            if (config.TelneriaServerReadTimeoutForIndexing != null)
            {
                IndexingApiProvider.SetReadTimeout(TimeInterval.ParseFriendlyDuration(config.TelneriaServerReadTimeoutForIndexing));
            }
            if (config.TelneriaServerNetworkTimeoutForIndexing != null)
            {
                IndexingApiProvider.SetRetryTimeout(TimeInterval.ParseFriendlyDuration(config.TelneriaServerNetworkTimeoutForIndexing));
            }

            // Without a configured level the concurrency is the processor count, e.g. 8 on an
            // eight-core machine.
            ExportTaskScheduler = new ExportTaskScheduler(config.ExportMaxConcurrencyLevel ?? Environment.ProcessorCount);

            // An empty WatchdogConfigV1 is used when nothing is configured; the factory gives each
            // timer a new Stopwatch. The timers are reset by feedWatchdog and onMessageReceived,
            // and an expiry only requests a restart.
            watchdog = new Watchdog(config.WatchdogOverride ?? new WatchdogConfigV1(), onWatchdogBark, timer => new Telneria.Link.SDK.Utilities.Stopwatch());
            watchdog.Initialize();

            this.telneriaWsConnection.MessageReceived += onMessageReceived;
            this.telneriaWsConnection.StateChanged += onServerConnectionStateChanged;
            this.telneriaHttpConnection.StateChanged += onServerConnectionStateChanged;
            this.telneriaWsConnection.Enable();
            this.telneriaHttpConnection.Enable();

            // Background threads, so they do not keep the process alive; Destroy still interrupts
            // and joins them.
            agentThread = new Thread(agentLoop) { Name = "Agent", IsBackground = true };
            agentThread.Start();

            // Without remote log streaming, nothing in this class drains the appender's queue.
            if (config.RemoteLogStreaming)
            {
                logStreamingThread = new Thread(logStreamingLoop) { Name = "Agent log streaming", IsBackground = true };
                logStreamingThread.Start();
            }

            log.InfoFormat("Agent '{0}' initialized", AgentIdentification);
        }

        /// <summary>
        /// Loads the agent's configuration object, or starts from the defaults when there is none yet.
        /// </summary>
        private AgentConfigV1 loadConfig()
        {
            // A loaded object that is not an AgentConfigV1 becomes null through 'as'; it and a
            // failed load both end in a fresh default object, so config is never null afterwards.
            AgentConfigV1 agentConfig = null;
            try
            {
                agentConfig = ConfigService.LoadConfigObject(AGENT_CONFIG_NAME, new ConfigObject[] { new AgentConfigV1() }) as AgentConfigV1;
            }
            catch (Exception e)
            {
                log.Error("Could not load the agent configuration, using the defaults", e);
            }

            return agentConfig ?? new AgentConfigV1();
        }

        private void saveConfig()
        {
            try
            {
                // A failed save is only logged, so the change still holds in memory for this run.
                ConfigService.SaveConfigObject(AGENT_CONFIG_NAME, config);
            }
            catch (Exception e)
            {
                log.Error("Could not save the agent configuration", e);
            }
        }

        /// <summary>
        /// Loads the connector DLLs, adds the connectors not named in the configuration yet (enabled) and saves the
        /// configuration if any was added, then initializes the enabled connectors.
        /// </summary>
        private void startConnectors()
        {
            // Two passes: the first records every loaded connector in the configuration and saves
            // once, the second initializes only enabled ones. A new connector is added enabled, so
            // it is initialized in this same call.
            List<IConnector> loaded = connectorLoader.LoadConnectorDLLs();

            bool configChanged = false;
            foreach (var connector in loaded)
            {
                // Matching is by exact Name; e.g. a loaded 'Files' against entries 'Sql' and
                // 'Files' adds nothing and triggers no save.
                if (config.Connectors.All(c => c.Name != connector.Name))
                {
                    log.InfoFormat("Connector '{0}' added to the agent configuration", connector.Name);
                    config.Connectors.Add(new ConnectorConfigV1 { Name = connector.Name, Enabled = true });
                    configChanged = true;
                }
            }
            if (configChanged)
            {
                saveConfig();
            }

            foreach (var connector in loaded)
            {
                // Stops initializing once Destroy has begun; the connectors added so far are still
                // destroyed there, but no final agent info is sent.
                if (destroyed)
                {
                    return;
                }

                // A connector is initialized when any entry with its name is enabled.
                if (!config.Connectors.Any(c => c.Name == connector.Name && c.Enabled))
                {
                    log.InfoFormat("Connector '{0}' is disabled in the agent configuration", connector.Name);
                    continue;
                }

                try
                {
                    log.InfoFormat("Connector '{0}' being initialized", connector.Name);
                    // Subscribed and added before Initialize, so state changes raised during
                    // initialization reach the server, and a connector whose Initialize throws
                    // stays in the list and is destroyed with the others.
                    connector.ConnectionStateChanged += onConnectionStateChanged;
                    lock (connectors)
                    {
                        connectors.Add(connector);
                    }
                    connector.Initialize(this);
                    log.InfoFormat("Connector '{0}' initialized with {1} connection(s)", connector.Name, connector.Connections.Count());
                }
                catch (Exception e)
                {
                    log.Error(string.Format("Could not initialize connector '{0}'", connector.Name), e);
                }
            }

            // Sent once after all connectors, so the server sees the full set of connections.
            SendAgentInfoToServer();
        }

        private void onWatchdogBark(Watchdog.WatchdogTimer timer)
        {
            // The watchdog's only action is to flag a restart request.
            log.FatalFormat("Watchdog timer {0} expired, requesting a restart of the agent", timer);
            RequestRestart();
        }

        private void onServerConnectionStateChanged(IConnection sender, ConnectionState state, string message)
        {
            // Agent info travels over the websocket, so only its reconnection triggers a resend;
            // HTTP state changes reach this handler but matter only to the agent loop's connector
            // start.
            if (sender == telneriaWsConnection && state == ConnectionState.Connected)
            {
                SendAgentInfoToServer();
            }
        }

        private void onConnectionStateChanged(IConnection sender, ConnectionState state, string message)
        {
            // A sender that is not an IDatasourceConnection logs an empty id; every change resends
            // the full agent info.
            log.InfoFormat("Connection '{0}' is {1}: {2}", (sender as IDatasourceConnection)?.ConnectionId, state, message);
            SendAgentInfoToServer();
        }

        /// <summary>
        /// The agent's housekeeping: starts the connectors once logged in, feeds the watchdog, sends the heartbeat and
        /// runs the indexing schedule.
        /// </summary>
        private void agentLoop()
        {
            while (!destroyed)
            {
                try
                {
                    // Sleeps first, so the first pass runs one LoopPeriod after start; an
                    // Interrupt from Destroy surfaces here and ends the loop.
                    Thread.Sleep(LoopPeriod);

                    // Connectors start only once the HTTP connection is connected, and only once
                    // per agent.
                    if (!connectorsStarted && telneriaHttpConnection.State == ConnectionState.Connected)
                    {
                        connectorsStarted = true;
                        startConnectors();
                    }

                    feedWatchdog();

                    // Any agent info sent for another reason also moves lastHeartbeat, so this
                    // sends only after 60 s without one.
                    if (DateTime.UtcNow - lastHeartbeat >= HeartbeatPeriod)
                    {
                        SendAgentInfoToServer();
                    }

                    // Indexing waits for the connectors, since before then there are no
                    // connections to index.
                    if (connectorsStarted)
                    {
                        runIndexingSchedule();
                    }
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception e)
                {
                    // Any other error is logged and the loop carries on, so one bad pass does not
                    // stop housekeeping; the next pass retries everything.
                    log.Error("Agent housekeeping encountered an exception, ignoring", e);
                }
            }
        }

        /// <summary>
        /// A timer whose condition does not hold is simply not reset on that pass; the websocket
        /// and HTTP timers are reset only while their connection is connected.
        /// </summary>
        private void feedWatchdog()
        {
            bool wsConnected = telneriaWsConnection.State == ConnectionState.Connected;
            if (wsConnected)
            {
                watchdog.Reset(Watchdog.WatchdogTimer.TelneriaServerWebSocketConnection);
            }
            else
            {
                // No answer is awaited while the websocket is down; its own timer covers that.
                watchdog.Reset(Watchdog.WatchdogTimer.TelneriaServerResponse);
            }
            if (telneriaHttpConnection.State == ConnectionState.Connected)
            {
                watchdog.Reset(Watchdog.WatchdogTimer.TelneriaServerHttpConnection);
            }
            // These two are reset on every pass, so they only track that this loop keeps running.
            watchdog.Reset(Watchdog.WatchdogTimer.AgentHeartbeat);
            watchdog.Reset(Watchdog.WatchdogTimer.ConnectorConfigChange);

            // Gigabytes to bytes, e.g. 4 gives 4 * 1024^3 = 4294967296; a missing setting gives 0,
            // which the next check treats as no limit.
            long threshold = (long) (config.HighMemoryUseThresholdGB ?? 0) * 1024L * 1024L * 1024L;
            // The memory timer is reset only while the working set stays below the threshold.
            if (threshold <= 0 || Process.GetCurrentProcess().WorkingSet64 < threshold)
            {
                watchdog.Reset(Watchdog.WatchdogTimer.HighMemoryUse);
            }
        }

        /// <summary>
        /// Starts a metadata sync for each indexing connection that is due: one requested (by the server, the
        /// connector or the start-up flag) or one whose scheduled time has come. Unless ConcurrentMetadataSync is set,
        /// only one sync runs at a time.
        /// </summary>
        private void runIndexingSchedule()
        {
            // Works on the snapshot from Connections, so connections added meanwhile wait for the
            // next pass.
            foreach (var connection in Connections)
            {
                if (!connection.IsIndexingDatasourceConnection() || connection.State != ConnectionState.Connected)
                {
                    continue;
                }

                lock (connectionsBeingIndexed)
                {
                    // Skips a connection already syncing; without ConcurrentMetadataSync any sync
                    // in flight blocks the rest. Within one pass, once A is started the set holds
                    // one id, so B is skipped until A's callback removes A. Only this loop adds
                    // ids, so the check and the later add cannot be split by another start.
                    if (connectionsBeingIndexed.Contains(connection.ConnectionId) ||
                        (!config.ConcurrentMetadataSync && connectionsBeingIndexed.Count > 0))
                    {
                        continue;
                    }
                }

                IndexingSchedule schedule = connection.IndexingSchedule;
                // A requested mode takes precedence; the timetable is consulted only when nothing
                // is requested, and a due scheduled run is always Full.
                SyncMode syncMode = schedule.ShouldIndex(connection.DatasourceName);
                // isScheduledIndexDue moves schedule.Next forward, so it is evaluated last and
                // only for connections that support a schedule.
                if (syncMode == SyncMode.None && connection.IsIndexingScheduleSupported() && isScheduledIndexDue(schedule))
                {
                    syncMode = SyncMode.Full;
                }
                if (syncMode == SyncMode.None)
                {
                    continue;
                }

                startMetadataSync(connection, syncMode);
            }
        }

        /// <summary>
        /// True when the schedule's next time has passed; the next time then moves on by the frequency, past now.
        /// </summary>
        internal static bool isScheduledIndexDue(IndexingSchedule schedule)
        {
            // Moves Next past now in whole frequency steps, so missed runs collapse into a single
            // one. Example: next 10:00, frequency one hour, now 12:30: it steps to 11:00, 12:00
            // and 13:00, stores 13:00 and returns true.
            Instant now = SystemClock.Instance.GetCurrentInstant();
            ZonedDateTime next = schedule.NextDateTime;
            if (next.ToInstant() > now)
            {
                return false;
            }

            Duration frequency = Duration.FromTimeSpan(TimeInterval.ParseFriendlyDuration(schedule.Frequency));
            // A zero or negative frequency returns false without touching Next, which also keeps
            // the while loop below from never ending.
            if (frequency <= Duration.Zero)
            {
                return false;
            }
            while (next.ToInstant() <= now)
            {
                next = next.Plus(frequency);
            }
            // Stored as text in the pattern below, with offset and zone id, so the schedule can
            // read the same instant back.
            schedule.Next = NextPattern.Format(next);
            return true;
        }

        /// <summary>
        /// Invariant-culture pattern resolving zone ids in the tz database; the written offset
        /// fixes ambiguous local times.
        /// </summary>
        private static readonly ZonedDateTimePattern NextPattern = ZonedDateTimePattern
            .CreateWithInvariantCulture("yyyy'-'MM'-'dd'T'HH:mm:ss.FFFFFFo<G>'['z']'", DateTimeZoneProviders.Tzdb);

        private void startMetadataSync(IDatasourceConnection connection, SyncMode syncMode)
        {
            // Marked busy before spawning, so the next pass does not start this connection again.
            lock (connectionsBeingIndexed)
            {
                connectionsBeingIndexed.Add(connection.ConnectionId);
            }

            log.InfoFormat("Connection '{0}' starting {1} metadata sync", connection.ConnectionId, syncMode);
            connection.CurrentIndexingRequestSyncMode = syncMode;
            try
            {
                // The callback's finally clears the mark and resends agent info even when updating
                // the status or schedule throws.
                connection.SpawnMetadataSync(syncMode, result =>
                {
                    try
                    {
                        // Any result other than Success counts as failed, so the next RequestIndex
                        // with SyncMode.None picks Full for this connection.
                        connection.IndexingState.SyncStatus = result == SyncResult.Success ? SyncStatus.SYNC_SUCCESS : SyncStatus.SYNC_FAILED;
                        connection.IndexingSchedule.MarkIndexingFinished();
                        log.InfoFormat("Connection '{0}' metadata sync finished: {1}", connection.ConnectionId, result);
                    }
                    finally
                    {
                        lock (connectionsBeingIndexed)
                        {
                            connectionsBeingIndexed.Remove(connection.ConnectionId);
                        }
                        SendAgentInfoToServer();
                    }
                });
            }
            catch (Exception e)
            {
                // When spawning throws, the mark is cleared so a later pass can try again; the
                // status is left as it was and no agent info is sent.
                log.Error(string.Format("Could not start the metadata sync of '{0}'", connection.ConnectionId), e);
                lock (connectionsBeingIndexed)
                {
                    connectionsBeingIndexed.Remove(connection.ConnectionId);
                }
            }
        }

        public void RequestIndex(IDatasourceConnection connection)
        {
            // SyncMode.None lets the other overload choose the mode from the last sync status.
            RequestIndex(connection, SyncMode.None);
        }

        /// <summary>
        /// Queues a metadata sync of the connection for the indexing schedule. With SyncMode.None, a connection that has
        /// never finished a sync successfully gets a full sync, any other an incremental one.
        /// </summary>
        public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode)
        {
            if (syncMode == SyncMode.None)
            {
                // E.g. a last status of SYNC_SUCCESS gives Incremental; SYNC_FAILED or any other
                // status gives Full.
                syncMode = connection.IndexingState.SyncStatus == SyncStatus.SYNC_SUCCESS ? SyncMode.Incremental : SyncMode.Full;
            }

            log.InfoFormat("Connection '{0}' {1} index requested", connection.ConnectionId, syncMode);
            // The sync itself is started only by the agent loop, so a request also obeys the
            // one-at-a-time rule there.
            connection.IndexingSchedule.RequestNow(syncMode);
        }

        private void onMessageReceived(ITelneriaWsConnection sender, byte[] message)
        {
            // Any received bytes reset the response timer, even ones that fail to parse, since
            // receiving them shows the server is answering.
            watchdog.Reset(Watchdog.WatchdogTimer.TelneriaServerResponse);

            AgentMessage agentMessage;
            try
            {
                agentMessage = AgentMessage.ParseFrom(message);
            }
            catch (Exception e)
            {
                log.Error("Could not parse a message from Telneria Server", e);
                return;
            }

            try
            {
                // Errors from handling are logged per message, so a bad message does not escape
                // into the websocket's receive code.
                ProcessMessage(agentMessage);
            }
            catch (Exception e)
            {
                log.Error(string.Format("Error processing message {0} from Telneria Server", agentMessage.MessageId), e);
            }
        }

        /// <summary>
        /// Dispatches one message from the server: a document goes to the connector that owns its destination
        /// connection (an unknown destination is answered with NOT_FOUND), a command is carried out, an index request
        /// without a destination is queued for every indexing connection.
        /// </summary>
        internal void ProcessMessage(AgentMessage agentMessage)
        {
            // The parts are independent: one message can carry several, and each present part is
            // handled in this order.
            if (agentMessage.HasServerInfo)
            {
                log.Debug("Server info received");
            }

            if (agentMessage.HasErrorInfo)
            {
                log.ErrorFormat("Telneria Server reported an error ({0}): {1}", agentMessage.ErrorInfo.Code, agentMessage.ErrorInfo.Message);
            }

            if (agentMessage.HasDataDocument)
            {
                DataDocument document = agentMessage.DataDocument;
                bool handled = false;
                List<IConnector> current;
                lock (connectors)
                {
                    // Connectors are called outside the lock, on a copy, so a slow connector or
                    // one that calls back into the agent does not hold it.
                    current = connectors.ToList();
                }
                foreach (var connector in current)
                {
                    // The first connector that returns true takes the document; the later ones are
                    // not asked.
                    if (connector.ProcessMessage(document.DestinationConnectionId, document))
                    {
                        handled = true;
                        break;
                    }
                }

                if (!handled)
                {
                    log.WarnFormat("No connection '{0}' to process the document", document.DestinationConnectionId);
                    // The NOT_FOUND reply gets a fresh message id from sendToServer, not the id of
                    // the message it answers.
                    sendToServer(AgentMessage.CreateBuilder()
                        .SetErrorInfo(ErrorInfo.CreateBuilder()
                            .SetCode(com.telneria.link.messages.ErrorCode.NOT_FOUND)
                            .SetMessage(string.Format("Connection '{0}' not found on agent '{1}'", document.DestinationConnectionId, AgentIdentification))));
                }
            }

            if (agentMessage.HasAgentCommand)
            {
                processCommand(agentMessage.AgentCommand);
            }

            if (agentMessage.HasConnectionIndexRequestMessage)
            {
                // Any wire mode other than INCREMENTAL maps to Full.
                SyncMode syncMode = agentMessage.ConnectionIndexRequestMessage.SyncMode ==
                                    com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode.INCREMENTAL
                    ? SyncMode.Incremental
                    : SyncMode.Full;
                // Queued for every indexing connection whatever its state; the schedule skips
                // those not connected until they are.
                foreach (var connection in Connections.Where(c => c.IsIndexingDatasourceConnection()))
                {
                    RequestIndex(connection, syncMode);
                }
            }
        }

        private void processCommand(AgentCommand command)
        {
            log.InfoFormat("Command {0} received from Telneria Server", command.Name);
            switch (command.Name)
            {
                case AgentCommandName.RELOAD_REQUEST:
                    RequestRestart();
                    break;
                case AgentCommandName.CONFIG_CHANGED:
                    // Without a target the change is taken to be the agent's own configuration.
                    string configName = command.HasTarget ? command.Target : AGENT_CONFIG_NAME;
                    // Applied on the thread pool so the message handler returns at once; errors
                    // are logged inside because nothing awaits the work item, and a null listener
                    // makes it a no-op.
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            remoteConfigChangeListener?.OnConfigChanged(configName);
                        }
                        catch (Exception e)
                        {
                            log.Error(string.Format("Error applying the changed configuration '{0}'", configName), e);
                        }
                    });
                    break;
                case AgentCommandName.ARCHIVE_REQUEST:
                case AgentCommandName.ENGAGE:
                default:
                    // ARCHIVE_REQUEST, ENGAGE and unknown commands are only logged.
                    log.InfoFormat("Command {0} needs nothing from this agent", command.Name);
                    break;
            }
        }

        public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument)
        {
            // A failed send is only logged; the document is not kept for a later send.
            if (!sendToServer(AgentMessage.CreateBuilder().SetDataDocument(dataDocument)))
            {
                log.WarnFormat("Could not send a document of '{0}' to Telneria Server", datasourceConnection?.ConnectionId);
            }
        }

        private bool sendToServer(AgentMessage.Builder message)
        {
            // Every outgoing message gets its id here, just before building, so callers pass
            // builders without one.
            message.SetMessageId(Interlocked.Increment(ref messageCounter));
            return telneriaWsConnection.SendMessage(message.Build().ToByteArray());
        }

        /// <summary>
        /// Tells the server which connections this agent has and their state; the server addresses its requests to
        /// these connection ids.
        /// </summary>
        public void SendAgentInfoToServer()
        {
            // Does nothing while the websocket is down and leaves lastHeartbeat as it was, so the
            // loop retries on each pass until a send happens.
            if (telneriaWsConnection == null || telneriaWsConnection.State != ConnectionState.Connected)
            {
                return;
            }

            // Stamped before sending, so a failed send still counts as a heartbeat and the next
            // periodic attempt comes 60 s later.
            lastHeartbeat = DateTime.UtcNow;
            if (!sendToServer(AgentMessage.CreateBuilder().SetAgentInfo(buildAgentInfo())))
            {
                log.Debug("Could not send the agent info to Telneria Server");
            }
        }

        internal AgentInfo buildAgentInfo()
        {
            // Null strings and a null service list are replaced by empty values, and the developer
            // fields are set only when non-null, so no setter receives null.
            var agentInfo = AgentInfo.CreateBuilder()
                .SetName(DisplayName)
                .SetIdentification(AgentIdentification);

            List<IConnector> current;
            lock (connectors)
            {
                current = connectors.ToList();
            }
            foreach (var connector in current)
            {
                foreach (var connection in connector.Connections)
                {
                    var connectionInfo = AgentInfo.Types.ConnectionInfo.CreateBuilder()
                        .SetConnectionId(connection.ConnectionId)
                        .SetDatasourceClass(connection.DatasourceClass ?? "")
                        .SetDatasourceName(connection.DatasourceName ?? "")
                        .SetDatasourceId(connection.DatasourceId ?? "")
                        .SetState(wireState(connection.State))
                        .SetMessage(connection.ConnectionMessage ?? "")
                        .SetIndexingScheduleSupported(connection.IsIndexingScheduleSupported())
                        .SetSyncStatus(connection.IndexingState?.SyncStatus.ToString() ?? SyncStatus.SYNC_UNKNOWN.ToString());
                    connectionInfo.AddRangeService(connection.Services ?? new DatasourceService[0]);
                    // Developer name and support URL are reported only for connectors hosted as
                    // ConnectorV2Host.
                    if (connector is ConnectorV2Host host)
                    {
                        if (host.GetConnectorDeveloperName() != null)
                        {
                            connectionInfo.SetConnectorDeveloperName(host.GetConnectorDeveloperName());
                        }
                        if (host.GetConnectorDeveloperSupportUrl() != null)
                        {
                            connectionInfo.SetConnectorDeveloperSupportUrl(host.GetConnectorDeveloperSupportUrl());
                        }
                    }
                    agentInfo.AddConnection(connectionInfo);
                }
            }

            return agentInfo.Build();
        }

        /// <summary>
        /// The wire knows four connection states: the four go by name, Initializing is CONNECTING, and every other
        /// state is DISCONNECTED.
        /// </summary>
        private static com.telneria.link.messages.agent.ConnectionState wireState(ConnectionState state)
        {
            switch (state)
            {
                case ConnectionState.Disabled:
                    return com.telneria.link.messages.agent.ConnectionState.DISABLED;
                case ConnectionState.Connecting:
                case ConnectionState.Initializing:
                    return com.telneria.link.messages.agent.ConnectionState.CONNECTING;
                case ConnectionState.Connected:
                    return com.telneria.link.messages.agent.ConnectionState.CONNECTED;
                case ConnectionState.Disconnected:
                default:
                    return com.telneria.link.messages.agent.ConnectionState.DISCONNECTED;
            }
        }

        /// <summary>
        /// Sends the agent's log events to the server as they come, once a second, while the websocket is connected.
        /// </summary>
        private void logStreamingLoop()
        {
            while (!destroyed)
            {
                try
                {
                    Thread.Sleep(LoopPeriod);
                    // While the websocket is down the events stay queued in the appender and go
                    // out once it reconnects.
                    if (telneriaWsConnection.State != ConnectionState.Connected)
                    {
                        continue;
                    }

                    streamLogEvents();
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
                catch (Exception e)
                {
                    log.Error("Agent log streaming encountered an exception, ignoring", e);
                }
            }
        }

        internal void streamLogEvents()
        {
            var message = AgentMessage.CreateBuilder();
            // The flag is read and cleared in one call; the synthetic warning goes first and takes
            // one of the 1000 slots.
            if (remoteAppender.GetAndClearOverflowFlag())
            {
                message.AddLogEvents(RemoteLoggingEvent.CreateBuilder()
                    .SetTimestamp(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                    .SetLevel(Level.WARN)
                    .SetThread(Thread.CurrentThread.Name ?? "")
                    .SetLogger(log.Logger.Name)
                    .SetMessage("The agent's log queue overflowed, some log messages were not streamed"));
            }

            LoggingEvent loggingEvent;
            // Stops at 1000 events or an empty queue; e.g. 2500 queued events leave in three
            // passes of 1000, 1000 and 500, a second apart.
            while (message.LogEventsCount < MAX_LOG_EVENTS_PER_MESSAGE && (loggingEvent = remoteAppender.Dequeue()) != null)
            {
                var remoteEvent = RemoteLoggingEvent.CreateBuilder()
                    .SetTimestamp(new DateTimeOffset(loggingEvent.TimeStampUtc).ToUnixTimeMilliseconds())
                    .SetLevel(toRemoteLevel(loggingEvent.Level))
                    .SetThread(loggingEvent.ThreadName ?? "")
                    .SetLogger(loggingEvent.LoggerName ?? "")
                    .SetMessage(loggingEvent.RenderedMessage ?? "");
                if (loggingEvent.ExceptionObject != null)
                {
                    // The exception's ToString text, which carries its type, message and stack
                    // trace.
                    remoteEvent.SetException(loggingEvent.ExceptionObject.ToString());
                }
                message.AddLogEvents(remoteEvent);
            }

            // A pass that found no events sends nothing.
            if (message.LogEventsCount > 0)
            {
                sendToServer(message);
            }
        }

        internal static Level toRemoteLevel(log4net.Core.Level level)
        {
            // Compared from the highest level down, so levels in between round down: Fatal maps to
            // ERROR, Notice to INFO, and anything below Debug to TRACE.
            if (level >= log4net.Core.Level.Error) return Level.ERROR;
            if (level >= log4net.Core.Level.Warn) return Level.WARN;
            if (level >= log4net.Core.Level.Info) return Level.INFO;
            if (level >= log4net.Core.Level.Debug) return Level.DEBUG;
            return Level.TRACE;
        }

        public BatchSizeHelper CreateBatchSizeHelper()
        {
            // Defaults to an initial size of 1000 and a maximum duration of 20 s.
            return CreateBatchSizeHelper(1000, TimeSpan.FromSeconds(20));
        }

        public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration)
        {
            return new BatchSizeHelper(initialSize, maximumDuration);
        }

        public void RequestRestart()
        {
            log.Warn("Agent restart requested");
            // Only sets a flag on Program; nothing here stops the agent.
            Program.SetRestartRequested(true);
        }

        public string ResolveSecret(string secretInputString)
        {
            return SecretsHelper.ResolveSecret(secretInputString);
        }

        public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds)
        {
            // Only the server side keeps track of reinitialized connections.
            log.DebugFormat("Connections reinitialized: {0}", string.Join(", ", connectionIds));
        }

        /// <summary>
        /// Sets destroyed and stops both threads first so no loop starts connectors or syncs during
        /// teardown, then destroys the connectors, the watchdog and the scheduler, and unsubscribes
        /// the server handlers last. Join waits up to 5 s per thread and teardown goes on even when
        /// a thread has not ended.
        /// </summary>
        public void Destroy()
        {
            log.InfoFormat("Agent '{0}' being destroyed", AgentIdentification);
            destroyed = true;
            foreach (var thread in new[] { agentThread, logStreamingThread })
            {
                // The log streaming thread is null when streaming is disabled, and both are null
                // when Initialize never got that far.
                if (thread != null)
                {
                    thread.Interrupt();
                    thread.Join(TimeSpan.FromSeconds(5));
                }
            }

            List<IConnector> current;
            lock (connectors)
            {
                current = connectors.ToList();
                // Cleared under the lock so Connections and buildAgentInfo see no connectors from
                // here on.
                connectors.Clear();
            }
            foreach (var connector in current)
            {
                try
                {
                    // Unsubscribed before Destroy so the connector's last state changes do not
                    // trigger agent info.
                    connector.ConnectionStateChanged -= onConnectionStateChanged;
                    connector.Destroy();
                }
                catch (Exception e)
                {
                    log.Error(string.Format("Error destroying connector '{0}'", connector.Name), e);
                }
            }

            // Null-conditional because Destroy can run after an Initialize that failed before
            // creating these.
            watchdog?.Destroy();
            ExportTaskScheduler?.Dispose();

            if (telneriaWsConnection != null)
            {
                telneriaWsConnection.MessageReceived -= onMessageReceived;
                telneriaWsConnection.StateChanged -= onServerConnectionStateChanged;
            }
            if (telneriaHttpConnection != null)
            {
                telneriaHttpConnection.StateChanged -= onServerConnectionStateChanged;
            }
            log.InfoFormat("Agent '{0}' destroyed", AgentIdentification);
        }
    }
}
