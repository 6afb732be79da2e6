using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Minimatch;
using Opc;
using Opc.Hda;
using log4net;
using Telneria.Link.Connector.HDA.Config;
using Telneria.Link.Connector.HDA.Wrapper;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Attribute = Opc.Hda.Attribute;
using Item = Opc.Hda.Item;
using Server = Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda.Server;
using Trend = Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda.Trend;
using ItemValueCollection = Opc.Hda.ItemValueCollection;

namespace Telneria.Link.Connector.HDA
{
    /// <summary>
    /// Implements isolated functionality of the HDA Connector such as connections and retrieving data
    /// </summary>
    public class HDAConnection : ISignalPullDatasourceConnection, IIndexingDatasourceConnection
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Distinguishes signals that came from this connector type
        /// </summary>
        public const string HDADatasourceClass = "OPC-HDA";

        // OPC-HDA attribute IDs
        private const int DataTypeAttributeId = 1;
        private const int DescriptionAttributeId = 2;
        private const int EngineeringUnitsAttributeId = 3;
        private const int SteppedAttributeId = 4;
        private const int ItemIdAttributeId = 13;

        // DeltaV specific attribute IDs
        private const int DeltaVDescriptionAttributeId = -2147483646;
        private const int DeltaVValueUnitsAttributeId = -2147483645;

        private const int MaxAdditionalPropertyValueStringLength = 1024;

        private readonly Func<Server> serverFactory;
        private Server hdaServer;

        /// <summary>
        /// Exception thrown when the index must restart due to large number of assets encountered. This exception
        /// occurs more quickly than setting indexTreeWhenExceedsItems to zero, because calculating whether elements
        /// are trees or items right away would be slow as 'browserElement.IsItem' can be a slow network call.
        /// </summary>
        public class RelationshipsRequiredException : Exception
        {
            /// <summary>
            /// Exception thrown when the exception must restart due to large number of assets encountered
            /// </summary>
            public RelationshipsRequiredException()
            {
            }
        }

        /// <summary>
        /// A structure that allows returning a browse element and its parent in an iterator
        /// </summary>
        public class ElementPair
        {
            /// <summary>
            /// Browse element
            /// </summary>
            public BrowseElement Element;
            
            /// <summary>
            /// Parent of browse element
            /// </summary>
            public BrowseElement Parent;
        
            /// <summary>
            /// Structure to hold the element and parent of the browse element
            /// </summary>
            public ElementPair(BrowseElement element, BrowseElement parent)
            {
                Element = element;
                Parent = parent;
            }
        }

        private readonly HDAServerConfigV3 serverConfig;
        private int itemsFilteredOut;
        
        // Cached attributes for this server
        private Attribute[] attributes;
        private int[] attributeIDs;

        // Previous server status
        private volatile ServerStatus lastServerStatus;
        
        /// <summary>
        /// Index and GetSamples take the read lock; the recycle in Monitor needs the write lock. A
        /// read lock taken here is not re-entrant.
        /// </summary>
        private readonly ReaderWriterLockSlim readWriteLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Allows the datasource connection to log to the agent's main log file
        /// </summary>
        public ILog Log
        {
            get { return log; }
        }
        
        /// <summary>
        /// Returns the DatasourceClass for signals associated with this datasource connection which must be
        /// unique across all connections that share the same DatasourceId.
        /// </summary>
        public string DatasourceClass
        {
            get { return HDADatasourceClass; }
        }

        /// <summary>
        /// Returns the name of the datasource that is displayed in the UI. This should be the same for all
        /// connections with the same DatasourceId, though our UI does nothing to check or enforce this.
        /// </summary>
        public string DatasourceName => serverConfig.Name;

        /// <summary>
        /// Returns the unique identifier of the datasource. This is used to lump collections of connections
        /// together.  In other words, when there is a failure, the datasource name gets associated with that failure,
        /// so Telneria can tell the user that "all connections in X datasource are having trouble", as opposed to just
        /// an individual connection within the datasource.
        /// </summary>
        public string DatasourceId => serverConfig.Id;

        private HashSet<Quality> historianQualityFilter = new HashSet<Quality>();

        private readonly int[] coreAttributes =
        {
            ItemIdAttributeId,
            DescriptionAttributeId,
            DataTypeAttributeId,
            EngineeringUnitsAttributeId,
            SteppedAttributeId
        };

        /// <summary>
        /// Simple scheduling constraint that says we can submit another request to the remote system
        /// when the number of pending requests is less than the hint.  This constraint works hand-in-hand
        /// with the MaxConcurrentRequests setting.
        /// </summary>
        public int? MaxConcurrentRequests
        {
            get { return serverConfig.MaxConcurrentRequests; }
        }

        /// <summary>
        /// Simple scheduling constraint that says that we can submit another getSignalSamples request to the remote system
        /// when the number of pending getSignalSamples requests is less than the hint.  This constraint works hand-in-hand
        /// with the MaxResultsPerRequest setting.
        /// </summary>
        public int? MaxResultsPerRequest
        {
            get { return serverConfig.MaxResultsPerRequest; }
        }

        // Measures the time since the last connection, so that the connection can be recycled
        private readonly Stopwatch recycleConnectionStopwatch = new Stopwatch();
        
        // Will allow us to talk to Telneria Server
        private IDatasourceConnectionServiceV2 connectionService;

        private HDAConnector connector;
        private BatchSizeHelper opcBatchSizeHelper;

        // Maximum number of values the server returns per request
        private int? maxReturnValues;

        /// <summary>
        /// Represents the configuration of the datasource connection to be displayed in the UI. The Connect()
        /// method receives this same structure, so any information the connection needs to connect should be
        /// in this structure.
        /// </summary>
        public IndexingDatasourceConnectionConfig Configuration { get { return serverConfig; } }

        /// <summary>
        /// Returns a view into the agent's base functionality that gives you access to Agent Service API.
        /// </summary>
        public IAgentService AgentService { get { return connectionService.AgentService; } }


        /// <summary>
        /// Creates a new instance of HDAConnection. Note that the connectionService is needed for accessing
        /// the AgentService as well as the ability to set the connectionState and connectionStatusMessage.
        /// </summary>
        public HDAConnection(HDAConnector connector, HDAServerConfigV3 serverConfig,
            Func<Server> serverFactory = null)
        {
            this.serverFactory = serverFactory;
            this.serverConfig = serverConfig;
            this.connector = connector;
        }

