/*
 * Connects one configured PI server to the agent's datasource service and serves three flows:
 * metadata indexing, sample reads and, when export is enabled and licensed, sample writes.
 * Initialize must run first to wire the connection service, then Connect, before Index, GetSamples
 * or export calls. Index decodes the last sync time and schema version stored on the datasource,
 * queries points changed since then, publishes each as a signal, and stores a new checkpoint.
 * Monitor probes liveliness, acts on disconnect flags kept in a ServerDisconnect object that the
 * read paths also pass to PIUtilities.DisconnectOnCertainExceptions, and requests incremental
 * indexing on a timer. On the export side, point creation or approved attribute changes signal a
 * background loop that saves config and requests an incremental index once changes have stopped
 * for five seconds.
 */
using log4net;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Search;
using OSIsoft.AF.Time;
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Config;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.SDK;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;

namespace Telneria.Link.Connector.PI
{
    /// <summary>
    /// Implements both the pull-datasource contract (index, read samples, monitor) and the export
    /// contract (PutSamples, GetLatestAllowedWriteTime), reading every setting live from the
    /// PIServerConfigV1 passed to the constructor.
    /// </summary>
    public class PIConnection : ISignalPullDatasourceConnection, IExportSamples
    {
        public string DatasourceClass => "OSIsoft PI";

        public string DatasourceName => serverConfig.Name;

        public string DatasourceId => serverConfig.Id;

        /// <summary>
        /// Assigned only during Index when the config has AdditionalProperties; if that config
        /// entry later becomes null the previous list is kept, and before the first such Index it
        /// is null, so readers must allow null.
        /// </summary>
        public List<UserSpecifiedProperty> UserSpecifiedProperties { get; private set; }

        public IndexingDatasourceConnectionConfig Configuration => serverConfig;

        public int? MaxConcurrentRequests => serverConfig.MaxConcurrentRequests;

        public int? MaxResultsPerRequest => serverConfig.MaxResultsPerRequest;

        public string IdentityMappingDatasourceClass => serverConfig.SecuritySynchronization.IdentityMappingsDatasourceClass;

        public string IdentityMappingDatasourceId => serverConfig.SecuritySynchronization.IdentityMappingsDatasourceId;

        public bool IncludePIIdentitiesInIndex => serverConfig.SecuritySynchronization.Identities;

        public bool IncludePIPointSecurity => serverConfig.SecuritySynchronization.PointSecurity;

        public ILog Log => log;
        /// <summary>
        /// Set only by a failed Connect and never cleared by a later successful one.
        /// </summary>
        public Exception LastException { get; private set; }

        private readonly PIServerConfigV1 serverConfig;
        private readonly IPIServer piServer;
        /// <summary>
        /// One instance is reused for every GetSamples call on this connection, so any state it
        /// keeps carries over between requests.
        /// </summary>
        private readonly ArcMaxCollectHelper arcMaxCollectHelper = new ArcMaxCollectHelper();
        /// <summary>
        /// Measures time since the last successful Connect or since Monitor last requested an
        /// incremental index; Monitor compares it against IncrementalIndexingFrequency.
        /// </summary>
        private readonly Stopwatch incrementalIndexStopwatch = new Stopwatch();

        private IDatasourceConnectionServiceV2 connectionService;

        private PIConnector connector;

        // Export-related fields
        ManualResetEvent notifyAddedOrChangedTrigger = new ManualResetEvent(false);
        /// <summary>
        /// Starts at DateTime.MaxValue so the five-second quiet test in NotifyAddedOrChangedLoop
        /// cannot pass before the first notification, since UtcNow minus MaxValue is negative.
        /// </summary>
        DateTime notifyAddedOrChangedTime = DateTime.MaxValue;
        /// <summary>
        /// Created only when export is enabled and licensed; Destroy waits on it.
        /// </summary>
        Thread notifyAddedOrChangedThread;

        /// <summary>
        /// Written after the timestamp in the stored version check; when the stored number differs
        /// from this value, the next Index sends every point again.
        /// </summary>
        public const int SyncSchemaVersion = 1;
        /// <summary>
        /// Name of the datasource property that holds the encoded previous sync start time and
        /// schema version.
        /// </summary>
        readonly string dataVersionCheck = "Data Version Check";

        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Constructed with false and double.MaxValue; the read paths hand it to
        /// DisconnectOnCertainExceptions, Monitor reads its DisconnectRequested and
        /// AgentRestartTimeoutExceeded flags, and SetAgentRestartTimeout changes its timeout.
        /// </summary>
        private ServerDisconnect serverDisconnect = new ServerDisconnect(false, double.MaxValue);

