/*
 * Turns AF event frames into Telneria conditions. SyncEventFrames pages through an AF event frame
 * search and keeps the frames that pass the configured name, category, attribute and
 * extended-property filters. It builds one condition input per partition-derived data ID and can
 * recurse into child frames. Capsule properties come from GetCapsuleFromEventFrame, which gathers
 * built-in fields, nested attributes, extended properties and relative-path attributes; only their
 * names and units are posted. Inputs that share a data ID are merged, unit clashes are logged, and
 * the conditions are put and flushed through the connection service; with hierarchical conditions
 * on, successful data IDs are split on backslashes to post parent-child relationships.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using log4net;
using OSIsoft.AF.Asset;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.Connector.AFEventFrames.RelativePath;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using ArgumentException = System.ArgumentException;
using Capsule = Telneria.Link.SDK.Utilities.Capsule;
using ConditionUpdateInputV1 = Telneria.Sdk.Model.ConditionUpdateInputV1;
using ItemUpdateOutputV1 = Telneria.Sdk.Model.ItemUpdateOutputV1;
using Property = Telneria.Link.SDK.Utilities.Capsule.Property;

namespace Telneria.Link.Connector.AFEventFrames
{
    /// <summary>
    /// The entry point for AF walking, supporting stream indexing and search
    /// </summary>
    internal class AFEventFrameSyncer
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// GUID string in "D" form used as the first segment of every condition data ID; the
        /// constructor matches it against database IDs formatted the same way.
        /// </summary>
        private string afDatabaseId;
        IPISystem piSystem;
        /// <summary>
        /// Resolved by the constructor from piSystem.Databases and left unset when no database ID
        /// matches.
        /// </summary>
        private IAFDatabase afDatabase;
        private IDatasourceConnectionServiceV2 connectionService;
        /// <summary>
        /// Supplies the filters, partitions, name and description templates and flags that the
        /// instance methods read throughout.
        /// </summary>
        internal EventFrameQueryConfigV1 queryConfig;
        internal AFEventFrameSearchWidget searchWidget;
        /// <summary>
        /// Start and Stop bracket each page, and its BatchSize is both the search page size and the
        /// test for whether another page follows.
        /// </summary>
        private BatchSizeHelper batchSizeHelper;
        /// <summary>
        /// Separates data ID segments. The hierarchy step later splits data IDs on this same
        /// character, so template text or frame names containing a backslash produce extra tree
        /// levels.
        /// </summary>
        private readonly char dataIdSeparator = '\\';

        internal AFEventFrameSyncer(IPISystem piSystem, string afDatabaseId, EventFrameQueryConfigV1 queryConfig,
            AFEventFrameSearchWidget searchWidget, BatchSizeHelper batchSizeHelper,
            IDatasourceConnectionServiceV2 connectionService)
        {
            // Debug.Assert only fires in debug builds; release builds accept a null ID here.
            Debug.Assert(afDatabaseId != null);
            this.piSystem = piSystem;

            this.afDatabaseId = afDatabaseId;
            this.queryConfig = queryConfig;
            this.searchWidget = searchWidget;
            this.batchSizeHelper = batchSizeHelper;
            this.connectionService = connectionService;

            // Linear search that compares each database GUID in "D" format with the supplied ID;
            // the first match wins and the loop stops.
            for (var i = 0; i < this.piSystem.Databases.Count; i++)
            {
                if (this.piSystem.Databases.ElementAt(i).ID.ToString("D") == afDatabaseId)
                {
                    afDatabase = this.piSystem.Databases.ElementAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the time window one search page at a time. Each pass searches, filters, builds
        /// and merges condition inputs, then posts and flushes them. It optionally posts tree
        /// relationships before the next page starts.
        /// </summary>
        public void SyncEventFrames(DateTime start, DateTime end, List<SDK.Services.PropertyTransformer.Spec> capsuleTransforms)
        {
            // Spans all pages of this call, so ReplaceCapsuleProperties is requested only the
            // first time a data ID is posted. A later page that yields the same data ID merges
            // into the existing condition instead of replacing its properties.
            var uploadedDataIds = new HashSet<string>();
            var conditionNameTemplate = queryConfig.ConditionNameTemplate;
            // Example: database ID d and template "Batch ${Line}" give "d\Batch ${Line}". The
            // template goes in unsubstituted, and each frame's partition qualifier is appended to
            // it.
            var parentConditionDataId = $"{afDatabaseId}{dataIdSeparator}{conditionNameTemplate}";
            var getAnotherBatch = true;
            // Offset into the AF search results, advanced by the batch size after every full page.
            var startIndex = 0;
            while (getAnotherBatch)
            {
                batchSizeHelper.Start();

                // Created fresh for each page and keyed by data ID, so frames in one page that map
                // to the same data ID collapse into one input.
                var conditionUpdateInputs = new Dictionary<string, ConditionUpdateInputV1>();

                // Collects unit clashes found while merging root frame inputs on this page; they
                // are logged once, after every frame on the page has been processed.
                var capsulePropertyUnitConflictsTrackers = new List<CapsulePropertyUnitConflictsTracker>();

                // Prefix form passed to the search widget: the database GUID followed by a
                // trailing separator.
                var afDatabaseParsedDataId = new ParsedDataId($"{afDatabase.ID:D}{dataIdSeparator}");
                log.Info($"Step 1: Searching AF...");

                IList<IAFEventFrame> foundEventFrames;
                try
                {
                    foundEventFrames = searchWidget.SearchForEventFrames(afDatabaseParsedDataId, queryConfig, start, end, startIndex, batchSizeHelper.BatchSize);
                    // A full page signals that more results may exist. Example with batch size 100
                    // and 250 matches: offsets 0, 100 and 200 return 100, 100 and 50, and the
                    // short third page ends the loop. With exactly 200 matches, a third search
                    // returns 0 and ends it.
                    getAnotherBatch = foundEventFrames.Count == batchSizeHelper.BatchSize;
                    if (getAnotherBatch)
                    {
                        log.Info($"The EventFrame search returned the batch size limit of {batchSizeHelper.BatchSize} " +
                                 $"EventFrames - another search will be performed after this batch is sent to Telneria.");
                        // Uses the batch size read for this page, so the next offset continues
                        // directly after the last result returned.
                        startIndex += batchSizeHelper.BatchSize;
                    }
                    else
                    {
                        log.Info($"The EventFrame search returned {foundEventFrames.Count} Event Frames, which is less " +
                                 $"than the batch size of {batchSizeHelper.BatchSize} EventFrames - this will be the " +
                                 $"last batch of Event Frames sent to Telneria.");
                    }
                }
                catch (ArgumentException e)
                {
                    // Include the ConfigName in this error due to limited context when debugging in AF
                    log.Error($"Event Frame search failed for configuration with ConfigName {queryConfig.ConfigName} due to exception: {e.Message}");
                    // Rethrowing ends the whole sync, and batchSizeHelper.Stop is not reached for
                    // this page.
                    throw;
                }

                log.Info($"Step 2: Building Conditions from filters, partitions, and results of AF Search...");

                // Passing isTraining as true skips the partition check, so qualifiers can be null
                // here; partitions are handled through efConditionDataIdQualifier below. The query
                // is deferred, so it runs during the foreach and again when Count() is called for
                // the log line.
                var efsPassingAllFilters =
                    foundEventFrames.Where(ef => EfPassesFilters(ef, queryConfig, null, true));

                foreach (var ef in efsPassingAllFilters)
                {
                    // Yields "[Name=value;...]" when every partition captured a non-blank value,
                    // and an empty string otherwise. It is also empty when no partitions are
                    // configured.
                    var efConditionDataIdQualifier = this.efConditionDataIdQualifier(ef);

                    // We only want to generate conditions if some partition definitions are specified, and
                    // if the qualifier for a specific Event Frame didn't produce an empty string
                    if (queryConfig.Partitions != null && string.IsNullOrEmpty(efConditionDataIdQualifier))
                    {
                        log.Warn($"For query with ConditionNameTemplate {queryConfig.ConditionNameTemplate} on " +
                                 $" database with ID {afDatabaseId}, the Partitions list was not null but no matching partition was " +
                                 $"found for the Event Frame {ef.Name} with UniqueID {ef.UniqueId} - no " +
                                 $"Condition will be posted for this Event Frame.");
                        continue;
                    }

                    // An empty ancestor list means no propagated properties are collected for root
                    // frames. The current UTC time is used as the end of frames that are still
                    // ongoing.
                    var noAncestorEfs = new List<IAFEventFrame>();
                    var capsuleOfRootEf = GetCapsuleFromEventFrame(ef, noAncestorEfs,new TimeInstant(DateTime.UtcNow),
                        queryConfig.PropagatedProperties, queryConfig.UseSimplePropertyNames, queryConfig.AttributePropertyPaths);
                    // Example: "d\Batch ${Line}" plus "[Line=3]" gives "d\Batch ${Line}[Line=3]",
                    // so every frame in partition Line=3 shares one data ID and therefore one
                    // condition.
                    var parentDataId = parentConditionDataId + efConditionDataIdQualifier;

                    // Apply transforms
                    if (capsuleTransforms != null)
                    {
                        // The transform receives the data ID, so specs can act per condition. It
                        // runs before property names and units are extracted from the capsule.
                        capsuleOfRootEf = SDK.Services.PropertyTransformer.Transform(capsuleOfRootEf, parentDataId, capsuleTransforms);
                    }

                    // Name and description have their ${PartitionName} variables replaced, while
                    // DataId keeps the raw template plus the qualifier.
                    var conditionUpdateInput = new ConditionUpdateInputV1
                    {
                        CapsuleProperties = getInputCapsuleProperties(capsuleOfRootEf),
                        Name = efConditionName(ef),
                        Description = efConditionDescription(ef),
                        MaximumDuration = queryConfig.ConditionMaxDuration,
                        DataId = parentDataId,
                        DatasourceClass = "OSIsoft AF Event Frames",
                        DatasourceId = connectionService.Datasource.DatasourceId
                    };

                    // Merges into any existing input with the same data ID rather than replacing
                    // it, so the units of the first frame seen are kept.
                    addToConditionsDictionary(
                        conditionUpdateInput, conditionUpdateInputs, capsulePropertyUnitConflictsTrackers);

                    // Child frames are not run through EfPassesFilters or the partition checks.
                    // Every descendant of a passing root gets a condition nested under the root's
                    // data ID.
                    if (queryConfig.CreateConditionsForDescendants)
                    {
                        foreach (var childEfs in ef.EventFrames)
                        {
                            syncChildEventFrames(conditionUpdateInputs, childEfs, conditionUpdateInput, capsuleTransforms);
                        }
                    }
                }

                log.Info($"{efsPassingAllFilters.Count()} of {foundEventFrames.Count} passed filters; after any applicable " +
                         $"partitioning and/or child Event Frame searches, {conditionUpdateInputs.Count} will be created or " +
                         $"updated.");

                // Logged after all root frames on the page are merged, so each warning lists the
                // clashing units collected for that property name.
                logConflictingUnitsWarnings(capsulePropertyUnitConflictsTrackers);

                log.Info($"Step 3: Posting new descendant Event Frame Conditions to Telneria...");
                var itemUpdateOutputList = new List<ItemUpdateOutputV1>();
                foreach (var conditionUpdateInput in conditionUpdateInputs.Values)
                {
                    try
                    {
                        // Example with ResetTrainingWindow on: data ID X posted on page one
                        // replaces its properties. If X appears again on page two, uploadedDataIds
                        // already holds it, so the second post does not replace them.
                        conditionUpdateInput.ReplaceCapsuleProperties =
                            queryConfig.ResetTrainingWindow && !uploadedDataIds.Contains(conditionUpdateInput.DataId);
                        // Results may come back from this call or from FlushConditions below; both
                        // are collected before successes are counted.
                        var conditionItemUpdateOutputList = connectionService.PutCondition(conditionUpdateInput);
                    
                        // Recorded only after PutCondition returns; a failure is rethrown below
                        // and stops the sync.
                        uploadedDataIds.Add(conditionUpdateInput.DataId);

                        if (conditionItemUpdateOutputList != null)
                        {
                            itemUpdateOutputList.AddRange(conditionItemUpdateOutputList);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error($"Failed to post Condition to Telneria due to exception: {ex.Message}", ex);
                        throw;
                    }
                }

                // Called once per page after all puts, and any outputs it returns are added to
                // those from PutCondition.
                var flushedItemUpdateOutputList = connectionService.FlushConditions();
                if (flushedItemUpdateOutputList != null)
                {
                    itemUpdateOutputList.AddRange(flushedItemUpdateOutputList);
                }

                // An update counts as successful when ErrorMessage is null. Only successful
                // updates get tree relationships.
                var succeededItemUpdates = itemUpdateOutputList.Where(x => x.ErrorMessage == null).ToHashSet();
                log.Info($"{succeededItemUpdates.Count} of {itemUpdateOutputList.Count} completed successfully.");

                // A data ID with no separator produces no relationships. Each success re-posts all
                // of its ancestor links, so shared ancestors are posted once per descendant.
                if (queryConfig.HierarchicalConditions)
                {
                    log.Info($"Step 4: Building Condition tree for successful item updates...");

                    foreach (var itemUpdate in succeededItemUpdates)
                    {
                        // Example: "d\T[Line=3]\Run" yields d -> d\T[Line=3] and then d\T[Line=3]
                        // -> d\T[Line=3]\Run, which makes the database ID the root of the tree.
                        var conditionDataIdHierarchy = itemUpdate.DataId.Split(dataIdSeparator).ToList();
                        var ancestorDataId = conditionDataIdHierarchy.First();
                        foreach (var conditionName in conditionDataIdHierarchy.Skip(1))
                        {
                            var assetTreeSingleInput = new AssetTreeSingleInputV1
                            {
                                ParentDataId = ancestorDataId,
                                ChildDataId = $"{ancestorDataId}{dataIdSeparator}{conditionName}"
                            };
                            connectionService.PutRelationship(assetTreeSingleInput);
                            // Extends the ancestor path by one segment, so the next iteration's
                            // parent is this iteration's child.
                            ancestorDataId = $"{ancestorDataId}{dataIdSeparator}{conditionName}";
                        }
                    }
                }

                // Pairs with Start at the top of the loop. It is skipped when an exception leaves
                // the loop.
                batchSizeHelper.Stop();
            }
        }

        /// <summary>
        /// Only the name and unit of each capsule property are carried over; the property values
        /// are dropped.
        /// </summary>
        private static List<CapsulePropertyInputV1> getInputCapsuleProperties(SDK.Utilities.Capsule capsule)
        {
            var outputProperties = new List<CapsulePropertyInputV1>();
            outputProperties.AddRange(capsule.Properties.Select(p => new CapsulePropertyInputV1
            {
                Name = p.Name,
                UnitOfMeasure = p.Unit
            }));

            return outputProperties;
        }

        /// <summary>
        /// Merges by data ID. A new data ID is stored as it is. For an existing one, incoming
        /// properties with unseen names are appended to the stored list, and properties with known
        /// names keep the stored version; a unit difference is recorded as a conflict. The stored
        /// input's name, description and other fields do not change.
        /// </summary>
        private static void addToConditionsDictionary(
            ConditionUpdateInputV1 conditionUpdateInput,
            Dictionary<string, ConditionUpdateInputV1> conditionUpdateInputsTable,
            List<CapsulePropertyUnitConflictsTracker> capsulePropertyUnitConflictsTrackers)
        {
            var incomingDataID = conditionUpdateInput.DataId;

            if (conditionUpdateInputsTable.ContainsKey(incomingDataID))
            {
                var presentConditionUpdateInput = conditionUpdateInputsTable[incomingDataID];

                var capsuleProperties = conditionUpdateInput.CapsuleProperties;
                // This Select is deferred over the stored list, so names appended earlier in this
                // loop are seen when later incoming properties are checked.
                var presentCapsulePropertyNames = presentConditionUpdateInput.CapsuleProperties.Select(p => p.Name);
                foreach (var incomingProperty in capsuleProperties)
                {
                    if (presentCapsulePropertyNames.Contains(incomingProperty.Name))
                    {
                        var cachedProperty = presentConditionUpdateInput.CapsuleProperties.Find(
                            p => p.Name == incomingProperty.Name);
                        // The comparison ignores case, so "degC" and "DEGC" do not count as a
                        // conflict.
                        if (incomingProperty.UnitOfMeasure.ToLower() != cachedProperty.UnitOfMeasure.ToLower())
                        {
                            updateUnitConflictsTracker(capsulePropertyUnitConflictsTrackers, incomingProperty, incomingDataID, conditionUpdateInput, presentConditionUpdateInput.CapsuleProperties);
                        }
                    }
                    else
                    {
                        // Mutates the stored input's list in place; the incoming input object
                        // itself is not kept.
                        presentConditionUpdateInput.CapsuleProperties.Add(incomingProperty);
                    }
                }
            }
            else
            {
                conditionUpdateInputsTable.Add(incomingDataID, conditionUpdateInput);
            }
        }

        /// <summary>
        /// Trackers are keyed only by property name. A clash on the same property name in a
        /// different condition adds its unit to the first tracker, whose DataId and Name stay those
        /// of the first clash. Each conflicting unit is recorded once per tracker.
        /// </summary>
        private static void updateUnitConflictsTracker(List<CapsulePropertyUnitConflictsTracker>capsulePropertyUnitConflictsTrackers, 
            CapsulePropertyInputV1 capsuleProperty, string incomingDataID, ConditionUpdateInputV1 conditionUpdateInput,
            List<CapsulePropertyInputV1> capsuleProperties)
        {
            var tracker = capsulePropertyUnitConflictsTrackers.Find(w => {
                return w.PropertyName == capsuleProperty.Name;
            });
            var propertyInTracker = tracker != null;
            var propertyUnitConflictInTracker = tracker != null &&
                                                tracker.ConflictingUnitsofMeasure.Contains(
                                                    capsuleProperty.UnitOfMeasure);
            if (!propertyInTracker)
            {
                var newTracker = new CapsulePropertyUnitConflictsTracker
                {
                    DataId = incomingDataID,
                    Name = conditionUpdateInput.Name,
                    PropertyName = capsuleProperty.Name,
                    Uom = capsuleProperties.Find(p => p.Name == capsuleProperty.Name).UnitOfMeasure,
                    ConflictingUnitsofMeasure = new List<string> {capsuleProperty.UnitOfMeasure}
                };
                capsulePropertyUnitConflictsTrackers.Add(newTracker);
            }
            else if (!propertyUnitConflictInTracker)
            {
                tracker.ConflictingUnitsofMeasure.Add(capsuleProperty.UnitOfMeasure);
            }
        }

        /// <summary>
        /// Example: stored unit "m" with conflicting units ["ft", null] logs 3 different units and
        /// lists the others as "ft, &lt;null&gt;".
        /// </summary>
        private static void logConflictingUnitsWarnings(List<CapsulePropertyUnitConflictsTracker> capsulePropertyUnitConflictsTrackers)
        {
            foreach (var propertyUnitConflict in capsulePropertyUnitConflictsTrackers)
            {
                var otherUnits = string.Join(", ", 
                    propertyUnitConflict.ConflictingUnitsofMeasure.Select(u => u == null ? "<null>" : u));
                var dataId = propertyUnitConflict.DataId;
                var name = propertyUnitConflict.Name;
                var propName = propertyUnitConflict.PropertyName;
                var uom = propertyUnitConflict.Uom;
                // Adds one for the retained unit, which is not in the conflict list.
                var numConflicts = propertyUnitConflict.ConflictingUnitsofMeasure.Count + 1;
                var warningMessage = $"The capsule property '{propName}' with Unit Of Measure '{uom}' " +
                                     $"in condition with Data ID '{dataId}' and Name '{name}' encountered {numConflicts} different " +
                                     $"Unit Of Measure input(s) during indexing. The other input(s) were '{otherUnits}'. " +
                                     $"The first-encountered Unit Of Measure will be retained. During data requests, " +
                                     $"properties with incompatible units will be dropped, and their values will be " +
                                     $"considered invalid in subsequent usage.";
                log.Warn(warningMessage);
            }
        }

        /// <summary>
        /// Recursively sync child event frames with name of format <root_ef_name>\<child_ef_name>\...\<subchild_ef_name>
        /// </summary>
        /// <param name="childEfConditionUpdateInputs">List of child EF ConditionInputs to populate</param>
        /// <param name="ef">Child EF to index and pass in recursive call</param>
        /// <param name="parentConditionUpdateInput">Parent Condition to be populated in child Condition</param>
        /// <param name="capsuleTransforms"></param>
        private void syncChildEventFrames(
            Dictionary<string, ConditionUpdateInputV1> childEfConditionUpdateInputs,
            IAFEventFrame ef,
            ConditionUpdateInputV1 parentConditionUpdateInput, 
            List<SDK.Services.PropertyTransformer.Spec> capsuleTransforms)
        {
            // Local to this call, so clashes are only checked against inputs already in the shared
            // dictionary. They are logged immediately for this one child, not together with the
            // page's root trackers.
            var capsulePropertyUnitConflictsTrackers = new List<CapsulePropertyUnitConflictsTracker>();

            string name;
            string dataId;
            ConditionUpdateInputV1 childEfConditionUpdateInput;
            try
            {
                // Hierarchical mode keeps the short frame name because the tree relationships
                // express the nesting. Otherwise the name carries the full chain, e.g. "Batch
                // 3\Run\Phase".
                name = queryConfig.HierarchicalConditions
                    ? ef.Name
                    : $"{parentConditionUpdateInput.Name}{dataIdSeparator}{ef.Name}";
                // The data ID always nests under the parent's data ID, so sibling frames with the
                // same name under one parent share a data ID and are merged.
                dataId = $"{parentConditionUpdateInput.DataId}{dataIdSeparator}{ef.Name}";

                // No ancestors are passed, so PropagatedProperties contributes nothing for child
                // frames either.
                var noAncestorEfs = new List<IAFEventFrame>();
                
                var efCapsule = GetCapsuleFromEventFrame(ef, noAncestorEfs, new TimeInstant(DateTime.UtcNow),
                    queryConfig.PropagatedProperties, queryConfig.UseSimplePropertyNames,
                    queryConfig.AttributePropertyPaths);
                
                // Apply transforms
                if (capsuleTransforms != null)
                {
                    efCapsule = SDK.Services.PropertyTransformer.Transform(efCapsule, dataId, capsuleTransforms);
                }
                
                // Child conditions get no Description.
                childEfConditionUpdateInput = new ConditionUpdateInputV1
                {
                    CapsuleProperties = getInputCapsuleProperties(efCapsule),
                    Name = name,
                    MaximumDuration = queryConfig.ConditionMaxDuration,
                    DataId = dataId,
                    DatasourceClass = "OSIsoft AF Event Frames",
                    DatasourceId = connectionService.Datasource.DatasourceId
                };

                addToConditionsDictionary(
                    childEfConditionUpdateInput, childEfConditionUpdateInputs, capsulePropertyUnitConflictsTrackers);

                log.Info($"Added Child Event Frame Condition for name: {name}");

                logConflictingUnitsWarnings(capsulePropertyUnitConflictsTrackers);
            }
            catch (Exception ex)
            {
                // Any failure while building or merging this child is logged and rethrown, which
                // aborts the sync for the whole page.
                log.Error($"Could not access Name property for SubBatch due to exception: {ex.Message}");
                throw;
            }

            try
            {
                // Recursion depth follows the event frame nesting, and the child input just built
                // becomes the parent for its own children.
                foreach (var subEfs in ef.EventFrames)
                {
                    syncChildEventFrames(childEfConditionUpdateInputs, subEfs, childEfConditionUpdateInput, capsuleTransforms);
                }
            }
            catch (Exception ex)
            {
                log.Error($"Failed to iterate child Event Frames of Event Frame: {ef.Name} (UniqueID={ef.UniqueId}) " +
                          $"due to exception: {ex.Message}", ex);
                throw;
            }
        }
       
        /// <summary>
        /// Example: pattern "Batch*" becomes ^Batch.*$ and matches "Batch" and "Batch42". "Run?"
        /// becomes ^Run.?$, which matches "Run" as well as "Run1". Matching is case-sensitive, and
        /// a new Regex is built on every call.
        /// </summary>
        internal static bool afWildcardFilter(string stringToTest, string pattern)
        {
            // The Regex.Escape method escapes all special characters in its input string. We then want to convert our
            // * and ? characters from escaped to normal regex, which we can update with the .Replace(...) operations
            // The ^ and $ characters add a regex requirement that no other stuff surrounds the matched part of the string
            return new Regex(("^" + Regex.Escape(pattern) + "$").Replace(@"\*", ".*").Replace(@"\?", ".?")).IsMatch(stringToTest);
        }

        /// <summary>
        /// All configured filters must pass, and a null frame fails. A filter whose config value is
        /// null is skipped, so a config with no filters passes every non-null frame.
        /// </summary>
        public static bool EfPassesFilters(IAFEventFrame ef, EventFrameQueryConfigV1 efQueryConfig, Dictionary<string, string> qualifiers, bool isTraining = false)
        {
            var passesFilters = true;
            if (ef == null)
                return false;
    
            // Outside training, qualifiers must map each PartitionName to the expected capture;
            // for example, {"Line":"3"} accepts only frames whose capture is "3". A missing
            // PartitionName key throws KeyNotFoundException.
            if (efQueryConfig.Partitions != null && !isTraining)
            {
                foreach (var efPartition in efQueryConfig.Partitions)
                {
                    var efPropertyValue = getEventFramePropertyValue(efPartition.PartitionScope, ef);
                    // A null property value is matched as an empty string.
                    var match = new Regex(efPartition.PartitionExpression).Matches(efPropertyValue ?? "");
                    var matchesQualifier = (match.Count == 1 && match[0].Groups.Count == 2) &&
                                           (qualifiers[efPartition.PartitionName] == match[0].Groups[1].Value);
                    passesFilters &= matchesQualifier;
                }
            }
            
            // Wildcard filtering uses AF wildcards, ? = single char wildcard, * = any number of chars (incl. 0)
            if (efQueryConfig.EventFrameNameFilter != null)
            {
                passesFilters = passesFilters && afWildcardFilter(ef.Name, efQueryConfig.EventFrameNameFilter);
            }

            // A semicolon denotes the separation between two categories, i.e. added categories are appended to the front
            if (efQueryConfig.EventFrameCategoryFilter != null)
            {
                // Example: CategoriesString "Alarm;Batch" with filter "Bat*" passes because one of
                // the categories matches.
                var anyMatchingCategories = ef.CategoriesString.Split(';').Any(x => afWildcardFilter(x, efQueryConfig.EventFrameCategoryFilter));
                passesFilters &= anyMatchingCategories;
            }

            if (efQueryConfig.PrimaryReferencedElementCategoryFilter != null)
            {
                // A frame without a primary referenced element fails this filter.
                var anyMatchingCategories = ef.PrimaryReferencedElement?.CategoriesString.Split(';').Any(x => afWildcardFilter(x, efQueryConfig.PrimaryReferencedElementCategoryFilter)) ?? false;
                passesFilters &= anyMatchingCategories;
            }

            // Regular expression filters are provided by enclosing the key and/or value filters in "/" characters.
            if (efQueryConfig.AttributeFilters != null)
            {
                // Attribute values are read as strings, with null for attributes whose value is
                // null.
                var attributesDictionary = ef.Attributes.Select(x => new KeyValuePair<string, string>
                                  (x.Name, x.GetValue()?.ToString())).ToDictionary(x => x.Key, x => x.Value);

                foreach (var filteringPair in efQueryConfig.AttributeFilters)
                {
                    // The first failing pair ends the loop, and later pairs are not evaluated.
                    if (!keyValuePairFilterOK(filteringPair.Key, filteringPair.Value, attributesDictionary))
                    {
                        passesFilters = false;
                        break;
                    }
                }
            }

            if (efQueryConfig.ExtendedPropertyFilters != null)
            {
                // Read with one retry; a second failure throws out of this method.
                var efExtendedPropertiesDictionary = getExtendedProperties(ef);
                
                foreach (var filteringPair in efQueryConfig.ExtendedPropertyFilters)
                {
                    if (!keyValuePairFilterOK(filteringPair.Key, filteringPair.Value, efExtendedPropertiesDictionary))
                    {
                        passesFilters = false;
                        break;
                    }
                }
            }

            return passesFilters;
        }

        /// <summary>
        /// Keys or values wrapped in slashes and longer than two characters are treated as regexes;
        /// anything else is compared literally. A null value filter only requires the key to exist,
        /// or, for a regex key, at least one key to match.
        /// </summary>
        private static bool keyValuePairFilterOK(string keyFilter, string valueFilter, Dictionary<string, string> pairsToFilter)
        {
            var isFilteringOk = true;

            try
            {
                var hasRegexKey = keyFilter.StartsWith("/") && keyFilter.EndsWith("/") && keyFilter.Length > 2;
                var hasRegexVal = valueFilter != null && (valueFilter.StartsWith("/") && valueFilter.EndsWith("/") && valueFilter.Length > 2);

                // Example: key "/^Temp/" with value "/^\d+$/" over {Temp1:"5", Temp2:"x"} fails,
                // because Temp2 matches the key but not the value. Over {Temp1:"5"} alone it
                // passes.
                if (hasRegexKey)
                {
                    // If the filter key is a regex, we assume that we want at least one match in each (i.e. key+value) pairwise check
                    var allFilterMatches = true;
                    var anyKeyMatch = false;
                    var keyFilterRegex = new Regex(keyFilter.Substring(1, keyFilter.Length - 2));
                    foreach (var attributeKeyToFilter in pairsToFilter.Keys)
                    {
                        if (keyFilterRegex.IsMatch(attributeKeyToFilter))
                        {
                            anyKeyMatch = true;
                            if (hasRegexVal)
                            {
                                // Rebuilt for each matching key. A null attribute value makes
                                // IsMatch throw, and the catch turns that into a failed filter.
                                var valueFilterRegex =
                                    new Regex(valueFilter.Substring(1, valueFilter.Length - 2));
                                allFilterMatches =
                                    allFilterMatches && valueFilterRegex.IsMatch(
                                        pairsToFilter[attributeKeyToFilter]);
                            }
                            else
                            {
                                allFilterMatches = allFilterMatches && (valueFilter == null ||
                                                   pairsToFilter[attributeKeyToFilter] == valueFilter);
                            }
                        }
                    }
                    isFilteringOk = isFilteringOk && anyKeyMatch && allFilterMatches;
                }
                else
                {
                    if (valueFilter == null)
                    {
                        // Checks only that the key is present; its value may be anything,
                        // including null.
                        isFilteringOk = pairsToFilter.Keys.Contains(keyFilter);
                    }
                    else if (hasRegexVal)
                    {
                        var valueFilterRegex = new Regex(valueFilter.Substring(1, valueFilter.Length - 2));
                        isFilteringOk = isFilteringOk &&
                                        valueFilterRegex.IsMatch(pairsToFilter[keyFilter]);
                    }
                    else
                    {
                        // A missing key throws KeyNotFoundException, which the catch below reports
                        // as a failed filter.
                        isFilteringOk = isFilteringOk && (pairsToFilter[keyFilter] == valueFilter);
                    }
                }
            }
            catch (Exception)
            {
                // If we get an exception during the operations specified above, we assume that is means we have either
                // not found the matching key and/or that our regex operations on the attributes universe failed
                isFilteringOk = false;
            }

            return isFilteringOk;
        }

        /// <summary>
        /// Resolves a partition scope to a string. "Attribute:&lt;name&gt;" and
        /// "ExtendedProperty:&lt;name&gt;" look up by exact name or by /regex/, while bare Name,
        /// Description, Template and PrimaryReferencedElement read frame fields. Returns null when
        /// zero or several attributes or extended properties match.
        /// </summary>
        private static string getEventFramePropertyValue(string propertyIdentifier, IAFEventFrame ef)
        {
            string propertyValue = null;
            // The propertyIdentifier lets us know where/how to look for the matching value. We assume that the partition
            // expression property scope is defined as shown below:
            if (propertyIdentifier.StartsWith("Attribute:"))
            {
                // Replace removes every occurrence of the prefix, and Trim then allows a space
                // after the colon, as in "Attribute: Temp".
                var attributeName = propertyIdentifier.Replace("Attribute:", "").Trim();
                // If we hand a valid regex, we also allow attribute name input in the form of a Regular Expression
                var hasRegex = attributeName.StartsWith("/") && attributeName.EndsWith("/");
                Regex attributeNameRegex = null;
                if (hasRegex)
                {
                    attributeNameRegex = new Regex(attributeName.Substring(1, attributeName.Length - 2));
                }
                var matchingAttributes = new List<IAFAttribute>();

                foreach (var attribute in ef.Attributes)
                {
                    if (hasRegex)
                    {
                        if (attributeNameRegex.IsMatch(attribute.Name))
                        {
                            matchingAttributes.Add(attribute);
                        }
                    }
                    else
                    {
                        if (attribute.Name == attributeName)
                        {
                            matchingAttributes.Add(attribute);
                        }
                    }
                }

                // A value is only taken when exactly one attribute matches, because otherwise the partition would not
                // be unique for the event frame
                if (matchingAttributes.Count == 1)
                {
                    // Reads the value with no time argument, whereas the capsule code reads
                    // attribute values over the frame's time range.
                    propertyValue = matchingAttributes[0].GetValue().ToString();
                }
            }
            else if (propertyIdentifier.StartsWith("ExtendedProperty:"))
            {
                var extendedPropertyName = propertyIdentifier.Replace("ExtendedProperty:", "").Trim();
                var hasRegex = extendedPropertyName.StartsWith("/") && extendedPropertyName.EndsWith("/");
                Regex extendedPropertyNameRegex = null;
                if (hasRegex)
                {
                    extendedPropertyNameRegex = new Regex(extendedPropertyName.Substring(1, extendedPropertyName.Length - 2));
                }
                var matchingExtendedPropertyValues = new List<object>();

                // The values are already strings here, so both exact and regex matches collect
                // strings.
                var extendedPropertiesDictionary = getExtendedProperties(ef);

                foreach (var extendedPropertyKey in extendedPropertiesDictionary.Keys)
                {
                    if (hasRegex)
                    {
                        if (extendedPropertyNameRegex.IsMatch(extendedPropertyKey))
                        {
                            matchingExtendedPropertyValues.Add(extendedPropertiesDictionary[extendedPropertyKey]);
                        }
                    }
                    else
                    {
                        if (extendedPropertyKey == extendedPropertyName)
                        {
                            matchingExtendedPropertyValues.Add(extendedPropertiesDictionary[extendedPropertyKey]);
                        }
                    }
                }

                if (matchingExtendedPropertyValues.Count == 1)
                {
                    propertyValue = matchingExtendedPropertyValues[0].ToString();
                }

            }
            else // Check for default Event Frame properties
            {
                switch (propertyIdentifier)
                {
                    case "Name":
                        propertyValue = ef.Name;
                        break;
                    case "Description":
                        propertyValue = ef.Description;
                        break;
                    case "Template":
                        // A missing template or element yields an empty string rather than null,
                        // so partition regexes still run against it.
                        propertyValue = ef.Template?.Name ?? "";
                        break;
                    case "PrimaryReferencedElement":
                        propertyValue = ef.PrimaryReferencedElement?.Name ?? "";
                        break;
                    default:
                        // Propagates to the caller. In SyncEventFrames it escapes through
                        // efConditionDataIdQualifier, which is outside the search's
                        // ArgumentException handler.
                        throw new ArgumentException($"PartitionScope {propertyIdentifier} could not be converted into" +
                                                    $"a valid Event Frame property.");
                }
            }

            return propertyValue;
        }
        
        /// <summary>
        /// Copies extended properties into a string dictionary using each value's ToString. On any
        /// failure it waits 100 ms and tries once more; a second failure is logged and rethrown.
        /// </summary>
        private static Dictionary<string, string> getExtendedProperties(IAFEventFrame ef)
        {
            try
            {
                return ef.ExtendedProperties
                    .Select(x => new KeyValuePair<string, string>(x.Key, x.Value.ToString())).ToDictionary(
                        x => x.Key, x => x.Value);
            }
            catch (Exception ex)
            {
                // Retry once before throwing exception
                log.Warn($"Retrying read of ExtendedProperties for Event Frame {ef.Name} with start/end  {ef.StartTime:o}/{ef.EndTime:o}", ex);
                try
                {
                    Thread.Sleep(100);
                    return ef.ExtendedProperties
                        .Select(x => new KeyValuePair<string, string>(x.Key, x.Value.ToString())).ToDictionary(
                            x => x.Key, x => x.Value);
                }
                catch (Exception f)
                {
                    log.Error($"Failed on retry to read ExtendedProperties for Event Frame {ef.Name} with start/end  {ef.StartTime:o}/{ef.EndTime:o} due to exception: {f.Message}", f);
                    throw;
                }
            }
        }

        /// <summary>
        /// Example: template "Batch ${Line}" with partition Line, expression "^L(\d+)" and frame
        /// Name "L3" gives "Batch 3". A partition that does not produce exactly one match with one
        /// capture group leaves its ${...} variable in the name.
        /// </summary>
        private string efConditionName(IAFEventFrame ef)
        {
            var efAssociatedConditionName = queryConfig.ConditionNameTemplate;

            if (queryConfig.Partitions != null)
            {
                foreach (var efPartition in queryConfig.Partitions)
                {
                    var efPropertyValue = getEventFramePropertyValue(efPartition.PartitionScope, ef);
                    var match = new Regex(efPartition.PartitionExpression).Matches(efPropertyValue);
                    // Only exactly 1 match with 1 capture is used, because otherwise the partitions are not unique
                    // for the event frame, i.e. the Condition may not be unique
                    if (match.Count == 1 && match[0].Groups.Count == 2)
                    {
                        // Builds the literal text "${PartitionName}"; the doubled braces in the
                        // interpolated string are escapes.
                        var unescapedTemplateVariable = $"${{{efPartition.PartitionName}}}";
                        efAssociatedConditionName = efAssociatedConditionName.Replace(
                            unescapedTemplateVariable, match[0].Groups[1].Value);
                    }
                }
            }
            return efAssociatedConditionName;
        }

        /// <summary>
        /// Applies the same substitution as efConditionName to ConditionDescriptionTemplate, and
        /// returns null when no description template is configured.
        /// </summary>
        private string efConditionDescription(IAFEventFrame ef)
        {
            if (queryConfig.ConditionDescriptionTemplate == null)
            {
                return null;
            }
            
            var efAssociatedConditionDescription = queryConfig.ConditionDescriptionTemplate;

            if (queryConfig.Partitions != null)
            {
                foreach (var efPartition in queryConfig.Partitions)
                {
                    var efPropertyValue = getEventFramePropertyValue(efPartition.PartitionScope, ef);
                    var match = new Regex(efPartition.PartitionExpression).Matches(efPropertyValue);
                    // Only exactly 1 match with 1 capture is used, because otherwise the partitions are not unique
                    // for the event frame, i.e. the Condition may not be unique
                    if (match.Count == 1 && match[0].Groups.Count == 2)
                    {
                        var unescapedTemplateVariable = $"${{{efPartition.PartitionName}}}";
                        efAssociatedConditionDescription = efAssociatedConditionDescription.Replace(
                            unescapedTemplateVariable, match[0].Groups[1].Value);
                    }
                }
            }
            
            return efAssociatedConditionDescription;
        }
        
        /// <summary>
        /// Every partition must succeed: the count is compared with Partitions?.Count, which is
        /// null when there are no partitions, so that case also returns an empty string. Example:
        /// partitions Line and Unit capturing "3" and "A" give "[Line=3;Unit=A]".
        /// </summary>
        private string efConditionDataIdQualifier(IAFEventFrame ef)
        {
            var efDataIdPartitionQualifiers = new List<string>();
            if (queryConfig.Partitions != null)
            {
                foreach (var efPartition in queryConfig.Partitions)
                {
                    var efPropertyValue = getEventFramePropertyValue(efPartition.PartitionScope, ef);
                    var match = new Regex(efPartition.PartitionExpression).Matches(efPropertyValue ?? "");
                    // Only exactly 1 match with 1 capture is accepted, because otherwise the partitions are not
                    // unique for the event frame, i.e. the Condition may not be unique
                    bool efPassesPartitionTest = match.Count == 1 && match[0].Groups.Count == 2;
                    // A capture made only of whitespace fails the partition, so blank values never
                    // become part of a qualifier.
                    bool efPassesPartitionTestWithNonblankCapture =
                        efPassesPartitionTest && !string.IsNullOrWhiteSpace(match[0].Groups[1].Value);
                    if (efPassesPartitionTest && efPassesPartitionTestWithNonblankCapture)
                    {
                        efDataIdPartitionQualifiers.Add($"{efPartition.PartitionName}={match[0].Groups[1].Value}");
                    }
                    else
                    {
                        // Example: two matches of a one-group expression give "2 matches and 1
                        // captures were found...", and one match of an expression without a group
                        // gives "1 matches and 0 captures".
                        string matchErrorMessage = efPassesPartitionTest
                            ? "a unique match and capture were found, but the capture was blank"
                            : $"{match.Count} matches and {(match.Count > 0 ? (match[0].Groups.Count - 1).ToString() : "no")} captures were found, but exactly 1 match with 1 " +
                              "capture is needed to satisfy the partition rule.";
                        log.Debug($"For Event Frame {ef.Name} ({ef.ID}), " +
                                  $"match for partition with Name {efPartition.PartitionName}" +
                                  $" failed on Event Frame property value " +
                                  $"{(efPassesPartitionTestWithNonblankCapture ? efPropertyValue : "<blank>")}" +
                                  $"; {matchErrorMessage}");
                    }
                }
            }

            return efDataIdPartitionQualifiers.Count == queryConfig.Partitions?.Count
                ? "[" + string.Join(";", efDataIdPartitionQualifiers) + "]"
                : "";
        }

        /// <summary>
        /// Get properties that are to be propagated to the current Event Frame's Capsule Properties.
        /// </summary>
        /// <param name="ef"></param>
        /// <param name="ancestorEfs"></param>
        /// <param name="timeOfQuery"></param>
        /// <param name="propagatedProperties"></param>
        /// <returns></returns>
        private static List<Property> getPropagatedScalarProperties(
            IAFEventFrame ef, List<IAFEventFrame> ancestorEfs,
            TimeInstant timeOfQuery, List<string> propagatedProperties)
        {
            var propagatedProperties_ = new List<Property>();
            // Reverse<IAFEventFrame>() with an explicit type argument binds to the LINQ extension,
            // so it returns a reversed sequence of the copy instead of reversing a list in place.
            var orderedAncestors = ancestorEfs.ToList().Reverse<IAFEventFrame>();
            foreach (var ancestorEf in orderedAncestors) // Query in reverse order to ensure correct source for property of same name
            {
                // Passing an empty ancestor list stops the recursion at one level, so each
                // ancestor's capsule is built only from that ancestor's own fields and attributes.
                var ancestorCapsule = GetCapsuleFromEventFrame(ancestorEf, new List<IAFEventFrame>(), timeOfQuery);
                // A null list of names propagates nothing.
                foreach (var propagatedPropertyName in propagatedProperties ?? new List<string>())
                {
                    if (ancestorCapsule.Properties.Exists(x => x.Name == propagatedPropertyName))
                    {
                        var ancestorProperty = ancestorCapsule.Properties.Find(x => x.Name == propagatedPropertyName);
                        if (propagatedProperties_.Exists(x => x.Name == propagatedPropertyName))
                        {
                            log.Warn($"Propagated property {propagatedPropertyName} on Event Frame with Name/ID " +
                                     $"{ancestorEf.Name}/{ancestorEf.ID} " +
                                     $"also exists on one of its ancestors; the propagated property value from the " +
                                     $"ancestor will be overwritten by the value associated to this Event Frame.");
                            var propagatedProperty = propagatedProperties_.Find(x => x.Name == propagatedPropertyName);
                            propagatedProperties_[propagatedProperties_.IndexOf(propagatedProperty)] =
                                new Property(propagatedProperty.Name, propagatedProperty.Value,
                                    propagatedProperty.Unit);
                        }
                        else
                        {
                            // Adds the ancestor's Property object as it is, keeping its value and
                            // unit.
                            propagatedProperties_.Add(ancestorProperty);
                        }
                    }
                    else
                    {
                        log.Warn($"Ancestor Capsule for Event Frame with Name/ID {ancestorEf.Name}/{ancestorEf.UniqueId} " +
                                 $"of Capsule for Event Frame with Name/ID {ef.Name}/{ef.ID} " +
                                 $"does not have Property {propagatedPropertyName}; " + 
                                 $"cannot transfer to child.");
                    }
                }
            }
            
            return propagatedProperties_;
        }
        
        /// <summary>
        /// This method resolves a regex-parsed relative AF Element and Attribute Path into Telneria Capsule Property name
        /// and value pairs. Optionally, Telneria may use the simple name of the referenced AF Attribute as the Capsule
        /// key name, rather than the raw AF relative path.
        /// </summary>
        /// <param name="ef"></param>
        /// <param name="useSimplePropertyNames"></param>
        /// <param name="attributePropertyPaths"></param>
        /// <returns></returns>
        private static List<Property> getPropertiesFromRelativePaths(IAFEventFrame ef,
            bool useSimplePropertyNames, List<string> attributePropertyPaths)
        {
            // Walks a parsed element path from the starting frame. Parent steps to the parent
            // frame, Self stays put, and a plain name selects the first child frame with that
            // exact name. Returns null as soon as a step finds nothing.
            IAFEventFrame GetReferencedFrame(IAFEventFrame currentFrame, AFParsedElementPath elementPath)
            {
                if (currentFrame == null || elementPath == null)
                    return null;

                if (elementPath.ReferenceType == AFPathReferenceType.Parent)
                {
                    if (elementPath.HasChild())
                        return GetReferencedFrame(currentFrame.Parent, elementPath.Child);
                    else
                        return currentFrame.Parent;
                }
                else if (AFPathReferenceType.Self == elementPath.ReferenceType)
                {
                    if (elementPath.HasChild())
                        return GetReferencedFrame(currentFrame, elementPath.Child);
                    else
                        return currentFrame;
                }
                else // Normal element
                {
                    var child = currentFrame.EventFrames?.FirstOrDefault(x => x.Name == elementPath.ElementName);
                    if (child == null)
                        return null;

                    if (elementPath.HasChild())
                        return GetReferencedFrame(child, elementPath.Child);
                    else
                        return child;
                }
            }
            
            // Descends through nested attributes by exact name, following the children of the
            // parsed attribute path.
            IAFAttribute GetReferencedAttribute(IAFAttribute currentAttribute, AFParsedAttributePath attributePath)
            {
                if (currentAttribute == null)
                    return null;

                var attribute = currentAttribute.Attributes?.FirstOrDefault(x => x.Name == attributePath.Name);

                if (attributePath?.HasChild() ?? false)
                    return GetReferencedAttribute(attribute, attributePath.Child);
                else
                    return attribute;
            }

            var pathCapsuleProperties = new List<Property>();
            // Each configured path string is parsed into an element part and an attribute part.
            var paths = AFRelativePathParser.ExtractPaths(attributePropertyPaths);
            foreach (var (elementPath, attributePath) in paths)
            {
                var referencedFrame = GetReferencedFrame(ef, elementPath);
                if (referencedFrame == null)
                {
                    log.TraceFormat("Referenced Event Frame not found for {Path}.", elementPath.ToString());
                    continue;
                }

                // Looks up the root attribute on the referenced frame; any child segments then
                // descend into nested attributes.
                var rootAttribute = referencedFrame.Attributes.FirstOrDefault(x => x.Name == attributePath.Name);
                if (attributePath?.Child != null)
                {
                    rootAttribute = GetReferencedAttribute(rootAttribute, attributePath.Child);
                }
                if (rootAttribute == null)
                {
                    log.TraceFormat("Referenced attribute not found for {Frame} using {Path}.", referencedFrame, attributePath.ToString());
                    continue;
                }

                // Reads the value over the referenced frame's own time range, which may differ
                // from that of the frame the capsule is for.
                AFValue afValue = rootAttribute.GetValue(referencedFrame.TimeRange);
                
                // A blank value adds no property.
                if (string.IsNullOrWhiteSpace(afValue.Value.ToString()))
                {
                    log.TraceFormat("Retrieved value for {Attribute} was null or empty.", rootAttribute);
                    continue;
                }

                try
                {
                    // No disambiguation is applied to these names, so simple names can coincide
                    // with each other or with other capsule properties.
                    string propertyName = useSimplePropertyNames
                        ? afValue.Attribute.Name
                        : AFRelativePathExtensions.RegenerateRawAttributePath((elementPath, attributePath));

                    string tagUnitOfMeasure = null;
                    if (afValue.Attribute?.PIPoint != null)
                    {
                        tagUnitOfMeasure = PIIndexingUtilities.GetPIPointUnitOfMeasure(rootAttribute.PIPoint);
                    }

                    var unitOfMeasure = PIIndexingUtilities.GetUnitOfMeasure(tagUnitOfMeasure, rootAttribute, false);
                    pathCapsuleProperties.Add(new Property(propertyName, afValue.Value.ToString(), unitOfMeasure));
                }
                catch (Exception e)
                {
                    // Failures here are logged at trace level only, and that path is skipped.
                    log.TraceFormat(
                        "Failed to add AF Attribute named {0} to Event Frame Capsule Properties list due to exception: {1}.",
                        afValue.Attribute?.Name, e.Message);
                }
            }

            return pathCapsuleProperties;
        }
        

        /// <summary>
        /// Compared in lower case, so an AF name such as "Duration" or "DURATION" is renamed with a
        /// prefix.
        /// </summary>
        private static readonly HashSet<string> forbiddenCapsulePropertyNames = new HashSet<string>
        {
            "duration"
        };
        
        /// <summary>
        /// Example: an attribute "Name" becomes "Attribute: Name" because the built-in Name
        /// property is already present, while an unused "Temp" stays "Temp". The prefixed result is
        /// not checked against existing names.
        /// </summary>
        private static string disambiguateName(string name, string prefix, List<Property> properties)
        {
            if (forbiddenCapsulePropertyNames.Contains(name.ToLower()))
                return prefix + name;

            var nameAlreadyUsed = properties.Select(p => p.Name).Contains(name);
            if (!nameAlreadyUsed)
                return name;
            
            return prefix + name;
        }

        /// <summary>
        /// Builds the capsule in a fixed order: built-in fields, then attributes, extended
        /// properties, propagated properties and finally relative-path properties. disambiguateName
        /// only checks names already added, so earlier sources keep their plain names and later
        /// clashes get prefixes.
        /// </summary>
        public static Capsule GetCapsuleFromEventFrame(IAFEventFrame ef,
                                                       List<IAFEventFrame> ancestorEfs,
                                                       TimeInstant timeOfQuery,
                                                       List<string> propagatedProperties = null,
                                                       bool useSimplePropertyNames = false,
                                                       List<string> attributePropertyPaths = null)
        {
            // Name and Path come first, so any attribute or extended property with the same name
            // is prefixed.
            var efCapsuleProperties = new List<Property> {
                                          new Property("Name", ef.Name, "string"),
                                          new Property("Path", ef.GetPath(), "string") 
                                      };

                                                                  
            // Reads all attribute values for the frame's time range in one call. It recurses into
            // nested attributes, joining names with "|", e.g. "Motor|Speed".
            void addAttributes(IAFAttributes attributes, string namePrefix)
            {
                foreach (IAFValue attribute in attributes.GetValue(ef.TimeRange))
                {
                    IAFAttribute grandchildAttribute = attribute.Attribute;
                    var attributeName = namePrefix + attribute.Attribute.Name;
                    try
                    {
                        // Blank values are skipped, but their nested attributes are still visited.
                        if (!string.IsNullOrWhiteSpace(attribute.Value.ToString()))
                        {
                            var attributeNameStrip = disambiguateName(attributeName, "Attribute: ", efCapsuleProperties);
                            string tagUnitOfMeasure = null;
                            if (attribute.Attribute.PIPoint != null)
                            {
                                tagUnitOfMeasure = PIIndexingUtilities.GetPIPointUnitOfMeasure(attribute.Attribute.PIPoint);
                            }
                            var unitOfMeasure = PIIndexingUtilities.GetUnitOfMeasure(tagUnitOfMeasure, attribute.Attribute, true);
                            string value;
                            // DateTime values are converted to UTC and formatted with the
                            // round-trip "O" pattern; other types use ToString.
                            if (Type.GetTypeCode(attribute.Attribute.Type) != TypeCode.DateTime)
                            {
                                value = attribute.Value.ToString();
                            }
                            else
                            {
                                var dateTime = Convert.ToDateTime(attribute.Value);
                                dateTime = dateTime.ToUniversalTime();
                                value = dateTime.ToString("O");
                            }
                            efCapsuleProperties.Add(new Property(attributeNameStrip, value, unitOfMeasure));
                        }

                        if (grandchildAttribute.Attributes?.Count > 0)
                        {
                            addAttributes(grandchildAttribute.Attributes, attributeName + "|");
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure skips this attribute and any nested attributes not yet
                        // visited, and the remaining sibling attributes continue.
                        log.Error($"Failed to add AF Attribute named {attributeName} to Event Frame Capsule Properties" + 
                                  $"list due to exception: {e.Message}", e);
                    }
                }
            }
            
            // The element ID, name and path are added only when the frame references an element.
            if (ef.PrimaryReferencedElement != null)
            {
                efCapsuleProperties.Add(new Property("Primary Referenced Element ID", ef.PrimaryReferencedElement.UniqueId, "string"));
                efCapsuleProperties.Add(new Property("Primary Referenced Element Name", ef.PrimaryReferencedElement.Name, "string"));
                // Keeps only the last 150 characters of a long path; for example, a 200-character
                // path keeps characters 50 through 199.
                string path = ef.PrimaryReferencedElement.GetPath().Length > 150
                    ? ef.PrimaryReferencedElement.GetPath().Substring(ef.PrimaryReferencedElement.GetPath().Length - 150, 150)
                    : ef.PrimaryReferencedElement.GetPath();
                efCapsuleProperties.Add(new Property("Primary Referenced Element Path", path, "string"));
            }

            if (ef.Template != null)
            {
                efCapsuleProperties.Add(new Property("Template", ef.Template.Name, "string"));
            }

            if (ef.Parent != null)
            {
                // The parent ID uses the "D" GUID form, the same format used for database IDs.
                efCapsuleProperties.Add(new Property("Parent Event Frame ID", ef.Parent.ID.ToString("D"), "string"));
                efCapsuleProperties.Add(new Property("Parent Event Frame Name", ef.Parent.Name, "string"));
            }

            if (!string.IsNullOrEmpty(ef.CategoriesString))
            {
                // Drops empty entries; for example, "A;;B;" becomes "A;B".
                var categoriesString = string.Join(";", ef.CategoriesString.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries).ToList());
                efCapsuleProperties.Add(new Property("Categories", categoriesString, "string"));
            }

            // Runs after the built-in fields, so attribute names that clash with them get the
            // "Attribute: " prefix.
            addAttributes(ef.Attributes, "");

            try {
                var extendedPropertiesList = ef.ExtendedProperties.ToList();
                var grouped = extendedPropertiesList.GroupBy(x => x.Key);
                // Any duplicated key drops every extended property for this frame rather than
                // choosing one of the values.
                if (grouped.Where(x => x.Count() > 1).Count() > 0)
                {
                    log.Warn($"Duplicate key found in ExtendedProperties for Event Frame with UniqueID {ef.UniqueId}; cannot include ExtendedProperties in capsule properties.");
                }
                else
                {
                    foreach (var extendedProperty in ef.ExtendedProperties)
                    {
                        if (!string.IsNullOrWhiteSpace(extendedProperty.Value.ToString()))
                        {
                            // Extended properties come after attributes, so a key equal to an
                            // attribute name gets the "Extended Property: " prefix.
                            var extendedPropertyNameStrip = disambiguateName(extendedProperty.Key, "Extended Property: ", efCapsuleProperties);
                            efCapsuleProperties.Add(new Property(extendedPropertyNameStrip, extendedProperty.Value.ToString(), "string"));
                        }
                    }
                }
            } catch (Exception e) {
                // Failures reading extended properties are tolerated, and the capsule is built
                // without them.
                log.Warn($"Cannot include ExtendedProperties in capsule properties for Event Frame with UniqueID {ef.UniqueId} due to exception: {e.Message}", e);
            }

            // Propagated names that are not yet present are appended; names already present stay
            // in their current position.
            foreach (var propagatedProperty in getPropagatedScalarProperties(ef, ancestorEfs,
                timeOfQuery, propagatedProperties))
            {
                if (efCapsuleProperties.Exists(x => x.Name == propagatedProperty.Name))
                {
                    log.Warn($"Property {propagatedProperty.Name} already exists on Event Frame with ID {ef.ID}; " +
                             $"its value will be overwritten by the Root Event Frame's value.");
                    var efProperty = efCapsuleProperties.Find(x => x.Name == propagatedProperty.Name);
                    efCapsuleProperties[efCapsuleProperties.IndexOf(efProperty)] =
                        new Property(efProperty.Name, efProperty.Value, efProperty.Unit);
                }
                else
                {
                    efCapsuleProperties.Add(propagatedProperty);
                }
            }

            var pathCapsuleProperties =
                getPropertiesFromRelativePaths(ef, useSimplePropertyNames, attributePropertyPaths);
            // Appended without disambiguation, so they can duplicate names already in the list.
            efCapsuleProperties.AddRange(pathCapsuleProperties);

            // Ongoing events have no end time yet, so they end at the time of query
            var isOngoing = ef.EndTime == OSIsoft.AF.Time.AFTime.MaxValue;

            var startTime = new TimeInstant((DateTime)ef.StartTime);
            // Example: a frame that is still running has EndTime equal to AFTime.MaxValue, so its
            // capsule ends at timeOfQuery, which the callers in this class set from
            // DateTime.UtcNow.
            var maxInstant = isOngoing ? new TimeInstant(timeOfQuery.Timestamp)
                                       : new TimeInstant((DateTime)ef.EndTime);

            return new Capsule(startTime, maxInstant, efCapsuleProperties);
        }

        /// <summary>
        /// One record per clashing property name. It holds where the clash was first seen, the
        /// retained unit, and the distinct other units seen.
        /// </summary>
        private class CapsulePropertyUnitConflictsTracker
        {
            public string DataId;
            public string Name;
            public string PropertyName;
            public string Uom;
            public List<string> ConflictingUnitsofMeasure;
        }
    }
}
