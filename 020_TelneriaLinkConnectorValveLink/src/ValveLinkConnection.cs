/*
 * Indexes a ValveLink source into Telneria. It starts a local query server, opens a client to it,
 * and pages roots, assets, asset relationships and signals into the connection service. It then
 * pulls each signal's samples and writes them through the signals API.
 * Initialize(connectionService) stores the service the other members use; Connect and Monitor test
 * only whether the configured executable exists, and Index runs the whole pass. Each paging loop
 * requests a page size from resources and stops at the first short page, and sample sync resumes
 * per signal from the newest sample already stored.
 */
using log4net;
using NodaTime;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ValveLink
{
    public class ValveLinkConnection : IIndexingDatasourceConnection, IDatasourceConnectionV2
    {
        /// <summary>
        /// Owning connector; SaveConfig forwards to it, so the whole connector configuration is
        /// saved, not just this connection.
        /// </summary>
        private readonly ValveLinkConnector Connector;
        /// <summary>
        /// Null until Initialize(connectionService) runs, so Connect, Disconnect, Initialize() and
        /// Index all need that call first.
        /// </summary>
        private IDatasourceConnectionServiceV2 ConnectionService;

        public Config.ValveLinkProxyConnectionConfigV1 ValveLinkConfiguration { get; private set; }

        /// <summary>
        /// The same object as ValveLinkConfiguration, exposed as the interface's configuration
        /// type.
        /// </summary>
        public IndexingDatasourceConnectionConfig Configuration => ValveLinkConfiguration;

        public string DatasourceClass => Properties.Resources.DATASOURCE_CLASS;
        public string DatasourceName => ValveLinkConfiguration.Name;
        public string DatasourceId => ValveLinkConfiguration.Id;

        /// <summary>
        /// Stores the service and enables the connection when the configuration says so; unlike
        /// Initialize(), it does not call Validate.
        /// </summary>
        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            ConnectionService = connectionService;
            if (ValveLinkConfiguration.Enabled)
                ConnectionService.Enable();
        }

        /// <summary>
        /// Reports Connecting first. It then reports Connected if the executable exists at the
        /// configured path, otherwise Disconnecting with the missing path as the status message. No
        /// server is started here; that happens during Index.
        /// </summary>
        public void Connect()
        {
            ConnectionService.ConnectionState = ConnectionState.Connecting;
            if (Config.ValveLinkProxyConnectionConfigV1.ExecIsAvailableAt(ValveLinkConfiguration.VlQueryServerExecutable))
            {
                ConnectionService.ConnectionState = ConnectionState.Connected;
                ConnectionService.Log.Error($"ValveLink Executable found at {ValveLinkConfiguration.VlQueryServerExecutable}");
            }
            else
            {
                var errorMessage = $"No ValveLink Executable found at {ValveLinkConfiguration.VlQueryServerExecutable}";
                ConnectionService.ConnectionState = ConnectionState.Disconnecting;
                ConnectionService.ConnectionStatusMessage = errorMessage;
                ConnectionService.Log.Error(errorMessage);
            }
        }

        /// <summary>
        /// Returns true while the executable is still present at the configured path; nothing else
        /// is probed.
        /// </summary>
        public bool Monitor()
        {
            return Config.ValveLinkProxyConnectionConfigV1.ExecIsAvailableAt(ValveLinkConfiguration.VlQueryServerExecutable);
        }

        public void Disconnect()
        {
            ConnectionService.ConnectionState = ConnectionState.Disconnecting;
        }

        public void SaveConfig()
        {
            Connector.SaveConfig();
        }

        /// <summary>
        /// Replaces each null among RootName, VlQueryServerExecutable, VlQueryServerPort,
        /// TargetSdfFileName and TargetTimeZone with its default, changing the caller's object in
        /// place. For example, a null RootName becomes VLQueryServer.DEFAULT_TREE_ROOT, while a
        /// value that is already set is kept. Id, Name and Enabled are left as they are, even
        /// though the defaults object has them too.
        /// </summary>
        private void UpdateConfiguration(Config.ValveLinkProxyConnectionConfigV1 userSuppliedConfiguration)
        {
            var defaults = GetDefaultConfig();
            userSuppliedConfiguration.RootName = userSuppliedConfiguration.RootName ?? defaults.RootName;
            userSuppliedConfiguration.VlQueryServerExecutable = userSuppliedConfiguration.VlQueryServerExecutable ?? defaults.VlQueryServerExecutable;
            userSuppliedConfiguration.VlQueryServerPort = userSuppliedConfiguration.VlQueryServerPort ?? defaults.VlQueryServerPort;
            userSuppliedConfiguration.TargetSdfFileName = userSuppliedConfiguration.TargetSdfFileName ?? defaults.TargetSdfFileName;
            userSuppliedConfiguration.TargetTimeZone = userSuppliedConfiguration.TargetTimeZone ?? defaults.TargetTimeZone;
        }

        /// <summary>
        /// Defaults are filled before the config is stored, so every later read sees the completed
        /// values.
        /// </summary>
        public ValveLinkConnection(ValveLinkConnector connector, Config.ValveLinkProxyConnectionConfigV1 config)
        {
            UpdateConfiguration(config);
            ValveLinkConfiguration = config;
            Connector = connector;
        }

        /// <summary>
        /// Validates the stored configuration, then enables it if set; it uses ConnectionService,
        /// so Initialize(connectionService) must have run first.
        /// </summary>
        public void Initialize()
        {
            ValveLinkConfiguration.Validate();

            if (ValveLinkConfiguration.Enabled)
                ConnectionService.Enable();
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Runs one full metadata and sample pass and logs its elapsed time; an exception from
        /// DoIndexAndSync propagates and skips both the timing and finish logs.
        /// </summary>
        public void Index(SyncMode syncMode)
        {
            var timer = StopwatchExtensions.StartNew();

            ConnectionService.SkipArchiving();
            DoIndexAndSync(ValveLinkConfiguration);

            timer.Stop("Time to batch sync Valve Link metadata");
            ConnectionService.Log.Info("Finished pushing data to Telneria");
        }

        /// <summary>
        /// Sends one chunk of samples as a single overwrite request addressed by datasource class,
        /// datasource id and the signal's UniqueId. Each key is the point's nanosecond timestamp,
        /// and each value goes through CalculateStoredValue. Null or empty points, or a null
        /// signal, send nothing.
        /// </summary>
        private void pushSignalValuesForSignalGuid(SignalMetadata signal, IEnumerable<SamplePoint> points)
        {
            if (points == null || !points.Any()|| signal == null)
                return;

            var signalsApi = ConnectionService.AgentService.ApiProvider.CreateSignalsApi();

            var overwriteInputV1 = new SamplesOverwriteInputV1
            {
                Samples = points.Select(p => new SampleInputV1
                {
                    Key = p.nsSinceEpoch,
                    Value = CalculateStoredValue(signal, p.value)
                }).ToList()
            };

            if (overwriteInputV1.Samples.Any())
            {
                signalsApi.PutSamplesByDataId(DatasourceClass, DatasourceId, signal.UniqueId, overwriteInputV1);
            }
        }

        /// <summary>
        /// Returns null when the signal or its unit is null, the value's text when the unit is
        /// "string" in any letter case, and the value unchanged otherwise. For example, unit
        /// "String" with value 42 gives "42", unit "bar" gives 42, and a null unit gives null.
        /// </summary>
        public static object CalculateStoredValue(SignalMetadata signal, object value)
        {
            if (signal == null || signal.UnitOfMeasure == null)
                return null;

            // On this path the value must be non-null, since ToString is called on it.
            if ("string".Equals(signal.UnitOfMeasure.ToLower()))
                return value.ToString();

            return value;
        }

        /// <summary>
        /// Queues every root with this datasource as host, then flushes once after the loop; a null
        /// or empty list returns before any flush.
        /// </summary>
        private void pushRoots(IEnumerable<AssetMetadata> newRoots)
        {
            if (newRoots == null || !newRoots.Any())
                return;
            foreach (var item in newRoots)
            {
                var assetInput = new PutAssetInputV1()
                {
                    HostId = ConnectionService.Datasource.Id,
                    DataId = item.UniqueId,
                    Name = item.Name,
                    Description = item.Description
                };
                ConnectionService.PutRootAsset(assetInput);
            }
            ConnectionService.FlushRootAssets();
        }
        /// <summary>
        /// Same queue-then-flush pattern as pushRoots, through the non-root asset calls.
        /// </summary>
        private void pushAssets(IEnumerable<AssetMetadata> newAssets)
        {
            if (newAssets == null || !newAssets.Any())
                return;

            foreach (var item in newAssets)
            {
                var assetInput = new PutAssetInputV1()
                {
                    HostId = ConnectionService.Datasource.Id,
                    DataId = item.UniqueId,
                    Name = item.Name,
                    Description = item.Description
                };
                ConnectionService.PutAsset(assetInput);
            }
            ConnectionService.FlushAssets();
        }

        /// <summary>
        /// Queues one input per signal, copying the interpolation hints, the unit and each scalar
        /// property, then flushes once. Every item needs a non-null Properties list, since Select
        /// is called on it.
        /// </summary>
        private void pushSignals(IEnumerable<SignalMetadata> newSignals)
        {
            if (newSignals == null || !newSignals.Any())
                return;
            foreach (var item in newSignals)
            {
                var signalInput = new SignalWithIdInputV1()
                {
                    Name = item.Name,
                    InterpolationMethod = item.RecommendedInterpolationMethod,
                    MaximumInterpolation = item.RecommendedMaximumInterpolation,
                    ValueUnitOfMeasure = item.UnitOfMeasure,
                    DataId = item.UniqueId,
                    DatasourceClass = ConnectionService.Datasource.DatasourceClass,
                    DatasourceId = ConnectionService.Datasource.DatasourceId,
                    Description = item.Description,
                    AdditionalProperties =
                        item.Properties.Select(p => new ScalarPropertyV1 {Name = p.Name, Value = p.Value}).ToList(),
                };
                ConnectionService.PutSignal(signalInput);
            }
            ConnectionService.FlushSignals();
        }

        /// <summary>
        /// Pulls and pushes samples for each signal in turn. For each one it starts at the newest
        /// sample already stored and queries up to batchSize points up to the current local time.
        /// It pushes them and repeats from the last point's time while pages come back full.
        /// startCount and totalCount only feed the progress log, so the numbers count across pages
        /// of signals.
        /// </summary>
        private void sendSignalValuesToTelneria(VLQueryClient client, IEnumerable<SignalMetadata> signals, int startCount,
            int totalCount)
        {
            // Parsed from resources; a value that is not an integer throws before any signal is
            // processed.
            int batchSize = int.Parse(Properties.Resources.DEFAULT_SIGNAL_DATA_QUERY_LIMIT);
            int channelSignalCount = 0;
            foreach (var signal in signals)
            {
                channelSignalCount++;
                try
                {
                    ConnectionService.Log.InfoFormat("QUERYING {0}: {1}/{2}", signal.UniqueId,
                        startCount + channelSignalCount, totalCount);
                    SamplePoint[] chunkOfPoints;
                    // Resume point for this signal, or 1 January 1987 when nothing is stored for
                    // it yet.
                    var searchHorizon = FindLatestStoredPoint(signal);
                    ConnectionService.Log.TraceFormat("     ... Found last entry at {0}",
                        searchHorizon.ToString("o"));
                    do
                    {
                        chunkOfPoints = client.QueryData(signal.UniqueId, searchHorizon, DateTime.Now, batchSize);
                        ConnectionService.Log.TraceFormat("     ... Received {0} points",
                            chunkOfPoints == null ? 0 : chunkOfPoints.Length);
                        if (chunkOfPoints != null && chunkOfPoints.Any())
                        {
                            // A failed push is logged and ends paging for this signal.
                            try
                            {
                                ConnectionService.Log.TraceFormat("     ... Pushing {0}: {1} pts", signal.UniqueId, chunkOfPoints.Count());
                                pushSignalValuesForSignalGuid(signal, chunkOfPoints);
                                ConnectionService.Log.InfoFormat("     ... SUCCESS!!! {0}: ({1}/{2})", signal.UniqueId,
                                    startCount + channelSignalCount, totalCount);
                            }
                            catch (Exception exc)
                            {
                                ConnectionService.Log.ErrorFormat("While pushing data for {0}: {1}", signal.UniqueId,
                                    exc.Message);
                                throw;
                            }

                            // A full page means more may follow. With batchSize 1000, a page of
                            // 1000 moves the horizon to the last point's time and queries again;
                            // the time is rounded down to 100 ns to fit DateTime ticks. A page of
                            // 400 ends the loop.
                            if (chunkOfPoints.Length == batchSize)
                                searchHorizon =
                                    TimeInstant.TimestampToDateTimeRoundDownTo100ns(
                                        chunkOfPoints[chunkOfPoints.Length - 1].nsSinceEpoch);
                        }
                        
                    } while (chunkOfPoints != null && chunkOfPoints.Length == batchSize);
                }
                catch (Exception exc)
                {
                    // Catches the rethrown push error and any query error, logs it and moves on to
                    // the next signal, so one failing signal does not stop the rest.
                    ConnectionService.Log.ErrorFormat("Exception caught: {0}", exc.Message);
                }
            }
        }
        /// <summary>
        /// Turns each relationship into a queue call: a blank parent id marks the child as a root,
        /// and any other parent id creates a parent-child link by data id.
        /// </summary>
        private void pushRelationships(IEnumerable<TreeRelationship> relationships)
        {
            if (relationships == null || !relationships.Any())
                return;
            foreach (var rel in relationships)
            {

                // Root entries made here carry only the data id and host, with no name or
                // description.
                if (string.IsNullOrWhiteSpace(rel.ParentUniqueId))
                {
                    // root
                    var assetInput = new PutAssetInputV1()
                    {
                        DataId = rel.ChildUniqueId,
                        HostId = ConnectionService.Datasource.Id
                    };
                    ConnectionService.PutRootAsset(assetInput);

                }
                else
                {
                    var input = new AssetTreeSingleInputV1()
                    {
                        ChildDataId = rel.ChildUniqueId,
                        ParentDataId = rel.ParentUniqueId
                    };
                    ConnectionService.PutRelationship(input);
                }
            }
        }

        /// <summary>
        /// Finds the newest stored sample time for a signal. It asks for samples in a window ending
        /// at UTC now that reaches back 6, 12, 18 months and so on until one window is non-empty.
        /// If the newest stored sample is 14 months old, the third try finds it. It returns the
        /// last key of the final page, or 1 January 1987 when no window down to that date held
        /// samples.
        /// </summary>
        private DateTime FindLatestStoredPoint(SignalMetadata signal)
        {
            int batchSize = int.Parse(Properties.Resources.DEFAULT_SIGNAL_DATA_QUERY_LIMIT);
            DateTime timeNow = DateTime.UtcNow;
            // Lower bound for the look-back and the result for a signal with no stored data.
            DateTime timeStart = new DateTime(1987, 1, 1);
            var signalsApi = ConnectionService.AgentService.ApiProvider.CreateSignalsApi();

            int monthsPast = 0;
            do
            {
                monthsPast += 6;
                var result = signalsApi.GetSamplesByDataId(DatasourceClass, DatasourceId, signal.UniqueId,
                    timeNow.AddMonths(-monthsPast).ToString("o"), timeNow.ToString("o"), null, false, "Inclusive", null,
                    null, 0,
                    batchSize);

                if (result != null && result.Samples != null && result.Samples.Count > 0)
                {
                    // if for some reason we got all the samples in the time window, we need
                    // to request however many more are needed to get the number of samples which
                    // matches the batchSize.
                    while (result.Samples.Count() == batchSize)
                    {
                        // Each retry starts at the previous page's last key and still ends at UTC
                        // now, so the loop moves through the window page by page until a page is
                        // shorter than batchSize.
                        DateTime sinceTime = (DateTime)result.Samples.Last().Key;
                        result = signalsApi.GetSamplesByDataId(DatasourceClass, DatasourceId, signal.UniqueId,
                            sinceTime.ToString("o"), timeNow.ToString("o"), null, false, "Inclusive", null, null, 0,
                            batchSize);
                    }

                    // The key is cast to DateTime, so the API must return sample keys as DateTime
                    // values here.
                    return (DateTime)result.Samples.Last().Key;
                }
            } while (timeNow.AddMonths(-monthsPast) > timeStart);

            return timeStart;
        }

        /// <summary>
        /// Builds a fresh default config. Each call creates a new Guid as Id and takes the system
        /// default time zone from the NodaTime tz database. It sets Enabled only if the executable
        /// exists at the default path.
        /// </summary>
        public static Config.ValveLinkProxyConnectionConfigV1 GetDefaultConfig()
        {
            var config = new Config.ValveLinkProxyConnectionConfigV1
            {
                Id = Guid.NewGuid().ToString(),
                Name = Properties.Resources.DATASOURCE_NAME,
                RootName = VLQueryServer.DEFAULT_TREE_ROOT,
                VlQueryServerPort = VLQueryServer.DEFAULT_PORT,
                VlQueryServerExecutable = VLQueryServer.DEFAULT_EXEC_PATH,
                TargetTimeZone = DateTimeZoneProviders.Tzdb.GetSystemDefault().ToString(),
                TargetSdfFileName = VLQueryServer.DEFAULT_SDF_FILENAME,
                Enabled = Config.ValveLinkProxyConnectionConfigV1.ExecIsAvailableAt(VLQueryServer.DEFAULT_EXEC_PATH)
            };
            return config;
        }

        /// <summary>
        /// Starts the query server, waits for it, and opens a client to it; both are disposed when
        /// their using blocks end, including on an exception. Roots, then assets and their tree,
        /// then signals are registered in that order, and sample data is pushed inside the signal
        /// step.
        /// </summary>
        private void DoIndexAndSync(Config.ValveLinkProxyConnectionConfigV1 config)
        {
            int queryLimit = int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT);

            using (VLQueryServer server = new VLQueryServer(ConnectionService, config))
            {
                // The client is created only after WaitForServer returns.
                server.WaitForServer();

                using (VLQueryClient client = new VLQueryClient(ConnectionService, config))
                {
                    // The versions are only logged; nothing in the pass depends on their values.
                    var versions = client.QueryServerVersions();
                    ConnectionService.Log.Info(
                        $"Connected to server version {versions.Server.Major}.{versions.Server.Minor}.{versions.Server.Build}");
                    ConnectionService.Log.Info(
                        $"                API version {versions.API.Major}.{versions.API.Minor}.{versions.API.Build}");
                    ConnectionService.Log.Info(
                        $"                DAL version {versions.VLDAL.Major}.{versions.VLDAL.Minor}.{versions.VLDAL.Build}");

                    RegisterRoots(client);

                    RegisterAssets(client);

                    RegisterSignals(client);

                    ConnectionService.Log.Info("INDEX SUCCESS");
                }
            }
        }

        /// <summary>
        /// Pages through signals by offset. For each page it queues the metadata and links each
        /// signal under the parent named by its Path property. It flushes those links, then syncs
        /// that page's samples before fetching the next page. With a limit of 500 and 1200 signals,
        /// pages of 500, 500 and 200 come back, and the short third page ends the loop.
        /// </summary>
        private void RegisterSignals(VLQueryClient client)
        {
            int queryLimit = int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT);
            // NumSignals is used only as the total in progress logs.
            var status = client.QueryServerStatus();
            int signalCount = status.NumSignals;
            int signalCountRegistered = 0;

            SignalMetadata[] signals;
            int offset = 0;
            do
            {
                signals = client.QueryIndex("signals", offset, int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT)).signals;
                if (signals != null && signals.Any())
                {
                    ConnectionService.Log.Info($"Registering {signals.Count()} signals (metadata only)");

                    pushSignals(signals);

                    foreach (var signal in signals)
                    {
                        var treeRelationship = new AssetTreeSingleInputV1
                        {
                            ParentDataId = GetParentPathForSignal(signal),
                            ChildDataId = signal.UniqueId
                        };
                        ConnectionService.PutRelationship(treeRelationship);
                    }

                    ConnectionService.FlushRelationships();

                    ConnectionService.Log.Info($"Pushing data for {signals.Count()} signals.");
                    // signalCountRegistered holds the count before this page, so on the second
                    // page progress reads like 501/1200.
                    sendSignalValuesToTelneria(client, signals, signalCountRegistered, signalCount);

                    signalCountRegistered += signals.Count();
                }

                // The offset moves by the number of signals actually returned, not by the limit.
                offset += signals.Count();

            } while (signals != null && signals.Any() && signals.Count() == queryLimit);
        }

        /// <summary>
        /// Returns the value of the signal's property named exactly "Path". It returns null when
        /// the signal is null, the property is absent or its value is not a string. The Properties
        /// list must be non-null.
        /// </summary>
        private static string GetParentPathForSignal(SignalMetadata signal)
        {
            if (signal == null) return null;
            var pathProp = signal.Properties.Find(p => p.Name == "Path");
            if (pathProp == null) return null;
            return pathProp.Value as string;
        }

        /// <summary>
        /// Runs two paged passes: asset metadata first, then the asset-only relationships. Each
        /// pass uses its running count as the offset and stops at the first short page. The status
        /// counts appear only as totals in trace logs.
        /// </summary>
        private void RegisterAssets(VLQueryClient client)
        {
            int queryLimit = int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT);
            var status = client.QueryServerStatus();
            var assetCount = status.NumAssets;
            var relationshipCount = status.NumRelationships;

            AssetMetadata[] assets;
            int assetsRegistered = 0;
            do
            {
                assets = client.QueryIndex("assets", assetsRegistered, queryLimit).assets;
                ConnectionService.Log.TraceFormat("Registering {0}/{1} assets (metadata only)", assetsRegistered + assets.Count(), assetCount);

                if (assets != null && assets.Any())
                    pushAssets(assets);

                assetsRegistered += assets.Count();

            } while (assets != null && assets.Any() && assets.Count() == queryLimit);
            
            int treeRelationshipsPushed = 0;
            TreeRelationship[] relationships;
            do
            {
                // These go to pushRelationships, so a blank parent id registers the child as a
                // root.
                relationships =
                    client.QueryIndex("relationships_assets_only", treeRelationshipsPushed, queryLimit).relationships;
                ConnectionService.Log.TraceFormat("Generating tree structure for {0}/{1} assets (metadata only)", treeRelationshipsPushed + relationships.Count(), relationshipCount);
                if (relationships != null && relationships.Any())
                    pushRelationships(relationships);

                treeRelationshipsPushed += relationships.Count();
            } while (relationships != null && relationships.Any() && relationships.Count() == queryLimit);
        }

        /// <summary>
        /// Pages through the roots index from offset 0 and pushes each page; pushRoots flushes once
        /// per page.
        /// </summary>
        private void RegisterRoots(VLQueryClient client)
        {
            int queryLimit = int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT);

            AssetMetadata[] assets;
            int offset = 0;
            do
            {
                assets = client.QueryIndex("roots", offset, int.Parse(Properties.Resources.DEFAULT_METADATA_QUERY_LIMIT)).roots;
                if (assets != null && assets.Any())
                    pushRoots(assets);
                offset += assets.Count();
            } while (assets != null && assets.Any() && assets.Count() == queryLimit);
        }
    }
}
