/*
 * Connects an AF server to the datasource service so that event frames can be turned into
 * condition capsules. UpdateConfig adds a configuration block for each AF database not yet in the
 * server config, and saves the file only when it added one. Index syncs every enabled database by
 * running an AFEventFrameSyncer for each enabled query over that query's training window, and
 * saves the window state back to the config. GetCapsules parses a data ID back into its database
 * and query, pages through event frame searches and lazily yields one capsule per matching frame.
 * Index collects the data ID exclude patterns in a shared field and applies them when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.AFEventFrames
{
    public class AFEventFramesConnection : BaseAFConnection, IConditionPullDatasourceConnection
    {
        private readonly AFEventFramesConnector _connector;
        private readonly AFEventFramesServerConfigV1 _serverConfig;
        private AFEventFrameSearchWidget _searchWidget;
        /// <summary>
        /// Holds an alternation of anchored prefix patterns. It stays null until the first pattern
        /// is added, and patterns appended to it remain in place for later Index calls on this
        /// instance.
        /// </summary>
        private string _dataIdExcludeFilter = null;

        public int? MaxConcurrentRequests => _serverConfig.MaxConcurrentRequests;
        public int? MaxResultsPerRequest => _serverConfig.MaxResultsPerRequest;
        public IndexingDatasourceConnectionConfig Configuration
        {
            get
            {
                return _serverConfig;
            }
        }

        /// <summary>
        /// Hands the base class the same object that Configuration exposes, so base connection
        /// logic and this class read one shared config.
        /// </summary>
        protected override BaseAFServerConfigV1 AFServerConfig => _serverConfig;

        protected override void UpdateConfig()
        {
            // Set only when a database block was added, so an unchanged config is not rewritten on
            // every update.
            bool isConfigUpdated = false;
            IAFDatabases dbase = PiSystem.Databases;

            for (int i = 0; i < dbase.Count; i++)
            {
                IAFDatabase afDatabase = dbase.ElementAt(i);
                // Databases with an empty ID are skipped because config blocks are matched by ID,
                // and an empty one cannot be told apart.
                if (afDatabase.ID == Guid.Empty)
                    continue;
                AFEventFramesDatabaseConfigV1 dbaseConfig = _serverConfig.Databases.Find(x => x.ID == afDatabase.ID);

                if (dbaseConfig == null)
                {
                    Log.Debug($"Database with ID {afDatabase.ID.ToString("D")} not found in serverConfig; adding empty configuration block.");
                    dbaseConfig = new AFEventFramesDatabaseConfigV1();
                    dbaseConfig.Name = afDatabase.Name;
                    dbaseConfig.ID = afDatabase.ID;
                    dbaseConfig.EventFramesQueries = new List<EventFrameQueryConfigV1>();
                    // Only the default database starts enabled, and it gets a sample query that is
                    // itself disabled. Other new databases are added disabled with no queries.
                    if (PiSystem.Databases.DefaultDatabase.ID == afDatabase.ID)
                    {
                        dbaseConfig.Enabled = true;
                        dbaseConfig.EventFramesQueries.Add(sampleQueryConfig());
                    }
                    _serverConfig.Databases.Add(dbaseConfig);
                    isConfigUpdated = true;
                }
            }

            Log.InfoFormat("IncrementalIndexingFrequency configured to be {0}", _serverConfig.IncrementalIndexingFrequency);
            // The incremental indexing timer restarts on each config update, whether or not
            // anything was saved.
            IncrementalIndexStopwatch.Restart();

            if (isConfigUpdated)
            {
                SaveConfig();
            }
        }

        public AFEventFramesConnection(AFEventFramesConnector connector, IPISystem piSystem,
            AFEventFramesServerConfigV1 serverConfig, AFEventFrameSearchWidget searchWidget)
            : base(piSystem, "OSIsoft AF Event Frames")
        {
            _connector = connector;
            _serverConfig = serverConfig;
            _searchWidget = searchWidget;
        }

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            ConnectionService = connectionService;

            // ConnectionService is assigned before this check, so a disabled connection still
            // holds the service but never calls Enable.
            if (!_serverConfig.Enabled)
            {
                Log.InfoFormat("{0} connection disabled in config file", _serverConfig.Name);
                return;
            }
            ConnectionService.Enable();
        }

        public override void Connect()
        {
            // When unlicensed, base.Connect is not attempted at all, and the state is set directly
            // to Unlicensed.
            if (!ConnectionService.IsLicensed(AFEventFramesConnector.LICENSED_FEATURE))
                // short circuit the usual attempt because we want to show EF conditions in this connection have become unlicensed 
                ConnectionService.ConnectionState = ConnectionState.Unlicensed;
            else
                base.Connect();
        }

        /// <summary>
        /// Because this is an iterator, nothing here runs, including setting the last certain key,
        /// until the caller starts enumerating. Stopping enumeration early leaves the remaining
        /// pages unsearched.
        /// </summary>
        public IEnumerable<Capsule> GetCapsules(GetCapsulesParameters getCapsulesParameters)
        {
            const int searchWidgetNameGenerationBatchSize = 100;

            // One timestamp is taken per request and reused for the last certain key and for every
            // capsule built on every page.
            var queryTime = new TimeInstant(DateTime.UtcNow);

            setLastCertainKeyIfRequested(getCapsulesParameters, queryTime);

            var parsedDataId = new ParsedDataId(getCapsulesParameters.DataId);
            var queryConfig = getQueryConfiguration(parsedDataId);

            // The search mode comes from the query config, which getQueryConfiguration requires to
            // exist and be enabled for this data ID.
            AFSearchMode searchMode = AFEventFrameSearchWidget.ParseSearchMode(queryConfig);

            var searchStartTime = getCapsulesParameters.StartTime;
            var searchEndTime = getCapsulesParameters.EndTime;
            
            if (searchMode == AFSearchMode.StartInclusive)
            {
                // This search will evaluate only the EFs that began within the time interval specified, including those that also ended outside of it.
                searchStartTime = getCapsulesParameters.StartTime;
                // Must not exclude EFs that have not ended by the queryTime
            };
            // The start is rounded down and the end is incremented and rounded up before both are
            // clamped to AF's representable range, so the AF window covers the requested one.
            var afStartTime = PIUtilities.ClampDateTimeToAFTime(searchStartTime.ToDateTimeRoundDownTo100ns());
            var afEndTime = PIUtilities.ClampDateTimeToAFTime(searchEndTime.Increment().ToDateTimeRoundUpTo100ns());

            int offset = 0;
            var getCapsulesBatchSizeHelper = new BatchSizeHelper(searchWidgetNameGenerationBatchSize, TimeSpan.FromSeconds(30));
            while (true)
            {
                getCapsulesBatchSizeHelper.Start();
                // One extra frame beyond CapsuleLimit is requested. With a batch size of 100 and
                // CapsuleLimit 10, the limit is 11.
                var limit = Math.Min(getCapsulesBatchSizeHelper.BatchSize, getCapsulesParameters.CapsuleLimit + 1);

                IList<IAFEventFrame> efs = new List<IAFEventFrame>();
                List<Capsule> capsules = new List<Capsule>();
                Log.Info(string.Format($"Searching for {limit} Event Frames over time range {afStartTime.ToString("o")}, ") +
                       $"{afEndTime.ToString("o")} for Condition with dataId {getCapsulesParameters.DataId}, " +
                       string.Format($"starting with an offset of {offset} using Search Mode {searchMode}"));
                PIUtilities.DisconnectOnCertainExceptions(() =>
                {
                    efs = _searchWidget.SearchForEventFrames(parsedDataId, queryConfig, afStartTime, afEndTime,
                    offset, limit);
                }, ServerDisconnect);

                Log.Info(string.Format($"FindEventFrames query yielded {efs?.Count ?? 0} Event Frames"));

                // The offset advances by the requested limit, not by the count returned. The loop
                // ends only when a page comes back empty or null.
                offset += limit;
                if (efs == null || efs.Count == 0)
                    break;

                PIUtilities.DisconnectOnCertainExceptions(() =>
                {
                    capsules = getCapsulesFromEventFrames(efs, parsedDataId, queryConfig, queryTime);
                }, ServerDisconnect);
                // The batch timer is stopped before yielding, so time the consumer spends on the
                // capsules does not count toward batch sizing.
                getCapsulesBatchSizeHelper.Stop();
                foreach (var capsule in capsules)
                {
                    yield return capsule;
                }
            }
        }

        public void Index(SyncMode syncMode)
        {
            try
            {
                var syncStartTime = DateTime.UtcNow;

                // Marks the datasource item so that duplicates are expected while indexing, before
                // any database is synced.
                ConnectionService.AgentService.ApiProvider.CreateItemsApi().SetProperty(
                    ConnectionService.Datasource.Id, "Expect Duplicates During Indexing",
                    new PropertyInputV1 { Value = true });

                Log.InfoFormat("{0}: Starting sync", PiSystem.Name);

                // Transforms are pushed to the service before syncing, and the syncers are given
                // the same transform list.
                ConnectionService.SetTransforms(_serverConfig.Transforms);
                
                IAFDatabases dbase = PiSystem.Databases;

                // filter in only those dbases that are enabled, as per config
                var dbasesToIndex = new List<IAFDatabase>();
                // A database is indexed only if its ID has a config block with Enabled set.
                // Databases with no block are silently skipped.
                for (int i = 0; i < dbase.Count; i++)
                {
                    IAFDatabase afDatabase = dbase.ElementAt(i);
                    AFEventFramesDatabaseConfigV1 dbaseConfig = _serverConfig.Databases.Find(x => x.ID == afDatabase.ID);

                    if (dbaseConfig != null && dbaseConfig.Enabled)
                    {
                        dbasesToIndex.Add(afDatabase);
                    }
                }

                bool syncSuccess = true;
                foreach (var db in dbasesToIndex)
                {
                    Log.Info("Beginning sync for AF Database " + db.Name);
                    int successfulQueryCount;
                    // A false result comes only from an error outside the per-query loop. A
                    // failure in an individual query is logged inside, and the database still
                    // counts as successful.
                    if (!syncDatabaseEventFrameQueries(db, syncStartTime, out successfulQueryCount))
                    {
                        Log.Info("Sync was unsuccessful for AF Database " + db.Name);
                        syncSuccess = false;
                    }
                    else
                    {
                        Log.Info($"Completed {successfulQueryCount} queries for AFDatabase {db.Name} this sync.");
                    }
                }

                // A failed sync is only logged. Index does not throw for it and keeps going with
                // the remaining databases.
                if (!syncSuccess)
                {
                    Log.Error(PiSystem.Name + ": Sync failed because of errors, see above");
                }
            }
            finally
            {
                // Runs even if indexing throws, so any patterns collected before the failure still
                // reach the service.
                ConnectionService.SetDatasourceItemDataIdExcludeRegexFilter(_dataIdExcludeFilter);
            }
        }
 
        /// <summary>
        /// Escapes the prefix and anchors it, then joins it to earlier patterns with a pipe. For
        /// example, "A\B" becomes "^A\\B.*", and a later call with "C" gives "^A\\B.*|^C.*".
        /// </summary>
        private void addToDataIdExcludeFilters(string excludeDataIdStartingWith)
        {
            var regexEscapedRootName = Regex.Escape(excludeDataIdStartingWith);
            string startingPattern = "^" + regexEscapedRootName + ".*";

            string pipe = null;

            if (_dataIdExcludeFilter != null)
                pipe = "|";

            _dataIdExcludeFilter = _dataIdExcludeFilter + pipe + startingPattern;
        }

        public void SaveConfig()
        {
            _connector.SaveConfig();
        }

        public void Destroy()
        {
            // Do nothing
        }

        /// <summary>
        /// Builds the query used to seed the default database. When the search widget supports
        /// query parsing, one search string carries the name, element, category and template
        /// criteria; otherwise the same criteria go into separate filter fields with
        /// SearchFullHierarchy set to false.
        /// </summary>
        EventFrameQueryConfigV1 sampleQueryConfig()
        {
            string eventFrameSearch = null;
            string elementNameFilter = null;
            string efCategoryFilter = null;
            string efNameFilter = null;
            string templateFilter = null;
            bool? searchFullHierarchy = null;

            if (_searchWidget.SupportsQueryParsing())
            {
                eventFrameSearch = "Name: *EventFrameNameEnd ElementName: ElementNameStart* Category: \"Event Frame Category\" Template: Procedure";
            }
            else
            {
                elementNameFilter = "ElementNameStart*";
                efCategoryFilter = "Event Frame Category";
                efNameFilter = "*EventFrameNameEnd";
                templateFilter = "Procedure";
                searchFullHierarchy = false;
            }

            var ret = new EventFrameQueryConfigV1()
            {
                ConfigName = "Sample Query Configuration",
                ConditionNameTemplate = "Condition_${EventFrameName}",
                ConditionDescriptionTemplate = "This is Condition_${EventFrameName}",
                ConditionMaxDuration = "1day",
                CreateConditionsForDescendants = true,
                Enabled = false,
                EventFrameSearch = eventFrameSearch,
                ElementNameFilter = elementNameFilter, // will search descendants of element
                EventFrameCategoryFilter = efCategoryFilter, // event frame categories - can also use wildcards
                EventFrameNameFilter = efNameFilter, // name matching event frame - can also include wildcards
                EventFrameTemplateFilter = templateFilter, // can also include wildcards
                PrimaryReferencedElementCategoryFilter = "Element Category",
                ExtendedPropertyFilters = null, // not set in sample - set to list of property value selection description if you want to filter by child event frames with a certain property value selection. e.g. not "Condition=*" to include only EFs that don't have a 'Condition' property
                AttributeFilters = null, // not set in sample - set to list of attribute value selection description if you want to filter by child event frames with a certain attribute value selection. e.g. not "Condition=*" to include only EFs that don't have a 'Condition' attribute
                SearchRootId = null, // Element-typed AF object to limit event frames in query
                SearchMode = "Overlapped",
                SearchFullHierarchy = searchFullHierarchy
            };
            // The following properties are delibately not initialized above because doing so would result in them being
            // listed as null in the configuration file, which would then show up as null-valued capsule properties.
            ret.PropagatedProperties = new List<string>() { "BatchID" };
            ret.HierarchicalConditions = false;
            ret.Partitions = new List<EventFramePartitionConfigV1>() {
                new EventFramePartitionConfigV1 {
                    PartitionName = "EventFrameName", PartitionExpression = "", PartitionScope = "Name"
                }
            };
            // With ResetTrainingWindow set, the first Index call syncs this whole seven-day window
            // and then clears the flag.
            ret.ResetTrainingWindow = true;
            ret.ExtendTrainingWindowEachSync = true;
            DateTime trainingStart = DateTime.UtcNow;
            trainingStart = trainingStart.Subtract(TimeSpan.FromDays(7.0));
            ret.TrainingIntervalStart = trainingStart.ToString("o");
            DateTime trainingEnd = DateTime.UtcNow;
            ret.TrainingIntervalEnd = trainingEnd.ToString("o");
            ret.UseSimplePropertyNames = false;
            ret.AttributePropertyPaths = new List<string>() { @".\|BatchID" };
            return ret;
        }

        /// <summary>
        /// Moves the request time back by the maximum duration. A request at 12:00 with a one-day
        /// maximum gives a cursor of 12:00 on the previous day.
        /// </summary>
        private TimeInstant getLastCertainKey(string dataId, TimeInstant timeOfRequest, TimeSpan maximumDuration)
        {
            DateTime cursor = timeOfRequest.ToDateTimeRoundUpTo100ns().Subtract(maximumDuration);

            Log.Info("Cursor is set to " + cursor.ToString("o"));

            return new TimeInstant(cursor);
        }

        private bool syncDatabaseEventFrameQueries(IAFDatabase afDatabase, DateTime indexTime, out int successfulQueryCount)
        {
            successfulQueryCount = 0;
            try
            {
                var afDatabaseId = afDatabase.ID.ToString("D");
                // This is a lazy sequence that is enumerated twice, once for the exclude filters
                // and once for the sync loop, so both passes see the same Enabled flags.
                var queryConfigs = _serverConfig.Databases.Find(x => x.ID == afDatabase.ID).EventFramesQueries
                    .Where(x => x.Enabled);

                // Figure out which Conditions need to be checked for the fact that their name wasn't found, and exclude
                // those that have had their SearchWindow reset.
                queryConfigs
                    .Where(queryConfig => !queryConfig.ResetTrainingWindow)
                    .ToList()
                    .ForEach(queryConfig =>
                    {
                        // The pattern is the database ID, a backslash and the condition name
                        // template, the same prefix that ParsedDataId later splits apart in
                        // GetCapsules.
                        addToDataIdExcludeFilters(afDatabaseId + "\\" + queryConfig.ConditionNameTemplate);
                    });

                var dataIdTransformerSpecs =
                    PropertyTransformer.FindTransformsWithInputType(@"Capsule", Configuration.Transforms);

                foreach (var queryConfig in queryConfigs)
                {
                    Log.Info("Beginning sync for query " + queryConfig.ConfigName + " within AF database " + afDatabase.Name);
                    try
                    {
                        var afBatchSize = new BatchSizeHelper(100, TimeSpan.FromSeconds(30));
                        var syncer = new AFEventFrameSyncer(
                            PiSystem, afDatabase.ID.ToString("D"), queryConfig, _searchWidget, afBatchSize, ConnectionService);

                        // If neither ResetTrainingWindow nor ExtendTrainingWindowEachSync is set,
                        // no sync runs, but the query is still counted as successful.
                        DateTime start, end;
                        if (queryConfig.ResetTrainingWindow)
                        {
                            start = DateTime.Parse(queryConfig.TrainingIntervalStart, null, System.Globalization.DateTimeStyles.None);
                            end = DateTime.Parse(queryConfig.TrainingIntervalEnd, null, System.Globalization.DateTimeStyles.None);
                            // Strings without a zone designator parse to Unspecified and are
                            // rejected. Strings ending in "Z" or carrying an offset pass this
                            // check.
                            if (start.Kind == DateTimeKind.Unspecified || end.Kind == DateTimeKind.Unspecified)
                                throw new ArgumentException("Could not parse start/end dates to time zone aware DateTimes");
                            syncer.SyncEventFrames(start, end, dataIdTransformerSpecs);
                            // If this succeeds, clear the flag and save the config.
                            queryConfig.ResetTrainingWindow = false;
                            SaveConfig();
                        }
                        else if (queryConfig.ExtendTrainingWindowEachSync)
                        {
                            // Extension runs from the last saved end up to the start time of this
                            // Index call. indexTime comes from UtcNow, so only the parsed start
                            // can fail the kind check.
                            start = DateTime.Parse(queryConfig.TrainingIntervalEnd, null, System.Globalization.DateTimeStyles.None);
                            end = indexTime;
                            if (start.Kind == DateTimeKind.Unspecified || end.Kind == DateTimeKind.Unspecified)
                                throw new ArgumentException("Could not parse start/end dates to time zone aware DateTimes");
                            syncer.SyncEventFrames(start, end, dataIdTransformerSpecs);
                            // The end is saved only after a successful sync, so a failed extension
                            // is retried from the same start next time.
                            queryConfig.TrainingIntervalEnd = end.ToUniversalTime().ToString("o");
                            SaveConfig();
                        }

                        successfulQueryCount++;
                    }
                    catch (Exception e)
                    {
                        // A failed reset query has its conditions excluded just like non-reset
                        // queries. A reset query that succeeds gets no exclude pattern for this
                        // sync.
                        if(queryConfig.ResetTrainingWindow)
                        {
                            addToDataIdExcludeFilters(afDatabaseId + "\\" + queryConfig.ConditionNameTemplate);
                        }
                        string message = $"Failed to sync Event Frames for query with ConditionNameTemplate {queryConfig.ConditionNameTemplate} within AF database {afDatabase.Name}" +
                                         $"due to exception: {e.Message}. Conditions already synced will not be cleaned up; to remove them, remove the query from the EventFramesQueries list.";
                        Log.Error(message, e);
                    }
                }
                return (true);
            }
            catch (Exception e)
            {
                Log.Error("EventFrameQueries sync failed due to exception: " + e.Message, e);
                return (false);
            }
        }

        private void setLastCertainKeyIfRequested(GetCapsulesParameters getCapsulesParameters, TimeInstant requestTime)
        {
            // MaximumDuration is divided by 100 and read as ticks. For example, 8,640,000,000,000
            // becomes 86,400,000,000 ticks, which is one day.
            TimeSpan maxDuration = TimeSpan.FromTicks(getCapsulesParameters.MaximumDuration / 100);

            // Set the last certain key only if it is requested.
            if (getCapsulesParameters.IsLastCertainKeyRequested)
            {
                PIUtilities.DisconnectOnCertainExceptions(() =>
                {
                    getCapsulesParameters.SetLastCertainKey(getLastCertainKey(getCapsulesParameters.DataId, requestTime,
                        maxDuration));
                }, ServerDisconnect);
            }
        }

        private EventFrameQueryConfigV1 getQueryConfiguration(ParsedDataId parsedDataId)
        {
            // The database is matched by formatting its Guid in "D" form and comparing that string
            // with the ID parsed from the data ID.
            var dbase = _serverConfig.Databases.Find(db => db.ID.ToString("D") == parsedDataId.AFDatabaseId);

            // Only enabled queries are searched, so a condition whose query was disabled fails
            // here with the database config serialized into the message.
            var queryConfig =
                dbase.EventFramesQueries.Where(x => x.Enabled).ToList().Find(
                    q => q.ConditionNameTemplate == parsedDataId.RootConditionNameTemplate);

            if (queryConfig == null)
                throw new ArgumentException(
                    "Failed to identify a member of the EventFramesQueries list with ConditionNameTemplate matching " +
                    parsedDataId.RootConditionNameTemplate +
                    ".  The configuration for the database is: " + JsonConvert.SerializeObject(dbase, Formatting.Indented));

            return queryConfig;
        }

        private List<Capsule> getCapsulesFromEventFrames(
            IList<IAFEventFrame> efs,
            ParsedDataId parsedDataId,
            EventFrameQueryConfigV1 queryConfig,
            TimeInstant requestTime)
        {
            var capsules = new List<Capsule>();
            foreach (var ef in efs)
            {
                // Filters are checked against the root frame, but the capsule is built from the
                // found frame together with its ancestor chain.
                var (efIntermediateAncestors, rootEf) = getAncestorEfsAndRootEf(ef, parsedDataId);

                if (!AFEventFrameSyncer.EfPassesFilters(rootEf, queryConfig, parsedDataId.Qualifiers))
                    continue;

                Capsule capsule = AFEventFrameSyncer.GetCapsuleFromEventFrame(ef, efIntermediateAncestors,
                    requestTime, queryConfig.PropagatedProperties, queryConfig.UseSimplePropertyNames, queryConfig.AttributePropertyPaths);
                capsules.Add(capsule);
            }
            return capsules;
        }

        /// <summary>
        /// For a data ID without a descendant condition name, the frame is its own root and the
        /// ancestor list is empty. Otherwise the frame's path must end with the intermediates and
        /// the descendant name.
        /// </summary>
        private static (List<IAFEventFrame>, IAFEventFrame) getAncestorEfsAndRootEf(IAFEventFrame ef, ParsedDataId parsedDataId)
        {
            var efIntermediateAncestors = new List<IAFEventFrame>();

            IAFEventFrame rootEf = null;
            if (parsedDataId.DescendantConditionName != null)
            {
                // If we are generating Conditions for Descendant events, we need to make sure the efID is for one such Descendant
                string path = ef.GetPath();

                // even though we requested descendant events starting from this one, we still get this one back
                // don't create a capsule for it
                var targetPathEnd = parsedDataId.Intermediates.Count > 0
                    ? string.Join("\\", parsedDataId.Intermediates) + "\\" + parsedDataId.DescendantConditionName
                    : parsedDataId.DescendantConditionName;
                // For example, with intermediates "A" and "B" and descendant "C", the path must
                // end in "A\B\C". The loop then collects three parents, and the third becomes the
                // root. A frame that does not match, such as the search root itself, leaves the
                // root null.
                if (path.EndsWith(targetPathEnd))
                {
                    IAFEventFrame nextAncestor = ef;
                    for (int i = 0; i < parsedDataId.Intermediates.Count + 1; i++)
                    {
                        efIntermediateAncestors.Add(nextAncestor.Parent); // nextAncestor will never be EventFrameAttribute
                        nextAncestor = efIntermediateAncestors.Last();
                    }

                    rootEf = efIntermediateAncestors.Last();
                }
            }
            else
            {
                rootEf = ef;
            }

            return (efIntermediateAncestors, rootEf);
        }

        /// <summary>
        /// The explicit interface members simply forward to the base connection, so both interfaces
        /// report the same identity and monitoring result.
        /// </summary>
        string IDatasourceConnectionV2.DatasourceClass => base.DatasourceClass;

        string IDatasourceConnectionV2.DatasourceName => base.DatasourceName;

        string IDatasourceConnectionV2.DatasourceId => base.DatasourceId;

        bool IDatasourceConnectionV2.Monitor()
        {
            return base.Monitor();
        }
    }
}
