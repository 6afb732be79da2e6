/*
 * Discovers historian tags over a DAS client as an asset tree and reads their samples.
 * DiscoverMetadata walks each allow-listed tag source and keeps tags of the double type. It splits
 * each tag label into a path whose prefixes go to a DasServiceListener as root, then assets, then
 * the signal. The static builders share GeneratePathComponents and BuildPathForTag, so asset
 * DataIds and each signal's path property are formed alike. GetDataInRange pages a time range in
 * chunks of at most 2000 rows into a timestamp-ordered set, and IsUp reports health from the
 * source list. Each of these opens and disposes its own ClientServices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DataAccessServiceClientLibrary;
using log4net;
using Telneria.Link.Connector.DAS.Properties;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.DAS.DataStore
{
    /// <summary>
    /// Receives the asset tree from DiscoverMetadata. For each tag it gets the root, then each
    /// intermediate asset, then the signal, and each child comes with a relationship whose
    /// ParentDataId is a DataId reported earlier in the same walk. Shared prefixes are reported
    /// again for every tag, so implementations see the same root and assets repeatedly.
    /// </summary>
    public interface DasServiceListener
    {
        void AddRoot(PutAssetInputV1 root);
        void AddAsset(PutAssetInputV1 asset, AssetTreeSingleInputV1 relationshipToParent);
        void AddSignal(SignalWithIdInputV1 signal, AssetTreeSingleInputV1 relationshipToParent);
    }

    public class DASService
    {
        /// <summary>
        /// Supplies the file path, allow list and bad/uncertain flags, which are read on every
        /// call.
        /// </summary>
        private readonly DASConnection myConnection;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Throws FileNotFoundException when the DAS configuration file is absent, so later calls
        /// that open ClientServices with that path can assume it existed at construction time.
        /// </summary>
        public DASService(DASConnection connection)
        {
            var fileExists = File.Exists(connection.serverConfig.ConfigurationFilePath);
            if (!fileExists) throw new FileNotFoundException("DAS Configuration file not found: " + connection.serverConfig.ConfigurationFilePath);
            log.Debug("DAS Configuration file found at " + connection.serverConfig.ConfigurationFilePath); ;
            myConnection = connection;
        }

        public void DiscoverMetadata(DasServiceListener listener)
        {
            log.Debug("Querying list of all available Tag Sources (aka Historians)");
            // The client is disposed when discovery ends, so every tag source and tag query below
            // shares this one session.
            using (ClientServices dasClientService = new ClientServices(Resources.DEFAULT_DAS_SERVICE_ENDPOINT, myConnection.serverConfig.ConfigurationFilePath))
            {
                var tagSources = dasClientService.TagSources;
                log.Debug(string.Format("Successfully received list of '{0}' Asset Sentinel Sources", tagSources.ToArray().Length));
                foreach (var tagSource in tagSources)
                {
                    // Both sides are compared lower-cased and trimmed; with the default config
                    // only the asset manager source passes. The allow list is rebuilt from config
                    // for each source.
                    if (!GetAllowListedDataSources().Contains(tagSource.TagSourceName.ToLower().Trim()))
                    {
                        log.Debug("Skipping datasource " + tagSource.TagSourceName);
                        continue;
                    }
                    else
                    {
                        log.DebugFormat("Processing datasource '{0}'", tagSource.TagSourceName);
                        var tagFilter = new ClientServices.FindTagFilter();
                        tagFilter.TagSourceName = tagSource.TagSourceName;
                        tagFilter.IsPatternMatch = false; //enumerate back all results without any filtering

                        log.DebugFormat("Querying all tags for '{0}'", tagSource.TagSourceName);
                        var tagInfos = dasClientService.FindTags(tagFilter);

                        log.DebugFormat("Found {0} tags in '{1}'", tagInfos.ToArray().Length, tagSource.TagSourceName);
                        log.Debug("Registering signals...");
                        foreach (ClientServices.TagInfo tagInfo in tagInfos)
                        {
                            // Keeps only tags whose DAS type maps to the double type, which covers
                            // double, single, decimal and object. Integer, boolean and string tags
                            // are never registered, and names containing runningstatus or
                            // baselines in any case are skipped too.
                            if (!DataPoint.ConvertToTelneriaTypeFromDasType(tagInfo.Type).Equals(Resources.TELNERIA_TYPE_DOUBLE, StringComparison.OrdinalIgnoreCase) ||
                                    tagInfo.Name.ToLower().Contains("runningstatus") ||
                                    tagInfo.Name.ToLower().Contains("baselines")
                                )
                            {
                                log.WarnFormat("Ignoring: '{0}' of type '{1}'", tagInfo.Name, tagInfo.Type);
                                continue;
                            }
                            // Reports this tag's root, assets and signal to the listener.
                            IdentifyComponents(tagSource, tagInfo, listener);
                        }
                        log.DebugFormat("Metadata discovery complete for '{0}'", tagSource.TagSourceName);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a short-lived client and passes only when some tag source name, trimmed, equals
        /// the asset manager resource ignoring case; the configured allow list is not consulted.
        /// Any exception becomes a failure result instead of propagating.
        /// </summary>
        internal CheckResult IsUp()
        {
            try
            {
                using (var dasClientService = new ClientServices(Resources.DEFAULT_DAS_SERVICE_ENDPOINT, myConnection.serverConfig.ConfigurationFilePath))
                {
                    if (dasClientService == null)
                        throw new IOException("No connection to server.");
                    var sources = dasClientService.TagSources;
                    if (sources == null)
                        throw new IOException("No sources returned by server.");
                    return new CheckResult(sources.ToList().Exists(source => !string.IsNullOrWhiteSpace(source.TagSourceName) && source.TagSourceName.Trim().Equals(Resources.ASSET_MANAGER, StringComparison.OrdinalIgnoreCase)), "Unexpected TagSources returned by the datasource");
                }
            }
            catch (Exception ex)
            {
                log.Warn(ex.Message);
                return CheckResult.BuildFailure("Connection to datasource is down - " + ex.ToExceptionMessage());
            }
        }

        /// <summary>
        /// Splits the setting on commas, lower-casing and trimming each entry: " AM , Hist2" gives
        /// ["am", "hist2"]. A null or blank setting gives an empty list, which makes
        /// DiscoverMetadata skip every source.
        /// </summary>
        public List<string> GetAllowListedDataSources()
        {
            if (!string.IsNullOrWhiteSpace(myConnection.serverConfig.AssetSentinelTagSources))
            {
                return new List<string>(myConnection.serverConfig.AssetSentinelTagSources.ToLower().Split(',').Select(source => source.Trim()));
            }
            return new List<string>();
        }

        /// <summary>
        /// Walks the path prefixes in order. For source "AM" and label "Plant/Pump1/Flow" the path
        /// is AM, Plant, Pump1, Flow. The first prefix becomes root "/AM", the next two become
        /// assets "/AM/Plant" and "/AM/Plant/Pump1", each parented to the one before, and the last
        /// becomes the signal parented to "/AM/Plant/Pump1". Each branch relies on the previous
        /// prefix's assetInput having been set in an earlier pass.
        /// </summary>
        private void IdentifyComponents(ClientServices.TagSourceInfo tagSource, ClientServices.TagInfo tag, DasServiceListener listener)
        {
            log.Debug(tag.Label);
            var pathComponents = GeneratePathComponents(tagSource.TagSourceName, tag.Label);
            var items = new List<PathItem>();
            foreach (string pathComponent in pathComponents)
            {
                var pathItem = new PathItem();
                pathItem.name = pathComponent;
                items.Add(pathItem);
                // A one-element path, from a label made only of slashes, stops here, so no signal
                // is reported for it.
                if (items.Count == 1)
                {
                    PutAssetInputV1 assetInput = BuildPutAssetInputV1ForAsset(tagSource, items);
                    items[0].assetInput = assetInput;
                    listener.AddRoot(assetInput);
                }
                else if (items.Count < pathComponents.Count && items.Count > 1)
                {
                    PutAssetInputV1 assetInput = BuildPutAssetInputV1ForAsset(tagSource, items);
                    items[items.Count - 1].assetInput = assetInput;
                    var relationship = new AssetTreeSingleInputV1();
                    relationship.ChildDataId = assetInput.DataId;
                    relationship.ParentDataId = items[items.Count - 2].assetInput.DataId;
                    listener.AddAsset(assetInput, relationship);
                }
                else if (items.Count == pathComponents.Count)
                {
                    // The signal's DataId is the tag name, not its path, while its parent is the
                    // last asset's path.
                    var signal = GenerateSeriesInputV1ForTag(tagSource, tag);
                    var relationship = new AssetTreeSingleInputV1();
                    relationship.ChildDataId = signal.DataId;
                    relationship.ParentDataId = items[items.Count - 2].assetInput.DataId;
                    listener.AddSignal(signal, relationship);
                }
            }
        }

        /// <summary>
        /// DataId is the slash-joined path of all items so far, so [AM, Plant] gives "/AM/Plant",
        /// and Name is the last item. The same path string therefore identifies an asset across
        /// every tag that shares it.
        /// </summary>
        public static PutAssetInputV1 BuildPutAssetInputV1ForAsset(ClientServices.TagSourceInfo tagSource, List<PathItem> pathComponents)
        {
            var assetInput = new PutAssetInputV1();
            var name = pathComponents[pathComponents.Count - 1].name;
            var componentsList = new List<string>();
            foreach (var item in pathComponents)
            {
                componentsList.Add(item.name);
            }
            assetInput.DataId = BuildPathForTag(componentsList);
            assetInput.Description = "Path item " + BuildPathForTag(componentsList);
            assetInput.Name = name;

            return assetInput;
        }

        /// <summary>
        /// Create a SignalWithIdInputV1 that can be used to create a Signal
        /// </summary>
        public static SignalWithIdInputV1 GenerateSeriesInputV1ForTag(ClientServices.TagSourceInfo tagSource, ClientServices.TagInfo tag)
        {
            var telneriaType = DataPoint.ConvertToTelneriaTypeFromDasType(tag.Type);
            var typecode = telneriaType.Equals(Resources.TELNERIA_TYPE_DOUBLE, StringComparison.OrdinalIgnoreCase);

            // Recomputes the path so Name is the label's last non-blank segment. A null unit
            // becomes empty, a blank description becomes a note naming the source, and
            // interpolation is always linear.
            var componentList = GeneratePathComponents(tagSource.TagSourceName, tag.Label);
            return new SignalWithIdInputV1()
            {
                DataId = tag.Name,
                Name = componentList.Last.Value,
                ValueUnitOfMeasure = tag.UnitOfMeasure ?? "",
                Description = string.IsNullOrWhiteSpace(tag.Description) ? string.Format("(none provided in '{0}')", tagSource.TagSourceName) : tag.Description.Trim(),
                InterpolationMethod = Resources.TELNERIA_INTERPOLATION_LINEAR,
                AdditionalProperties = BuildPropertiesForSignal(tagSource, tag)
            };
        }

        /// <summary>
        /// Builds the source name followed by the label's non-blank slash segments. A label with no
        /// slash gets "(unassigned)" inserted: "Flow" under "AM" gives AM, (unassigned), Flow, so
        /// such tags still have an asset between root and signal. Empty segments from leading,
        /// trailing or doubled slashes are dropped, so "/A//B/" gives AM, A, B. A blank source or
        /// label throws ArgumentException.
        /// </summary>
        public static LinkedList<string> GeneratePathComponents(string tagSourceName, string tagLabel)
        {
            if (string.IsNullOrWhiteSpace(tagSourceName))
                throw new ArgumentException("Tag source name cannot be null or empty");
            if (string.IsNullOrWhiteSpace(tagLabel))
                throw new ArgumentException("Tag name is null or ompty");

            var componentList = new LinkedList<string>();
            componentList.AddFirst(tagSourceName);
            var mySplit = tagLabel.Split('/');
            if (mySplit.Length == 1)
                componentList.AddLast("(unassigned)");
            foreach (var item in mySplit)
            {
                if (!string.IsNullOrWhiteSpace(item))
                    componentList.AddLast(item);
            }
            return componentList;
        }

        /// <summary>
        /// Prefixes a slash and joins with slashes: [AM, Plant] gives "/AM/Plant", and an empty
        /// sequence gives "/".
        /// </summary>
        public static string BuildPathForTag(IEnumerable<string> pathComponents)
        {
            return "/" + string.Join("/", pathComponents);
        }

        /// <summary>
        /// Collects fixed descriptive properties plus one per tag attribute. Attribute values are
        /// trimmed and dropped when null or blank, and each attribute name is prefixed to keep it
        /// apart from the fixed names.
        /// </summary>
        public static List<ScalarPropertyV1> BuildPropertiesForSignal(ClientServices.TagSourceInfo tagSource, ClientServices.TagInfo tag)
        {
            var properties = new List<ScalarPropertyV1>();

            properties.Add(new ScalarPropertyV1() { Name = "Datastore Historian Name", Value = tagSource.TagSourceName.Trim() });
            properties.Add(new ScalarPropertyV1() { Name = "Datastore Historian Desc.", Value = tagSource.Description?.Trim() ?? ""});
            properties.Add(new ScalarPropertyV1() { Name = "Datastore Tag Label", Value = tag.Label.Trim() });
            properties.Add(new ScalarPropertyV1() { Name = "Datastore Tag Name", Value = tag.Name.Trim() });
            properties.Add(new ScalarPropertyV1() { Name = "Datastore Timerange Behavior", Value = tag.TimeRangeBehavior.ToString().Trim() });
            properties.Add(new ScalarPropertyV1() { Name = Resources.KEY_DAS_TYPE_PROPERTY_NAME, Value = tag.Type.Trim()});

            LinkedList<string> pathComponents = GeneratePathComponents(tagSource.TagSourceName, tag.Label);
            // Uses the same path builder as the asset DataIds, so this value is the parent asset's
            // DataId followed by the signal's name.
            properties.Add(new ScalarPropertyV1() { Name = "Path In Telneria", Value = BuildPathForTag(pathComponents) });


            // the remaining properties
            if (tag.Attributes != null)
            {
                foreach (string key in tag.Attributes.Keys)
                {
                    var input = new ScalarPropertyV1();
                    input.Name = "Datastore Property: " + key;
                    input.Value = tag.Attributes[key] == null ? "" : tag.Attributes[key].ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(input.Value as string))
                        properties.Add(input);
                }
            }
            return properties;
        }

        /// <summary>
        /// Given internal (not UI-specific) start and end times, get the data
        /// </summary>
        /// <param name="request"></param>
        /// <param name="expectedType"></param>
        /// <returns></returns>
        internal IEnumerable<DataPoint> GetDataInRange(SDK.Interfaces.GetSamplesParameters request, TypeCode expectedType)
        {
            // Start is rounded down and end rounded up to 100 ns ticks, so the conversion never
            // narrows the expanded range.
            DateTime begin = request.ExpandedStartTime.ToDateTimeRoundDownTo100ns();
            DateTime end = request.ExpandedEndTime.ToDateTimeRoundUpTo100ns();
            int samplesRetrieved = 0;

            // One filter object is reused for every chunk; only StartTime and MaxRows change
            // between requests.
            ClientServices.TimeSeriesGroupFilters dasPipe = new ClientServices.TimeSeriesGroupFilters();

            dasPipe.GroupID = "";
            dasPipe.AggregationMethod = "";
            dasPipe.ItemKeys = new string[] { request.DataId };
            dasPipe.IncludesBounds = true;

            // Clamps the end to ten seconds before local now, then clamps the start to that end. A
            // start past that point leaves chunkBegin equal to EndTime, so no request is made and
            // an empty set is returned.
            var rightNow = DateTime.Now.Add(TimeSpan.FromSeconds(-10));
            dasPipe.EndTime = end.CompareTo(rightNow) < 0 ? end : rightNow;
            var chunkBegin = begin.CompareTo((DateTime)dasPipe.EndTime) < 0 ? begin : (DateTime)dasPipe.EndTime;
            // Ordered by DataPoint.CompareTo, which compares timestamps only, so Add rejects a
            // point whose timestamp is already held and it is not counted.
            var returnSet = new SortedSet<DataPoint>();
            // foundLast counts points newly kept in a chunk and receivedLast counts all samples
            // received in it; both are reset for each chunk.
            int foundLast = 0;
            int receivedLast = 0;

            int remainingToRetrieve = 0;
            var badSamples = 0;
            var uncertainSamples = 0;
            using (var dasClientService = new ClientServices(Resources.DEFAULT_DAS_SERVICE_ENDPOINT, myConnection.serverConfig.ConfigurationFilePath))
            {
                do
                {
                    foundLast = 0;
                    receivedLast = 0;
                    if (chunkBegin.CompareTo((DateTime)dasPipe.EndTime) < 0)
                    {
                        // Caps each request at 2000 rows and at what the sample limit still
                        // allows: with SampleLimit 4500 and 4000 kept, MaxRows is 500. Once the
                        // limit is reached this is 0 and the loop condition stops.
                        remainingToRetrieve = Math.Max(0, request.SampleLimit - samplesRetrieved);
                        dasPipe.StartTime = chunkBegin;
                        dasPipe.MaxRows = Math.Min(2000, remainingToRetrieve);
                        IList<ClientServices.TimeSeriesGroupFilters> batchRequestFilters = new List<ClientServices.TimeSeriesGroupFilters>();
                        batchRequestFilters.Add(dasPipe);

                        try
                        {
                            var dataResult = dasClientService.GetTimeSeriesValues(batchRequestFilters);
                            if (dataResult != null && dataResult.Any())
                            {
                                foreach (var result in dataResult)
                                {
                                    // An error reported by the historian becomes an
                                    // ArgumentException, which the catch below logs and rethrows.
                                    if (!string.IsNullOrWhiteSpace(result.ErrorInformation))
                                        throw new ArgumentException(string.Format("Error {0} (is historian running?): {1}", request.DataId, result.ErrorInformation));
                                    // Good samples are always kept, bad ones only with
                                    // IncludeBadData and uncertain ones only with
                                    // IncludeUncertainData. Rejected bad and uncertain samples are
                                    // only counted for the closing log line.
                                    foreach (var sample in result.Values)
                                    {
                                        // if meta quality is all Uncertain or better, retrieve samples
                                        if ((myConnection.serverConfig.IncludeBadData && sample.Quality == ClientServices.Quality.Bad) ||
                                            (myConnection.serverConfig.IncludeUncertainData && sample.Quality == ClientServices.Quality.Uncertain || sample.Quality == ClientServices.Quality.Good))
                                        {
                                            DataPoint dataPoint = DataPoint.CreateInstanceFrom(request.DataId, sample, expectedType);
                                            // .Add will skip duplicates
                                            if (returnSet.Add(dataPoint))
                                            {
                                                foundLast++;
                                            }
                                        }
                                        else
                                        {
                                            if (sample.Quality == ClientServices.Quality.Bad)
                                            {
                                                badSamples++;
                                            }
                                            else if (sample.Quality == ClientServices.Quality.Uncertain)
                                            {
                                                uncertainSamples++;
                                            }
                                        }

                                        // The next chunk starts at the last received sample's
                                        // timestamp whether or not it was kept, so rejected
                                        // samples still advance the window.
                                        chunkBegin = sample.Timestamp;
                                        receivedLast++;
                                    }
                                }
                            }
                        }
                        catch (Exception xcp)
                        {
                            // This service message ends the read early and returns what earlier
                            // chunks collected; any other failure is logged and rethrown.
                            if (xcp.Message.Contains("No results were returned by plugins"))
                            {
                                log.ErrorFormat("{0}, returning {1} points", xcp.Message, returnSet.Count);
                                return returnSet;
                            }

                            log.ErrorFormat("While attempting to get data for '{0}': {1}", request.DataId, xcp.Message);
                            throw xcp;
                        }
                    }
                    // Only newly kept points count toward SampleLimit, so repeats and rejected
                    // samples do not use it up.
                    samplesRetrieved += foundLast;
                }
                // A batch that came back full (less the two samples it repeats) asks for the next
                // one, whether or not its samples were kept.
                while (receivedLast >= 1998 && (remainingToRetrieve > 0 && chunkBegin <= (DateTime)dasPipe.EndTime));


                log.Debug("Returning for " + dasPipe.ItemKeys[0] +" " + returnSet.Count.ToString() + " points. Also found " + badSamples.ToString() + " bad and " + uncertainSamples.ToString() + " uncertain.");
                return returnSet;
            }
        }

    }
}
