/*
 * Serves as the abstract bridge between a connector and its agent service: it takes incoming
 * request documents, runs each on the connector's handler methods and sends one response back
 * through the agent. ProcessMessage is the entry point. It ignores input while the connection is
 * disabled and turns cancellations into interrupts of background work. Any other request is queued
 * through the concurrent-requests handler, whose closure picks the handler by request kind, clamps
 * result limits, turns exceptions into error info, adds queue and run timings, and sends the
 * reply. The remaining members support indexing: they find or create the datasource record, update
 * its properties, publish sync status and tokens, move tree nodes in batches and archive stale
 * items. The batch moves and clean-ups may run as asynchronous server jobs that are polled until
 * they finish.
 */
using Google.ProtocolBuffers;
using log4net;
using Newtonsoft.Json;
using RestSharp.Extensions;
using com.telneria.link.messages;
using com.telneria.link.messages.agent;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using com.telneria.link.messages.connector.auth;
using com.telneria.link.messages.connector.command;
using com.telneria.link.messages.connector.condition;
using com.telneria.link.messages.connector.extcalc;
using com.telneria.link.messages.connector.request;
using com.telneria.link.messages.connector.signal;
using com.telneria.link.messages.connector.oauth2;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Subclasses supply the request handlers they support, MetadataSync, the Log used by instance
    /// methods and the three capability flags; TConnector is the connector whose Name appears in
    /// error notes and whose SaveConfig is called.
    /// </summary>
    public abstract class BaseDatasourceConnection<TConnector> : BaseConnection, IDatasourceConnection where TConnector : IConnector
    {
        /// <summary>
        /// This static logger is used by the static job helpers, sendSyncToken and
        /// LogAndCountBadItems, while the other instance methods write to the abstract Log property
        /// supplied by the subclass.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// SetSyncStatus reads and changes SyncStatus here, and it reports to the server only when
        /// the value actually changes.
        /// </summary>
        public IndexingState IndexingState { get; } = new IndexingState();
        /// <summary>
        /// Both constructors compute this once from the connector; it is appended to every
        /// error-level failure log as a "developed by" note.
        /// </summary>
        private string connectorDeveloperInfo;

        // Sadly, dotnet apparently does not have a database connection pool which properly understands which database connections may be
        // being used by multiple threads. As such, you cannot have multiple simultaneous requests using the same database connection, as
        // the connection is violently yanked out from under the first request when a second request is started. As such, we need to limit
        // the number of simultaneous requests with a thread pool to ensure we don't exhaust the pool and trigger unexpected timeouts. Some
        // alternative framework, for example the below, may not be reasonable:
        // https://code.google.com/archive/p/dot-connection-pool/downloads
        //
        // For "pull" datasources, this maximum is determined by maxConcurrentRequests.
        SyncMode currentIndexingRequestSyncMode;

        /// <summary>
        /// Set once in the constructor; every non-cancellation message reaching ProcessMessage is
        /// run through its RunWhenPermitted, with this connection's BackgroundThreads, the
        /// request's timeout and its request id.
        /// </summary>
        private readonly IConcurrentRequestsHandler concurrentRequestsHandler;

        // This constructor is more or less deprecated.  It was present for an older "push/bulk" interface that existed briefly
        // This is the constructor when not using indexing
        public BaseDatasourceConnection(IAgentService agentService, TConnector connector, string datasourceClass,
            string datasourceName, string datasourceId, IndexingSchedule indexingSchedule,
            DatasourceService[] services, int? maxConcurrentRequests, int? maxResultsPerRequest) {
            AgentService = agentService;
            Connector = connector;
            DatasourceClass = datasourceClass;
            DatasourceName = datasourceName;
            DatasourceId = datasourceId;
            IndexingSchedule = indexingSchedule;
            Services = services;
            // This must come after the assignments above, because generateConnectionId reads
            // AgentService, DatasourceClass, DatasourceName and DatasourceId; if it ran earlier,
            // those parts of the ID would be null.
            ConnectionId = generateConnectionId();
            connectorDeveloperInfo = Telneria.Link.SDK.Utilities.ConnectorHelper.GenerateConnectorDeveloperInfo(Connector);

            // A null maximum is passed to the default handler as int.MaxValue.
            int concurrentRequests = maxConcurrentRequests ?? int.MaxValue;
            concurrentRequestsHandler = new DefaultConcurrentRequestsHandler(concurrentRequests);

            // Without a value the field keeps its initializer of int.MaxValue, so ProcessMessage
            // leaves a request's sample or capsule limit alone unless the request asks for more
            // than that.
            if (maxResultsPerRequest.HasValue) {
                this.maxResultsPerRequest = maxResultsPerRequest.Value;
            }
        }

        // This constructor is used when indexing and also needs to specify the way requests will be parallelized
        public BaseDatasourceConnection(
                IAgentService agentService,
                TConnector      connector,
                IDatasourceConnectionV2 connectionV2,
                DatasourceService[] services
            ) 
        {
            AgentService = agentService;
            Connector = connector;
            // Identity fields come from the V2 connection object rather than from separate
            // arguments.
            DatasourceClass = connectionV2.DatasourceClass;
            DatasourceName = connectionV2.DatasourceName;
            DatasourceId = connectionV2.DatasourceId;
            // Only indexing connections carry a schedule; for any other connection
            // IndexingSchedule stays null.
            if(connectionV2 is IIndexingDatasourceConnection) {
                IndexingSchedule = ((IIndexingDatasourceConnection)connectionV2).Configuration.Indexing;
            }
            Services = services;
            // As in the other constructor, the ID is built only after the four fields it reads
            // have been set.
            ConnectionId = generateConnectionId();
            connectorDeveloperInfo = Telneria.Link.SDK.Utilities.ConnectorHelper.GenerateConnectorDeveloperInfo(Connector);

            // Only pull connections may lower maxResultsPerRequest; for every other kind, or when
            // the value is null, it stays at int.MaxValue.
            if(connectionV2 is IPullDatasourceConnection) {
                var pullConnection = (IPullDatasourceConnection)connectionV2;
                if(pullConnection.MaxResultsPerRequest != null) {
                    maxResultsPerRequest = pullConnection.MaxResultsPerRequest.Value;
                } 
            }
            // Here too a missing maximum, or a connection that is not a pull connection, becomes
            // int.MaxValue.
            int concurrentRequests = connectionV2 is IPullDatasourceConnection 
                                   ? ( ((IPullDatasourceConnection)connectionV2).MaxConcurrentRequests ?? int.MaxValue)
                                   : int.MaxValue;

            // A connection that supplies its own handler takes precedence; the count computed
            // above feeds only the default handler.
            if(connectionV2 is IConcurrentRequestsHandlerProvider) {
                concurrentRequestsHandler = ((IConcurrentRequestsHandlerProvider) connectionV2).GetConcurrentRequestsHandler();
            } else {
                concurrentRequestsHandler = new DefaultConcurrentRequestsHandler(concurrentRequests);
            }
        }

        /// <summary>
        /// Builds a colon-separated identity. For example, agent display name "Agent A", machine
        /// "HOST1", class "CSV", name "Files" and id "42" give "Agent A: HOST1: CSV: Files: 42";
        /// without an agent service the first segment and its separator are omitted.
        /// </summary>
        private string generateConnectionId() {
            return
                (AgentService != null ? AgentService.DisplayName + ": " : "") +
                Environment.MachineName + 
                ": " + DatasourceClass +
                ": " + DatasourceName +
                ": " + DatasourceId;
        }

        public IAgentService AgentService { get; }
        public TConnector Connector {get;}

        /// <summary>
        /// Destroying the connection only disables it, through the base class's Disable.
        /// </summary>
        public override void Destroy()
        {
            Disable();
        }
        /// <summary>
        /// Subclasses report their kind here. IsIndexingScheduleSupported is written to the
        /// datasource record on create and compared on update, and MetadataSync is run on a
        /// background thread by SpawnMetadataSync.
        /// </summary>
        public abstract bool IsPullDatasourceConnection();
        public abstract bool IsIndexingDatasourceConnection();
        public abstract bool IsIndexingScheduleSupported();
        public abstract ILog Log { get; }
        public abstract void MetadataSync(SyncMode syncMode);

        public string DatasourceClass { get; }
        public string DatasourceName { get; }
        public string DatasourceId { get; }
        public DatasourceService[] Services { get; }
        public override string ConnectionId { get; }

        /// <summary>
        /// The field initializer runs before either constructor body, so the constructors can still
        /// overwrite this default.
        /// </summary>
        private int maxResultsPerRequest = int.MaxValue;

        public IndexingSchedule IndexingSchedule { get; }

        /// <summary>
        /// A plain accessor over the field, with no validation or side effects.
        /// </summary>
        public SyncMode CurrentIndexingRequestSyncMode {
            get {
                return currentIndexingRequestSyncMode;
            }
            set {
                currentIndexingRequestSyncMode = value;
            }
        }

        /// <summary>
        /// LogAndCountBadItems adds to this count; it only grows there, one per item update that
        /// came back with an error message.
        /// </summary>
        public int ItemsWithErrors { get; protected set; }

        /// <summary>
        /// Produces text such as "CSV: Files [" followed by the base class's State and "]", used
        /// when logging or displaying the connection.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1} [{2}]", DatasourceClass, DatasourceName, State);
        }

        // Default handling of SignalRequests (subordinate to ProcessMessage)
        public virtual SignalResponseMessage SignalRequest(SignalRequestMessage request)
        {
            // Each default handler throws, and ProcessMessage catches the exception and turns it
            // into the error info of the matching response. A connector that does not override a
            // handler therefore still answers the request with an error, and BuildErrorMessage
            // logs it at error level.
            throw new NotImplementedException("Connector does not respond to signal requests.");
        }

        // Default handling of ConditionRequests (subordinate to ProcessMessage)
        public virtual ConditionResponseMessage ConditionRequest(ConditionRequestMessage request)
        {
            // An unsupported condition request is answered with an error-only
            // ConditionResponseMessage built from this exception.
            throw new NotImplementedException("Connector does not respond to condition requests.");
        }

        // Default handling of CalculationRequests (subordinate to ProcessMessage)
        public virtual ExternalCalculationResponseMessage CalculationRequest(
            ExternalCalculationRequestMessage calculationRequest)
        {
            // ProcessMessage turns this into an error-only ExternalCalculationResponseMessage that
            // names the request id and the script.
            throw new NotImplementedException("Connector does not respond to calculation requests.");
        }

        // Default handling of AuthRequests (subordinate to ProcessMessage)
        public virtual AuthResponseMessage AuthRequest(AuthRequestMessage authRequest)
        {
            // The Auth error response built from this exception carries a generic message with the
            // request id, not the request contents.
            throw new NotImplementedException("Connector does not respond to Auth requests.");
        }

        // Default handling of OAuth2 for Data Source Connections requests (subordinate to ProcessMessage)
        // This is used when Telneria Server is doing the work of exchanging the authorization code a data source
        // connector has obtained for an access token, so the connector may use the data. Not to be confused
        // with OAuth 2 for addin connectivity that is a different flow.
        public virtual OAuth2AuthResponseMessage OAuth2AuthRequest(OAuth2AuthRequestMessage oAuth2AuthRequest)
        {
            // An unsupported OAuth2 request gets an error-only OAuth2AuthResponseMessage.
            throw new NotImplementedException("Connector does not respond to OAuth 2.0 requests.");
        }

        // Default handling of OAuth2 for Data Source Connections pre-auth requests (subordinate to ProcessMessage)
        // This is used when data source connectors wish to ask telneria sever for their authorize URI for some data source.
        public virtual OAuth2PreAuthResponseMessage OAuth2PreAuthRequest(OAuth2PreAuthRequestMessage oAuth2PreAuthRequest)
        {
            // An unsupported pre-auth request gets an error-only OAuth2PreAuthResponseMessage.
            throw new NotImplementedException("Connector does not respond to OAuth 2.0 requests.");
        }

        /// <summary>
        /// This method will be called by the Datasource framework to process the data requests.
        /// The method will immediately return after:
        /// - Canceling the request if it is a cancellation
        /// - Ignoring the request if the connection is disabled
        /// - Request is done, after sending a response message back to the agent
        /// </summary>
        /// <param name="data">Request from the core</param>
        public virtual void ProcessMessage(DataDocument data)
        {
            // Checked before anything else, so a disabled connection sends no response at all, not
            // even for cancellations.
            if (State == ConnectionState.Disabled)
            {
                Log.Info("Received data document but DatasourceConnection is disabled. Ignoring.");
                return;
            }

            TransactionMessage transaction = data.Transaction;

            // A cancellation message without RequestIdToCancel falls through and is processed as
            // an ordinary request from transaction.Request.
            if (transaction.HasCancellation)
            {
                CancellationMessage cancellation = transaction.Cancellation;
                if (cancellation.HasRequestIdToCancel)
                {
                    long requestIdToCancel = cancellation.RequestIdToCancel;
                    // The id matches the one passed to RunWhenPermitted below, so this interrupt
                    // targets the queued or running work for that request.
                    BackgroundThreads.Interrupt(requestIdToCancel);
                    return;
                }
            }

            RequestMessage requestMessage = transaction.Request;
            long id = requestMessage.RequestId;
            // Converts nanoseconds to milliseconds by integer division: 5_000_000_000 becomes
            // 5000, and anything under 1_000_000 becomes 0. A request without a timeout passes -1
            // to the handler.
            var timeoutMillis = requestMessage.HasTimeoutNanos ? requestMessage.TimeoutNanos / 1_000_000 : -1;

            // Important invariant:
            // Only one thread can use the same backing connection at once. As such, no actual work can be done in the below
            // thread's action until callers can promise us that they will not use the connection after the concurrency limit has
            // been hit and the thread adds new work that requires the connection. Therefore, callers must complete their work with
            // the connection before returning in the synchronous API, or must await their work if using async API.
            Stopwatch queueDuration = new Stopwatch();
            // Started before queuing so that the time spent waiting for a concurrency permit is
            // measured; the closure stops it as its first step.
            queueDuration.Start();
            concurrentRequestsHandler.RunWhenPermitted(() =>
            {
                queueDuration.Stop();
                Stopwatch requestDuration = new Stopwatch();
                requestDuration.Start();

                // Name the thread to help with debugging
                Thread.CurrentThread.Name = String.Format("{0} [#{1}]", ConnectionId, id);

                // Initialize all the values we need, before finishing the transaction
                DataDocument.Builder outgoingData = DataDocument.CreateBuilder();
                // The reply is addressed back to this connection's own ID.
                outgoingData.DestinationConnectionId = ConnectionId;
                TransactionMessage.Builder transactionMessage = TransactionMessage.CreateBuilder();
                ResponseMessage.Builder response = ResponseMessage.CreateBuilder();

                // Echoing the request id lets the receiver match this response to its request; it
                // is set before any branch runs, so error replies carry it too.
                response.RequestId = id;

                // Only the first matching kind is handled, in the order below. A request that has
                // none of these kinds still gets a reply that holds only RequestId and
                // MonitorData.
                if (requestMessage.HasSignalRequest)
                {
                    SignalRequestMessage signalRequest = requestMessage.SignalRequest;
                    try
                    {
                        string limitedBy = "";
                        // Example: with maxResultsPerRequest 1000 and SampleLimit 5000, the
                        // message is rebuilt with SampleLimit 1000 and the log reads "limited (by
                        // MaxResultsPerRequest in connection config) to 1000". Protobuf messages
                        // are immutable, so a new message replaces the local variable.
                        if (maxResultsPerRequest < signalRequest.SampleLimit)
                        {
                            limitedBy = " (by MaxResultsPerRequest in connection config)";
                            signalRequest = signalRequest.ToBuilder()
                                .SetSampleLimit(Math.Min(signalRequest.SampleLimit, maxResultsPerRequest)).Build();
                        }
                        Log.DebugFormat("Received SignalRequestMessage with RequestID {0} for SignalId {1} from {2} to {3}, limited{4} to {5}",
                            id, signalRequest.SignalId, new TimeInstant(signalRequest.StartTime), new TimeInstant(signalRequest.EndTime), limitedBy, signalRequest.SampleLimit);
                        // The handler receives the clamped request, so it sees the lowered sample
                        // limit.
                        SignalResponseMessage signalResponse = SignalRequest(signalRequest);
                        Log.DebugFormat("Returning SignalResponseMessage with RequestID {0} for SignalId {1} from {2} to {3}, with {4} samples and HasMoreSamples=={5}, took {6} seconds",
                            id, signalRequest.SignalId, new TimeInstant(signalRequest.StartTime), new TimeInstant(signalRequest.EndTime), signalResponse.SampleCount, signalResponse.HasMoreSamples,
                            (requestDuration.Elapsed.TotalMilliseconds / 1000.0));
                        response.SignalResponse = signalResponse;
                    }
                    catch (Exception e)
                    {
                        // On any exception the reply still holds a SignalResponse, carrying only
                        // error info, so a failure here still produces the one reply for the
                        // request.
                        response.SignalResponse = SignalResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(e, signalRequest)).Build();
                    }
                }
                else if (requestMessage.HasConditionRequest)
                {
                    ConditionRequestMessage conditionRequest = requestMessage.ConditionRequest;
                    try
                    {
                        string limitedBy = "";
                        // Capsule limits are clamped the same way as sample limits; for example, a
                        // CapsuleLimit of 5000 with a maximum of 1000 becomes 1000.
                        if (maxResultsPerRequest < conditionRequest.CapsuleLimit)
                        {
                            limitedBy = " (by MaxResultsPerRequest in connection config)";
                            conditionRequest = conditionRequest.ToBuilder()
                                .SetCapsuleLimit(Math.Min(conditionRequest.CapsuleLimit, maxResultsPerRequest)).Build();
                        }
                        Log.DebugFormat("Received ConditionRequestMessage with RequestID {0} for ConditionId {1} from {2} to {3}, limited{4} to {5}",
                            id, conditionRequest.ConditionId, new TimeInstant(conditionRequest.StartTime).ToString(), new TimeInstant(conditionRequest.EndTime).ToString(),
                            limitedBy, conditionRequest.CapsuleLimit);
                        ConditionResponseMessage conditionResponse = ConditionRequest(conditionRequest);
                        Log.DebugFormat("Returning ConditionResponseMessage with RequestID {0} for ConditionId {1} from {2} to {3}, with {4} capsules and HasMoreCapsules=={5}, took {6} seconds",
                            id, conditionRequest.ConditionId, new TimeInstant(conditionRequest.StartTime).ToString(), new TimeInstant(conditionRequest.EndTime).ToString(),
                            conditionResponse.CapsuleCount, conditionResponse.HasMoreCapsules, (requestDuration.Elapsed.TotalMilliseconds/1000.0));
                        response.ConditionResponse = conditionResponse;
                    }
                    catch (Exception e)
                    {
                        // A failing condition handler yields an error-only condition response, and
                        // the time range in its message is taken from the clamped request.
                        response.ConditionResponse = ConditionResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(e, conditionRequest)).Build();
                    }
                }
                else if (requestMessage.HasExternalCalculationRequest)
                {
                    ExternalCalculationRequestMessage extCalcRequest =
                        requestMessage.ExternalCalculationRequest;
                    try
                    {
                        int numItems = 0;
                        // numItems stays 0 when the sample list is null; otherwise it is the
                        // request's SampleCount and is used only in the log line.
                        if (extCalcRequest.SampleList != null)
                        {
                            numItems = extCalcRequest.SampleCount;
                        }
                        Log.DebugFormat("Received ExternalCalculationRequest with RequestID {0} for script {1} with {2} key (s) in the input signals",
                            id, extCalcRequest.Script, numItems);
                        // The handler's result goes straight into the response builder, and the
                        // log line after it reads SampleCount back from there.
                        response.ExternalCalculationResponse = CalculationRequest(extCalcRequest);
                        Log.DebugFormat("Returning ExternalCalculationResponse with RequestID {0} for Script {1} having {2} samples in response, took {3} seconds", 
                            id, extCalcRequest.Script, response.ExternalCalculationResponse.SampleCount, (requestDuration.Elapsed.TotalMilliseconds/1000.0));
                    }
                    catch (Exception e)
                    {
                        response.ExternalCalculationResponse = ExternalCalculationResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(e, id, extCalcRequest)).Build();
                    }
                }
                else if (requestMessage.HasAuthRequest)
                {
                    AuthRequestMessage authRequest = requestMessage.AuthRequest;
                    try
                    {
                        // The logged length is the serialized size of the whole incoming document,
                        // not of the auth payload alone.
                        Log.DebugFormat("Received AuthRequest with RequestID {0}, length {1}", id, data.SerializedSize);
                        response.AuthResponse = AuthRequest(authRequest);
                        Log.DebugFormat("Returning AuthResponse with RequestID {0}, took {1} seconds", id,
                            (requestDuration.Elapsed.TotalMilliseconds/1000.0));
                    }
                    catch (Exception e)
                    {
                        // Unlike signal and condition errors, the Auth error message names only
                        // the request id.
                        response.AuthResponse = com.telneria.link.messages.connector.auth.AuthResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(
                                com.telneria.link.messages.ErrorCode.EXCEPTION, e,
                                String.Format("Error processing Auth request with id {0}.", id)))
                            .Build();
                    }
                }
                else if (requestMessage.HasOAuth2AuthRequest)
                {
                    try
                    {
                        // Neither OAuth2 branch logs on success; a failure is still logged at
                        // error level by BuildErrorMessage.
                        response.OAuth2AuthResponse = OAuth2AuthRequest(requestMessage.OAuth2AuthRequest);
                    }
                    catch (Exception e)
                    {
                        response.OAuth2AuthResponse = OAuth2AuthResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(ErrorCode.EXCEPTION, e,
                                String.Format("Error processing OAuth2 request with id {0}.", id)))
                            .Build();
                    }
                }
                else if (requestMessage.HasOAuth2PreAuthRequest)
                {
                    try
                    {
                        response.OAuth2PreAuthResponse = OAuth2PreAuthRequest(requestMessage.OAuth2PreAuthRequest);
                    }
                    catch (Exception e)
                    {
                        response.OAuth2PreAuthResponse = OAuth2PreAuthResponseMessage.CreateBuilder()
                            .SetErrorInfo(BuildErrorMessage(ErrorCode.EXCEPTION, e,
                                String.Format("Error processing OAuth2 pre-auth request with id {0}.", id)))
                            .Build();
                    }
                }
                else if (requestMessage.HasConnectionIndexRequest)
                {
                    // This branch has no try/catch, so an exception from RequestIndex or
                    // toSyncMode leaves the closure before SendMessage and no response is built
                    // for this request.
                    com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage connectionIndexRequestMessage =
                        requestMessage.ConnectionIndexRequest;
                    Log.DebugFormat("Received ConnectionIndexRequestMessage with RequestID {0}, length {1}", id, data.SerializedSize);
                    com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage.Builder connectionIndexResponseMessage =
                        com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage.CreateBuilder();

                    // RequestIndex only queues the work, and the reply goes out right away saying
                    // it is queued, not that indexing has finished.
                    AgentService.RequestIndex(this, toSyncMode(connectionIndexRequestMessage.SyncMode));
                    connectionIndexResponseMessage.SetMessage("Connection queued for indexing.");

                    response.SetConnectionIndexResponse(connectionIndexResponseMessage.Build());
                }
                // Stopped before the monitor data is computed, so building and sending the reply
                // are not counted.
                requestDuration.Stop();

                com.telneria.link.messages.connector.request.MonitorData.Builder monitorData
                = com.telneria.link.messages.connector.request.MonitorData.CreateBuilder();
                // Elapsed times are cut to whole milliseconds before scaling: 2.7 ms becomes
                // 2_000_000 ns. RequestNanos is the sum of the queue and datasource times.
                monitorData.QueueNanos = ((long) queueDuration.Elapsed.TotalMilliseconds) * 1_000_000L;
                monitorData.DatasourceNanos = ((long) requestDuration.Elapsed.TotalMilliseconds) * 1_000_000L;
                monitorData.RequestNanos = monitorData.QueueNanos + monitorData.DatasourceNanos;

                response.MonitorData = monitorData.Build();

                // Construct the response and send it
                transactionMessage.Response = response.Build();
                outgoingData.Transaction = transactionMessage.Build();
                // The message is sent from the worker thread through AgentService.
                SendMessage(outgoingData.Build());
            }, BackgroundThreads, timeoutMillis, id, new ManualResetEvent(false));
        }

        /// <summary>
        /// The dictionary is rebuilt on every call. A value other than FULL or INCREMENTAL makes
        /// the indexer throw KeyNotFoundException.
        /// </summary>
        private static SyncMode toSyncMode(com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode syncMode) {
            Dictionary<com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode, SyncMode> mapping =
                new Dictionary<com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode, SyncMode>() {
                    {com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode.FULL, SyncMode.Full},
                    {com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode.INCREMENTAL, SyncMode.Incremental}
                };

            return mapping[syncMode];
        }

        /// <summary>
        /// Every outgoing document goes through the agent service, with this connection as the
        /// sender.
        /// </summary>
        protected void SendMessage(DataDocument data)
        {
            AgentService.SendMessage(this, data);
        }

        /// <summary>
        /// Runs MetadataSync on a background thread and always calls the callback exactly once,
        /// from the finally block: Success if it returned, Interrupted on thread interruption or
        /// cancellation, and otherwise Failed. An exception thrown by the callback itself is not
        /// caught here.
        /// </summary>
        public void SpawnMetadataSync(SyncMode syncMode, Action<SyncResult> callback)
        {
            // Executing the scan on a background thread in order to not block any other metadata or data operations
            BackgroundThreads.Spawn(() =>
            {
                // Starts as Failed so that the general catch block needs no assignment of its own.
                SyncResult syncResult = SyncResult.Failed;
                try
                {
                    Thread.CurrentThread.Name = "Metadata sync: " + ConnectionId;
                    Log.Info($"Metadata sync starting, sync mode {syncMode.ToString()}");
                    MetadataSync(syncMode);
                    Log.Info("Metadata sync success");
                    syncResult = SyncResult.Success;
                }
                catch (Exception e) when (e is ThreadInterruptedException || e is OperationCanceledException)
                {
                    // The thread has been interrupted because the datasource connection is being disabled
                    Log.Warn("Metadata sync interrupted");
                    syncResult = SyncResult.Interrupted;
                }
                catch (Exception e)
                {
                    Log.Error("Metadata sync failure:", e);
                    Log.ErrorFormat("Note: {0} was developed by {1}", Connector.Name, connectorDeveloperInfo);
                }
                finally
                {
                    callback(syncResult);
                }
            });
        }

        /// <summary>
        /// Pairs the datasource record with whether this call created it; newlyCreated is true only
        /// on the create path.
        /// </summary>
        public class DatasourceAndCreationInfo
        {
            public DatasourceOutputV1 datasource;
            public bool newlyCreated;

            public DatasourceAndCreationInfo(DatasourceOutputV1 datasource, bool newlyCreated)
            {
                this.datasource = datasource;
                this.newlyCreated = newlyCreated;
            }
        }

        /// <summary>
        /// Uses the defaults of no caching and no additional properties through the overload chain.
        /// </summary>
        public DatasourceAndCreationInfo GetOrCreateDatasource(bool storedInTelneria)
        {
            return GetOrCreateDatasource(storedInTelneria, false);
        }

        public DatasourceAndCreationInfo GetOrCreateDatasource(bool storedInTelneria, bool enableCache)
        {
            return GetOrCreateDatasource(storedInTelneria, enableCache, new List<ScalarPropertyV1>());
        }

        /// <summary>
        /// Looks up the datasource by class and id (offset 0, limit 100). With no match it creates
        /// one, with one match it updates it, and with several it throws. Every exception,
        /// including that one, is caught and logged, so callers get null on any failure and must
        /// check for it.
        /// </summary>
        public DatasourceAndCreationInfo GetOrCreateDatasource(bool storedInTelneria, bool enableCache, List<ScalarPropertyV1> additionalProperties)
        {
            IDatasourcesApi datasourcesApi = AgentService.IndexingApiProvider.CreateDatasourcesApi();
            try
            {
                var foundDatasource = datasourcesApi.GetDatasources(DatasourceClass, DatasourceId, 0, 100, true).Datasources;
                if (foundDatasource.Count == 0)
                {
                    // Create it
                    DatasourceInputV1 d = new DatasourceInputV1();
                    d.DatasourceClass = DatasourceClass;
                    d.DatasourceId = DatasourceId;
                    d.Name = DatasourceName;
                    d.StoredInTelneria = storedInTelneria;
                    d.CacheEnabled = enableCache;
                    // Records whether this connection supports an indexing schedule;
                    // UpdateExistingDatasource later keeps this in sync.
                    d.IndexingScheduleSupported = IsIndexingScheduleSupported();
                    d.AdditionalProperties = additionalProperties;
                    DatasourceOutputV1 datasource = datasourcesApi.CreateDatasource(d);
                    return new DatasourceAndCreationInfo(datasource, true);
                }
                if (foundDatasource.Count == 1)
                {
                    return new DatasourceAndCreationInfo(UpdateExistingDatasource(foundDatasource[0], storedInTelneria, additionalProperties), false);
                }
                throw new Exception("Multiple datasources matched when querying for datasourceClass=" + DatasourceClass +
                                    ", datasourceIdentifier=" + DatasourceId + "!");
            }
            catch(Exception e)
            {
                // The error is logged with an empty message; only the exception describes the
                // failure.
                Log.Error("", e);
            }

            return null;
        }

        /// <summary>
        /// Collects only the properties whose stored values differ from what this connection wants
        /// and writes them in one SetProperties call, then re-reads the record. If nothing differs
        /// it makes no server calls and returns the record it was given.
        /// </summary>
        protected DatasourceOutputV1 UpdateExistingDatasource(DatasourceOutputV1 datasource, bool storedInTelneria, List<ScalarPropertyV1> additionalProperties) {
            IDatasourcesApi datasourcesApi = AgentService.IndexingApiProvider.CreateDatasourcesApi();
            string id = datasource.Id;
            IItemsApi itemsApi = AgentService.IndexingApiProvider.CreateItemsApi();
            List<ScalarPropertyV1> propertiesToUpdate = new List<ScalarPropertyV1>();
            if (storedInTelneria != datasource.StoredInTelneria) {
                propertiesToUpdate.Add(new ScalarPropertyV1()
                {
                    Name = "Stored in Telneria",
                    Value = storedInTelneria
                });
            }
            // An archived datasource is brought back by setting Archived to false; a null
            // IsArchived counts as not archived.
            if (datasource.IsArchived.GetValueOrDefault())
                propertiesToUpdate.Add(new ScalarPropertyV1()
                {
                    Name = "Archived",
                    Value = false
                });
            // A null stored flag counts as false, so with support false no update is made.
            if (datasource.IndexingScheduleSupported.GetValueOrDefault() != this.IsIndexingScheduleSupported())
                propertiesToUpdate.Add(new ScalarPropertyV1()
                {
                    Name = "Indexing Schedule Supported",
                    Value = this.IsIndexingScheduleSupported()
                });
            if (additionalProperties.Count > 0) {
                // ToDictionary throws if the existing properties hold two entries with the same
                // name. Duplicate names in additionalProperties are each compared and may both be
                // added.
                Dictionary<string, ScalarPropertyV1> existingProperties = datasource.AdditionalProperties.ToDictionary(k => k.Name, p => p);
                foreach (ScalarPropertyV1 additionalProperty in additionalProperties) {
                    ScalarPropertyV1 existingProperty = null;
                    existingProperties.TryGetValue(additionalProperty.Name, out existingProperty);
                    if (existingProperty == null) {
                        propertiesToUpdate.Add(additionalProperty);
                    }
                    else {
                        // Equals is called on the incoming value, so each additional property
                        // needs a non-null Value.
                        bool sameValue = additionalProperty.Value.Equals(existingProperty.Value);
                        // A missing unit counts as "string" on both sides, so a null unit and an
                        // explicit "string" unit match and cause no update.
                        bool sameUnit = (existingProperty.UnitOfMeasure ?? "string").Equals(additionalProperty.UnitOfMeasure ?? "string");
                        if (!sameValue || !sameUnit)
                            propertiesToUpdate.Add(additionalProperty);
                    }
                }
            }
            if (propertiesToUpdate.Count > 0) {
                // Builds the log text. For example, changed storage on an archived record gives
                // "Stored in Telneria = True, Archived = False". Aggregate has no seed, which is
                // fine because the list is known to be non-empty here.
                string changes = propertiesToUpdate.Select(p => p.Name + " = " + p.Value?.ToString()).Aggregate((x, y) => x + ", " + y);
                this.Log.InfoFormat("Changing properties of datasource with GUID {0}: {1}", id, changes);
                itemsApi.SetProperties(id, propertiesToUpdate);
                // Re-fetched so the caller gets the record as the server now holds it, not the
                // stale copy.
                datasource = datasourcesApi.GetDatasource(id);
            }
            return datasource;
        }

        protected internal ErrorInfo BuildErrorMessage(Exception e, SignalRequestMessage request)
        {
            // Produces a message such as "Error processing signal request for <SignalId> with
            // start: <time> and end: <time>.", with the exception text appended by
            // BuildErrorMessage.
            return BuildDataRequestErrorMessage(e, "signal", request.SignalId, request.StartTime, request.EndTime);
        }

        protected internal ErrorInfo BuildErrorMessage(Exception e, ConditionRequestMessage request)
        {
            // Same format as for signals, with "condition" and the ConditionId.
            return BuildDataRequestErrorMessage(e, "condition", request.ConditionId, request.StartTime, request.EndTime);
        }

        protected internal ErrorInfo BuildErrorMessage(Exception e, long requestId, ExternalCalculationRequestMessage request)
        {
            // Calculation errors name the request id and the script rather than a time range.
            return BuildErrorMessage(ErrorCode.EXCEPTION, e, string.Format("Error processing add-on calculation request with id {0} for script {1}.", requestId, request.Script));
        }

        protected internal ErrorInfo BuildDataRequestErrorMessage(Exception e, string requestType, string dataId, long start, long end)
        {
            // The start and end values are raw timestamps that TimeInstant formats for the
            // message.
            return BuildErrorMessage(ErrorCode.EXCEPTION, e,
                string.Format("Error processing {0} request for {1} with start: {2} and end: {3}.",
                    requestType,
                    dataId, 
                    new TimeInstant(start), 
                    new TimeInstant(end)));
        }

        /// <summary>
        /// Puts the exception's short type name in Exception and joins the message and exception
        /// text with two spaces, trimming the result; for example "Error processing Auth request
        /// with id 7." and "Timed out" give "Error processing Auth request with id 7.  Timed out".
        /// Cancellations are logged only at debug level; everything else, including a null
        /// exception, is logged at error level with the developer note.
        /// </summary>
        protected internal ErrorInfo BuildErrorMessage(ErrorCode errorCode, Exception e, string message)
        {
            ErrorInfo.Builder errorInfo = ErrorInfo.CreateBuilder();
            errorInfo.Code = errorCode;
            // If we have an exception, send its type in exception, and explain it in error message
            if (e != null)
            {
                errorInfo.Exception = e.GetType().Name;
                errorInfo.Message = (message + "  " + e.Message).Trim();
            }
            else
            {
                errorInfo.Message = message;
            }

            if (e is OperationCanceledException)
            {
                Log.Debug("Request canceled");
            }
            else
            {
                Log.Error(errorInfo.Message, e);
                Log.ErrorFormat("Note: {0} was developed by {1}", Connector.Name, connectorDeveloperInfo);
            }

            return errorInfo.Build();
        }

        protected internal void SetSyncStatus(SyncStatus syncStatus)
        {
            // RequestCancellation.Check runs before the status is compared or changed.
            RequestCancellation.Check();
            // The agent info is sent only on an actual change, so repeated calls with the same
            // status produce no server traffic.
            if (syncStatus != this.IndexingState.SyncStatus)
            {
                this.IndexingState.SyncStatus = syncStatus;
                AgentService.SendAgentInfoToServer();
            }
        }

        /// <summary>
        /// A null token makes this do nothing. Otherwise it writes three properties to the
        /// datasource item: the sync mode, a "Sync Result" of IN_PROGRESS, and the token. An
        /// ApiException is logged and swallowed, and any other exception reaches the caller.
        /// </summary>
        protected internal void sendSyncToken(string datasourceItemId, string syncToken, string syncMode)
        {
            IItemsApi itemsApi = AgentService.IndexingApiProvider.CreateItemsApi();
            try
            {
                if (syncToken != null)
                {
                    var itemProperties = new List<ScalarPropertyV1>();
                    var syncModeInfo = new ScalarPropertyV1
                    {
                        Name = "Sync Mode",
                        Value = syncMode
                    };
                    itemProperties.Add(syncModeInfo);
                    itemProperties.Add(new ScalarPropertyV1
                        {Name = "Sync Result", Value = "IN_PROGRESS"});
                    itemProperties.Add(new ScalarPropertyV1
                        {Name = "Sync Token", Value = syncToken});
                    itemsApi.SetProperties(datasourceItemId, itemProperties);

                }
            }
            catch (ApiException e)
            {
                log.Error("Could not update sync token to appserver", e);
            }
        }

        protected void LogAndCountBadItems(List<ItemUpdateOutputV1> items)
        {
            // An item counts as bad only when its ErrorMessage is non-null; each bad one is added
            // to ItemsWithErrors and logged with its DataId, its item name (or "??" when Item is
            // null) and its error.
            List<ItemUpdateOutputV1> badItems = items.FindAll(x => x.ErrorMessage != null);
            if (badItems.Count > 0)
            {
                ItemsWithErrors += badItems.Count;
                log.ErrorFormat("Could not sync the following items:");
                foreach (ItemUpdateOutputV1 badItem in badItems)
                {
                    log.ErrorFormat("DataID: {0} Item: '{1}' ErrorMessage: {2}", badItem.DataId, badItem.Item != null ? badItem.Item.Name : "??", badItem.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Delay before each re-poll, chosen by attempt number: 500 ms, then 1500, 3000, three
        /// times 5000, 10000 and 30000, and 60000 for the ninth poll and every one after it,
        /// because the index is capped at the last entry.
        /// </summary>
        private static readonly int[] POLLING_PERIOD_IN_MILLIS = {500, 1500, 3000, 5000, 5000, 5000, 10000, 30000, 60000};
        private static readonly int ONE_HOUR_IN_MILLIS = 60 * 60 * 1000;
        /// <summary>
        /// 2 hours is 7_200_000 ms and 96 hours is 345_600_000 ms, both well within int range.
        /// </summary>
        private static readonly int POLLING_TIMEOUT_SHORT_IN_MILLIS = 2 * ONE_HOUR_IN_MILLIS;
        private static readonly int POLLING_TIMEOUT_LONG_IN_MILLIS = 96 * ONE_HOUR_IN_MILLIS; // 4 day

        /// <summary>
        /// Asks the server to run the batch move as an asynchronous job. If the response carries
        /// job info, it waits up to two hours and deserializes the job's JSON result into item
        /// updates. Without job info it expects the updates in the response itself. Either failure
        /// path throws an ApiException carrying the HTTP status of the original request.
        /// </summary>
        protected static List<ItemUpdateOutputV1> batchMoveNodesToParentsJob(ILog log, ITreesApi treesApi, IJobsApi jobsApi,
            AssetTreeBatchInputV1 treeBatchInput) {
            Dictionary<string, string> headerParams = new Dictionary<string, string>{{"x-sq-async-job", "true"}};
            ApiResponse<ItemBatchOutputV1> itemBatchOutputApiResponse =
                treesApi.BatchMoveNodesToParentsWithHeadersAndHttpInfo(treeBatchInput, headerParams);
            ItemBatchOutputV1 itemBatchOutput = itemBatchOutputApiResponse.Data;
            JobAcceptedOutputV1 jobInfo = itemBatchOutput.JobInfo;
            if (jobInfo != null) {
                JobOutputV1 jobOutput = waitForJobToFinish(jobsApi, jobInfo, POLLING_TIMEOUT_SHORT_IN_MILLIS);

                // the result is a list of strings for all the failures (not lethal), else the whole job fails
                if (JobOutputV1.StatusEnum.SUCCESS.Equals(jobOutput.Status)) {
                    return JsonConvert.DeserializeObject<List<ItemUpdateOutputV1>>(jobOutput.Result);
                }
                
                log.Error("BatchMoveNodesToParents Job did not finish successfully: " + jobOutput.Status.ToString());
                throw new ApiException(itemBatchOutputApiResponse.StatusCode,
                    "BatchMoveNodesToParents Job did not finish successfully: " +
                    itemBatchOutput.StatusMessage);                
            }

            // With no job and no item updates, the request is treated as failed and the server's
            // status message is included in the error.
            if (itemBatchOutput.ItemUpdates == null) {
                log.Error("BatchMoveNodesToParents request did not complete successfully: " +
                          itemBatchOutput.StatusMessage);
                throw new ApiException(itemBatchOutputApiResponse.StatusCode,
                    "BatchMoveNodesToParents request did not complete successfully: " + itemBatchOutput.StatusMessage);
            }

            return itemBatchOutput.ItemUpdates;
        }

        /// <summary>
        /// Polls once right away, then sleeps and polls again while the job is scheduled or in
        /// progress and the timeout has not passed. The elapsed time is checked only between polls,
        /// so a 60-second sleep can overshoot the timeout. It returns the last status seen, which
        /// may still be unfinished.
        /// </summary>
        private static JobOutputV1 waitForJobToFinish(IJobsApi jobsApi, JobAcceptedOutputV1 jobInfo, long timeOutInMillis) {
            JobOutputV1 jobOutput =
                jobsApi.GetJob(jobInfo.JobGroup, jobInfo.JobId,
                    JobAcceptedOutputV1.JobSchedulerTypeEnum.INSYNC.ToString());
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int attempts = 0;

            while ((JobOutputV1.StatusEnum.IN_PROGRESS.Equals(jobOutput.Status) ||
                    JobOutputV1.StatusEnum.SCHEDULED.Equals(jobOutput.Status)) &&
                   sw.Elapsed.TotalMilliseconds < timeOutInMillis) {
                Thread.Sleep(POLLING_PERIOD_IN_MILLIS[Math.Min(attempts++, POLLING_PERIOD_IN_MILLIS.Length -1)]);
                jobOutput = jobsApi.GetJob(jobInfo.JobGroup, jobInfo.JobId, JobAcceptedOutputV1.JobSchedulerTypeEnum.INSYNC.ToString());
            }

            // The job is deleted in a fire-and-forget task whatever its final status, even when it
            // was still running at timeout; the caller does not wait for this, and any failure in
            // it is ignored.
            _ = Task.Run(() => {
                try {
                    jobsApi.DeleteJob(jobInfo.JobGroup, jobInfo.JobId,
                        JobAcceptedOutputV1.JobSchedulerTypeEnum.INSYNC.ToString());
                }
                catch {
                    // There's nothing gained by telling the user that we could not deleted an un-needed job object left on the Server
                }
            });

            return jobOutput;
        }

        protected internal void CancelRequest(string requestId)
        {
            IRequestsApi requestsApi = AgentService.IndexingApiProvider.CreateRequestsApi();
            try
            {
                // The id is URL-encoded because it becomes part of the request path.
                requestsApi.CancelRequest(requestId.UrlEncode());
            }
            catch (ApiException e)
            {
                // Cancellations are supported by AppServer starting at some version.  If Agent has a newer version
                // than AppServer, it will get a 404 back here, which at the moment is safe to swallow, since
                // AppServer will delete requests itself when head of buffer changes
                if (e.ErrorCode == 404)
                {
                    return;
                }
                throw e;
            }
        }

        /// <summary>
        /// Asks the server to archive the datasource's items that are not tagged with this sync
        /// token, narrowed by the given type, data-id and name regex filters. It sets the sync
        /// status first, and failures inside cleanupJob raise exceptions to the caller.
        /// </summary>
        protected internal void CleanUpStaleItems(string datasourceItemId, string syncToken, 
            List<string> itemTypesFilter, string datasourceItemDataIdRegexFilter, string datasourceItemDataIdExcludeRegexFilter,
            string datasourceItemNameRegexFilter, string datasourceItemNameExcludeRegexFilter, string requestId)
        {
            IJobsApi jobsApi = AgentService.IndexingApiProvider.CreateJobsApi();
            IDatasourcesApi datasourcesApi = AgentService.IndexingApiProvider.CreateDatasourcesApi();

            DatasourceCleanUpInputV1 inputV1 = new DatasourceCleanUpInputV1();
            inputV1.SyncToken = syncToken;
            inputV1.ItemTypeFilter = itemTypesFilter;
            inputV1.ItemDataIdRegexFilter = datasourceItemDataIdRegexFilter;
            inputV1.ItemDataIdExcludeRegexFilter = datasourceItemDataIdExcludeRegexFilter;
            inputV1.ItemNameRegexFilter = datasourceItemNameRegexFilter;
            inputV1.ItemNameExcludeRegexFilter = datasourceItemNameExcludeRegexFilter;

            // Set before the clean-up runs, so the status stays at archiving for as long as the
            // server job takes.
            SetSyncStatus(SyncStatus.SYNC_ARCHIVING_DELETED_ITEMS);

            Log.DebugFormat("Datasource clean-up starting for sync token {0}", syncToken);
            DatasourceCleanUpOutputV1 cleanUpOutput = cleanupJob(Log, datasourcesApi, jobsApi, datasourceItemId, inputV1, requestId);

            // cleanupJob throws on failed jobs and errored synchronous replies, so this check
            // covers only a job whose result JSON held no archived-item count.
            if (cleanUpOutput == null || !cleanUpOutput.NumNewlyArchivedItems.HasValue)
            {
                Log.Error("Encountered failure while calling Datasource Cleanup API");
                return;
            }

            // The cast is safe because HasValue was checked just above.
            int numNewlyArchivedItems = (int)cleanUpOutput.NumNewlyArchivedItems;
            if (numNewlyArchivedItems > 0)
                Log.DebugFormat("Datasource clean-up complete for sync token {0}; archived {1} stale items", syncToken, numNewlyArchivedItems);
            else
                Log.DebugFormat("Datasource clean-up complete for sync token {0}; no items were stale", syncToken);
        }

        /// <summary>
        /// Sends the request id and an async-job header. If the server answers with a job, it waits
        /// up to 96 hours and deserializes the job's result; a job that does not succeed, including
        /// one still running at timeout, throws. A synchronous reply must carry
        /// NumNewlyArchivedItems or this throws too.
        /// </summary>
        private static DatasourceCleanUpOutputV1 cleanupJob(ILog log, IDatasourcesApi datasourcesApi, IJobsApi jobsApi, string datasourceItemId, DatasourceCleanUpInputV1 datasourceCleanUpInput, string requestId)
        {
            Dictionary<string, string> headerParams = new Dictionary<string, string>();
            headerParams.Add("x-sq-request-id", requestId);
            headerParams["x-sq-async-job"] = "true";

            ApiResponse<DatasourceCleanUpOutputV1> apiResponse = datasourcesApi.CleanUpWithHeadersAndHttpInfo(datasourceItemId, datasourceCleanUpInput, headerParams);

            DatasourceCleanUpOutputV1 dataSourceCleanUpOutput = apiResponse.Data;
            JobAcceptedOutputV1 jobInfo = dataSourceCleanUpOutput.JobInfo;
            if (jobInfo != null)
            {
                JobOutputV1 jobOutput = waitForJobToFinish(jobsApi, jobInfo, POLLING_TIMEOUT_LONG_IN_MILLIS);

                // the result is a list of strings for all the failures (not lethal), else the whole job fails
                if (JobOutputV1.StatusEnum.SUCCESS.Equals(jobOutput.Status))
                {
                    return JsonConvert.DeserializeObject<DatasourceCleanUpOutputV1>(jobOutput.Result);
                }
                else
                {
                    log.Error("Cleanup Job did not finish successfully: " + jobOutput.Status.ToString());
                    throw new ApiException(apiResponse.StatusCode,
                        "Cleanup Job did not finish successfully: " + jobOutput.Status.ToString());
                }
            }
            else
            {
                if (!dataSourceCleanUpOutput.NumNewlyArchivedItems.HasValue)
                {
                    log.Error("Datasource clean-up request had an error");
                    throw new ApiException(apiResponse.StatusCode,
                        "Datasource clean-up request had an error");
                }

                return dataSourceCleanUpOutput;
            }
        }

        /// <summary>
        /// Virtual, so subclasses can add to or replace the default of simply asking the connector
        /// to save its configuration.
        /// </summary>
        public virtual void SaveConfig()
        {
            Connector.SaveConfig();
        }
    }
}
