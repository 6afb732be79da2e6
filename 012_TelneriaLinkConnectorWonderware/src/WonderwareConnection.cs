/*
 * Connects a Wonderware historian to the Link connection service and publishes its tags as signals
 * and assets. Initialize stores the connection service that every later call uses, so it must run
 * first. Connect, Monitor and Disconnect keep the service's connection state in step with the
 * historian. Index lists all points and then takes one of two paths: dotted hierarchical names
 * become an asset tree, or flat signals are optionally placed under a tree built from the
 * PublicNameSpace table with ">>"-joined DataIds. GetSamples turns such a DataId back into a tag
 * name and reads samples, tracking the newest key per DataId in a shared cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Utilities;

namespace Telneria.Link.Connector.Wonderware
{
    /// <summary>
    /// Pull-style datasource connection: the host calls lifecycle, index and sample methods, and
    /// all results flow back through the stored connection service.
    /// </summary>
    public class WonderwareConnection : ISignalPullDatasourceConnection
    {
        private readonly WonderwareConnector _connector;
        private IDatasourceConnectionServiceV2 _connectionService;
        /// <summary>
        /// One static logger shared by all instances; the Log property exposes the same object.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly WonderwareServerConfigV1 _serverConfig;
        public const string WonderwareDatasourceClass = "Wonderware";
        public string DatasourceClass => WonderwareDatasourceClass;
        public string DatasourceName => _serverConfig.Name;
        public string DatasourceId => _serverConfig.Id;
        public int? MaxConcurrentRequests => _serverConfig.MaxConcurrentRequests;
        public int? MaxResultsPerRequest => _serverConfig.MaxResultsPerRequest;
        public IndexingSchedule IndexingSchedule => _serverConfig.Indexing;
        public IndexingDatasourceConnectionConfig Configuration => _serverConfig;
        public ILog Log => log;
        private readonly WonderwareServer wonderwareServer;
        /// <summary>
        /// Newest sample key seen per full DataId, created with a capacity of 10000 entries. It is
        /// read and advanced only inside GetSamples and shared across all its calls.
        /// </summary>
        private FixedSizeConcurrentDictionary<string, TimeInstant> latestKeyCache;
        private const int latestKeyCacheSize = 10000;
        /// <summary>
        /// Joins path segments in the PublicNameSpace tree, and marks where GetSamples cuts off the
        /// path to find the tag name.
        /// </summary>
        string pathSeparator = ">>";

        public WonderwareConnection(WonderwareConnector connector, WonderwareServerConfigV1 serverConfig, WonderwareServer server)
        {
            _connector = connector;

            wonderwareServer = server;
            _serverConfig = serverConfig;

            latestKeyCache = new FixedSizeConcurrentDictionary<string, TimeInstant>(latestKeyCacheSize);
        }

        /// <summary>
        /// The service is stored before the Enabled check, so a disabled connection still holds it
        /// but never calls Enable.
        /// </summary>
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            _connectionService = connectionService;
            if (!_serverConfig.Enabled)
            {
                log.InfoFormat("{0} connection disabled in config file", _serverConfig.Name);
                return;
            }

            _connectionService.Enable();
        }

        /// <summary>
        /// Failures are not rethrown: the status message is set, the server is disconnected, and
        /// the state is left unchanged rather than set to Connected.
        /// </summary>
        public void Connect()
        {
            try
            {
                wonderwareServer.Connect(_serverConfig, _connectionService.AgentService);
                _connectionService.ConnectionState = ConnectionState.Connected;
            }
            catch (Exception e)
            {
                _connectionService.ConnectionStatusMessage = @"Error connecting to datasource - " + ExceptionHelper.ToExceptionMessage(e);
                log.ErrorFormat("Wonderware server exception encountered on Connect: {0}", e);
                wonderwareServer.Disconnect();
            }
        }

        /// <summary>
        /// Returns whether the historian is still connected. Any false result, whether reported by
        /// the server or caused by an exception, leads to Disconnect in the finally block. Errors
        /// from that Disconnect are logged and not rethrown.
        /// </summary>
        public bool Monitor()
        {
            var status = false;

            try
            {
                status = wonderwareServer.IsConnected();
                if (status)
                {
                    _connectionService.ConnectionState = ConnectionState.Connected;
                }

                return status;
            }
            catch (Exception ex)
            {
                _connectionService.ConnectionStatusMessage = @"Error checking the connection to datasource - " + ExceptionHelper.ToExceptionMessage(ex);
                log.Error("Wonderware connection check exception failed due to exception: " + ex.Message, ex);
                status = false;
                return status;
            }
            finally
            {
                // status is false both when IsConnected reports false and after the catch block,
                // so both cases share this cleanup.
                if (!status)
                {
                    try
                    {
                        Disconnect();
                    }
                    catch (Exception exp)
                    {
                        log.Error(@"Error disconnecting from Wonderware server: " + exp.Message, exp);
                    }
                }
            }
        }

        public void Disconnect()
        {
            // The state is set to Stopped before the server call, so it reads Stopped even if the
            // server's Disconnect throws.
            _connectionService.ConnectionState = ConnectionState.Stopped;
            wonderwareServer.Disconnect();
        }

        public void Index(SyncMode syncMode)
        {
            var stopwatch = StopwatchExtensions.StartNew();
            // Transforms are set before any signal is published during this sync.
            _connectionService.SetTransforms(_serverConfig.Transforms);
            log.InfoFormat("Wonderware Connector time at start of query: {0} UTC", DateTime.UtcNow);

            // The count is only logged; the sync works from the enumeration below.
            var tagCount = wonderwareServer.CountPoints();
            log.Info($"Found {tagCount} Tags on Wonderware Historian with hostname {_serverConfig.Hostname}.");
            log.InfoFormat("Wonderware Connector time after counting points: {0} UTC", DateTime.UtcNow);

            var tags = wonderwareServer.EnumeratePoints();
         
            var syncOK = false;

            if (_serverConfig.CreateAssetsUsingHierarchicalNames)
                syncOK = syncDatabaseUsingHierarchicalNames(tags);
            else
                syncOK = syncDatabase(tags, _serverConfig.ImportPublicGroups);

            if (syncOK)
            {
                log.InfoFormat("Finished sync");
                stopwatch.Stop("Time to sync Wonderware metadata");
            }
            else
            {
                // A failed sync is reported to the caller as an IOException; the stopwatch is
                // stopped only on success.
                throw new System.IO.IOException("Index of Wonderware Server " + DatasourceName + " failed: see logs");
            }
        }

        public void SaveConfig()
        {
            _connector.SaveConfig();
        }

        public void Destroy()
        {
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters getSamplesParameters)
        {
            // Keeps only the text after the last ">>": "Plant>>Area>>TT101" gives "TT101". A
            // DataId with no separator is used as the tag name unchanged.
            var tagname = getSamplesParameters.DataId.LastIndexOf(pathSeparator) == -1 ? getSamplesParameters.DataId : 
                getSamplesParameters.DataId.Substring(getSamplesParameters.DataId.LastIndexOf(pathSeparator)+pathSeparator.Length);
            // May be null; the callback below treats null as "no entry yet". The cache is keyed by
            // the full DataId, so copies of one tag under different groups are tracked apart.
            var latestKey = latestKeyCache[getSamplesParameters.DataId];


            // Invoked with sample keys so the cache only moves forward: a key is stored when none
            // exists or when its timestamp is later. Equal or earlier keys are ignored. Add serves
            // for both insert and update.
            Action<TimeInstant> addLatestKey = (TimeInstant key) =>
            {
                var existingKey = latestKeyCache[getSamplesParameters.DataId];
                if (existingKey == null)
                {
                    latestKeyCache.Add(getSamplesParameters.DataId, key);
                    log.Info($"Added {key} to latest key cache for Wonderware Signal with DataId {getSamplesParameters.DataId}");
                }
                else if (existingKey.Timestamp < key.Timestamp)
                {
                    latestKeyCache.Add(getSamplesParameters.DataId, key);
                    log.Info($"Updated latest key for Wonderware Signal with DataId {getSamplesParameters.DataId} to {key}");
                }
            };

            return wonderwareServer.Commander.GetSamplesInternal(getSamplesParameters, tagname, addLatestKey, latestKey);

        }
        /// <summary>
        /// Publishes one flat signal per point that has a DataType. An error on one point is logged
        /// and clears the flag, and the loop then goes on with the rest.
        /// </summary>
        private bool syncDatabase(IEnumerable<WonderwarePoint> wonderwarePoints, bool importPublicNameSpace = false)
        {
            var syncOK = true;
            log.InfoFormat("Starting series-only Wonderware sync");
            var tagSignals = new Dictionary<string, SignalWithIdInputV1>();
            foreach (var wwPoint in wonderwarePoints)
            {
                try
                {
                    if (wwPoint.DataType == null)
                        continue;

                    var sig = WonderwareUtilities.SignalFromWonderwarePoint(wwPoint);
                    sig.DatasourceId = _serverConfig.Id;
                    // Recorded by DataId so syncPublicNameSpace can copy each signal's metadata; a
                    // later point with the same DataId replaces the earlier one.
                    tagSignals[sig.DataId] = sig;

                    _connectionService.PutSignal(sig);

                }
                catch (Exception e)
                {
                    log.ErrorFormat("Error processing WonderwarePoint '{0}': {1}", wwPoint.ID, e);
                    syncOK = false;
                }
            }
            if (importPublicNameSpace)
            {
                // Short-circuit: if any point failed above, the PublicNameSpace tree is not built
                // at all.
                syncOK = syncOK && syncPublicNameSpace(tagSignals);
            }

            return syncOK;
        }

        /// <summary>
        /// Works in two passes. The first reads PublicNameSpace rows sorted by ParentKey then
        /// NameKey and treats each run of rows that share a ParentKey as one parent's children,
        /// creating assets and relationships. The second, for each asset, queries the tags linked
        /// to it and publishes a copy of each tag's signal beneath it.
        /// </summary>
        private bool syncPublicNameSpace(Dictionary<string, SignalWithIdInputV1> tagSignals)
        {
            var rootAsset = new PutAssetInputV1();
            rootAsset.Name = _serverConfig.Name;
            rootAsset.Description = rootAsset.Name;
            rootAsset.DataId = rootAsset.Name;
            // The root carries NameKey 0, and currentParentKey starts at 0, so rows with ParentKey
            // 0 attach to the root before any flush happens.
            rootAsset.Properties = new List<ScalarPropertyV1> { new ScalarPropertyV1 { Name = "NameKey", Value = 0 } };
            _connectionService.PutRootAsset(rootAsset);

            
            var currentParentDataID = rootAsset.DataId;
            var currentParentKey = 0;
            var maxItemsInAssetTree = 1000000;

            

            var allItems = new Dictionary<string, PutAssetInputV1>();
            allItems.Add(currentParentDataID, rootAsset);

            // Asking for one row more than the limit lets the count check after the loop detect an
            // oversized table.
            var sqlCommand = $"SELECT TOP({maxItemsInAssetTree + 1}) " +
               "[NameKey],[Name],[ParentKey] FROM " +
                "[Runtime].[dbo].[PublicNameSpace] ORDER BY [ParentKey], [NameKey]";

            var childItemDataIDs = new List<string>();

            var publicNameSpaceSqlCommandHandler = wonderwareServer.Commander.WonderwarePublicNameSpaceSqlCommandHandler(sqlCommand, maxItemsInAssetTree + 1);

            var parentKey = 0;
            // Publishes the pending children under currentParentDataID and then finds the next
            // parent by matching the NameKey property against parentKey. A parent can only be
            // found if it was already created as a child of an earlier group. If it is not found,
            // an error is logged and currentParentKey still advances, so the rest of that group is
            // not flushed again row by row.
            Action updateAllItemsChildReferences = () =>
            {
                // Pending children are picked out of allItems by DataId.
                var nodesToUpdate = allItems.Where(x => childItemDataIDs.Exists(y => y == x.Key)).Select(x => x.Value);

                foreach (var nodeToUpdate in nodesToUpdate)
                {
                    _connectionService.PutAsset(nodeToUpdate);
                    _connectionService.PutRelationship(new AssetTreeSingleInputV1
                    {
                        ParentDataId = currentParentDataID,
                        ChildDataId = nodeToUpdate.DataId
                    });
                }

                currentParentDataID = allItems.Values.ToList()
                .Find(x => (int)x.Properties?.Find(y => y.Name == "NameKey").Value == parentKey)?.DataId ?? string.Empty;

                if (!String.IsNullOrEmpty(currentParentDataID))
                    currentParentKey = (int)allItems[currentParentDataID]
                        .Properties.Find(x => x.Name == "NameKey").Value;
                else
                {
                    log.ErrorFormat("Unable to update child references for parent node {0}", parentKey);
                    currentParentKey = parentKey;
                }

                // Cleared so the next group starts collecting children from empty.
                childItemDataIDs.Clear();
            };

            foreach (var wwPublicNameSpaceRecord in publicNameSpaceSqlCommandHandler.Iterable)


            {
                var nameKey = wwPublicNameSpaceRecord.NameKey;
                var nodeName = wwPublicNameSpaceRecord.Name;
                parentKey = wwPublicNameSpaceRecord.ParentKey;

                // Rows are sorted by ParentKey, so a change marks the end of a group. Example:
                // rows (1,A,0), (2,B,0), (3,C,1). At C, A and B are flushed under the root,
                // NameKey 1 resolves to "Root>>A", and C becomes "Root>>A>>C".
                if (parentKey != currentParentKey)
                {
                    updateAllItemsChildReferences();
                }

                //Make sure that there isn't a dataid already with this name, otherwise name this
                //                              NameKeyn 
                var nodeDataID = currentParentDataID + pathSeparator + nodeName;
                // Sibling name clashes are resolved with the NameKey: a second "Pump" with key 7
                // becomes "Pump (NameKey7)", with DataId "…>>Pump (NameKey7)".
                if (allItems.ContainsKey(nodeDataID))
                {
                    nodeName = $"{nodeName} (NameKey{nameKey})";
                    nodeDataID = $"{nodeDataID} (NameKey{nameKey})";
                }

                allItems.Add(nodeDataID, new PutAssetInputV1
                {
                    Name = nodeName,
                    DataId = nodeDataID,
                    Properties = new List<ScalarPropertyV1> { new ScalarPropertyV1 { Name = "NameKey", Value = nameKey } }
                });

                childItemDataIDs.Add(nodeDataID);
            }
            
            //DO ONE MORE UPDATE TO FINISH OFF THE BACKLOG.
            updateAllItemsChildReferences();

            // This check runs after the assets are already published; it only stops the
            // tag-linking pass.
            if (allItems.Count > maxItemsInAssetTree)
            {
                log.Error($"More than {maxItemsInAssetTree} records in PublicNameSpace table.  Cannot build asset tree.");
                return false;
            }

            // The root is included here; the WHERE clause takes the asset's NameKey straight from
            // its property.
            foreach (var assetWithNameKey in allItems.Values)
            {
                var assetTableCommand =
                "SELECT " +
                        " TR.TagName AS TagName" +
                " FROM " +

                "PublicNameSpace PN " +
                "LEFT JOIN " +
                "        PublicGroupTag PG ON PN.NameKey = PG.NameKey " +
                "LEFT JOIN " +
                "        TagRef TR ON PG.wwDomainTagKey = TR.wwDomainTagKey " +
                "WHERE PN.ParentKey >= 0 " +
                $"AND PN.NameKey = {assetWithNameKey.Properties.Find(x => x.Name == "NameKey").Value} " +
                "ORDER BY " +
                "         TagName";

                var childTreeItemsToCreate = new List<AssetTreeSingleInputV1>();

                var tableSqlCommandHandler = wonderwareServer.Commander.WonderwarePointSqlCommandHandler(assetTableCommand, maxItemsInAssetTree + 1);
                foreach (var wwPoint in tableSqlCommandHandler.Iterable)
                {
                    // The LEFT JOINs yield rows without a tag name for groups that have no tags;
                    // these are skipped.
                    if (string.IsNullOrWhiteSpace(wwPoint.Name))
                    {
                        continue;
                    }

                    childTreeItemsToCreate.Add(new AssetTreeSingleInputV1 { ParentDataId = assetWithNameKey.DataId, ChildDataId = assetWithNameKey.DataId + pathSeparator + wwPoint.Name });
                }

                if (childTreeItemsToCreate.Count > 0)
                {
                    foreach (var childTreeItemToCreate in childTreeItemsToCreate)
                    {
                        var fullChildDataID = childTreeItemToCreate.ChildDataId;
                        // The last segment is the tag name, which is the key used by syncDatabase.
                        // If the tag is missing there, the dictionary throws and the catch logs it
                        // and moves on to the next child.
                        var primarySignalDataID = fullChildDataID.Substring(fullChildDataID.LastIndexOf(pathSeparator) + pathSeparator.Length);
                        try
                        {


                            var primarySignal = tagSignals[primarySignalDataID];
                            // Copies the flat signal's metadata under the path DataId, so one tag
                            // can appear once per group; GetSamples strips the path again to query
                            // the tag.
                            var sig = new SignalWithIdInputV1()
                            {
                                Name = primarySignal.Name,
                                DatasourceClass = WonderwareDatasourceClass,
                                DatasourceId = DatasourceId,
                                DataId = fullChildDataID,
                                Description = primarySignal.Description,
                                ValueUnitOfMeasure = primarySignal.ValueUnitOfMeasure,
                                InterpolationMethod = primarySignal.InterpolationMethod,
                                MaximumInterpolation = primarySignal.MaximumInterpolation
                            };


                            _connectionService.PutSignal(sig);


                            _connectionService.PutRelationship(childTreeItemToCreate);
                        }
                        catch (Exception exp)
                        {
                            log.Error("Error getting signal for primarySignalDataID " + primarySignalDataID + " or posting signal for dataID " + childTreeItemToCreate.ChildDataId + ": " + exp.Message);
                        }
                    }
                }

            }

            // Returns true even when single tags failed above; only the size limit yields false.
            return true;
        }



        /// <summary>
        /// Builds the tree from dotted hierarchical names. The root asset is flushed first, ahead
        /// of all children. The first failing point stops the whole sync and returns false.
        /// </summary>
        private bool syncDatabaseUsingHierarchicalNames(IEnumerable<WonderwarePoint> wonderwarePoints)
        {
            log.InfoFormat("Starting asset/series sync");

            var rootAssetInput = new PutAssetInputV1
            {
                Name = _serverConfig.Name,
                Description = _serverConfig.Name,
                DataId = _serverConfig.Name
            };
            _connectionService.PutRootAsset(rootAssetInput);
            _connectionService.FlushRootAssets();

            var tagSignals = new Dictionary<string, SignalWithIdInputV1>();
            string prevDataId;

            foreach (var wwPoint in wonderwarePoints)
            {
                try
                {
                    string[] names;
                    bool meteredSignal;
                    // Without a hierarchical name there are no intermediate assets and no
                    // relationship, so the signal is published without a parent link.
                    if (string.IsNullOrWhiteSpace(wwPoint.HierarchicalName))
                    {
                        names = new[] { wwPoint.Name };
                        meteredSignal = false;
                    }
                    else
                    {
                        // "Plant.Line1.Temp" with Name "Temp" gives ["Plant","Line1","Temp"]; the
                        // "- 1" drops the dot before the name.
                        if (wwPoint.HierarchicalName.EndsWith("." + wwPoint.Name))
                        {
                            var list = wwPoint.HierarchicalName.Substring(0, wwPoint.HierarchicalName.LastIndexOf(wwPoint.Name) - 1).Split('.').ToList();
                            list.Add(wwPoint.Name);
                            names = list.ToArray();
                        }
                        else
                        {
                            // "Plant.Line1.T1" with Name "TT_101" gives ["Plant","Line1","T1
                            // (TT_101)"]. When the hierarchical name equals the name, it stays a
                            // single unchanged segment.
                            names = wwPoint.HierarchicalName.Split('.');
                            if (wwPoint.HierarchicalName != wwPoint.Name)
                            {
                                names[names.Length - 1] = names[names.Length - 1] + " (" + wwPoint.Name + ")";
                            }
                        }

                        meteredSignal = true;
                    }

                    // Ids grow as "Server", then "Server.Plant", then "Server.Plant.Line1". Shared
                    // ancestors are put again for every point that passes through them.
                    var parentDataId = rootAssetInput.Name;
                    var length = names.Length - 1;
                    for (var i = 0; i < length; i++)
                    {
                        prevDataId = parentDataId;
                        parentDataId += "." + names[i];
                        var putAssetInput = new PutAssetInputV1
                        {
                            Name = names[i],
                            Description = parentDataId,
                            DataId = parentDataId
                        };

                        var assetTreeInput = new AssetTreeSingleInputV1
                        {
                            ChildDataId = parentDataId,
                            ParentDataId = prevDataId
                        };

                        _connectionService.PutAsset(putAssetInput);
                        _connectionService.PutRelationship(assetTreeInput);
                    }
                    prevDataId = parentDataId;
                    // parentDataId now holds the signal's full dotted path, which is used only as
                    // the duplicate key below.
                    parentDataId += "." + names[length];
                    // The point is rebuilt with the last path segment as its name, so signal names
                    // follow the tree leaf.
                    var sig = WonderwareUtilities.SignalFromWonderwarePoint(new WonderwarePoint(
                        wwPoint.ID,
                        names[length],
                        wwPoint.HierarchicalName,
                        wwPoint.Description,
                        wwPoint.DataType,
                        wwPoint.TagInterpolation,
                        wwPoint.Units));

                    if (tagSignals.ContainsKey(parentDataId))
                    {
                        // Two points with the same path stop the whole sync through the catch
                        // below.
                        throw new Exception("Wonderware Point list contains duplicate node - cannot build tree.");
                    }

                    tagSignals[parentDataId] = sig;

                    _connectionService.PutSignal(sig);
                    if (meteredSignal)
                    {
                        var assetTreeInput = new AssetTreeSingleInputV1
                        {
                            ChildDataId = sig.DataId,
                            ParentDataId = prevDataId
                        };
                        var assetInput = new PutAssetInputV1()
                        {
                            Name = prevDataId.Split('.').Last(),
                            DataId = prevDataId,
                            Description = prevDataId
                        };
                        _connectionService.PutAsset(assetInput);

                        _connectionService.PutRelationship(assetTreeInput);
                    }
                }
                catch (Exception exp)
                {
                    // Unlike syncDatabase, one bad point ends the loop here and returns false.
                    log.Error("Error processing WonderwarePoint '" + wwPoint.ID + "': " + exp.Message, exp);
                    return false;
                }
            }

            return true;
        }
    }
}
