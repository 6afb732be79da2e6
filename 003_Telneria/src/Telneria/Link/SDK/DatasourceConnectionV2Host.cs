/*
 * Hosts one connector-supplied datasource connection and carries its work to and from the Telneria
 * Server. A metadata sync stamps a fresh sync token and resets the batch buffers, then runs the
 * connection's Index. Each item the connection puts there is checked, transformed, stamped and
 * buffered per kind, and each buffer is sent whenever it reaches its adaptive batch size.
 * FlushRelationships empties every buffer in a fixed order before stale items are archived.
 * Incoming signal, condition, add-on calculation and auth requests are dispatched to the
 * connection according to which interfaces it implements, and the results are translated into
 * protobuf responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.telneria.link.messages.agent;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using com.telneria.link.messages.connector.auth;
using com.telneria.link.messages.connector.condition;
using com.telneria.link.messages.connector.extcalc;
using com.telneria.link.messages.connector.oauth2;
using com.telneria.link.messages.connector.signal;
using log4net;
using Newtonsoft.Json;
using RestSharp;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Inherits state, logging and lifecycle from the base class and implements the service
    /// interface that the wrapped connection calls back into. A request kind whose interface the
    /// connection does not implement fails its Preconditions check at the start of the matching
    /// request method.
    /// </summary>
    public class DatasourceConnectionV2Host : BaseDatasourceConnection<ConnectorV2Host>, IDatasourceConnectionServiceV2
    {
        /// <summary>
        /// The connector's own connection. Its runtime type decides which pull, indexing,
        /// calculation and auth paths are legal.
        /// </summary>
        private readonly IDatasourceConnectionV2 connection;
        /// <summary>
        /// Property transform specs applied to every put item and to pulled capsules. Null means no
        /// transform and no exclude-from-indexing filtering.
        /// </summary>
        private List<PropertyTransformer.Spec> transforms;
        /// <summary>
        /// Filters that MetadataSync hands unchanged to CleanUpStaleItems when it archives stale
        /// items after a full sync. They are set through the SetDatasourceItem… methods and are
        /// never reset here.
        /// </summary>
        private List<string> datasourceItemTypeCleanupFilter;
        private string datasourceItemDataIdRegexFilter;
        private string datasourceItemDataIdExcludeRegexFilter;
        private string datasourceItemNameRegexFilter;
        private string datasourceItemNameExcludeRegexFilter;

        /// <summary>
        /// Stays null until InitializeExport is called with an enabled config. Destroy only tears
        /// it down when it exists.
        /// </summary>
        private ExportOrchestrator exportOrchestrator;
        /// <summary>
        /// Samples asked of each formula page when exporting.
        /// </summary>
        private const int ExportPutSamplesPageSize = 10000;

        /// <summary>
        /// Static logger used for the batch timing statistics. The instance Log property logs under
        /// the connection's type instead.
        /// </summary>
        internal static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by the connection through SkipArchiving during Index. MetadataSync clears it before
        /// Index runs, so it covers only the current sync.
        /// </summary>
        private bool skipArchiving;

        /// <summary>
        /// One helper per item kind. Each is timed with its own Start/Stop calls, so the BatchSize
        /// of one kind follows only that kind's measurements.
        /// </summary>
        private BatchSizeHelper signalBatchSizeHelper;
        private BatchSizeHelper conditionBatchSizeHelper;
        private BatchSizeHelper scalarBatchSizeHelper;
        private BatchSizeHelper assetBatchSizeHelper;
        private BatchSizeHelper rootAssetBatchSizeHelper;
        private BatchSizeHelper relationshipBatchSizeHelper;
        private BatchSizeHelper userGroupBatchSizeHelper;
        /// <summary>
        /// Pending items keyed by DataId. A second put with the same DataId replaces the first
        /// instead of growing the batch, so each batch sends at most one entry per DataId.
        /// </summary>
        private Dictionary<string, SignalWithIdInputV1> signalBatchInput;
        private Dictionary<string, ConditionUpdateInputV1> conditionBatchInput;
        private Dictionary<string, PutScalarInputV1> scalarBatchInput;
        private Dictionary<string, PutAssetInputV1> assetBatchInput;
        private Dictionary<string, PutAssetInputV1> rootAssetBatchInput;
        /// <summary>
        /// Relationships are keyed by the child/parent pair. Repeating a pair replaces the entry,
        /// while one child with two different parents keeps two entries.
        /// </summary>
        private Dictionary<RelationshipKey, AssetTreeSingleInputV1> relationshipBatchInput;
        private Dictionary<string, UserGroupWithIdInputV1> userGroupBatchInput;
        /// <summary>
        /// Token stamped on every signal, condition, scalar, user group and asset put during a
        /// sync. It is null outside MetadataSync, so items put then carry no token.
        /// </summary>
        private string syncToken;

        /// <summary>
        /// Struct equality compares both ChildId and ParentId, which is what makes the pair usable
        /// as a dictionary key without a custom comparer.
        /// </summary>
        private struct RelationshipKey
        {
            public string ChildId { get; set; }
            public string ParentId { get; set; }
        }
        
        /// <summary>
        /// Builds empty buffers and a batch-size helper per kind, so the Put methods work even
        /// before the first MetadataSync.
        /// </summary>
        public DatasourceConnectionV2Host(IAgentService agentService, ConnectorV2Host connectorHost, IDatasourceConnectionV2 connection, DatasourceService[] services)
            : base(agentService, connectorHost, connection, services)
        {
            this.connection = connection;
            // Log (the read-only property) is named after the connection's type, so messages show
            // which connector produced them.
            Log = LogManager.GetLogger(connection.GetType());
            transforms = null;
            initSignals();
            initConditions();
            initScalars();
            initAssets();
            initRootAssets();
            initRelationships();
            initUserGroups();

            signalBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            conditionBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            scalarBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            assetBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            rootAssetBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            relationshipBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            userGroupBatchSizeHelper = AgentService.CreateBatchSizeHelper();
        }

        public override void Initialize()
        {
            connection.Initialize(this);
        }

        /// <summary>
        /// Returns false in four cases: the server is not connected yet, GetLicense throws, the
        /// feature is absent, or the feature's validity is anything but Valid. Callers can retry
        /// later, because nothing is cached.
        /// </summary>
        public bool IsLicensed(string featureName)
        {
            if (!AgentService.IsTelneriaServerConnected)
            {
                Log.Info("Waiting for Telneria Server connection to verify license");
                return false;
            }

            var systemApi = AgentService.ApiProvider.CreateSystemApi();
            LicenseStatusOutputV1 license = null;
            try
            {
                license = systemApi.GetLicense();
            }
            catch (Exception ex)
            {
                Log.Error("Failed to get license from Telneria Server due to exception:", ex);
                return false;
            }

            // Feature names must match exactly. Exists is checked first so that the Find below
            // never returns null.
            if (!license.AdditionalFeatures.Exists(x => x.Name == featureName))
            {
                log.Error("Telneria Server license does not include the feature " + featureName);
                return false;
            }

            if (license.AdditionalFeatures.Find(x => x.Name == featureName).Validity != LicensedFeatureStatusOutputV1.ValidityEnum.Valid)
            {
                Log.Error("License for feature " + featureName + " is not valid");
                return false;
            }

            Log.Info("License validated for feature " + featureName);
            return true;
        }

        /// <summary>
        /// Tears down the base, then the connection, then any export orchestrator.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            connection.Destroy();
            if (exportOrchestrator != null)
            {
                exportOrchestrator.Destroy();
            }
        }

        /// <summary>
        /// Setting Connected clears the status message to an empty string. Any other state keeps
        /// the current message, so an error text stays visible after a disconnect.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return State; }
            set
            {
                if (value == ConnectionState.Connected)
                {
                    SetState(value, "");
                }
                else
                {
                    SetState(value, ConnectionMessage);
                }
            }
        }

        /// <summary>
        /// Changes only the message. The state is passed back unchanged.
        /// </summary>
        public string ConnectionStatusMessage
        {
            get { return ConnectionMessage; }
            set { SetState(State, value); }
        }

        /// <summary>
        /// Keeps the current state and replaces the status message with the exception's text, so
        /// monitoring failures show up in the connection status.
        /// </summary>
        protected internal override void HandleConnectionMonitorException(string methodName, Exception e)
        {
            base.HandleConnectionMonitorException(methodName, e);
            SetState(State, ExceptionHelper.ToExceptionMessage(e));
        }

        public DatasourceOutputV1 Datasource { get; internal set; }

        /// <summary>
        /// Only affects the current MetadataSync, which resets the flag before calling Index.
        /// </summary>
        public void SkipArchiving()
        {
            skipArchiving = true;
        }

        public void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties)
        {
            UpdateExistingDatasource(Datasource, storedInTelneria, additionalProperties);
        }

        /// <summary>
        /// Only names present in the cached Datasource's additional properties are deleted on the
        /// server. Other names are logged and skipped, and the cached Datasource is then reloaded
        /// so it reflects the deletions.
        /// </summary>
        public void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete)
        {
            var currentAdditionalProperties = Datasource.AdditionalProperties.ToDictionary(k => k.Name, p => p);

            var itemsApi = AgentService.IndexingApiProvider.CreateItemsApi();
            foreach (var additionalPropertyToDelete in additionalPropertiesToDelete)
            {
                if (currentAdditionalProperties.ContainsKey(additionalPropertyToDelete))
                {
                    itemsApi.DeleteProperty(Datasource.Id, additionalPropertyToDelete);
                }
                else
                {
                    Log.Debug("The property " + additionalPropertyToDelete +
                              " is not one of the additionalProperties of the datasource. Skipping delete");
                }
            }

            // Refresh cached datasource
            Datasource = getDatasourceAndCreationInfo().datasource;
        }

        /// <summary>
        /// Fetches the datasource from the server and reports whether this call created it.
        /// </summary>
        private DatasourceAndCreationInfo getDatasourceAndCreationInfo()
        {
            // It's OK to create the datasource if the connection is a pull connection, which is registered
            // during startup. Otherwise, only metadata-syncing connections can create datasources and the create
            // step is delayed until metadata sync time.
            bool createIfNotFound = !IsPullDatasourceConnection();
            // Creation is allowed only when the connection is not an IPullDatasourceConnection.
            // For pull connections a missing datasource is looked up without being created.
            return GetOrCreateDatasource(createIfNotFound);
        }

        public override bool IsPullDatasourceConnection()
        {
            return (connection is IPullDatasourceConnection);
        }

        public override bool IsIndexingDatasourceConnection()
        {
            return (connection is IIndexingDatasourceConnection);
        }

        public override bool IsIndexingScheduleSupported()
        {
            // Indexing connections are schedulable unless they also implement
            // INonSchedulableIndexingConnection.
            return (connection is IIndexingDatasourceConnection and not INonSchedulableIndexingConnection);
        }

        /// <summary>
        /// Called at the start of a metadata sync to make sure that the datasource is not null.
        /// Returns true if the datasource was newly created.
        /// </summary>
        private bool ensureDatasourceExists()
        {
            // Already-loaded datasource: nothing is fetched and false is returned. Assets and
            // relationships call this so that Datasource.Id is available for their host ids.
            if (Datasource != null)
            {
                return false;
            }

            var datasourceAndCreationInfo = getDatasourceAndCreationInfo();
            Datasource = datasourceAndCreationInfo.datasource;
            return datasourceAndCreationInfo.newlyCreated;
        }

        /// <summary>
        /// Runs one indexing pass. It resets buffers and helpers, starts a sync token, lets the
        /// connection index, flushes everything and archives stale items if allowed. If Index or a
        /// flush throws, the method stops early, so SYNC_COMPLETE is not set and syncToken keeps
        /// its value.
        /// </summary>
        public override void MetadataSync(SyncMode syncMode)
        {
            // The cast throws InvalidCastException when the connection does not implement
            // IIndexingDatasourceConnection.
            var indexingDatasourceConnection = (IIndexingDatasourceConnection)connection;

            // The newlyCreated flag is captured here. The next line reloads Datasource from the
            // server even when it was already set, so the sync works with current server data.
            var newlyCreated = ensureDatasourceExists();
            Datasource = getDatasourceAndCreationInfo().datasource;
            // The same description is passed to CancelRequest here and later to CleanUpStaleItems.
            var cancelDescription = "Cleaning up datasource " + Datasource.Id;
            CancelRequest(cancelDescription);
            ItemsWithErrors = 0;
           
            // Discards anything left in the buffers from earlier puts, so each sync starts empty.
            initSignals();
            initConditions();
            initScalars();
            initAssets();
            initRootAssets();
            initRelationships();
            initUserGroups();

            // New helpers mean batch sizes are learned again from scratch for every sync.
            signalBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            conditionBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            scalarBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            assetBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            rootAssetBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            relationshipBatchSizeHelper = AgentService.CreateBatchSizeHelper();
            userGroupBatchSizeHelper = AgentService.CreateBatchSizeHelper();

            // Send a "sync begin" message to Telneria Server for use in cleanup, so that pieces of information
            // that fail to sync can be archived after the sync succeeds.
            syncToken = DateTime.Now.ToString("o");
            // The token uses the "o" round-trip date format, e.g.
            // "2024-01-02T03:04:05.1234567+00:00" in shape. The server receives it along with the
            // sync mode before any item of this sync is sent.
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            sendSyncToken(Datasource.Id, syncToken, syncMode.ToString());

            // Cleared after the token is sent and before Index, so only a SkipArchiving call made
            // during this sync's Index can prevent archiving.
            skipArchiving = false;

            // Transforms come from the connection's configuration on every sync, replacing any
            // earlier SetTransforms value.
            SetTransforms(indexingDatasourceConnection.Configuration.Transforms);

            indexingDatasourceConnection.Index(syncMode);

            // Sends all remaining buffered items of every kind, so nothing put during Index is
            // still pending when cleanup runs.
            FlushRelationships();

            // Archiving needs all three conditions. A newly created datasource has nothing stale
            // to archive, and incremental syncs did not touch every item. The else branches only
            // log which condition skipped it, checked in that order.
            if (syncMode == SyncMode.Full && !newlyCreated && !skipArchiving)
                CleanUpStaleItems(Datasource.Id, syncToken, datasourceItemTypeCleanupFilter, datasourceItemDataIdRegexFilter, datasourceItemDataIdExcludeRegexFilter, datasourceItemNameRegexFilter, datasourceItemNameExcludeRegexFilter, cancelDescription);
            else if (syncMode != SyncMode.Full)
                Log.Debug("Skipping datasource archiving because SyncMode is not FULL");
            else if (newlyCreated)
                Log.Debug("Skipping datasource archiving because datasource was newly created");
            else
                Log.Debug("Skipping datasource archiving because SkipArchiving() was called by connection");

            SetSyncStatus(SyncStatus.SYNC_COMPLETE);

            // Cleared so that puts made after the sync are not stamped with this sync's token.
            syncToken = null;
        }

        /// <summary>
        /// Property name that a transform can add to mark an item as excluded from indexing.
        /// </summary>
        private static readonly string EXCLUDE_FROM_INDEXING = "Exclude From Indexing";

        private static bool shouldExcludeFromIndexing(List<ScalarPropertyV1> properties)
        {
            var excludeProperty = excludeFromIndexingProperty(properties);
            
            // True only when the property exists and its Value is the boolean true. A string
            // "true" or a missing property does not exclude the item.
            return excludeProperty is { Value: true };
        }
        
        private static ScalarPropertyV1 excludeFromIndexingProperty(List<ScalarPropertyV1> properties)
        {
            // Null-safe: a null property list yields null. When names repeat, Find returns the
            // first match.
            return properties?.Find(p => p.Name == EXCLUDE_FROM_INDEXING);
        }

        public void SetTransforms(List<PropertyTransformer.Spec> transforms)
        {
            this.transforms = transforms;
        }

        private static void checkNameAndDataId(string name, string dataId)
        {
            Preconditions.CheckArgument(!string.IsNullOrWhiteSpace(dataId),
                "DataId cannot be null. It must be a unique identifier for the item within the data source.");
            Preconditions.CheckArgument(!string.IsNullOrWhiteSpace(name),
                "Name cannot be null. It is the text that will be used as the primary way to reference this item in Telneria.");
        }
        
        /// <summary>
        /// Returns null when a transform excludes the signal, and an empty list when the signal is
        /// only buffered. When the put triggers a flush, it returns that flush's item results.
        /// </summary>
        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition)
        {
            checkNameAndDataId(signalDefinition.Name, signalDefinition.DataId);
            // Datasource id and class are always overwritten with this connection's values,
            // whatever the caller set.
            signalDefinition.DatasourceId = DatasourceId;
            signalDefinition.DatasourceClass = DatasourceClass;
            // The exclude check exists only when transforms are set, because only a transform is
            // expected to add the marker property. Without transforms the property, if present, is
            // sent as is.
            if (transforms != null)
            {
                signalDefinition = PropertyTransformer.Transform(signalDefinition, transforms);
                if (shouldExcludeFromIndexing(signalDefinition.AdditionalProperties))
                    return null;  // No need to verify this response
                // Removes the marker so it is not stored as an ordinary property on the item.
                signalDefinition.AdditionalProperties?.Remove(excludeFromIndexingProperty(signalDefinition.AdditionalProperties));
            }

            signalDefinition.SyncToken = syncToken;
            var itemUpdates = new List<ItemUpdateOutputV1>();
            signalBatchInput[signalDefinition.DataId] = signalDefinition;
            // Example with BatchSize 3: putting A, B, then A again leaves 2 entries and no flush.
            // Putting C makes 3, which flushes all three and returns their results.
            if (signalBatchInput.Count >= signalBatchSizeHelper.BatchSize)
                itemUpdates = FlushSignals();
            return itemUpdates;
        }

        private void initSignals()
        {
            signalBatchInput = new Dictionary<string, SignalWithIdInputV1>();
        }

        /// <summary>
        /// Sends the buffered signals in one PutSignals call, records timing for batch sizing,
        /// counts item-level errors and logs throughput. The buffer is replaced in finally, so an
        /// API failure drops the pending signals and the exception reaches the caller.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushSignals()
        {
            // Set on every flush, including empty ones and flushes made outside MetadataSync.
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            var itemResults = new List<ItemUpdateOutputV1>();
            try
            {
                if (signalBatchInput.Count == 0)
                    return itemResults;

                var signalBatch = new PutSignalsInputV1
                {
                    Signals = signalBatchInput.Values.ToList()
                };

                var signalsApi = AgentService.IndexingApiProvider.CreateSignalsApi();

                // Only the API call is timed, and the helper is given the item count so it can
                // adjust BatchSize for the next batches.
                signalBatchSizeHelper.Start();
                var response = signalsApi.PutSignals(signalBatch);
                signalBatchSizeHelper.Stop(signalBatchInput.Count);

                itemResults = response.ItemUpdates;
                LogAndCountBadItems(itemResults);

                var sb = new System.Text.StringBuilder(String.Format("Sync Batch Stats (Signals): {0} items took {1:0.00} seconds", signalBatchInput.Count, signalBatchSizeHelper.LastDuration.TotalSeconds));
                var lastItemsPerSecond = signalBatchSizeHelper.LastItemsPerSecond;
                // The rate suffix is left out when the helper's rate is infinite or NaN, so the
                // log never prints such values.
                if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                    sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
                log.Debug(sb.ToString());
            }
            finally
            {
                initSignals();
            }

            return itemResults;
        }

        private void initUserGroups()
        {
            userGroupBatchInput = new Dictionary<string, UserGroupWithIdInputV1>();
        }
        
        /// <summary>
        /// Unlike signals, a caller-set DatasourceId or DatasourceClass is kept and only filled in
        /// when null. Transforms apply, but there is no exclude-from-indexing check for user
        /// groups.
        /// </summary>
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition)
        {
            checkNameAndDataId(userGroupDefinition.Name, userGroupDefinition.DataId);
            if (userGroupDefinition.DatasourceId == null)
                userGroupDefinition.DatasourceId = DatasourceId;
            if (userGroupDefinition.DatasourceClass == null)
                userGroupDefinition.DatasourceClass = DatasourceClass;
            if (transforms != null)
                userGroupDefinition = PropertyTransformer.Transform(userGroupDefinition, transforms);

            userGroupDefinition.SyncToken = syncToken;
            var itemUpdates = new List<ItemUpdateOutputV1>();
            userGroupBatchInput[userGroupDefinition.DataId] = userGroupDefinition;
            if (userGroupBatchInput.Count >= userGroupBatchSizeHelper.BatchSize)
                itemUpdates = FlushUserGroups();
            return itemUpdates;
        }        

        /// <summary>
        /// Same send, time, count and reset cycle as FlushSignals, using the user groups API and
        /// its own helper.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushUserGroups()
        {
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            var itemResults = new List<ItemUpdateOutputV1>();
            try
            {
                if (userGroupBatchInput.Count == 0)
                    return itemResults;

                var userGroupBatch = new PutUserGroupsInputV1
                {
                    UserGroups = userGroupBatchInput.Values.ToList()
                };
                var userGroupsApi = AgentService.IndexingApiProvider.CreateUserGroupsApi();
                userGroupBatchSizeHelper.Start();
                var response = userGroupsApi.PutUserGroups(userGroupBatch);
                userGroupBatchSizeHelper.Stop(userGroupBatchInput.Count);

                itemResults = response.ItemUpdates;
                LogAndCountBadItems(itemResults);

                var sb = new System.Text.StringBuilder(
                    String.Format("Sync Batch Stats (User Groups): {0} items took {1:0.00} seconds",
                        userGroupBatchInput.Count, userGroupBatchSizeHelper.LastDuration.TotalSeconds));
                var lastItemsPerSecond = userGroupBatchSizeHelper.LastItemsPerSecond;
                if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                    sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
                log.Debug(sb.ToString());
            }
            finally
            {
                initUserGroups();
            }

            return itemResults;
        }

        /// <summary>
        /// Same rules as PutSignal, with the exclude marker read from and removed from Properties
        /// instead of AdditionalProperties.
        /// </summary>
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition)
        {
            checkNameAndDataId(conditionDefinition.Name, conditionDefinition.DataId);

            var itemUpdates = new List<ItemUpdateOutputV1>();
            conditionDefinition.DatasourceId = DatasourceId;
            conditionDefinition.DatasourceClass = DatasourceClass;
            if (transforms != null)
            {
                conditionDefinition = PropertyTransformer.Transform(conditionDefinition, transforms);
                if (shouldExcludeFromIndexing(conditionDefinition.Properties))
                    return null;  // No need to verify this response
                conditionDefinition.Properties?.Remove(excludeFromIndexingProperty(conditionDefinition.Properties));
            }

            conditionDefinition.SyncToken = syncToken;
            conditionBatchInput[conditionDefinition.DataId] = conditionDefinition;
            if (conditionBatchInput.Count >= conditionBatchSizeHelper.BatchSize)
                itemUpdates = FlushConditions();
            return itemUpdates;
        }

        private void initConditions()
        {
            conditionBatchInput = new Dictionary<string, ConditionUpdateInputV1>();
        }

        /// <summary>
        /// Sends the buffered conditions in one PutConditions call. The buffer is reset in finally
        /// whether the call succeeds or throws.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushConditions()
        {
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            var itemResults = new List<ItemUpdateOutputV1>();
            try
            {
                if (conditionBatchInput.Count == 0)
                    return itemResults;

                var conditionBatch = new ConditionBatchInputV1();
                conditionBatch.Conditions = new List<ConditionUpdateInputV1>(conditionBatchInput.Values);
                var conditionsApi = AgentService.IndexingApiProvider.CreateConditionsApi();

                conditionBatchSizeHelper.Start();
                var response = conditionsApi.PutConditions(conditionBatch);
                conditionBatchSizeHelper.Stop(conditionBatchInput.Count);

                itemResults = response.ItemUpdates;
                LogAndCountBadItems(itemResults);

                var sb = new System.Text.StringBuilder(String.Format("Sync Batch Stats (Conditions): {0} items took {1:0.00} seconds", conditionBatchInput.Count, conditionBatchSizeHelper.LastDuration.TotalSeconds));
                var lastItemsPerSecond = conditionBatchSizeHelper.LastItemsPerSecond;
                if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                    sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
                log.Debug(sb.ToString());
            }
            finally
            {
                initConditions();
            }

            return itemResults;
        }

        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition)
        {
            return putScalarInternal(scalarDefinition);
        }

        /// <summary>
        /// Copies the schema properties of the old input type into a PutScalarInputV1, then follows
        /// the same path as the current overload.
        /// </summary>
        [Obsolete("PutScalar(ScalarInputV1) is obsolete. Use PutScalar(PutScalarInputV1).")]
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition)
        {
            var putScalarInputV1 = new PutScalarInputV1();
            ApiModelHelper.copySchemaProperties(scalarDefinition, ref putScalarInputV1);
            return putScalarInternal(putScalarInputV1);
        }

        /// <summary>
        /// A blank formula is filled in before transforms run. The item is then stamped, buffered
        /// by DataId and flushed at the batch size, like signals.
        /// </summary>
        private List<ItemUpdateOutputV1> putScalarInternal(PutScalarInputV1 scalarDefinition)
        {
            checkNameAndDataId(scalarDefinition.Name, scalarDefinition.DataId);

            if (string.IsNullOrWhiteSpace(scalarDefinition.Formula))
            {
                // A missing unit counts as "string", and the comparison ignores case. A unit
                // "STRING" or null gives a quoted formula; a unit "m" gives Scalar.Invalid.
                var isString = (scalarDefinition.UnitOfMeasure?.ToLower() ?? "string") == "string";
                // For string scalars the blank formula is wrapped in quotes. A null formula
                // becomes a pair of quote characters, and a formula of two spaces becomes those
                // spaces in quotes.
                scalarDefinition.Formula = isString ? $"\"{scalarDefinition.Formula}\"" : $"Scalar.Invalid";
            }
            
            var itemUpdates = new List<ItemUpdateOutputV1>();

            scalarDefinition.DatasourceId = DatasourceId;
            scalarDefinition.DatasourceClass = DatasourceClass;
            if (transforms != null)
            {
                scalarDefinition = PropertyTransformer.Transform(scalarDefinition, transforms);
                if (shouldExcludeFromIndexing(scalarDefinition.Properties))
                    return null;  // No need to verify this response
                scalarDefinition.Properties?.Remove(excludeFromIndexingProperty(scalarDefinition.Properties));
            }

            scalarDefinition.SyncToken = syncToken;
            scalarBatchInput[scalarDefinition.DataId] = scalarDefinition;
            if (scalarBatchInput.Count >= scalarBatchSizeHelper.BatchSize)
                itemUpdates = FlushScalars();
            return itemUpdates;
        }

        private void initScalars()
        {
            scalarBatchInput = new Dictionary<string, PutScalarInputV1>();
        }

        /// <summary>
        /// Besides the scalars, the batch itself carries this connection's datasource id and class.
        /// Otherwise it follows the same cycle as FlushSignals.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushScalars()
        {
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            var itemResults = new List<ItemUpdateOutputV1>();
            try
            {
                if (scalarBatchInput.Count == 0)
                    return itemResults;

                var scalarBatch = new PutScalarsInputV1();
                scalarBatch.Scalars = new List<PutScalarInputV1>(scalarBatchInput.Values);
                scalarBatch.DatasourceClass = DatasourceClass;
                scalarBatch.DatasourceId = DatasourceId;
                var scalarsApi = AgentService.IndexingApiProvider.CreateScalarsApi();

                scalarBatchSizeHelper.Start();
                var response = scalarsApi.PutScalars(scalarBatch);
                scalarBatchSizeHelper.Stop(scalarBatchInput.Count);

                itemResults = response.ItemUpdates;
                LogAndCountBadItems(itemResults);

                var sb = new System.Text.StringBuilder(String.Format("Sync Batch Stats (Scalars): {0} items took {1:0.00} seconds", scalarBatchInput.Count, scalarBatchSizeHelper.LastDuration.TotalSeconds));
                var lastItemsPerSecond = scalarBatchSizeHelper.LastItemsPerSecond;
                if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                    sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
                log.Debug(sb.ToString());
            }
            finally
            {
                initScalars();
            }

            return itemResults;
        }

        private void initAssets()
        {
            assetBatchInput = new Dictionary<string, PutAssetInputV1>();
        }

        private void initRootAssets()
        {
            rootAssetBatchInput = new Dictionary<string, PutAssetInputV1>();
        }

        /// <summary>
        /// Regular and root assets share one put path but use separate buffers, helpers and flush
        /// functions.
        /// </summary>
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition)
        {
            return PutAssetInternal(assetDefinition, syncToken, assetBatchInput, assetBatchSizeHelper, () => FlushAssets());
        }

        [Obsolete("PutAsset(AssetInputV1) is obsolete. Use PutAsset(PutAssetInputV1).")]
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition)
        {
            var putAssetInputV1 = new PutAssetInputV1();
            ApiModelHelper.copySchemaProperties(assetDefinition, ref putAssetInputV1);
            return PutAssetInternal(putAssetInputV1, syncToken, assetBatchInput, assetBatchSizeHelper, () => FlushAssets());
        }
        
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition)
        {
            return PutAssetInternal(assetDefinition, syncToken, rootAssetBatchInput, rootAssetBatchSizeHelper, () => FlushRootAssets());
        }

        [Obsolete("PutRootAsset(AssetInputV1) is obsolete. Use PutRootAsset(PutAssetInputV1).")]
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition)
        {
            var putAssetInputV1 = new PutAssetInputV1();
            ApiModelHelper.copySchemaProperties(assetDefinition, ref putAssetInputV1);
            return PutAssetInternal(putAssetInputV1, syncToken, rootAssetBatchInput, rootAssetBatchSizeHelper, () => FlushRootAssets());
        }
        
        /// <summary>
        /// The caller supplies the buffer, helper and flush. Unlike the other kinds, the sync token
        /// is stamped before transforms run, and the datasource id and class are not set on the
        /// item.
        /// </summary>
        private List<ItemUpdateOutputV1> PutAssetInternal(PutAssetInputV1 assetDefinition, string syncToken,
            Dictionary<string, PutAssetInputV1> batchInput, BatchSizeHelper batchSizeHelper, Func<List<ItemUpdateOutputV1>> flushFunction)
        {
            checkNameAndDataId(assetDefinition.Name, assetDefinition.DataId);

            assetDefinition.SyncToken = syncToken;

            var itemUpdates = new List<ItemUpdateOutputV1>();
            if (transforms != null)
            {
                assetDefinition = PropertyTransformer.Transform(assetDefinition, transforms);
                if (shouldExcludeFromIndexing(assetDefinition.Properties))
                    return null;  // No need to verify this response
                assetDefinition.Properties?.Remove(excludeFromIndexingProperty(assetDefinition.Properties));
            }

            // May create or load the datasource. Every asset's HostId is the datasource's id,
            // which FlushAssetsInternal later copies onto the whole batch.
            ensureDatasourceExists();
            assetDefinition.HostId = Datasource.Id;
            batchInput[assetDefinition.DataId] = assetDefinition;
            if (batchInput.Count >= batchSizeHelper.BatchSize)
                itemUpdates = flushFunction();
            return itemUpdates;
        }

        /// <summary>
        /// The buffer is reset in finally, so it is cleared even when the internal flush returns
        /// early for an empty batch or throws.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushAssets()
        {
            try
            {
               var assetBatch = new AssetBatchInputV1();
               assetBatch.Assets = assetBatchInput.Values.ToList();
               return FlushAssetsInternal(assetBatch, assetBatchSizeHelper, r => { });
            }
            finally
            {
                initAssets();
            }
        }

        /// <summary>
        /// After the batch is created, the consumer moves the created items to the top of the tree.
        /// Results whose Item is null are left out of the move.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushRootAssets()
        {
            Action<List<ItemUpdateOutputV1>> reparentRootAssets = assetList =>
            {
                // move all assets to the top level
                var treesApi = AgentService.IndexingApiProvider.CreateTreesApi();
                var itemIdListInputV1 = new ItemIdListInputV1();
                itemIdListInputV1.Items = assetList.Where(o => o.Item != null).Select(o => o.Item.Id).ToList();
                treesApi.MoveNodesToRootOfTree(itemIdListInputV1);
            };
            
            try
            {
                var assetBatch = new AssetBatchInputV1();
                assetBatch.Assets = rootAssetBatchInput.Values.ToList();
                return FlushAssetsInternal(assetBatch, rootAssetBatchSizeHelper, reparentRootAssets);
            }
            finally
            {
                initRootAssets();
            }
        }

        /// <summary>
        /// Shared by both asset flushes. The response consumer runs before bad items are counted,
        /// so a throwing consumer skips the counting and the stats log.
        /// </summary>
        private List<ItemUpdateOutputV1> FlushAssetsInternal(AssetBatchInputV1 batchInput, BatchSizeHelper batchSizeHelper, Action<List<ItemUpdateOutputV1>> responseConsumer)
        {
            SetSyncStatus(SyncStatus.SYNC_IN_PROGRESS);
            var itemResults = new List<ItemUpdateOutputV1>();
            // An empty batch returns before any API is created, so no consumer call or reparenting
            // happens.
            if (batchInput.Assets.Count == 0)
                return itemResults;
            var assetsApi = AgentService.IndexingApiProvider.CreateAssetsApi();
            // Uses the first asset's HostId for the batch, which matches the rest because each is
            // set from the same Datasource.Id at put time.
            batchInput.HostId = batchInput.Assets[0].HostId;

            batchSizeHelper.Start();
            var response = assetsApi.BatchCreateAssets(batchInput);
            batchSizeHelper.Stop(batchInput.Assets.Count);
            itemResults = response.ItemUpdates;
            responseConsumer(itemResults);
            LogAndCountBadItems(itemResults);

            // TotalMilliseconds/1000 gives seconds, and {0:d} prints the count as a plain integer.
            var sb = new System.Text.StringBuilder(String.Format("Sync Batch Stats (Assets): {0:d} items took {1:0.00} seconds", batchInput.Assets.Count, batchSizeHelper.LastDuration.TotalMilliseconds/1000));
            var lastItemsPerSecond = batchSizeHelper.LastItemsPerSecond;
            if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
            log.Debug(sb.ToString());

            return itemResults;
        }

        private void initRelationships()
        {
            relationshipBatchInput = new Dictionary<RelationshipKey, AssetTreeSingleInputV1>();
        }

        /// <summary>
        /// Both data ids must be non-null. No transforms or sync token are applied to
        /// relationships.
        /// </summary>
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition)
        {
            Preconditions.CheckArgument(relationshipDefinition.ChildDataId != null,
                "Child data ID cannot be null.");
            Preconditions.CheckArgument(relationshipDefinition.ParentDataId != null,
                "Parent data ID cannot be null.");

            // Ensures Datasource is loaded, because FlushRelationships uses its Id for both child
            // and parent host ids.
            ensureDatasourceExists();

            var relationshipKey = new RelationshipKey
            {
                ChildId = relationshipDefinition.ChildDataId, ParentId = relationshipDefinition.ParentDataId
            };
            relationshipBatchInput[relationshipKey] = relationshipDefinition;

            var result = new List<ItemUpdateOutputV1>();
            if (relationshipBatchInput.Count >= relationshipBatchSizeHelper.BatchSize)
                result = FlushRelationships();
            return result;
        }

        private readonly Dictionary<com.telneria.link.messages.connector.extcalc.SignalDataType, AddOnCalcSignalDataType> signalDataTypeMap = new () {{ com.telneria.link.messages.connector.extcalc.SignalDataType.NUMERIC, AddOnCalcSignalDataType.NUMERIC } , { com.telneria.link.messages.connector.extcalc.SignalDataType.STRING, AddOnCalcSignalDataType.STRING }};

        /// <summary>
        /// Also the final flush of MetadataSync. It sends every other kind first, then the
        /// relationships through a tree job. Its return value holds only the relationship results;
        /// results from the other flushes are discarded here.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushRelationships()
        {
            // Flush relationship-dependent items first
            FlushUserGroups();
            FlushSignals();
            FlushConditions();
            FlushScalars();
            FlushAssets();
            FlushRootAssets();

            var itemResults = new List<ItemUpdateOutputV1>();
            try
            {
                // Even with no relationships pending, the flushes above have already run, so
                // calling this empties every buffer.
                if (relationshipBatchInput.Count == 0)
                    return itemResults;

                var relationshipBatch = new AssetTreeBatchInputV1();
                relationshipBatch.ChildHostId = Datasource.Id;
                relationshipBatch.ParentHostId = Datasource.Id;
                relationshipBatch.Relationships = relationshipBatchInput.Values.ToList();
                // True only when the current indexing request is a full sync; incremental syncs
                // leave the asset tree index updating during the sync.
                relationshipBatch.DisableAssetTreeIndexUpdateDuringSync =
                    CurrentIndexingRequestSyncMode == SyncMode.Full;
                var treesApi = AgentService.IndexingApiProvider.CreateTreesApi();
                var jobsApi = AgentService.IndexingApiProvider.CreateJobsApi();

                relationshipBatchSizeHelper.Start();
                // Timed like the other batches; the relationship helper's BatchSize drives
                // PutRelationship's flush threshold.
                itemResults = batchMoveNodesToParentsJob(Log, treesApi, jobsApi, relationshipBatch);
                relationshipBatchSizeHelper.Stop(relationshipBatchInput.Count);
                LogAndCountBadItems(itemResults);

                var sb = new System.Text.StringBuilder(String.Format("Sync Batch Stats (Relationships): {0:d} items took {1:0.00} seconds", relationshipBatchInput.Count, relationshipBatchSizeHelper.LastDuration.TotalMilliseconds/1000));
                var lastItemsPerSecond = relationshipBatchSizeHelper.LastItemsPerSecond;
                if (!double.IsInfinity(lastItemsPerSecond) && !double.IsNaN(lastItemsPerSecond))
                    sb.Append(String.Format(" at {0:0.0} per second", lastItemsPerSecond));
                log.Debug(sb.ToString());
            }
            finally
            {
                initRelationships();
            }

            return itemResults;
        }

        protected internal override void Connect()
        {
            connection.Connect();
        }

        /// <summary>
        /// A false result from the connection's Monitor disconnects it and marks the state
        /// Disconnected. Because the state is not Connected, the current status message is kept.
        /// </summary>
        protected internal override void Monitor()
        {
            if (!connection.Monitor())
            {
                connection.Disconnect();
                ConnectionState = ConnectionState.Disconnected;
            }
        }

        /// <summary>
        /// Marks the state Disconnected after the connection's own Disconnect returns; if that
        /// throws, the state is left unchanged.
        /// </summary>
        protected internal override void Disconnect()
        {
            connection.Disconnect();
            ConnectionState = ConnectionState.Disconnected;
        }

        /// <summary>
        /// Per-connection logger assigned in the constructor.
        /// </summary>
        public override ILog Log { get; }

        /// <summary>
        /// Stored for the next full-sync archiving step.
        /// </summary>
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter)
        {
            datasourceItemTypeCleanupFilter = itemTypeCleanupFilter;
        }

        public void SetDatasourceItemDataIdRegexFilter(string regex)
        {
            datasourceItemDataIdRegexFilter = regex;
        }

        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex)
        {
            datasourceItemDataIdExcludeRegexFilter = regex;
        }

        public void SetDatasourceItemNameRegexFilter(string regex)
        {
            datasourceItemNameRegexFilter = regex;
        }

        public void SetDatasourceItemNameExcludeRegexFilter(string regex)
        {
            datasourceItemNameExcludeRegexFilter = regex;
        }

        /// <summary>
        /// Pulls samples from the connection and returns at most SampleLimit of them. At most one
        /// sample at or before StartTime is kept, and the response stops at the first sample at or
        /// past EndTime.
        /// </summary>
        public override SignalResponseMessage SignalRequest(SignalRequestMessage request)
        {
            Preconditions.CheckArgument(connection is ISignalPullDatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain a SignalRequestMessage only if the connection is an instance of ISignalPullDatasourceConnection");
            var signalPullDatasourceConnection = (ISignalPullDatasourceConnection)connection;
            var response = SignalResponseMessage.CreateBuilder();
            // The connection reports its resume cursor through this callback. A null cursor clears
            // any cursor already set on the response.
            var samples = signalPullDatasourceConnection.GetSamples(new GetSamplesParameters(request, cursor =>
            {
                if (cursor != null)
                {
                    response.SetCursor(cursor.Timestamp);
                }
                else
                {
                    response.ClearCursor();
                }
            }));
            Sample lastSample = null;
            using (var sampleEnumerator = samples.GetEnumerator())
            {
                // The count is checked before MoveNext, so the enumerator is not advanced past the
                // last sample that is sent.
                while (response.SampleCount < request.SampleLimit && sampleEnumerator.MoveNext())
                {
                    RequestCancellation.Check();
                    
                    lastSample = sampleEnumerator.Current;
                    // Each sample at or before StartTime clears earlier ones. Example: StartTime
                    // 100, EndTime 200, limit 3, samples at 90, 100, 150, 250. The response goes
                    // [90], then [100], then [100,150], then [100,150,250], and the loop breaks at
                    // 250.
                    if (lastSample.Key.Timestamp <= request.StartTime)
                    {
                        // if we already exceeded start time (request.StartTime) then there is no need to hold on to
                        // prior data anymore
                        response.ClearSample();
                    }
                    response.AddSample(SignalValueBuilderFromSample(lastSample));
                    if (lastSample.Key.Timestamp >= request.EndTime)
                        break;
                }

                // HasMoreSamples is true only when the limit was hit exactly and the last sample
                // is still before EndTime. In the example above it is false, because 250 is not
                // before 200.
                response.SetHasMoreSamples(lastSample != null && lastSample.Key.Timestamp < request.EndTime &&
                                           response.SampleCount == request.SampleLimit);
            }

            return response.Build();
        }

        /// <summary>
        /// Mirrors SignalRequest for capsules, comparing capsule start times with the window and
        /// applying capsule transforms before each capsule is added.
        /// </summary>
        public override ConditionResponseMessage ConditionRequest(ConditionRequestMessage request)
        {
            Preconditions.CheckArgument(connection is IConditionPullDatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain a ConditionRequestMessage only if the connection is an instance of IConditionPullDatasourceConnection");
            var conditionPullDatasourceConnection = (IConditionPullDatasourceConnection)connection;
            var response = ConditionResponseMessage.CreateBuilder();

            // Only transform specs whose input type is "Capsule" are used here.
            var capsuleTransforms = PropertyTransformer.FindTransformsWithInputType("Capsule", transforms);

            using (var capsuleEnumerator = (conditionPullDatasourceConnection
                       .GetCapsules(new GetCapsulesParameters(request, cursor =>
                       {
                           if (cursor != null)
                           {
                               response.SetCursor(cursor.Timestamp);
                           }
                           else
                           {
                               response.ClearCursor();
                           }
                       }))).GetEnumerator())
            {
                Capsule capsule = null;
                // MoveNext runs before the limit check, so when the limit is reached the
                // enumerator has already advanced once past the last capsule sent.
                while (capsuleEnumerator.MoveNext() && response.CapsuleCount < request.CapsuleLimit)
                {
                    RequestCancellation.Check();
                    
                    capsule = capsuleEnumerator.Current;
                    if (capsuleTransforms != null)
                    {
                        // The transform receives the request's ConditionId along with the capsule.
                        capsule = PropertyTransformer.Transform(capsule, request.ConditionId, capsuleTransforms);
                    }

                    // Capsules starting at or before StartTime replace earlier ones, so at most
                    // one such capsule leads the response.
                    if (capsule.Start.Timestamp <= request.StartTime)
                    {
                        // if we already exceeded start time (request.StartTime) then there is no need to hold on to
                        // prior data
                        response.ClearCapsule();
                    }

                    response.AddCapsule(capsule.ToMessage());

                    if (capsule.Start.Timestamp >= request.EndTime)
                        break;
                }

                // True only when exactly CapsuleLimit capsules were sent and the last one starts
                // before EndTime.
                response.SetHasMoreCapsules(capsule != null && capsule.Start.Timestamp < request.EndTime &&
                                            response.CapsuleCount == request.CapsuleLimit);
            }

            return response.Build();
        }

        /// <summary>
        /// Validates the request through the connection, optionally validates the script against
        /// the request's samples under the connection's write lock, then streams the calculated
        /// results into the response.
        /// </summary>
        public override ExternalCalculationResponseMessage CalculationRequest(
            ExternalCalculationRequestMessage request)
        {
            Preconditions.CheckArgument(connection is IAddOnCalculationDatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain ExternalCalculationRequest only if the connection is an instance of IAddOnCalculationDatasourceConnection");
            var calculationConnection = (IAddOnCalculationDatasourceConnection)connection;

            // Any exception from ValidateRequest is rethrown as TimeoutException with the same
            // message, so the server reports it as a bad request.
            try
            {
                calculationConnection.ValidateRequest(request);
            }
            catch(Exception ex)
            {
                // Telneria Server uses TimeoutException to indicate a 400 HTTP error
                throw new TimeoutException(ex.Message);
            }

            var response = ExternalCalculationResponseMessage.CreateBuilder();
            // Signal count is narrowed to int because the connection API takes an int count.
            var numberOfSignals = (int)request.SignalsCount;
            var numberOfSamples = request.SampleCount;

            // The request.InputWindowSize is the window size in number of samples, not time 
            long? windowSize = request.HasInputWindowSize ? request.InputWindowSize : null;

            // Analyze the signal data types
            var signalDataType = request.SignalDataTypeList.Select(s => signalDataTypeMap[s]).ToArray();

            // The validator is given the same window size that is passed to the calculation.
            var validator = calculationConnection.CreateValidator().SetWindowSize(windowSize);
            // The lock comes from the connection, so concurrent requests on one connection
            // serialize their validation check and MarkAsValid.
            var rwl = calculationConnection.GetValidationLock();

            try
            {
                rwl.EnterWriteLock();
                // Example: 20 samples against a minimum of 30 skips validation entirely, but
                // results are still calculated below.
                var hasEnoughSamples = numberOfSamples >= validator.GetMinimumNumberOfSamples();
                if (calculationConnection.NeedsValidation() && hasEnoughSamples)
                {
                    // Select is lazy, so each sample row is converted only when the validator
                    // enumerates the stream.
                    var testStream = request.SampleList.Select(mvd => ToSampleList(mvd));
                    IEnumerable<Sample> testStreamEvaluator(int numberOfSamplesInTestStream, IEnumerable<List<Sample>> testStream)
                    {
                        // Call the connection's implementation
                        return calculationConnection.GetCalculatedResults(request.Script, testStream, signalDataType, numberOfSignals, numberOfSamplesInTestStream, windowSize);
                    }

                    // The validator calls the local function with a fragment size and stream, and
                    // that function forwards to GetCalculatedResults with the request's script,
                    // types and window.
                    validator.SetAlignedSignalsStreamComplete(testStream)
                        .SetSignalFragmentScriptCaller(testStreamEvaluator).SetScriptName(request.Script);
                    
                    // Validate the script is valid for this connection and signal sets (will throw exceptions if not)
                    validator.DoValidate();
                    // Only a valid outcome marks the connection; DoValidate throws for an invalid
                    // script, and the exception passes through the finally.
                    if (validator.IsValid())
                        calculationConnection.MarkAsValid();
                }
            }
            finally
            {
                rwl.ExitWriteLock();
            }

            // A new lazy stream over the request's samples, used for the real calculation that
            // covers all samples.
            var testStream2 = request.SampleList.Select(mvd => ToSampleList(mvd));
            using (var resultSampleEnumerator = calculationConnection.GetCalculatedResults(request.Script, testStream2, signalDataType, numberOfSignals, numberOfSamples, windowSize).GetEnumerator())
            {
                while (resultSampleEnumerator.MoveNext())
                {
                    RequestCancellation.Check();
                    
                    var sample = resultSampleEnumerator.Current;
                    response.AddSample(AddOnCalculationValueBuilderFromSample(sample));
                }
            }

            return response.Build();
        }

        /// <summary>
        /// Turns one timestamped row into one Sample per value, each with that timestamp.
        /// </summary>
        internal static List<Sample> ToSampleList(SampleMultivaluedData multiValueData)
        {
            var timestamp = multiValueData.Timestamp;
            return multiValueData.ValueList.Select(value => ToSample(timestamp, value)).ToList();
        }

        internal static Sample ToSample(long timestamp, ValueData value)
        {
            var sample = new Sample();
            sample.Key = new TimeInstant(timestamp);

            // BAD status wins over any value, and a double wins over a string. Example: status BAD
            // with DoubleValue 5.0 gives null; no status with StringValue "x" gives "x"; no value
            // at all gives null.
            if (value.HasDataStatus && value.DataStatus == com.telneria.link.messages.connector.extcalc.DataStatus.BAD)
                sample.Value = null;
            else if (value.HasDoubleValue)
                sample.Value = value.DoubleValue;
            else if (value.HasStringValue)
                sample.Value = value.StringValue;
            else
                sample.Value = null;

            return sample;
        }

        /// <summary>
        /// Any numeric CLR type becomes a double value, every other non-null value becomes its
        /// string form, and null becomes BAD status.
        /// </summary>
        internal static SampleData.Builder AddOnCalculationValueBuilderFromSample(Sample sample)
        {
            var timestamp = sample.Key.Timestamp;
            var builder = SampleData.CreateBuilder();
            var valueBuilder = ValueData.CreateBuilder();
            builder.Timestamp = timestamp;
            if (sample.Value != null)
            {
                if (sample.Value is SByte || sample.Value is Byte || sample.Value is Int16 || sample.Value is UInt16 ||
                    sample.Value is Int32 || sample.Value is UInt32 || sample.Value is Int64 || sample.Value is UInt64 ||
                    sample.Value is float || sample.Value is double || sample.Value is Decimal)
                {
                    valueBuilder.SetDoubleValue(Convert.ToDouble(sample.Value));
                }
                else
                {
                    // Non-numeric values such as bool go out as text; true becomes "True".
                    valueBuilder.SetStringValue(Convert.ToString(sample.Value));
                }
            }
            else
            {
                valueBuilder.DataStatus = com.telneria.link.messages.connector.extcalc.DataStatus.BAD;
            }

            builder.Value = valueBuilder.Build();

            return builder;
        }

        /// <summary>
        /// Unlike the add-on path, integer types keep an integer encoding and bools keep a boolean
        /// one. A UInt64 above Int64.MaxValue makes Convert.ToInt64 throw OverflowException.
        /// </summary>
        internal static SignalResponseMessage.Types.SampleData.Builder SignalValueBuilderFromSample(Sample sample)
        {
            var timestamp = sample.Key.Timestamp;
            var builder = SignalResponseMessage.Types.SampleData.CreateBuilder();
            builder.Timestamp = timestamp;
            if (sample.Value != null)
            {
                if (sample.Value is SByte || sample.Value is Byte || sample.Value is Int16 || sample.Value is UInt16 ||
                    sample.Value is Int32 || sample.Value is UInt32 || sample.Value is Int64 || sample.Value is UInt64)
                {
                    builder.SetLongValue(Convert.ToInt64(sample.Value));
                }
                else if (sample.Value is float || sample.Value is double || sample.Value is Decimal)
                {
                    builder.SetDoubleValue(Convert.ToDouble(sample.Value));
                }
                else if (sample.Value is bool)
                {
                    // Booleans go out as boolean values rather than text.
                    builder.SetBooleanValue(Convert.ToBoolean(sample.Value));
                }
                else
                {
                    builder.SetStringValue(Convert.ToString(sample.Value));
                }
            }
            else
            {
                // A null value is sent as a BAD data status with no value set.
                builder.SetDataStatus(com.telneria.link.messages.connector.signal.DataStatus.BAD);
            }

            return builder;
        }

        /// <summary>
        /// Copies the request fields that are present into AuthParameters, lets the connection
        /// authenticate, and maps the AuthResult back into a protobuf message.
        /// </summary>
        public override AuthResponseMessage AuthRequest(AuthRequestMessage authRequest)
        {
            Preconditions.CheckArgument(connection is IAuthDatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain a AuthRequest only if the connection is an instance of IAuthDatasourceConnection");
            var providerConnection = (IAuthDatasourceConnection)connection;
            return toResponseMessage(providerConnection.AuthRequest(toAuthParameters(authRequest))).Build();
        }

        /// <summary>
        /// Requires IOAuth2DatasourceConnection. It maps the code and state into parameters and the
        /// OAuth2 result into a response.
        /// </summary>
        public override OAuth2AuthResponseMessage OAuth2AuthRequest(OAuth2AuthRequestMessage oAuth2AuthRequest)
        {
            Preconditions.CheckArgument(connection is IOAuth2DatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain an OAuth2 Request only if the connection is an instance of OAuth2DatasourceConnection");
            return toResponseMessage(((IOAuth2DatasourceConnection)connection).oAuth2AuthRequest(toOAuth2AuthParameters(oAuth2AuthRequest))).Build();
        }

        public override OAuth2PreAuthResponseMessage OAuth2PreAuthRequest(OAuth2PreAuthRequestMessage oAuth2PreAuthRequest)
        {
            Preconditions.CheckArgument(connection is IOAuth2DatasourceConnection,
                "AgentMessages.DataDocument protobuf can contain an OAuth2 Request only if the connection is an instance of OAuth2DatasourceConnection");
            return toResponseMessage(((IOAuth2DatasourceConnection)connection).oAuth2PreAuthRequest(toOAuth2PreAuthParameters(oAuth2PreAuthRequest))).Build();
        }

        /// <summary>
        /// Only non-null result fields are copied. Authenticated is always copied, and an
        /// ErrorMessage goes into the message's Message field.
        /// </summary>
        private static AuthResponseMessage.Builder toResponseMessage(AuthResult authResult)
        {
            var result = AuthResponseMessage.CreateBuilder();
            result.Authenticated = authResult.Authenticated;
            if (authResult.UserId != null)
                result.UserId = authResult.UserId;
            if (authResult.SecurityId != null)
                result.SecurityId = authResult.SecurityId;
            if (authResult.Name != null)
                result.Name = authResult.Name;
            if (authResult.FirstName != null)
                result.FirstName = authResult.FirstName;
            if (authResult.LastName != null)
                result.LastName = authResult.LastName;
            if (authResult.EmailAddress != null)
                result.EmailAddress = authResult.EmailAddress;
            if (authResult.Groups != null)
            {
                foreach (var groupInfo in authResult.Groups.Select(x => toUserGroupInfo(x)))
                {
                    result.AddUserGroup(groupInfo);
                }

                // Set whenever Groups is non-null, even if the list is empty, so an empty group
                // list is distinct from no group information.
                result.UserGroupsProvided = true;
            }

            if (authResult.ErrorMessage != null)
                result.Message = authResult.ErrorMessage;
            return result;
        }

        private static OAuth2PreAuthResponseMessage.Builder toResponseMessage(OAuth2PreAuthResult preAuthResult)
        {
            var result = OAuth2PreAuthResponseMessage.CreateBuilder();
            if (preAuthResult.AuthorizationRequestURI != null)
                result.AuthorizationRequestURI = preAuthResult.AuthorizationRequestURI;
            return result;
        }

        private static OAuth2AuthResponseMessage.Builder toResponseMessage(OAuth2AuthResult authResult)
        {
            var result = OAuth2AuthResponseMessage.CreateBuilder();
            result.Authenticated = authResult.Authenticated;
            if (authResult.AccessToken != null)
                result.AccessToken = authResult.AccessToken;
            if (authResult.EmailAddress != null)
                result.EmailAddress = authResult.EmailAddress;
            if (authResult.FirstName != null)
                result.FirstName = authResult.FirstName;
            if (authResult.LastName != null)
                result.LastName = authResult.LastName;
            if (authResult.Name != null)
                result.Name = authResult.Name;
            if (authResult.Subject != null)
                result.Subject = authResult.Subject;
            // The OAuth2 response copies user groups but has no flag for whether groups were
            // provided.
            if (authResult.UserGroups != null)
            {
                foreach (var groupInfo in authResult.UserGroups.Select(x => toOAuth2UserGroupInfo(x)))
                {
                    result.AddUserGroup(groupInfo);
                }
            }
            return result;
        }

        private static AuthResponseMessage.Types.UserGroupInfo toUserGroupInfo(GroupInfo group)
        {
            var result = AuthResponseMessage.Types.UserGroupInfo.CreateBuilder();
            if (group.Name != null)
                result.Name = group.Name;
            if (group.SecurityId != null)
                result.SecurityId = group.SecurityId;
            return result.Build();
        }

        private static OAuth2AuthResponseMessage.Types.UserGroupInfo toOAuth2UserGroupInfo(GroupInfo group)
        {
            var result = OAuth2AuthResponseMessage.Types.UserGroupInfo.CreateBuilder();
            if (group.Name != null)
                result.Name = group.Name;
            if (group.SecurityId != null)
                result.SecurityId = group.SecurityId;
            return result.Build();
        }

        /// <summary>
        /// Only fields present in the request are copied; absent ones keep AuthParameters'
        /// defaults.
        /// </summary>
        private static AuthParameters toAuthParameters(AuthRequestMessage request)
        {
            var result = new AuthParameters();
            if (request.HasUsername)
                result.Username = request.Username;
            if (request.HasPassword)
                result.Password = request.Password;
            if (request.HasSequenceId)
                result.SequenceId = request.SequenceId;
            return result;
        }

        private static OAuth2AuthParameters toOAuth2AuthParameters(OAuth2AuthRequestMessage request)
        {
            var result = new OAuth2AuthParameters();
            if (request.HasCode)
                result.Code = request.Code;
            if (request.HasState)
                result.State = request.State;
            return result;
        }

        private static OAuth2PreAuthParameters toOAuth2PreAuthParameters(OAuth2PreAuthRequestMessage request)
        {
            var result = new OAuth2PreAuthParameters();

            // Nothing to do at this time.

            return result;
        }

        public override void SaveConfig()
        {
            connection.SaveConfig();
        }

        /// <summary>
        /// A second call throws only if an orchestrator exists. When the config was disabled, no
        /// orchestrator is made and a later call may still set one up.
        /// </summary>
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig)
        {
            if (exportOrchestrator != null)
            {
                throw new InvalidOperationException("InitializeExport has already been called for this connection");
            }

            // Each export samples page asks for ExportPutSamplesPageSize samples.
            if (exportConfig.Enabled)
            {
                exportOrchestrator = new ExportOrchestrator(connection, exportInterface, this, exportConfig, ExportPutSamplesPageSize);
                exportOrchestrator.Initialize();
            }
        }
    }
}