        /// <summary>
        /// Only stores references; connectionService stays null until Initialize, so Connect and
        /// every member that uses the service require Initialize first.
        /// </summary>
        public PIConnection(PIConnector connector, IPIServer piServer, PIServerConfigV1 serverConfig)
        {
            this.connector = connector;
            this.piServer = piServer;
            this.serverConfig = serverConfig;
        }

        /// <summary>
        /// This function assumes it is called before any Index, GetSamples, etc. calls are called.
        ///
        /// If the PI server that this PIConnection is connected to shuts down, this function should be run again after
        /// the PI server remounts so that the standard request functions (Index, GetSamples, etc.) can function
        /// properly.
        /// </summary>
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;

            // A disabled config entry still goes through the export setup below; only the Enable
            // call is skipped.
            if (serverConfig.Enabled)
                this.connectionService.Enable();

            // Export setup
            if (serverConfig.Export.Enabled)
            {
                // Without the WRITE_TO_PI license the failure is only logged: no thread is
                // started, no callback is registered and the connection continues without export.
                if (this.connectionService.IsLicensed(PIConnector.WRITE_TO_PI))
                {
                    // Write to PI
                    notifyAddedOrChangedThread = new Thread(NotifyAddedOrChangedLoop);
                    // The loop runs until the connection state becomes Disabled, waking at least
                    // every 100 ms.
                    notifyAddedOrChangedThread.Start();
                    // Lets the export config report new or changed points through the same
                    // debounce path that PutPIPoint uses.
                    serverConfig.Export.SetNotifyAddedOrChangedCallback(NotifyAddedOrChanged);
                    this.connectionService.InitializeExport(this, serverConfig.Export);
                }
                else
                {
                    Log.Error("Export is enabled but you do not have a license for it");
                }
            }
        }

        public void SaveConfig()
        {
            connector.SaveConfig();
        }

        public void Destroy()
        {
            // Join blocks until NotifyAddedOrChangedLoop exits, which happens only once the
            // connection state is Disabled.
            if (notifyAddedOrChangedThread != null)
                notifyAddedOrChangedThread.Join();
            notifyAddedOrChangedThread = null;
        }

        public void Disconnect()
        {
            piServer.Disconnect();
            // The state is set after the server call, so if piServer.Disconnect throws, the
            // previous state remains.
            connectionService.ConnectionState = ConnectionState.Disconnected;
        }