        /// <summary>
        /// Called by Telneria once to initialize the connection with a connection service
        /// </summary>
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            opcBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            if (serverConfig.Enabled)
            {
                populateHistorianQualityFilter();
                this.connectionService.Enable();
            }
        }

        /// <summary>
        /// Called by Telneria once to destroy the connection with a connection service. The connection service is
        /// no longer valid after this call is made.
        /// </summary>
        public void Destroy()
        {
            hdaServer?.Dispose();
        }

        /// <summary>
        /// Called if the connection needs to save its configuration
        /// </summary>
        public void SaveConfig()
        {
            connector.SaveConfig();
        }

        void instrument()
        {
            log.InfoFormat("Instrumentation requested for server {0}", serverConfig.Name);
            var serverInstance = Instrument.InstrumentServer(hdaServer, serverConfig.Instrumentation);
            string vendorFilename = serverConfig.Name;
            // Characters that are not allowed in file names are replaced with '_'. For example,
            // "A/B" is written as "A_B.xml" under the data folder's log directory.
            foreach (var invalidPathChar in Path.GetInvalidFileNameChars())
                vendorFilename = vendorFilename.Replace(invalidPathChar, '_');
            vendorFilename = vendorFilename + ".xml";

            var filePath = Path.Combine(AgentService.DataFolder, "log", vendorFilename);
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            log.InfoFormat("Writing instrumentation file to {0}", filePath);
            Instrument.WriteToXmlFile(serverInstance, filePath);
        }

        /// <summary>
        /// Connects to the HDA datasource.
        /// </summary>
        public void Connect()
        {
            // The server is chosen in this order: an injected factory first (when present), then a
            // simulation file, then a real OPC COM server.
            if (serverFactory != null)
                hdaServer = serverFactory();
            else if (serverConfig.SimulationFile != null)
            {
                log.InfoFormat("Using simulation file \"{0}\" for \"{1}\"", serverConfig.SimulationFile, serverConfig.Name);
                hdaServer = new Wrapper.Sim.Hda.Server(serverConfig.SimulationFile);
            }
            else
                hdaServer = new Wrapper.Real.Hda.Server(new OpcCom.Factory(), new Opc.URL(serverConfig.URL), serverConfig.MaxConcurrentRequests ?? int.MaxValue);

            if (serverConfig.OpcApiCallTimeout != null)
            {
                hdaServer.OpcApiCallTimeout = serverConfig.GetOpcApiCallTimeoutAsTimeSpan();
            }

            if (serverConfig.Instrumentation.Enabled) instrument();

            // If username and password are specified we can use them.
            System.Net.NetworkCredential networkCredential = null;
            if (serverConfig.Username != null && serverConfig.Password != null)
            {
                networkCredential = new System.Net.NetworkCredential(serverConfig.Username, serverConfig.ResolvePassword());
            }

            // Log the connection attempt
            if (networkCredential != null)
                string.Format(HDAConnectorStrings.ConnectingWithSpecificCredentials, serverConfig.URL, serverConfig.Username);
            else
                string.Format(HDAConnectorStrings.ConnectingWithDefaultCredentials, serverConfig.URL);

            // A recycle reconnects while the state is still Connected. Skipping the Connecting
            // state in that case keeps a planned recycle from showing up as a state change.
            if (this.connectionService.ConnectionState != ConnectionState.Connected
                || serverConfig.RecycleConnectionEvery == null)
            {
                connectionService.ConnectionState = ConnectionState.Connecting;
            }

            try
            {
                log.InfoFormat("Attempting connection to {0}", hdaServer.Url);

                if (networkCredential != null)
                {
                    // Attempt the connection
                    var connectData = new ConnectData(networkCredential);
                    hdaServer.Connect(connectData);
                }
                else
                {
                    // Attempt the connection
                    hdaServer.Connect();
                }

                // Now that we are connected, try to get the status for reporting later
                fetchServerStatus();

                // Mark the server as connected
                connectionService.ConnectionState = ConnectionState.Connected;

                // Log the vendor info
                log.InfoFormat("Vendor Info: {0}", lastServerStatus.VendorInfo);
                log.InfoFormat("Product Version: {0}", lastServerStatus.ProductVersion);
                
                // Restart the reconnection stopwatch
                recycleConnectionStopwatch.Restart();
            }
            catch (Exception e)
            {
                // Catch exceptions from connect, log and disconnect
                log.Error("Unable to connect to HDA server: " + serverConfig.Name, e);
                // After a failure the server object is disposed and set to null. isConnected then
                // reports false until a later Connect succeeds.
                Disconnect();

                // Also indicate via the UI that the connection status is in a failed state
                connectionService.ConnectionStatusMessage = "Unable to connect to HDA server: " + serverConfig.Name + " - " + ExceptionHelper.ToExceptionMessage(e);
                connectionService.ConnectionState = ConnectionState.ConnectionFailed;
            }
        }
        
        /// <summary>
        /// Disconnects from the HDA datasource.
        /// </summary>
        public void Disconnect()
        {
            if (hdaServer != null)
            {
                try
                {
                    // Disconnect errors are ignored so that Dispose and the null reset always run.
                    hdaServer.Disconnect();
                }
                catch { }
                hdaServer.Dispose();
                hdaServer = null;
            }
        }

        // This method will retry the action the specified number of times, with a short delay
        // between each retry.
        private void executeWithRetry(Action action)
        {
            var retryAttempts = 0;
            for (; ; )
            {
                try
                {
                    action();
                    break;
                }
                catch (System.Threading.ThreadInterruptedException ie) // propagate thread interruption
                {
                    // An interrupted thread is turned into a cancellation, so neither case is
                    // retried or swallowed.
                    throw new System.OperationCanceledException("Thread interrupted", ie);
                }
                catch (OperationCanceledException) // propagate operation cancellation
                {
                    throw;
                }
                catch (Exception ex)
                {
                    retryAttempts++;
                    // The first call plus RetryAttemptsOnError retries are made. With a setting of
                    // 2, the third failure is rethrown.
                    if (retryAttempts > serverConfig.RetryAttemptsOnError)
                    {
                        throw;
                    }
                    log.ErrorFormat("Error encountered (attempt #{0}), retrying after {1} delay\n{2}", retryAttempts,
                        serverConfig.RetryDelayOnError, ex);
                    // The delay is parsed on every retry, so an unparsable RetryDelayOnError
                    // setting fails here, on the first error.
                    System.Threading.Thread.Sleep(TimeInterval.ParseFriendlyDuration(serverConfig.RetryDelayOnError));
                }
            }
        }

        /// <summary>
        /// Returns a string representation of the specified item identifier. This is actually the id of the
        /// Signal in Telneria.
        /// </summary>
        /// <param name="itemIdentifier">Item identifier passed from Telneria Server</param>
        /// <returns>Name of signal</returns>
        public static string EncodeItemIdentifier(ItemIdentifier itemIdentifier)
        {
            if (itemIdentifier.ItemPath == null)
                return itemIdentifier.ItemName;
            // The path is wrapped in "{<" and ">}" so that DecodeItemIdentifier can split it back
            // out. For example, path P and name N encode to "{<P>}N".
            return "{<" + itemIdentifier.ItemPath + ">}" + itemIdentifier.ItemName;
        }

        /// <summary>
        /// Converts data from the storage format into an item identifier. This is used when calling
        /// methods on the underlying HDA datasource.
        /// </summary>
        /// <param name="str">Name of signal</param>
        /// <returns>Item identifier from the input name</returns>
        public static ItemIdentifier DecodeItemIdentifier(string str)
        {
            // The lazy group stops at the first ">}", so a path that contains ">}" will not
            // round-trip. A string with no prefix becomes a name with no path.
            var regex = new Regex(@"^(\{\<(.+?)\>\})?(.+)$");
            var match = regex.Match(str);
            ItemIdentifier opcId;
            if (match.Groups[2].Success)
                opcId = new ItemIdentifier(match.Groups[2].Value, match.Groups[3].Value);
            else
                opcId = new ItemIdentifier(match.Groups[3].Value);
            return opcId;
        }
        
        /// <summary>
        /// Index the HDA tags based on the connection settings, taking any change point detection settings that are indicated.
        /// </summary>
        public void Index(SyncMode syncMode)
        {
            readWriteLock.EnterReadLock();
            try
            {
                indexInternal(syncMode);
            }
            finally
            {
                readWriteLock.ExitReadLock();
            }
        }

        void indexInternal(SyncMode syncMode)
        {
            // Cache attributes
            log.InfoFormat("Starting index");

            // The attributes are reloaded for every index, which also undoes any removals that
            // removeInvalidAttributes made during an earlier run.
            attributes = hdaServer.GetAttributes();
            attributeIDs = attributes.Select(a => a.ID).ToArray();

            log.Info($"Received request to index with syncMode={syncMode}; will send all HDA tags");

            IBrowser browser = null;
            bool sentRootAsset = false;
            Func<BrowseElement, bool> hasName = element => !string.IsNullOrWhiteSpace(element.ItemName);

            // If we encounter a case where we have nested assets and items, we have no choice but to index again
            // if BuildTree is turned on. If the inner call discovers an asset excpetion, it will restart, but
            // we will reuse our native connection here, even across the second iteration of this loop.
            while (true)
            {
                // This is reset on each pass, so the restart check counts only elements sent in
                // the current pass.
                int totalElements = 0;

                try
                {
                    foreach (var elementPair in elementIterator(out browser))
                    {
                        if (!hasName(elementPair.Element))
                        {
                            // The HDA connection parameter BuildTree needs to be disabled if we can run into an element without a name.
                            log.Warn("Cannot index or browse element " + elementPair.Element.Name + " with no ItemName, skipping");
                            continue;
                        }

                        // isAsset can read IsItem, which the exception summary above describes as
                        // possibly a slow network call. That is why it runs only when BuildTree is
                        // on.
                        if (serverConfig.BuildTree && isAsset(elementPair.Element))
                        {
                            // The root asset is sent once per index run. The flag survives the
                            // restart, so the second pass does not throw again.
                            if (!sentRootAsset)
                            {
                                sentRootAsset = true;
                                // ReSharper disable once AccessToDisposedClosure
                                connectionService.PutRootAsset(getRootAssetInput());

                                // We are in the middle of an index (which could be a big one). Now that we found our first asset, however,
                                // we aren't going to continue, even if this serverConfig.HaveRelationships was false above. But we may have already
                                // sent some signals, so we need to start over. The throw will jump us out of this loop.
                                if (totalElements > 0)
                                    throw new RelationshipsRequiredException();
                            }

                            // ReSharper disable once AccessToDisposedClosure
                            connectionService.PutAsset(assetFromElement(elementPair));
                        }
                        else
                        {
                            SignalWithIdInputV1 signalInput = signalFromElement(elementPair);
                            if (signalInput == null)
                                continue;
                            
                            // ReSharper disable once AccessToDisposedClosure
                            connectionService.PutSignal(signalInput);
                        }

                        // A relationship is sent only when the parent was itself sent, since
                        // unnamed parents are skipped above. A null parent means a top-level
                        // element, which is hung from the root asset.
                        bool parentHasName = elementPair.Parent == null || hasName(elementPair.Parent);
                        if (serverConfig.BuildTree && sentRootAsset && parentHasName)
                        {
                            // ReSharper disable once AccessToDisposedClosure
                            connectionService.PutRelationship(relationshipFromElement(elementPair));
                        }

                        totalElements++;
                    }

                    // Provide a status on the number of items that were excluded
                    if (serverConfig.Filters != null && serverConfig.Filters.Count > 0)
                    {
                        Log.DebugFormat("Filtered out {0} items while indexing due to Filters settings", itemsFilteredOut);
                    }

                    // Leaving through break still runs finally, so the browser is disposed on
                    // success. On a restart, the next pass creates a new browser.
                    break;
                }
                catch (RelationshipsRequiredException)
                {
                    Log.DebugFormat("Restarting index after {0} items because assets were found", totalElements);
                }
                finally
                {
                    // elementIterator runs lazily. The browser is assigned when the foreach
                    // starts, and it is disposed both after a finished pass and after a restart.
                    browser?.Dispose();
                }
            }

            if (!serverConfig.ArchivingEnabled)
            {
                connectionService.SkipArchiving();
            }

            log.InfoFormat("Finished index");
        }

        private static bool isAsset(BrowseElement element)
        {
            return element.HasChildren || !element.IsItem;
        }

        /// <summary>
        /// Returns the cached HDA attributes for the specified item.
        /// </summary>
        /// <param name="itemId">Item id of signal</param>
        /// <returns>Signal attribute collection</returns>
        private Opc.Hda.ItemAttributeCollection readAttributes(ItemIdentifier itemId)
        {
            using (var trend = hdaServer.CreateTrend())
            {
                trend.StartTime = new Time("NOW");
                trend.EndTime = null;
                Item hdaItem;
                try
                {
                    try
                    {
                        hdaItem = trend.AddItem(itemId);
                    }
                    catch (ResultIDException e)
                    {
                        // An invalid handle gets one retry, using an identifier refreshed by
                        // ValidateItems. Any other error goes to the outer catch, which logs and
                        // rethrows.
                        if (e.Result == ResultID.Da.E_INVALIDHANDLE)
                        {
                            // Log why we might have encountered this failure. Also log the item identifier so we have an archive in case this gets resolved.
                            log.WarnFormat("Trend.AddItem return invalid handle.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                                itemId.ClientHandle,
                                itemId.ServerHandle,
                                itemId.ItemPath,
                                itemId.ItemName);
                            log.Warn("Attempting to validate item and retry...");

                            // Validate the item to refresh directly from source
                            var validatedItems = hdaServer.ValidateItems(new ItemIdentifier[] { itemId });

                            // There should only be one entry
                            hdaItem = trend.AddItem(validatedItems[0]);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Log why we might have encountered this failure. Also log the item identifier so we have an archive in case this gets resolved.
                    log.ErrorFormat("Error adding item to trend.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                        itemId.ClientHandle,
                        itemId.ServerHandle,
                        itemId.ItemPath,
                        itemId.ItemName);
                    throw;
                }
                

                Opc.Hda.ItemAttributeCollection attributeValues = null;
                try
                {
                    try
                    {
                        // attributeIDs comes from the last index or from pruning. It can shrink
                        // during an index run, and that affects every later item.
                        attributeValues = trend.ReadAttributes(hdaItem, attributeIDs);
                    }
                    catch (ResultIDException e)
                    {
                        // Check if our failure is because the item handle is invalid
                        if (e.Result == ResultID.Da.E_INVALIDHANDLE)
                        {
                            // Log why we might have encountered this failure. Also log the item identifier so we have an archive in case this gets resolved.
                            log.WarnFormat("Trend.ReadAttributes return invalid handle.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                                hdaItem.ClientHandle,
                                hdaItem.ServerHandle,
                                hdaItem.ItemPath,
                                hdaItem.ItemName);

                            // There are two cases we will try to solve the invalid handle. First, we will try to read the value using fewer attributes for the
                            // original hdaItem. For some OPC HDA servers, this is enough.
                            try
                            {
                                log.Warn("Trying fewer attributes with original item...");
                                attributeValues = trend.ReadAttributes(hdaItem, coreAttributes);
                            }
                            catch (ResultIDException reducedAttributesCall)
                            {
                                // If the handle is still invalid, we will attempt to validate the item and
                                // use the validated attribute instead.
                                if (reducedAttributesCall.Result == ResultID.Da.E_INVALIDHANDLE)
                                {
                                    // Log why we might have encountered this failure.
                                    log.WarnFormat("Trend.ReadAttributes still returned invalid handle.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                                        hdaItem.ClientHandle,
                                        hdaItem.ServerHandle,
                                        hdaItem.ItemPath,
                                        hdaItem.ItemName);
                                    log.Warn("Attempting to validate item and retry...");

                                    // Validate the item to refresh directly from source
                                    var validatedItems = hdaServer.ValidateItems(new ItemIdentifier[] { hdaItem });

                                    try
                                    {
                                        // Read the attributes for the validated item
                                        attributeValues = trend.ReadAttributes(validatedItems[0], attributeIDs);
                                    }
                                    catch (ResultIDException validatedAttributes)
                                    {
                                        // It is plausible that validation does not work in some cases, so the last chance for retrieving
                                        // attributes is to include only the essential attributes from this code section.
                                        if (validatedAttributes.Result == ResultID.Da.E_INVALIDHANDLE)
                                        {
                                            log.WarnFormat("Fewer attributes still returned invalid handle.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                                                validatedItems[0].ClientHandle,
                                                validatedItems[0].ServerHandle,
                                                validatedItems[0].ItemPath,
                                                validatedItems[0].ItemName);
                                            log.Warn("Trying fewer attributes with validated item...");
                                            attributeValues = trend.ReadAttributes(validatedItems[0], coreAttributes);
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }

                        // A generic E_FAIL appears to occur when an OPC server hits an unrecoverable issue,
                        // so we remove the attributes that cannot be read individually and read the remaining ones
                        else if (e.Result == ResultID.E_FAIL)
                        {
                            log.Warn("Removing all invalid attributes and trying again...");
                            removeInvalidAttributes(trend, hdaItem);

                            // Invoke ReadAttributes with only valid attributes
                            attributeValues = trend.ReadAttributes(hdaItem, attributeIDs);
         
                            // If we have removed all attributes, we have to throw
                            if (attributeIDs.Length == 0)
                            {
                                log.WarnFormat("All attributes for item {0} are invalid. Item will not be indexed.", hdaItem.ItemName);
                                throw;
                            }
                        }
                        // We had some different error code that we should just throw
                        else
                        {
                            throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Log why we might have encountered this failure. Also log the item identifier so we have an archive in case this gets resolved.
                    log.ErrorFormat("Error reading attributes.\nItemIdentifier.ClientHandle: {0}\nItemIdentifier.ServerHandle: {1}\nItemIdentifier.ItemPath:     {2}\nItemIdentifier.ItemName:     {3}\n",
                        hdaItem.ClientHandle,
                        hdaItem.ServerHandle,
                        hdaItem.ItemPath,
                        hdaItem.ItemName);
                    throw;
                }

                return attributeValues;
            }
        }

        private SignalWithIdInputV1 signalFromElement(ElementPair elementPair)
        {
            // Create a signal item for Telneria
            SignalWithIdInputV1 signalInput = new SignalWithIdInputV1();

            try
            {
                signalInput.AdditionalProperties = new List<ScalarPropertyV1>();
                signalInput.Name = elementPair.Element.Name;
                signalInput.DataId = EncodeItemIdentifier(elementPair.Element);
                signalInput.DatasourceClass = DatasourceClass;
                signalInput.DatasourceId = DatasourceId;
                signalInput.InterpolationMethod = "linear";

                // We should override the default Value Unit Of Measure to "String" if the attribute doesn't exist or can't be converted
                // into a value unit of measure (the default ValueUnitOfMeasure is "BOOL").
                var valueUnitOfMeasure = "string";

                // Pre-process signal attributes to determine certain common signal properties
                if (hdaServer.Url.Path.Contains("eDNA"))
                {
                    var itemDescription = elementPair.Element.Name;
                    // eDNA doesn't respond to ReadAttributes() correctly, so we use the higher level item properties as well
                    if (itemDescription == "VT_R4" || itemDescription == "VT_R8")
                    {
                        signalInput.InterpolationMethod = "linear";
                        valueUnitOfMeasure = "double";
                    }
                    else if (itemDescription == "VT_I2" || itemDescription == "VT_I4")
                    {
                        signalInput.InterpolationMethod = "step";
                        valueUnitOfMeasure = "integer";
                    }
                    else if (itemDescription == "VT_BOOL")
                    {
                        signalInput.InterpolationMethod = "step";
                        valueUnitOfMeasure = "boolean";
                    }
                }

                foreach (AttributeValueCollection attribute in readAttributes(elementPair.Element))
                {
                    // Attributes removed by pruning are not found here and are skipped. So are
                    // attributes that returned no values.
                    var attributeObj = attributes.FirstOrDefault(a => a.ID == attribute.AttributeID);
                    if (attributeObj == null || attribute.Count <= 0)
                        continue;

                    var value = attribute[0].Value;
                    switch (attributeObj.ID)
                    {
                        // DATA_TYPE
                        // General convention for setting the ValueUnitOfMeasure for an HDA signal. This only works
                        // if the HDA server supports the datatype property!
                        case DataTypeAttributeId:
                            // VarEnum is matched here. A value that cannot be converted throws,
                            // and the whole signal is dropped by the catch below.
                            switch ((VarEnum)Opc.Convert.ChangeType(value, typeof(VarEnum)))
                            {
                                case VarEnum.VT_R4:
                                case VarEnum.VT_R8:
                                    valueUnitOfMeasure = "double";
                                    break;
                                case VarEnum.VT_I1:
                                case VarEnum.VT_I2:
                                case VarEnum.VT_I4:
                                case VarEnum.VT_I8:
                                case VarEnum.VT_UI1:
                                case VarEnum.VT_UI2:
                                case VarEnum.VT_UI4:
                                case VarEnum.VT_UI8:
                                case VarEnum.VT_CY:
                                case VarEnum.VT_INT:
                                case VarEnum.VT_UINT:
                                    valueUnitOfMeasure = "integer";
                                    break;
                                case VarEnum.VT_BOOL:
                                    valueUnitOfMeasure = "boolean";
                                    break;
                                case VarEnum.VT_BSTR:
                                    valueUnitOfMeasure = "string";
                                    break;
                                default:
                                    valueUnitOfMeasure = "string";
                                    log.WarnFormat("OPCHDA_DATA_TYPE \"{0}\" not recognized -- defaulting to string", value);
                                    break;
                            }
                            break;
                        case DescriptionAttributeId:
                            signalInput.Description = Opc.Convert.ToString(value);
                            break;
                        case SteppedAttributeId:
                            // General convention for setting the interpolation method. This only works if the HDA server supports the
                            // stepped property.
                            try
                            {
                                var stepped = (bool)Opc.Convert.ChangeType(value, typeof(bool));
                                signalInput.InterpolationMethod = stepped ? "step" : "linear";
                            }
                            catch (Exception e)
                            {
                                signalInput.InterpolationMethod = "linear";

                                log.WarnFormat("Could not parse OPCHDA_STEPPED value \"{0}\" as a boolean -- defaulting to linear\n{1}", value, e);
                            }
                            break;
                        case EngineeringUnitsAttributeId:
                            signalInput.ValueUnitOfMeasure = Opc.Convert.ToString(value);
                            break;
                        default:
                            // Here the DeltaV attribute IDs only count when the URL contains
                            // "DeltaV". Otherwise they end up as additional properties.
                            if (serverConfig.URL.Contains("DeltaV"))
                            {
                                // DeltaV has attributes that represent the description and the units of measure,
                                // which have no direct equivalent in OPC-HDA
                                if (attributeObj.ID == DeltaVDescriptionAttributeId)
                                {
                                    signalInput.Description = Opc.Convert.ToString(value);
                                    break;
                                }
                                if (attributeObj.ID == DeltaVValueUnitsAttributeId)
                                {
                                    signalInput.ValueUnitOfMeasure = Opc.Convert.ToString(value);
                                    break;
                                }
                            }

                            var valueString = Opc.Convert.ToString(value);
                            // Blank values are left out, and so are values longer than 1024
                            // characters.
                            if (!string.IsNullOrWhiteSpace(valueString) && valueString.Length <= MaxAdditionalPropertyValueStringLength)
                            {
                                // Only add properties whose value is not too long
                                var scalarProperty = new ScalarPropertyV1();
                                scalarProperty.Name = attributeObj.Name;
                                scalarProperty.Value = valueString;
                                signalInput.AdditionalProperties.Add(scalarProperty);
                            }

                            break;
                    }
                }

                // Anything that is not a double is sent as stepped, which overrides the stepped
                // attribute. A boolean is sent without a unit. A string always gets the unit
                // "string", even if engineering units were read.
                if (valueUnitOfMeasure != "double")
                {
                    // All non-numeric values are stepped conditions
                    signalInput.InterpolationMethod = "step";

                    // Unitless booleans and strings should be specified as such
                    if (valueUnitOfMeasure == "boolean")
                        signalInput.ValueUnitOfMeasure = null;
                    else if (valueUnitOfMeasure == "string")
                        signalInput.ValueUnitOfMeasure = "string";
                }
            }
            catch (Exception ex)
            {
                // Returning null makes the caller skip this element, so a single bad item does not
                // stop the index.
                log.ErrorFormat("Could not process item '{0}':\n{1}", elementPair.Element.ItemName, ex);
                return null;
            }

            return signalInput;
        }

        private PutAssetInputV1 getRootAssetInput()
        {
            return new PutAssetInputV1()
            {
                Name = serverConfig.Name, DataId = serverConfig.Id
            };
        }

        private PutAssetInputV1 assetFromElement(ElementPair elementPair)
        {
            return new PutAssetInputV1()
            {
                DataId = EncodeItemIdentifier(elementPair.Element),
                Name = elementPair.Element.Name
            };
        }

        private AssetTreeSingleInputV1 relationshipFromElement(ElementPair elementPair)
        {
            AssetTreeSingleInputV1 relationshipInput = new AssetTreeSingleInputV1();
            relationshipInput.ChildDataId = EncodeItemIdentifier(elementPair.Element);
            if (elementPair.Parent != null)
                relationshipInput.ParentDataId = EncodeItemIdentifier(elementPair.Parent);
            else
                relationshipInput.ParentDataId = getRootAssetInput().DataId;

            return relationshipInput;
        }

        private static string encodeForGlobFiltering(string name)
        {
            return name
                .Replace(@"\\", "{backslash}")
                .Replace(@"\/", "{forwardslash}");
        }

        /// <summary>
        /// Determines whether the specified name is filtered out by the filter settings.
        /// </summary>
        /// <param name="filters">List of filters to use to determine whether to send to Telneria or not</param>
        /// <param name="name">If the actual name of the asset or item expanded from asset(s)</param>
        /// <returns>Whether or not the target name is filtered out based on filter settings</returns>
        public static bool IsFilteredOut(List<Telneria.Link.Connector.HDA.Config.Filter> filters, string name)
        {
            // Matching ignores case: both the name and the glob are lowercased.
            var target = encodeForGlobFiltering(name.ToLower());

            var result = false;
            // Filters is dereferenced without a null check, so elementIterator needs a non-null
            // list. With an empty list or only disabled filters, the result is false and nothing
            // is excluded.
            for (var f = 0; f < filters.Count; f++)
            {
                var filter = filters[f];
                if (!filter.Enabled)
                    continue;

                // For the first filter, the default is the opposite of the first filter.  IOW, if the first
                // entry is an exclusion, the default is "Include", and vice-versa.
                if (f == 0)
                    result = filter.Type == Telneria.Link.Connector.HDA.Config.FilterType.Include;

                // Any matches of future filter entries should force us into the opposite state
                var matcher = new Minimatcher(encodeForGlobFiltering(filter.Glob.ToLower()));
                // When more than one filter matches, the last one wins. For example, with [Exclude
                // "*", Include "a*"], "abc" is included and "xyz" is excluded.
                if (matcher.IsMatch(target))
                    result = filter.Type == Telneria.Link.Connector.HDA.Config.FilterType.Exclude;
            }
            return result;
        }

        // Retrieve an IEnumerator that iterates over all nodes and leaves in the HDA browser, starting at the
        // root. This iterator is aware of the retry facilities and will result in an error once the maximum
        // number of retries occur.
        //
        // Note that the enumerator must also return the parent element in order to properly express the 
        // element hierarchies in Telneria. 
        private IEnumerable<ElementPair> elementIterator(out IBrowser browser)
        {
            // Resetting the count here means the log line after the loop reports only the final
            // pass, even when a restart has happened.
            itemsFilteredOut = 0;
            ResultID[] resultId;
            browser = hdaServer.CreateBrowser(null, out resultId);
            foreach (var result in resultId)
            {
                if (result.Failed())
                    log.ErrorFormat("Error creating HDA browser: Code: {0} Name: {1}", result.Code, result.Name);
            }

            // Browsing starts at the root (a null branch) with an empty glob path; child paths are
            // built from there by composeGlobPath.
            return elementIterator(null, string.Empty, browser);
        }

        private static string composeGlobPath(string globPath, string name)
        {
            // Backslash and slash inside a name are escaped, so a literal "/" in a tag name is not
            // read as a level separator. For example, name "a/b" under "x/" becomes "x/a\/b".
            return globPath + name.Replace(@"\", @"\\").Replace(@"/", @"\/");
        }


        // Gather all elements at a particular level, then iterate nested under each,
        // so we can have an element and its parent
        private IEnumerable<ElementPair> elementIterator(BrowseElement branch, string globPath, IBrowser browser)
        {
            // In OPC-HDA, branches appear to be known to morph into items if they contain no more children
            // in a subsequential browse. So we only send branches that have children to be safe.
            var assets = new List<BrowseElement>();

            // The callback for BrowseNext, which can't yield a return
            IBrowsePosition position = null;

            try
            {
                // Browse children until whe have exhausted the source
                do
                {
                    BrowseElement[] children = null;

                    try
                    {
                        executeWithRetry(() =>
                        {
                            // Figure out the amount of time we should request from the server
                            opcBatchSizeHelper.Start();

                            // The first call browses the branch. After that, BrowseNext continues
                            // from the position the server returned; a null position means the
                            // branch is exhausted.
                            if (position == null)
                            {
                                children = browser.Browse(branch, opcBatchSizeHelper.BatchSize, out position);
                            }
                            else
                            {
                                children = browser.BrowseNext(opcBatchSizeHelper.BatchSize, ref position);
                            }

                            // Feeding the returned count back lets the helper adjust the next
                            // batch size to the measured rate.
                            opcBatchSizeHelper.Stop(children?.Length ?? 0);
                        });
                    }
                    catch (System.Threading.ThreadInterruptedException)
                    {
                        throw;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        if (branch != null)
                            log.ErrorFormat("Error browsing element '{0}':\n{1}", branch.ItemName, e);
                        else
                            log.Error("Error browsing top of element tree", e);
                        // After retries run out, this branch is given up on and browsing carries
                        // on with the rest of the tree. Assets collected so far are still
                        // descended into.
                        break;
                    }

                    if (children == null)
                        break;

                    // Log the meter reading before we hit the scheduling constraint. This will preserve data for the future
                    log.DebugFormat("OPC-HDA Browsing: " + $"Path '{globPath}': {children.Length} children took {opcBatchSizeHelper.LastDuration.TotalSeconds:#.00} seconds at {opcBatchSizeHelper.LastItemsPerSecond:#.0} per second, so next batch size: {opcBatchSizeHelper.BatchSize}");


                    foreach (var child in children)
                    {
                        string targetGlobPath = composeGlobPath(globPath, child.Name);
                        if (IsFilteredOut(serverConfig.Filters, targetGlobPath))
                        {
                            // The user doesn't want this item.
                            itemsFilteredOut++;
                            continue;
                        }

                        // Build a list of elements to yield
                        yield return new ElementPair(child, branch);

                        // We can have branches that contain no children, so these are
                        // actually items. This check must occur after the above yield
                        // statement, for cases where branches morph into items in OPC files that
                        // are being updated (e.g. eDNA)
                        if (child.HasChildren)
                            assets.Add(child);
                    }
                }
                while (position != null);
            }
            finally
            {
                // If the caller stops enumerating early, for example on a restart, disposing the
                // enumerator runs this finally and releases the server-side browse position.
                position?.Dispose();
            }

            // Now we have to iterate assets in order to allow the caller to distinguish elements from their parents.
            // Because the HDA browse interface doesn't tell us how big any collection really is until we exhaust it, 
            // we don't have any chance of returning this information as a datastructure. We need to call 'yield return'
            // for each one, and that has to occur inline in C#.
            foreach (var branchAsset in assets)
            {
                // The "/" appended here separates levels for glob matching. For example, a child
                // "b" of "a" is matched as "a/b".
                var portion = elementIterator(branchAsset, composeGlobPath(globPath, branchAsset.Name) + "/", browser);
                foreach (var elementPair in portion)
                    yield return elementPair;
            }
        }

        /// <summary>
        /// Returns the signal samples. This method returns data from the HDA datasource specified
        /// in the connection.
        /// </summary>
        private IEnumerable<Sample> GetSamplesInternal(GetSamplesParameters parameters)
        {
            // Request the value of the tag
            using (var trend = hdaServer.CreateTrend())
            {
                var itemIdentifier = DecodeItemIdentifier(parameters.DataId);

                executeWithRetry(() => trend.AddItem(itemIdentifier));
                log.Trace("Request for Signal with DataId " + parameters.DataId + " retrieved OPC ItemIdentifier with ItemName=" + itemIdentifier.ItemName + 
                          ", ItemPath=" + itemIdentifier.ItemPath + ", " + 
                          $"ServerHandle={itemIdentifier.ServerHandle}, ClientHandle={itemIdentifier.ClientHandle}, " + 
                          $"Key={itemIdentifier.Key}");

                trend.IncludeBounds = true; // This gets better quality data from some systems such as Ignition
                var startDateTime = parameters.StartTime.ToDateTimeRoundDownTo100ns();
                var endDateTime = parameters.EndTime.ToDateTimeRoundUpTo100ns();

                // An empty time range is widened by one tick
                if (startDateTime == endDateTime)
                    endDateTime = endDateTime + TimeSpan.FromTicks(1);

                // For this server, bounding values are turned off and the expanded window is
                // requested instead, so data around the edges still arrives. This replaces the
                // one-tick widening above.
                if (hdaServer.Url.Path.Contains("Proficy"))
                {
                    trend.IncludeBounds = false; // this prevents Proficy from erroring when you ask a bounding value beyond the end of your data
                    startDateTime = parameters.ExpandedStartTime.ToDateTimeRoundDownTo100ns();
                    endDateTime = parameters.ExpandedEndTime.ToDateTimeRoundUpTo100ns();
                }

                trend.StartTime = new Time(startDateTime);
                trend.EndTime = new Time(endDateTime);

                {
                    // Protect against an unspecified value for the server MaxReturnValues setting
                    if (maxReturnValues == null)
                    {
                        // lastServerStatus is set by fetchServerStatus during Connect; it is read
                        // here on the first sample request only.
                        this.maxReturnValues = lastServerStatus.MaxReturnValues;
                        log.DebugFormat("MaxReturnValues for this OPC-HDA server is {0}", maxReturnValues);

                        // A server MaxReturnValues of 0 means no limit; int.MaxValue stands in so
                        // the Min below still works. The value is cached for the life of this
                        // object and is not refreshed after a reconnect.
                        if (this.maxReturnValues.Value == 0)
                        {
                            maxReturnValues = int.MaxValue;
                            log.DebugFormat("MaxReturnValues == 0 means 'as much as you want'. Using int.MaxValue ({0}) instead.", maxReturnValues);
                        }
                    }

                    // From previous testing with our favorite test server, it was determined that
                    // there is no point in specifying anything fewer than 5, where the performance
                    // doesn't get appreciably worse. We could have been more aggressive than 5, but
                    // it was determined that it isn't worth it.
                    trend.AggregateID = 0; // This must be zero (no aggregation) for ReadRaw() per OPC specification

                    // This flag is introduced in HDA 1.1 for indicating which value is the last one the calling
                    // client has successfully received
                    DateTime? lastKey = null;

                    for (;;)
                    {
                        // Note that MaxValues for trending is limited by server resources. Trending data will always cause a
                        // sorting operation for every value that you get for "MaxValues"
                        trend.MaxValues = Math.Min(parameters.SampleLimit, maxReturnValues.Value);
                        // Never ask for fewer than 5 values per call. With SampleLimit 2 and
                        // MaxReturnValues 1000, Min gives 2 and Max raises it to 5.
                        trend.MaxValues = Math.Max(trend.MaxValues, 5);      // Don't use less than 5 at a time, because the speed difference is marginal
                        if (hdaServer.Url.Path.Contains("PCS7.OPCHDAServer"))
                        {
                            // This server is given zero, which under OPC HDA asks for all values
                            // in one call; the full-batch test below is then skipped because
                            // MaxValues is zero.
                            trend.MaxValues = 0;
                        }

                        Link.SDK.Utilities.RequestCancellation.Check();
                       

                        // Note that the following function returns some useful error codes (see OPC HDA 1.20 spec, Section 6.6.3):
                        //
                        // OPC_S_MOREDATA     There is more data available. Results will be partial.
                        // OPC_S_CLAMP        Results are clamped at the start time.
                        // OPC_S_UNDERCURE    The number of intervals was too small to process.
                        //
                        ItemValueCollection[] readResults = null;
                        executeWithRetry(() => readResults = trend.ReadRaw());
                        // Only one item was added to the trend, so ReadRaw returns one collection.
                        var queryResult = readResults[0];    // The length of this array is guaranteed to exactly one, since we only pass one item


                        // Determine if there are any boundary values included
                        var boundingValueStart = false;
                        var boundingValueEnd = false;
                        if (queryResult.Count > 0)
                        {
                            // Here, we are checking the timestamps of the first and last sample, but this is not
                            // enough to determine that the boundary values were requested. It is however, the correct
                            // thing to do when "expanding the window"
                            var firstSample = queryResult[0];
                            var lastSample = queryResult[queryResult.Count - 1];

                            var firstTimestampUtc = firstSample.Timestamp.ToUniversalTime();
                            var lastTimestampUtc = lastSample.Timestamp.ToUniversalTime();
                            // Some data providers don't respond correctly to Opc.Hda.Trend.BoundingValues, so it's
                            // important to take into account the request window here, as a sanity check.
                            if (!isSampleFiltered(firstSample) && firstTimestampUtc <= startDateTime)
                                boundingValueStart = true;

                            if (!isSampleFiltered(lastSample) && lastTimestampUtc >= endDateTime)
                                boundingValueEnd = true;
                        }

                        log.DebugFormat("OPC-HDA ReadRaw between {0:o} and {1:o} ({2}) with MaxValues of {3} returned {4} samples and ResultID {5}, left-bound {6}, right-bound {7}",
                            startDateTime, endDateTime, endDateTime - startDateTime, trend.MaxValues, queryResult.Count, queryResult.ResultID,
                            boundingValueStart ? "included" : "absent", boundingValueEnd ? "included" : "absent");

                        // The Proficy server appears to have a bug where the result ID is E_INVALIDARG if you hit an empty data range
                        if (queryResult.ResultID == ResultID.E_INVALIDARG && hdaServer.Url.Path.Contains("Proficy"))
                        {
                            log.TraceFormat("Proficy E_INVALIDARG bug encountered, forcing to S_NODATA");
                            queryResult.ResultID = ResultID.Hda.S_NODATA;
                        }

                        // S_MOREDATA with an empty result would loop forever on the same start
                        // time, so it only counts when samples came back. A full batch (Count
                        // equal to MaxValues) is also treated as partial, because some servers do
                        // not report S_MOREDATA.
                        bool moreDataCurrentResult = queryResult.ResultID == ResultID.Hda.S_MOREDATA && queryResult.Count > 0;
                        if (trend.MaxValues != 0 && queryResult.Count == trend.MaxValues)
                            moreDataCurrentResult = true;

                        var resultID = queryResult.ResultID;
                        if (resultID.Failed())
                        {
                            var message = String.Format("Error reading samples from OPC-HDA: Code: {0} Name: {1}", resultID.Code, resultID.Name);
                            log.ErrorFormat(message);
                            throw new Exception(message);
                        }

                        // Iterate over the collection of item values, yielding each one to the caller
                        foreach (Opc.Hda.ItemValue itemValue in queryResult)
                        {
                            DateTime timestamp = itemValue.Timestamp.ToUniversalTime();

                            // Samples at or before the newest timestamp already yielded are
                            // skipped, so a batch that starts at the previous batch's last sample
                            // does not repeat it.
                            if (lastKey != null && timestamp.CompareTo((DateTime)lastKey) <= 0)
                                continue;

                            // Check if item should be filtered out due to Historian Quality filter
                            if (isSampleFiltered(itemValue))
                                continue;

                            var sample = new Sample();
                            sample.Key = new TimeInstant(timestamp);
                            // Treat good and uncertain qualities as valid by converting their value
                            // Set all other values to null
                            var qualityBits = itemValue.Quality.GetCode() & 0xC0;
                            if (qualityBits == 0xC0 || qualityBits == 0x40)
                            {
                                sample.Value = convertValue(itemValue);
                            }
                            else
                            {
                                sample.Value = null;
                            }

                            // A few HDA servers return data that conflicts with what they can store, and the two more common conflicts
                            // are string vs. float and numeric vs. Boolean. In these cases, just return nulls
                            if (valueUnitMismatch(sample.Value, parameters.ValueUom))
                            {
                                sample.Value = null;
                            }

                            yield return sample;

                            if (lastKey == null || ((DateTime)lastKey) < timestamp)
                                lastKey = timestamp;
                        }

                        // If there is more data, we need to change our query and iterate again
                        if (moreDataCurrentResult)
                        {
                            // Restarting at the newest timestamp of this batch means the first sample of
                            // the next batch repeats it; the lastKey check above drops that
                            // duplicate, and a filtered one is filtered again.
                            trend.StartTime = new Time(queryResult[queryResult.Count - 1].Timestamp.ToUniversalTime());
                        }
                        else
                        {
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns a sequence of samples for the indicated series. The series is uniquely identified by the DataId,
        /// which can be arbitrarily long. The time range of the result must be in the specified range. Some samples
        /// outside that range are OK, but this can be useful in determining sample density. Older versions of this
        /// interface, which returned all samples associated with a given time series name, are now obsolete.
        /// </summary>
        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            readWriteLock.EnterReadLock();
            try
            {
                // The read lock is held while the caller enumerates, so a recycle cannot drop the
                // server in the middle of a read; it is released when the enumerator is disposed.
                foreach (var sample in GetSamplesInternal(parameters))
                {
                    yield return sample;
                }
            }
            finally
            {
                readWriteLock.ExitReadLock();
            }
        }

        internal static bool valueUnitMismatch(object value, string unit)
        {
            return value is string && unit != "string";
        }

        /// <summary>
        /// This adds to a set that is never cleared, so a second call only adds more entries. An
        /// entry that cannot be parsed stops Initialize with an ArgumentException.
        /// </summary>
        internal void populateHistorianQualityFilter()
        {
            // Always exclude samples flagged as having no bound
            historianQualityFilter.Add(Quality.NoBound);

            // Add in filters that have been defined
            if (serverConfig.HistorianQualityFilter != null)
            {
                // Entries are separated by "|" and may have whitespace around them, for example
                // "NoBound | Raw". Each entry must be a Quality enum name, with matching case.
                var filters = serverConfig.HistorianQualityFilter.Split('|');
                foreach (var filter in filters)
                {
                    try
                    {
                        historianQualityFilter.Add((Quality)Enum.Parse(typeof(Quality), filter.Trim()));
                    }
                    catch (ArgumentException)
                    {
                        throw new ArgumentException("Could not parse HistorianQualityFilter entry '" + filter.Trim() + "' for connection '" + serverConfig.Name + "'");
                    }
                }
            }

            log.DebugFormat("Historian Quality Filter: {0}", serverConfig.HistorianQualityFilter);
        }
        
        private bool isSampleFiltered(Opc.Hda.ItemValue value)
        {
            return historianQualityFilter.Contains(value.HistorianQuality);
        }

        // Perform type conversion to preserve proper precision, depending on whether the
        // incoming value is floating point or integral. Integral will be treated as int64 internally.
        private static object convertValue(Opc.Hda.ItemValue value)
        {
            // A null value fails this cast with an exception, so callers depend on values with
            // good or uncertain quality not being null.
            switch (((IConvertible)value.Value).GetTypeCode())
            {
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return System.Convert.ToDouble(value.Value);
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    // Booleans are converted to integers, so that a binary state is not treated as a floating point
                    // value when "Floats" and "Integers" are collapsed into a single Datasource Class.
                    return System.Convert.ToInt64(value.Value);
                default: // Handles TypeCode.Char, TypeCode.DateTime, TypeCode.Empty, TypeCode.DBNull, TypeCode.Object, TypeCode.String
                    return System.Convert.ToString(value.Value);
            }
        }

        private void fetchServerStatus()
        {
            lastServerStatus = hdaServer.GetStatus();
        }

        // The OPC HDA specification suggests in section 5.2 "GetStatus: Check the status to see
        // if the server is in a state that can provide data." Our non-scientific experimentation shows that, indeed, the Proficy
        // server will not return results unless this server state is OPC_STATUS_RUNNING, so we are making the check.
        private bool isConnected()
        {
            try
            {
                // GetStatus is called only after the server reports it is connected. The result is
                // cached, and the MaxReturnValues value in it is used by sample reads.
                if (hdaServer == null)
                {
                    log.Info("Opc.Hda server object is null; isConnected() returning false");
                    return false;
                }

                if (!hdaServer.IsConnected)
                {
                    log.Info("Opc.Hda.Server.IsConnected returned false");
                    return false;
                }

                fetchServerStatus();

                log.TraceFormat("HDA Server Time: {0}  Server State: {1}  Status Info: '{2}'", lastServerStatus.CurrentTime.ToString("o"),
                    lastServerStatus.ServerState, lastServerStatus.StatusInfo);
                // Anything other than Running counts as disconnected. The state is shown as the
                // status message.
                if (lastServerStatus.ServerState != ServerState.Running)
                {
                    connectionService.ConnectionStatusMessage = $"Opc.Hda.ServerState is {lastServerStatus.ServerState}";
                    log.InfoFormat("Opc.Hda.ServerState is {0}", lastServerStatus.ServerState);
                    return false;
                }
                    
            }
            catch (Exception e)
            {
                connectionService.ConnectionStatusMessage = "HDA server status exception thrown - " + ExceptionHelper.ToExceptionMessage(e);
                log.Error("HDA server status exception thrown", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Iterate through all attributes and remove the attribute if the server fails to read it.
        /// </summary>
        /// <param name="trend">Current trend you are using to read attributes</param>
        /// <param name="item">The current item you are using to read attributes</param>
        private void removeInvalidAttributes(Trend trend, Opc.Hda.Item item)
        {
            var attributesToRemove = new List<int>();
            for (var i = 0; i < attributeIDs.Length; i++)
            {
                try
                {
                    trend.ReadAttributes(item, new[] { attributeIDs[i] });
                }
                catch (ResultIDException)
                {
                    // First assumes every ID in attributeIDs has a matching entry in attributes;
                    // the two arrays are kept filtered together below.
                    var name = attributes.Where(x => x.ID == attributeIDs[i]).Select(x => x.Name).First();
                    log.WarnFormat("Unable to process attribute {0} with ID {1}. Removing from list.", name, attributeIDs[i]);
                    attributesToRemove.Add(attributeIDs[i]);
                }
            }

            // Both cached arrays are filtered the same way, so the ID lookup in
            // removeInvalidAttributes keeps working.
            attributeIDs = attributeIDs.Where(x => !attributesToRemove.Contains(x)).ToArray();
            attributes = attributes.Where(x => !attributesToRemove.Contains(x.ID)).ToArray();
        }
        
        /// <summary>
        /// Recycles the connection when it is due and returns whether the server is connected and running.
        /// </summary>
        public bool Monitor()
        {
            var recycleConnectionEvery = serverConfig.GetRecycleConnectionEveryAsTimeSpan();
            // A null interval turns recycling off. The stopwatch is restarted only by a successful
            // Connect, so after a failed recycle the next Monitor call tries again straight away.
            if (recycleConnectionEvery != null && recycleConnectionStopwatch.Elapsed > recycleConnectionEvery)
            {
                // The system will occasionally perform long-running operations, during which we want to avoid the recycle.
                // Now, in this case, we will not be recycling if the lock is in use, with a "recycle" being:
                //
                //   call Disconnect(), then call Connect() in this function
                //
                // This means that there is a chance that the recycle will never occur if a download is continuously
                // running, but again, this is the main desire or requirement here.
                //
                // Note that the call to lock here is made with a timeout of zero, so it does not wait
                if (readWriteLock.TryEnterWriteLock(0))
                {
                    try
                    {
                        log.InfoFormat("Recycling connection (disconnecting and reconnecting) for server {0}...", serverConfig.Name);
                        Disconnect();
                        Connect();
                        log.InfoFormat("Done recycling connection for server {0}...", serverConfig.Name);
                    }
                    finally
                    {
                        readWriteLock.ExitWriteLock();
                    }
                }
            }

            // Status is checked on every call, whether or not a recycle ran.
            return isConnected();
        }
    }
}
