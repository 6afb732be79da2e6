/*
 * Represents one configured OPC UA server as a pull datasource. Initialize stores the host's
 * connection service and settles config defaults, Connect opens a session through the shared
 * wrapper and builds the indexer, and GetSamples pages through raw history reads. Every wrapper
 * call passes this connection's configured URL, so the one wrapper instance handed in by the
 * connector serves all of its connections. connectionService stays null until Initialize runs, so
 * Destroy, Connect, Monitor's error path and AgentService all need that call to come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Indexer;
using Telneria.Link.Connector.UA.Wrapper;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.UA
{
    public class UAConnection : ISignalPullDatasourceConnection
    {
        public const string UADatasourceClass = "OPC-UA";
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly UAConnectionConfigV1 serverConfig;
        private IDatasourceConnectionServiceV2 connectionService;
        private UAConnector connector;
        /// <summary>
        /// The connector passes this same instance to every connection it creates.
        /// </summary>
        public IUAWrapper UAClientWrapper;
        /// <summary>
        /// Null until Connect succeeds or Index runs. Connect replaces it on each successful
        /// connect, while indexInternal only creates one when none exists.
        /// </summary>
        public UAIndexer Indexer;

        public ILog Log => log;

        public IndexingDatasourceConnectionConfig Configuration => serverConfig;

        public string DatasourceClass => UADatasourceClass;

        public string DatasourceName => serverConfig.Name;

        public string DatasourceId => serverConfig.Id;

        private string serverUrl => serverConfig.URL;

        public IndexingSchedule IndexingSchedule => serverConfig.Indexing;

        public int? MaxConcurrentRequests => serverConfig.MaxConcurrentRequests;
        /// <summary>
        /// Read straight from config; the connector fills a missing MaxResultsPerRequest in its
        /// Initialize before this connection is built.
        /// </summary>
        public int? MaxResultsPerRequest => serverConfig.MaxResultsPerRequest;

        public IAgentService AgentService => connectionService.AgentService;


        public UAConnection(UAConnector connector, IUAWrapper wrapper, UAConnectionConfigV1 serverConfig)
        {
            this.serverConfig = serverConfig;
            this.connector = connector;
            UAClientWrapper = wrapper;
        }

        public void Index(SyncMode syncMode)
        {
            indexInternal(syncMode);
        }

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            if (serverConfig.Enabled)
            {
                this.connectionService.Enable();
            }

            bool hasNewSettings = false;
            // Only UaServerType.DATAPARC connections with no CreateAssetTree value get it
            // defaulted to true. An explicit false is kept, and the config is saved only when this
            // default was applied.
            if (serverConfig.ServerType == UaServerType.DATAPARC && !serverConfig.CreateAssetTree.HasValue)
            {
                serverConfig.CreateAssetTree = true;
                hasNewSettings = true;
            }

            if (hasNewSettings)
            {
                SaveConfig();
            }
        }

        public void Destroy()
        {
            // Teardown happens only while a session is open or opening; any other state is left
            // unchanged, so a second call does nothing.
            if (connectionService.ConnectionState == ConnectionState.Connected ||
                connectionService.ConnectionState == ConnectionState.Connecting)
            {
                Disconnect();

                // Reset state to disabled
                connectionService.ConnectionState = ConnectionState.Disabled;
            }
        }

        public void Connect()
        {
            // An already Connected state is left as it is while the session is created again.
            if (connectionService.ConnectionState != ConnectionState.Connected)
            {
                connectionService.ConnectionState = ConnectionState.Connecting;
            }

            try
            {
                UAClientWrapper.CreateOpcSession(serverConfig.URL, serverConfig.Username, serverConfig.ResolvePassword());
                connectionService.ConnectionState = ConnectionState.Connected;
            }
            catch
            {
                // Any failure records a status message, marks the connection Disabled, disconnects
                // this URL and rethrows, so no indexer is created.
                connectionService.ConnectionStatusMessage = $"Unable to connect to UA server '{DatasourceName}'.";
                connectionService.ConnectionState = ConnectionState.Disabled;
                log.ErrorFormat("Unable to connect to UA server '{0}'. Are the connector and historian certificates trusted by both programs?", DatasourceName);
                Disconnect();
                throw;
            }
            // The indexer is rebuilt after every successful connect, replacing any made earlier by
            // Connect or indexInternal.
            UAIndexerFactory indexerFactory = new UAIndexerFactory();
            Indexer = indexerFactory.CreateUAIndexer(connectionService,UAClientWrapper,serverConfig);
        }

        /// <summary>
        /// This is an iterator method, so nothing is read until the caller enumerates, and each
        /// later page is fetched only after the previous one is consumed. Each page is a raw read
        /// with bounds, from the last yielded timestamp to endTime.
        /// </summary>
        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            // The start is rounded down and the end rounded up, so converting to DateTime's 100 ns
            // resolution widens the interval rather than narrowing it.
            var startTime = parameters.StartTime.ToDateTimeRoundDownTo100ns();
            var endTime = parameters.EndTime.ToDateTimeRoundUpTo100ns();

            // Example: SampleLimit 1000 asks for 1002 values per page. A page returning all 1002
            // triggers another read, while one returning 1001 ends the loop.
            var expandedSampleLimit = (uint) (parameters.SampleLimit + UAConnector.ExpandSampleLimitBy);
            var details = new ReadRawModifiedDetails
            {
                IsReadModified  = false,
                ReturnBounds    = true,
                StartTime       = startTime,
                EndTime         = endTime,
                NumValuesPerNode= expandedSampleLimit,
            };

            var getHistoryRead = new HistoryReadValueId { NodeId = new NodeId(parameters.DataId) };

            var nodesToRead = new HistoryReadValueIdCollection { getHistoryRead };

            // Never reset between pages, so at most one retry is allowed across the whole
            // enumeration.
            int retryCount = 0;
            // Null on the first page. Later pages skip any value at or before this time, which
            // drops the repeated boundary sample.
            DateTime? lastYieldedTime = null;

            while(true)
            {
                HistoryData dataResults;

                try
                {
                    dataResults = UAClientWrapper.OpcHistoryRead(serverUrl, details, nodesToRead);
                }
                catch (InvalidOperationException ex)
                {
                    // This message is treated as an empty result and ends the enumeration without
                    // an error.
                    if (ex.Message.Contains("Sequence contains no elements"))
                    {
                        break;
                    }
                    throw;
                }
                catch (Exception ex)
                {
                    log.DebugFormat("Error {0}, {1}", ex.Message, ex.StackTrace);
                    // Only these two status texts are retried, and only once: the first failure
                    // logs a warning and re-reads the same page, and the second rethrows.
                    if (ex.Message.Contains("BadInternalError") ||
                        ex.Message.Contains("BadNodeIdUnknown"))
                    {
                        // OpcHistoryRead failed, throw the original exception if retries exhausted
                        if (++retryCount > 1)
                        {
                            throw;
                        }
                        log.WarnFormat("Exception from OpcHistoryRead for signal {0}. Retrying {1} of {2} times...", parameters.DataId, retryCount, 1, ex);
                        continue;
                    }
                    throw;
                }
                // A null result or a null value list ends the enumeration.
                if(dataResults?.DataValues == null)
                {
                    break;
                }

                // Reset on each page, so the bound-not-supported warning can appear once per page.
                bool badBoundWarningIssued = false;

                // Ensure that we have our elements in sorted order
                List<DataValue> sortedDataResults = dataResults.DataValues.OrderBy(x => x.SourceTimestamp).ToList();

                foreach (DataValue dataValue in sortedDataResults)
                {
                    // Drops values at or before the previous page's last yielded timestamp,
                    // including any bound the server returns at the start of the page.
                    if (lastYieldedTime.HasValue && dataValue.SourceTimestamp <= lastYieldedTime.Value)
                    {
                        continue;
                    }
                    var sample = new Sample();
                    sample.Key = new TimeInstant(dataValue.SourceTimestamp);

                    // Good values carry the raw variant value. Bad statuses other than the two
                    // bound codes still yield a sample with its timestamp and a null value.
                    if (StatusCode.IsGood(dataValue.StatusCode))
                    {
                        sample.Value = dataValue.WrappedValue.Value;
                    }
                    else
                    {
                        if (dataValue.StatusCode == StatusCodes.BadBoundNotFound)
                        {
                            // Bad_BoundNotFound is seen predominantly on the first or last sample.
                            // The value is omitted as it is not meaningful information.
                            continue;
                        }
                        else if (dataValue.StatusCode == StatusCodes.BadBoundNotSupported)
                        {
                            // Bad_BoundNotSupported is not expected to be seen in most cases, as this should only occur 
                            // on an aggregate query. Logging as a warning and ignoring.
                            if (!badBoundWarningIssued)
                            {
                                log.WarnFormat("Bound not supported warning encountered for signal with ID {0}", parameters.DataId);
                                badBoundWarningIssued = true;
                            }
                            continue;
                        } else
                        {
                            sample.Value = null;
                        }
                    }
                    yield return sample;
                    // Remembers the timestamp of the last yielded sample so the next page starts
                    // there; that sample is read again at the start of the next page and skipped.
                    startTime = dataValue.SourceTimestamp;
                }
                // If we didn't reach the last sample, we need to go another round.
                // If we did infact read the last sample then everything is fine anyway because we will
                //    not find any more data.
                if (dataResults.DataValues.Count < expandedSampleLimit)
                {
                    break;
                }
                // A full page means more data may follow. The count uses the raw page size, so
                // values skipped or dropped above still count toward it.
                details.StartTime = startTime;
                lastYieldedTime = startTime;
            }
        }

        public bool Monitor()
        {
            // returns true if we are connected and false if we are not connected 
            return isConnected();
        }
        
        /// <summary>
        /// Asks the shared wrapper to disconnect this connection's URL.
        /// </summary>
        public void Disconnect()
        {
            UAClientWrapper.Disconnect(serverUrl);
        }

        /// <summary>
        /// Persists the connector-wide config, whose connection list holds this connection's
        /// settings object.
        /// </summary>
        public void SaveConfig()
        {
            connector.SaveConfig();
        }

        private void indexInternal(SyncMode syncMode)
        {
            // Creates an indexer on demand if Connect has not already made one, then indexes with
            // it.
            log.Info($"Received request to index with syncMode={syncMode}; will send all OPC-UA tags");
            if (this.Indexer == null)
            {
                UAIndexerFactory indexerFactory = new UAIndexerFactory();
                Indexer = indexerFactory.CreateUAIndexer(connectionService, UAClientWrapper, serverConfig);
            }
            Indexer.Index(syncMode);
        }
        /// <summary>
        /// Any wrapper exception becomes a false result, with the exception text stored as the
        /// connection's status message and logged.
        /// </summary>
        private bool isConnected()
        {
            try
            {
                return UAClientWrapper.IsConnected(serverUrl);
            }
            catch (Exception ex)
            {
                connectionService.ConnectionStatusMessage = $"Error checking connectivity to UA server '{DatasourceName}' - " + ex.ToExceptionMessage();
                log.Error("Error checking connectivity: ", ex);
                return false;
            }
        }
    }
}