        public void Connect()
        {
            NetworkCredential credentials = null;
            // Credentials are built only when both username and password are configured, with the
            // password resolved as a secret through the agent service; otherwise the parameterless
            // Connect is used.
            if (serverConfig.Username != null && serverConfig.Password != null)
                credentials = new NetworkCredential(serverConfig.Username,
                    connectionService.AgentService.ResolveSecret(serverConfig.Password));

            // State moves to Connecting, then to Connected or Disconnected; failures are logged
            // and kept in LastException instead of being thrown to the caller.
            connectionService.ConnectionState = ConnectionState.Connecting;
            try
            {
                if (credentials != null)
                    piServer.Connect(credentials);
                else
                    piServer.Connect();

                log.InfoFormat(
                    "Server Information - Name: {0}  UniqueID: {1}  Version:{2}  Time:{3}",
                    piServer.Name,
                    piServer.UniqueID,
                    piServer.ServerVersion,
                    piServer.ServerTime.UtcTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                connectionService.ConnectionState = ConnectionState.Connected;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("PI exception encountered: {0}", ex);
                connectionService.ConnectionState = ConnectionState.Disconnected;
                LastException = ex;
                // Returning here skips the timer restart, so a failed connect does not reset the
                // incremental indexing schedule.
                return;
            }
            
            log.InfoFormat("IncrementalIndexingFrequency configured to be {0}", serverConfig.IncrementalIndexingFrequency);
            // Restarting here means Monitor's first incremental index request comes one full
            // IncrementalIndexingFrequency after a successful connect.
            incrementalIndexStopwatch.Restart();
        }

        /// <summary>
        /// Produces "&lt;encoded UTC time&gt;|&lt;schema version&gt;"; for example, time T with
        /// schema 1 gives "T|1", which DecodeDatasourceVersionCheck splits back into T and 1.
        /// </summary>
        internal static string EncodeDatasourceVersionCheck(DateTime syncTime)
        {
            var encodedTime = PIUtilities.EncodeDateTimeUTC(syncTime);
            return $"{encodedTime}|{SyncSchemaVersion}";
        }

        internal static void DecodeDatasourceVersionCheck(string datasourceVersionCheck, out DateTime previousSyncStartTimeUTC, out int previousSyncSchemaVersion)
        {
            // Null or unmatched input leaves AFTime.MinValue and schema 0; Index treats schema 0
            // as a mismatch with SyncSchemaVersion and sends all points.
            previousSyncStartTimeUTC = AFTime.MinValue.UtcTime;
            previousSyncSchemaVersion = 0;

            if (datasourceVersionCheck == null)
                return;

            // parse things like 2021-09-18T19:25:46.2102425Z|1
            var regex = new Regex(@"^([^\|]+)(?:\|[^\|]+)?\|(\d+?)$");
            var match = regex.Match(datasourceVersionCheck);

            if (!match.Success)
                return;

            if (match.Groups[1].Success)
            {
                var encodedPreviousSyncStartTimeUTC = match.Groups[1].Value;
                // Decoded with the counterpart of the EncodeDateTimeUTC call used when the value
                // was written.
                previousSyncStartTimeUTC = PIUtilities.DecodeDateTimeUTC(encodedPreviousSyncStartTimeUTC);
            }

            if (match.Groups[2].Success)
                previousSyncSchemaVersion = int.Parse(match.Groups[2].Value);
        }

        /// <summary>
        /// Publishes the connected server's UniqueID as a datasource property; Index calls this
        /// after all points have been put.
        /// </summary>
        internal static void StorePIServerIDInDatasource(IDatasourceConnectionServiceV2 connectionService, string piServerID)
        {
            var datasourceProperties = new List<ScalarPropertyV1>
            {
                new ScalarPropertyV1{Name = "PI Server ID", Value = piServerID}
            };

            connectionService.StoreDatasourceProperties(false, datasourceProperties);
        }

        public void Index(SyncMode syncMode)
        {
            StopwatchExtensions.StartNew();

            _ = connectionService.Datasource.Id;

            // Finds the stored version-check property by name; when it is absent, the ?. chain
            // passes null and the decode returns its defaults.
            DecodeDatasourceVersionCheck(connectionService.Datasource.AdditionalProperties.Find(k => k.Name == dataVersionCheck)?.Value.ToString(),
                out var previousSyncStartTimeUTC, out var previousSyncSchemaVersion);

            DateTime afterDateUTC;
            // Full mode and a schema mismatch both lower the bound to AFTime.MinValue so every
            // point satisfies changedate >= bound; otherwise the previous run's start time is the
            // bound.
            if (syncMode == SyncMode.Full)
            {
                log.Info("Received request to sync metadata with syncMode=Full; will send all PI points");
                afterDateUTC = AFTime.MinValue.UtcTime;
            }
            else if (previousSyncSchemaVersion != SyncSchemaVersion)
            {
                log.Info("Received request to sync metadata, and schema has changed; will send all PI points");
                afterDateUTC = AFTime.MinValue.UtcTime;
            }

            else
            {
                afterDateUTC = previousSyncStartTimeUTC;

                if (afterDateUTC != AFTime.MinValue.UtcTime)
                    log.InfoFormat("Received request to sync metadata, previous sync start time: {0} UTC", afterDateUTC);
                else
                    log.Info("Received request to sync metadata, with no previous sync start time; will send all PI points");
            }

            // Get server time to establish a checkpoint
            var startTimestampUTC = piServer.ServerTime.UtcTime;

            // Use the afterDate format when querying PI: FindPIPoints, FindIdentities, etc.
            var afterDateString = startTimestampUTC.ToString("o");
            log.InfoFormat("Server time at start of query: {0} UTC", startTimestampUTC);

            // Query for what we need to send this time around
            var changeDateQuery = new PIPointQuery("changedate", AFSearchOperator.GreaterThanOrEqual, afterDateUTC.ToString("o"));

            var piPointQueries = new[]
            {
                changeDateQuery,
            };

            var stopwatch = StopwatchExtensions.StartNew();

            // Setup the groups and users. Actually send them later so we don't collect PIIdentity objects for no reason
            var groupToSyncAccumulator = new HashSet<string>();
            // The identity indexer fills groupToSyncAccumulator, which UpdateAuthProperties below
            // consumes; a MissingMethodException, which signals that the loaded AF SDK lacks the
            // identity APIs, is rethrown with setup guidance and stops the index run.
            try
            {
                if (IncludePIIdentitiesInIndex)
                    IndexUserGroups(afterDateString, groupToSyncAccumulator);
            }
            catch (MissingMethodException ex)
            {
                throw new InvalidOperationException(
                    "Unable to access Authentication and Authorization objects of PI. Please install PI AF Client 2014 or later (minimum OSIsoft.AFSDK 2.6) - or set the SecuritySynchronization > Identities to false in the datasource management interface on the administration page. - PI Server ID '" +
                    serverConfig.PIServerID + "' (for config entry '" + serverConfig.Name + "')", ex);
            }

            // Send group to sync info to Telneria Server
            // Getting the mapping of Group sids to names does not slow down the sync much. We still do it as often as "Identities" are enabled
            PIAuthPropertiesManager.UpdateAuthProperties(connectionService, groupToSyncAccumulator,
                IncludePIIdentitiesInIndex,
                IdentityMappingDatasourceClass, IdentityMappingDatasourceId);

            // Add a list of the user specified properties set in the config file so they can be asked for
            if (serverConfig.AdditionalProperties != null)
                UserSpecifiedProperties =
                    PIIndexingUtilities.CleanUserSpecifiedPropertiesList(serverConfig.AdditionalProperties);

            // Get all the properties to load (a combination of the default `piAttributes` & those set in the config file)
            PIIndexingUtilities.GetAllPropertiesToLoad(UserSpecifiedProperties?.Select(p => p.PIAttributeName)?.ToList());

            // PIConstants.PIPointAttributes selects the attributes loaded for each matched point.
            var piPoints = piServer.FindPIPoints(piPointQueries, PIConstants.PIPointAttributes);
            stopwatch.Stop($"Time to execute PIServer.FindPIPoints(\"{changeDateQuery}\", piAttributes)");

            foreach (var piPoint in piPoints)
            {
                // Each matched point becomes one signal; the security spec is rebuilt per point
                // from the current settings, and afterDateString passed here is this run's start
                // time, not the query bound.
                var datasourceId = DatasourceId;
                var attributeSpec = new SecurityAttributeSpec
                {
                    IncludeSecurityAttribute = IncludePIPointSecurity,
                    PIWorldMapping = serverConfig.SecuritySynchronization.PIWorldMapping
                };
                var signalInput =
                    PIIndexingUtilities.SeriesInputFromPIPoint(piPoint, datasourceId, attributeSpec, afterDateString, UserSpecifiedProperties);

                connectionService.PutSignal(signalInput);
            }

            // The checkpoint is stored only after every point has been put, so if a PutSignal
            // throws, the old value stays and the next run repeats from the earlier bound.
            StorePIServerIDInDatasource(connectionService, piServer.UniqueID);

            var saveLastSyncStartTimeUTC = new List<ScalarPropertyV1>
                { new ScalarPropertyV1 { Name = dataVersionCheck, Value = EncodeDatasourceVersionCheck(startTimestampUTC) } };

            connectionService.StoreDatasourceProperties(false, saveLastSyncStartTimeUTC);
        }

        private void IndexUserGroups(string syncToken, HashSet<string> groupToSyncAccumulator)
        {
            // A null mapping datasource id produces only an info log; identity indexing still runs
            // with that null passed through.
            if (IdentityMappingDatasourceId == null)
                log.Info("For PI Server ID '" + serverConfig.PIServerID + "' (config entry '" + serverConfig.Name +
                         "') the mappings of PI identities to the Active Directory Groups are not sent. Reason: IdentityMappingDatasourceId is not specified. Note: This may be correct if Telneria is not connected to Active Directory.");
            // The stop pattern is compiled on every call, so an invalid or null
            // IdentityMappingsStopRegex throws here before any identities are indexed.
            var identitiesIndexer = new PIIdentitiesIndexer(piServer, connectionService, DatasourceId,
                IdentityMappingDatasourceClass, IdentityMappingDatasourceId,
                serverConfig.SecuritySynchronization.PIWorldMapping, groupToSyncAccumulator,
                new Regex(serverConfig.SecuritySynchronization.IdentityMappingsStopRegex));
            identitiesIndexer.IndexIdentities(syncToken);
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters samplesParameters)
        {
            // Fetched before the request both to answer IsLastCertainKeyRequested and to pass into
            // HandleSeriesRequest with the same value.
            var lastCertainSignalKey = GetLastCertainSignalKey(samplesParameters.DataId);

            if (samplesParameters.IsLastCertainKeyRequested)
                samplesParameters.SetLastCertainKey(lastCertainSignalKey);

            // Assigned only inside the wrapped lambda, so the return value is null if that
            // assignment never completes.
            IEnumerable<Sample> samples = null;

            PIUtilities.DisconnectOnCertainExceptions(() =>
            {
                samples = PISeriesRequestUtilities.HandleSeriesRequest(samplesParameters, piServer,
                    lastCertainSignalKey, arcMaxCollectHelper);
            }, serverDisconnect);

            return samples;
        }

        public TimeInstant GetLastCertainSignalKey(string dataId)
        {
            // Stays null if the wrapped lookup does not complete; GetSamples then forwards null as
            // the last certain key.
            TimeInstant key = null;
            PIUtilities.DisconnectOnCertainExceptions(() =>
            {
                key = PISeriesRequestUtilities.GetLastCertainTime(PIUtilities.PIPointFromDataID(piServer, dataId));
            }, serverDisconnect);
            return key;
        }

        /// <summary>
        /// Probes the server by looking up a point name that is not expected to exist: a
        /// PIException with the matched HResult counts as live, a PIConnectionException with its
        /// matched HResult counts as down, other PI or connection exceptions and a successful
        /// lookup also return true after setting a status message, and exceptions of other types
        /// propagate to Monitor.
        /// </summary>
        private bool IsConnected()
        {
            try
            {
                piServer.FindPIPoint("This_Is_Telneria's_Way_Of_Determining_Connection_Liveliness"); // It "finds" 0 results
            }
            catch (PIException piEx)
            {
                if (piEx.HResult == -2146233088)
                    return true; //  No error if the connection works but PI point doesn't exist
                connectionService.ConnectionStatusMessage = "Got " +
                                                            ExceptionHelper.ToExceptionMessage(piEx) +
                                                            " - while testing liveliness";
                log.Error("Unexpected PIException thrown while testing liveliness", piEx);
            }
            catch (PIConnectionException piConEx)
            {
                connectionService.ConnectionStatusMessage = "Got " + ExceptionHelper.ToExceptionMessage(piConEx) +
                                                            " - while testing liveliness";
                // The status message is set before this check, so it is shown whether or not this
                // HResult marks the server as unreachable.
                if (-2146233087 == piConEx.HResult)
                {
                    log.Info("PIConnectionException thrown while testing liveliness", piConEx);
                    return false;
                }
                log.Error("Unexpected PIConnectionException thrown while testing liveliness", piConEx);
            }

            return true;
        }

        public bool Monitor()
        {
            // A pending disconnect request ends monitoring by returning false, first asking the
            // agent to restart if the restart timeout has passed; the flag is cleared so a later
            // Monitor call goes on to the liveliness probe.
            if (serverDisconnect.DisconnectRequested) // disconnect from server and exit monitoring
            {
                if (serverDisconnect.AgentRestartTimeoutExceeded)
                    connectionService.AgentService.RequestRestart();

                serverDisconnect.DisconnectRequested = false;
                return false;
            }

            // Upkeep the connection to the server by pinging it and careful to check for invalid setups
            var connectionCheck = new Stopwatch();
            connectionCheck.Start();
            var connected = IsConnected();

            connectionCheck.Stop();

            if (connected)
            {
                // Only a transition into Connected is logged; a failed probe leaves the state
                // untouched and just returns false.
                if (connectionService.ConnectionState != ConnectionState.Connected)
                {
                    connectionService.ConnectionState = ConnectionState.Connected;
                    log.DebugFormat("Server round trip time {0}ms", connectionCheck.Elapsed.TotalMilliseconds);
                }

                // Requested only while connected; if the frequency parses to 10 minutes, the first
                // Monitor call after 10 minutes requests an incremental index and restarts the
                // timer, so requests are at least that far apart.
                if (incrementalIndexStopwatch.Elapsed >=
                    PIIndexingUtilities.ParseIncrementalIndexingFrequency(serverConfig.IncrementalIndexingFrequency))
                {
                    log.DebugFormat("Server round trip time {0}ms", connectionCheck.Elapsed.TotalMilliseconds);
                    Configuration.Indexing.RequestNow(SyncMode.Incremental);
                    incrementalIndexStopwatch.Restart();
                }
            }

            return connected;
        }

        public void SetAgentRestartTimeout(double timeout)
        {
            serverDisconnect.SetAgentRestartTimeout(timeout);
        }

        /// <summary>
        /// Finds or creates the PI point for an exported signal and reconciles its attributes with
        /// the desired set, following the export config's creation and update approvals; work that
        /// is not approved is recorded in config and surfaces as an ApplicationException.
        /// </summary>
        internal IPIPoint PutPIPoint(string name, string id, string uom, bool step, bool verbose)
        {
            #region Local Functions

            void LogIfVerbose(string message)
            {
                if (verbose)
                    log.Debug(message);
            }

            #endregion


            LogIfVerbose($"Putting PI Point {name} for Telneria signal with ID {id} with uom {uom} and step {step}");
            IPIPoint piPoint;
            var exportDirectiveDescriptor = ExportDirective.GetExtendedDescriptor(id, connectionService);
            LogIfVerbose($"Extended descriptor is {exportDirectiveDescriptor}");
            // For uom "degC" and step true this gives Float32 and step 1; only a uom of exactly
            // "string" selects the String point type, and step is stored as an sbyte 0 or 1.
            var attributes = new Dictionary<string, object>
            {
                {"instrumenttag", id},
                {"engunits", uom},
                {"pointtype", (uom == "string" ? PIPointType.String : PIPointType.Float32).ToString()},
                {"step", (sbyte)(step ? 1 : 0)},
                {"exdesc", exportDirectiveDescriptor}
            };

            // Find the PIPoint or create if if not exists
            try
            {
                // Any PIException from this lookup is taken to mean the point does not exist.
                piPoint = piServer.FindPIPoint(name); // will throw exception if PIPoint not found
                LogIfVerbose($"PI Point found with name {name} on PI server {piServer.Name}");
            }
            catch (PIException)
            {
                // pointsource is added only for points being created, so existing points are never
                // compared or updated on it; the match-expression check below covers them instead.
                attributes.Add("pointsource", serverConfig.Export.GetPointSourceDefault());
                if (serverConfig.Export.IsCreationApproved(name))
                {
                    LogIfVerbose("PI Point creation approved - attempting to create PI point");
                    try
                    {
                        // compressing 0 is sent only at creation and removed before the reconcile
                        // below, so existing points are never compared on it or reset.
                        attributes.Add("compressing", 0);
                        piPoint = piServer.CreatePIPoint(name, attributes);
                        LogIfVerbose($"PI point created with name, attributes: {name}, {attributes}");
                        attributes.Remove("compressing");
                        // A newly created point still goes through the reconcile below, where
                        // attributes that already match are skipped.
                        NotifyAddedOrChanged();
                    }
                    catch (PIException piEx)
                    {
                        throw new ApplicationException($"Could not create PI Signal '{name}': {piEx.Message}");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Could not create PI Signal '{name}'", ex);
                    }
                }
                else
                {
                    // Records the desired attributes, including pointsource, for an administrator
                    // to approve, then stops the export for this signal.
                    serverConfig.Export.AddNewOrChangedToConfig(name, attributes);
                    throw new ApplicationException("Not exported: Administrator must approve and create point with attributes as specified in the datasource management interface on the administration page.");
                }
            }

            // We found a PIPoint
            var shouldDeleteNewOrChanged = true;
            // A pending config entry for the point is removed at the end unless this run records
            // unapproved changes, so a fully reconciled point drops off the approval list.
            IDictionary<string, object> existingAttributes;
            try
            {
                LogIfVerbose($"Attempting to load attributes for PI point {name}");
                // GetAttributes is then indexed by key, so a desired key missing from the result
                // throws KeyNotFoundException in the next block and is rethrown as a wrapped
                // Exception.
                piPoint.LoadAttributes(Array.Empty<string>()); // empty array means all
                existingAttributes = piPoint.GetAttributes(Array.Empty<string>());
                LogIfVerbose($"Attributes loaded successfully for PI point {name}");
            }
            catch (PIException piEx)
            {
                throw new ApplicationException($"Could not load attributes on PI Signal '{name}': {piEx.Message}");
            }
            catch (Exception ex)
            {
                throw new Exception($"Could not load attributes on PI Signal '{name}'", ex);
            }

            try
            {
                // Check and update attributes if necessary
                LogIfVerbose($"Setting attributes if necessary for PI point {name}");
                var attributesToSave = new Dictionary<string, object>();
                foreach (var attribute in attributes)
                {
                    // Values are compared as text, so a stored numeric of any type whose text is
                    // "1" matches the sbyte step value 1.
                    if (existingAttributes[attribute.Key].ToString() == attribute.Value.ToString())
                    {
                        LogIfVerbose($"Attribute {attribute.Key} is up to date for PI point {name}, skipping");
                        continue;
                    }

                    // With approval, each differing attribute is set now and all of them are
                    // persisted together by SaveAttributes below; every difference is collected in
                    // attributesToSave either way.
                    if (serverConfig.Export.IsUpdateApproved(name))
                    {
                        LogIfVerbose(
                            $"Update is approved for PI point {name}, setting Attribute {attribute.Key} to {attribute.Value}");
                        piPoint.SetAttribute(attribute.Key, attribute.Value);
                        LogIfVerbose($"Attribute {attribute.Key} set successfully for PI point {name}");
                    }

                    attributesToSave[attribute.Key] = attribute.Value;
                }

                if (attributesToSave.Count > 0)
                {
                    if (serverConfig.Export.IsUpdateApproved(name))
                    {
                        LogIfVerbose($"Update is approved for PI point {name}, saving Attributes");
                        piPoint.SaveAttributes(attributesToSave.Keys.ToArray());
                        LogIfVerbose($"Attributes saved for PI point {name}");
                        NotifyAddedOrChanged();
                    }
                    else
                    {
                        // Unapproved differences go to config for review, and the pending entry is
                        // kept.
                        LogIfVerbose($"Update not approved for PI point {name}, adding changes to config file");
                        serverConfig.Export.AddNewOrChangedToConfig(name, attributesToSave);
                        shouldDeleteNewOrChanged = false;
                    }
                }
            }
            catch (PIException piEx)
            {
                throw new ApplicationException($"Could not set attributes on PI Signal '{name}': {piEx.Message}");
            }
            catch (Exception ex)
            {
                throw new Exception($"Could not set attributes on PI Signal '{name}'", ex);
            }

            if (shouldDeleteNewOrChanged)
            {
                LogIfVerbose(
                    $"Removing new or changed attributes from connection config for PI point {name} because they've been updated");
                serverConfig.Export.RemoveNewOrChangedFromConfig(name);
            }

            // Check point source expression
            var pointSource = piPoint.GetAttribute("pointsource").ToString();
            // Even a found and reconciled point is refused unless its pointsource matches the
            // configured expression and its instrument tag equals the signal id, so a point whose
            // name matches but whose source or tag differs is not written to.
            var pointSourceExpression = serverConfig.Export.GetPointSourceMatchExpression();
            if (!Regex.IsMatch(pointSource, pointSourceExpression))
                throw new ApplicationException(
                    $"Not exported: PI point's \"Point Source\" attribute \"{pointSource}\" was not matched by expression `{pointSourceExpression}`. Check point name, change \"Point Source\" in PI System Management Tools, or update export configuration as necessary.");

            // Check instrumenttag
            var instrumentTag = piPoint.GetAttribute("instrumenttag").ToString();
            // Exact, case-sensitive string comparison.
            if (instrumentTag != id)
                throw new ApplicationException(
                    $"Not exported: PI Point's \"Instrument Tag\" attribute is not \"{id}\". Check point name and/or change \"Instrument Tag\" in PI System Management Tools if necessary.");

            LogIfVerbose($"PutPIPoint has found or created a PI point named {name}");
            return piPoint;
        }

        /// <summary>
        /// Point setup must succeed first; any exception from PutPIPoint stops the call before
        /// values are written.
        /// </summary>
        public void PutSamples(PutSamplesParameters parameters)
        {
            var piPoint = PutPIPoint(parameters.Name, parameters.ID, parameters.UOM, parameters.Step, parameters.Verbose);
            WriteToPIPoint(piPoint, parameters.StartTime, parameters.EndTime, parameters.Samples, parameters.Clean, parameters.Verbose);
        }

        internal static AFValue SampleToAFValue(Sample sample, IPIPoint piPoint)
        {
            // Rounded down to 100 ns DateTime ticks; a null value becomes a Bad-status value with
            // a fixed system state code rather than being dropped, so the gap is written
            // explicitly.
            var sampleTime = new AFTime(sample.Key.ToDateTimeRoundDownTo100ns());

            if (sample.Value == null)
            {
                return new AFValue(null, (AFSystemStateCode)299, sampleTime, null, AFValueStatus.Bad);
            }

            return new AFValue(sample.Value, sampleTime); // not casting back to original, string will be ok. must use 100ns res.
        }

        internal void WriteToPIPoint(IPIPoint piPoint, TimeInstant startTime, TimeInstant endTime, IEnumerable<Sample> samples, bool clean, bool verbose)
        {
            void LogIfVerbose(string message)
            {
                if (verbose)
                    log.Debug(message);
            }

            LogIfVerbose($"Writing samples for PI point {piPoint.Name}");
            // Converted eagerly so that the count check and UpdateValues use the same list.
            var piValues = samples.Select(s => PIConnection.SampleToAFValue(s, piPoint)).ToList();

            AFErrors<AFValue> errors;

            // Clear any samples within the specified timerange, even if the vector is empty
            // We must do this before call to UpdateValues, and we must only clear if the time range includes past data.
            var piServerTimestamp = TimeInstant.DateTimeToTimestamp(piPoint.Snapshot().Timestamp.UtcTime);
            log.Debug($"Snapshot timestamp is {new TimeInstant(piServerTimestamp)}");
            // Cleaning runs only when requested and the range starts before the point's snapshot
            // time; a start at 09:00 with a snapshot at 10:00 clears 09:00 through endTime, while
            // a range starting after the snapshot is written without clearing.
            if (startTime.Timestamp < piServerTimestamp && clean)
            {
                LogIfVerbose("CLEAN requested in export directive, attempting to clean existing data from PI point");

                // Checked before any deletion, so an unsupported server fails the write with no
                // data changed.
                if (!piServer.Supports("DeleteRange"))
                    throw new ArgumentException(
                        "CLEAN directive cannot be used because this PI Server does not support DeleteRange");

                // Get updated start and end time for DeleteRange
                var startDateTime = startTime.ToDateTimeRoundDownTo100ns();
                var endDateTime = endTime.ToDateTimeRoundDownTo100ns();

                try
                {
                    LogIfVerbose($"Replacing data for PI point {piPoint.Name} with an empty list in preparation for CLEAN export");
                    // Replacing the range with an empty list deletes its existing values.
                    errors = piPoint.ReplaceValues(new AFTimeRange(new AFTime(startDateTime), new AFTime(endDateTime)),
                        new List<AFValue>(), serverConfig.Export.BufferOption);
                    LogIfVerbose($"Call to ReplaceValues on PI point {piPoint.Name} succeeded");
                }
                catch (PIException pie)
                {
                    throw new ApplicationException($"Could not clear values for '{piPoint.Name}': {pie.Message}");
                }
                catch (Exception ex)
                {
                    throw new Exception($"Could not clear values for '{piPoint.Name}' via PIPoint.ReplaceValues", ex);
                }

                if (errors != null && errors.Errors != null && errors.Errors.Count > 0)
                {
                    // Uses a set, so a message repeated across many values appears once.
                    var errStr = string.Join("\n", errors.Errors.Select(e => e.Value.Message).ToHashSet());
                    throw new ApplicationException($"Error(s) while clearing values for '{piPoint.Name}':\n{errStr}");
                }
            }
            
            // Reached after the optional clean, so an empty batch with CLEAN still empties the
            // range.
            if (piValues.Count == 0)
            {
                LogIfVerbose($"No samples to write for PI point {piPoint.Name} this cycle");
                return;
            }

            try
            {
                LogIfVerbose($"Calling UpdateValues for PI point {piPoint.Name}");
                // AFUpdateOption.Replace overwrites an existing value at the same timestamp; the
                // configured buffer option decides how the write is buffered.
                errors = piPoint.UpdateValues(piValues, AFUpdateOption.Replace, serverConfig.Export.BufferOption);
            }
            catch (PIException pie)
            {
                throw new ApplicationException($"Could not write values for '{piPoint.Name}': {pie.Message}");
            }
            catch (Exception ex)
            {
                throw new Exception($"Could not write values for '{piPoint.Name}' via PIPoint.UpdateValues", ex);
            }

            // Distinct errors from all three collections are merged and raised as one
            // ApplicationException; values that were written are not rolled back by this method.
            if (errors != null && errors.HasErrors)
            {
                LogIfVerbose($"Errors encountered while calling UpdateValues for PI point {piPoint.Name}: {errors}");
                var distinctErrors = new HashSet<string>();

                if (errors.Errors != null)
                {
                    distinctErrors.UnionWith(errors.Errors.Select(e => e.Value.ToString()));
                }

                if (errors.PIServerErrors != null)
                {
                    distinctErrors.UnionWith(errors.PIServerErrors.Select(e => e.Value.ToString()));
                }

                if (errors.PISystemErrors != null)
                {
                    distinctErrors.UnionWith(errors.PISystemErrors.Select(e => e.Value.ToString()));
                }

                var aggErrSummary = string.Join("\n", distinctErrors);
                throw new ApplicationException(
                    $"Error(s) while writing values for '{piPoint.Name}':\n{aggErrSummary}");
            }
            
            LogIfVerbose($"Completed putting {piValues.Count} samples for PI point {piPoint.Name}");
        }

        /// <summary>
        /// Ignores the signal name, so any signal may be written up to the PI server's current
        /// time.
        /// </summary>
        public TimeInstant GetLatestAllowedWriteTime(string signalName)
        {
            return new TimeInstant((DateTime)piServer.ServerTime);
        }

        /// <summary>
        /// May be called from any thread; each call moves the timestamp forward, so the loop waits
        /// for five quiet seconds after the last notification.
        /// </summary>
        public void NotifyAddedOrChanged()
        {
            notifyAddedOrChangedTime = DateTime.UtcNow;
            notifyAddedOrChangedTrigger.Set();
        }

        private void NotifyAddedOrChangedLoop()
        {
            // Acts only when the trigger is set, indexing is idle and more than five seconds have
            // passed since the last notification; notifications at t=0 and t=3 lead to a save and
            // incremental index shortly after t=8 if indexing is idle then. The trigger is reset
            // only when acting, so a pending notification is retried on later passes rather than
            // lost.
            while (connectionService.ConnectionState != ConnectionState.Disabled)
            {
                if (notifyAddedOrChangedTrigger.WaitOne(100) && connectionService.IndexingState.IsIdle() &&
                    DateTime.UtcNow - notifyAddedOrChangedTime > TimeSpan.FromSeconds(5))
                {
                    notifyAddedOrChangedTrigger.Reset();
                    SaveConfig();
                    Configuration.Indexing.RequestNow(SyncMode.Incremental);
                }
            }
        }
    }
}
