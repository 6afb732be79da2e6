/*
 * Hosts ValveLinkConnector through ConnectorV2Host against a FakeAgentService whose REST calls are
 * answered by ServeApis, which also records and stores every uploaded sample in a StoredSamples.
 * Each test writes a ValveLink.json naming VLQuery.exe and a free loopback port, and runs inside
 * WithHostedConnection, which destroys the host afterwards. Tests wait for the connection state,
 * may run a full index through Index, and then inspect the calls recorded on the agent's APIs and
 * the stored samples. Some tests set VLQUERY_DATA to choose the server's data file and clear it in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Telneria.Link.Connector.ValveLink;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using Xunit;
using Telneria.Tests.Shared.SdkHost;

namespace ValveLink.Tests
{
    /// <summary>
    /// The ValveLink connector hosted by the SDK as the agent hosts it, starting the VLQuery stand-in
    /// (stubs/VLQuery) and writing through fakes of the REST APIs. One class, so the servers run one at a time.
    /// </summary>
    public class ValveLinkTests
    {
        /// <summary>
        /// The server program is looked for beside the test assembly; Connection uses this path
        /// unless another one is passed.
        /// </summary>
        static readonly string ServerExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VLQuery.exe");
        /// <summary>
        /// The UTC Unix epoch is the base for the nanosecond keys made by Ns and turned back into
        /// DateTimes in GetSamplesByDataId.
        /// </summary>
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>What the server's samples endpoints keep: per data id, the samples by ns key.</summary>
        class StoredSamples
        {
            /// <summary>
            /// Samples are keyed by nanoseconds since the epoch. SortedDictionary keeps the keys in
            /// time order, which the range filter and Take in GetSamplesByDataId rely on to return
            /// the earliest samples first.
            /// </summary>
            public readonly Dictionary<string, SortedDictionary<long, object>> ByDataId = new Dictionary<string, SortedDictionary<long, object>>();
            /// <summary>
            /// Every PutSamplesByDataId call is kept in arrival order with its data id and its
            /// batch as sent, so tests can check how uploads were paged.
            /// </summary>
            public readonly List<KeyValuePair<string, List<SampleInputV1>>> Puts = new List<KeyValuePair<string, List<SampleInputV1>>>();

            /// <summary>
            /// Creates and stores an empty dictionary on first use, so callers can write to the
            /// result directly. It takes no lock itself; the API handlers call it under lock
            /// (stored).
            /// </summary>
            public SortedDictionary<long, object> Of(string dataId)
            {
                if (!ByDataId.TryGetValue(dataId, out var samples))
                    ByDataId[dataId] = samples = new SortedDictionary<long, object>();
                return samples;
            }
        }

        /// <summary>
        /// Binding port 0 lets the OS choose a free loopback port, which is read and then released
        /// for the server program to bind.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Parses the ISO text, converts it to UTC and scales 100 ns ticks to nanoseconds. For
        /// example, one second after the epoch is 10,000,000 ticks, giving 1,000,000,000.
        /// </summary>
        static long Ns(string iso) => (DateTime.Parse(iso).ToUniversalTime() - Epoch).Ticks * 100;

        /// <summary>The agent fakes answering datasource, signal, asset and tree calls, and keeping samples.</summary>
        static StoredSamples ServeApis(FakeAgentService agent)
        {
            var stored = new StoredSamples();
            var api = agent.Api;
            // GetDatasources answers with one datasource built from the requested class and id:
            // the id is prefixed with "DS-" and the datasource is marked as not stored in
            // Telneria.
            api.Datasources.On("GetDatasources", args => new DatasourceOutputListV1
            {
                Datasources = new List<DatasourceOutputV1>
                {
                    new DatasourceOutputV1
                    {
                        Id = "DS-" + args[1], DatasourceClass = (string)args[0], DatasourceId = (string)args[1],
                        StoredInTelneria = false, IndexingScheduleSupported = true, IsArchived = false,
                        AdditionalProperties = new List<ScalarPropertyV1>()
                    }
                }
            });
            // GetDatasource reverses that prefix: Substring(3) strips the three-character "DS-",
            // so "DS-vl-1" gives "vl-1".
            api.Datasources.On("GetDatasource", args => new DatasourceOutputV1
            {
                Id = (string)args[0], DatasourceClass = "ValveLink", DatasourceId = ((string)args[0]).Substring(3),
                StoredInTelneria = true, IndexingScheduleSupported = true, IsArchived = false,
                AdditionalProperties = new List<ScalarPropertyV1>()
            });
            // Signal puts and asset creates echo one update per item carrying its data id, so the
            // connector sees every item accepted.
            api.Signals.On("PutSignals", args => new ItemBatchOutputV1
            {
                ItemUpdates = ((PutSignalsInputV1)args[0]).Signals.Select(s => new ItemUpdateOutputV1 { DataId = s.DataId }).ToList()
            });
            api.Assets.On("BatchCreateAssets", args => new ItemBatchOutputV1
            {
                ItemUpdates = ((AssetBatchInputV1)args[0]).Assets.Select(a => new ItemUpdateOutputV1 { DataId = a.DataId }).ToList()
            });
            // Tree moves answer HTTP 200 with an empty update list.
            api.Trees.On("BatchMoveNodesToParentsWithHeadersAndHttpInfo", args => new ApiResponse<ItemBatchOutputV1>(200,
                new Dictionary<string, string>(), new ItemBatchOutputV1 { ItemUpdates = new List<ItemUpdateOutputV1>() }));
            // Keys come back as the server's ISO text reads: UTC DateTimes.
            api.Signals.On("GetSamplesByDataId", args =>
            {
                // Arguments 3 and 4 are the ISO start and end, argument 2 is the data id and
                // argument 11 the optional limit; a null limit means every sample in range.
                long start = Ns((string)args[3]), end = Ns((string)args[4]);
                var limit = (int?)args[11] ?? int.MaxValue;
                // Under the lock, the inclusive range is read in key order and the keys are turned
                // back from nanoseconds into ticks. With keys 1, 2 and 3 all in range and a limit
                // of 2, keys 1 and 2 are returned.
                lock (stored)
                    return new GetSamplesOutputV1
                    {
                        Samples = stored.Of((string)args[2]).Where(s => s.Key >= start && s.Key <= end).Take(limit)
                            .Select(s => new SampleOutputV1 { Key = Epoch.AddTicks(s.Key / 100), Value = s.Value }).ToList()
                    };
            });
            api.Signals.On("PutSamplesByDataId", args =>
            {
                // Argument 3 is the overwrite body. Each sample key is cast to long as the
                // nanosecond key, so a later put with the same key replaces the earlier value.
                var body = (SamplesOverwriteInputV1)args[3];
                lock (stored)
                {
                    // The batch is recorded before it is stored, so Puts shows every upload even
                    // when its samples overwrite ones already held.
                    stored.Puts.Add(new KeyValuePair<string, List<SampleInputV1>>((string)args[2], body.Samples));
                    foreach (var sample in body.Samples)
                        stored.Of((string)args[2])[(long)sample.Key] = sample.Value;
                }
                return new SamplesOutputV1();
            });
            return stored;
        }

        /// <summary>
        /// Written before the host is initialized, so the connector starts with these connections;
        /// the config folder is created first.
        /// </summary>
        static void WriteConfig(FakeAgentService agent, JArray connections)
        {
            Directory.CreateDirectory(agent.ConfigFolder);
            File.WriteAllText(Path.Combine(agent.ConfigFolder, "ValveLink.json"),
                new JObject { ["ConfigType"] = "ValveLinkProxyConnectorConfigV1", ["Connections"] = connections }.ToString());
        }

        /// <summary>
        /// Builds one enabled connection with id vl-1 and the UTC time zone. A non-null exe
        /// replaces the server path, as the missing-program test does.
        /// </summary>
        static JObject Connection(int port, string exe = null) => new JObject
        {
            ["Name"] = "Valves", ["Id"] = "vl-1", ["Enabled"] = true, ["VlQueryServerExecutable"] = exe ?? ServerExe,
            ["VlQueryServerPort"] = port, ["RootName"] = "Valve Root", ["TargetSdfFileName"] = "vlink.sdf", ["TargetTimeZone"] = "UTC"
        };

        /// <summary>
        /// Starts a full metadata sync and blocks until its callback arrives, failing the test
        /// after 90 seconds. TrySetResult ignores any callback after the first.
        /// </summary>
        static SyncResult Index(IDatasourceConnection connection)
        {
            var result = new TaskCompletionSource<SyncResult>();
            connection.SpawnMetadataSync(SyncMode.Full, r => result.TrySetResult(r));
            Assert.True(result.Task.Wait(TimeSpan.FromSeconds(90)), "the index did not end");
            return result.Task.Result;
        }

        /// <summary>
        /// Serves the APIs and writes the config before Initialize, then runs the test. The host is
        /// destroyed in finally even when an assertion fails, and the agent is disposed after that.
        /// </summary>
        static void WithHostedConnection(JArray connections, Action<FakeAgentService, ConnectorV2Host, StoredSamples> test)
        {
            using (var agent = new FakeAgentService())
            {
                var stored = ServeApis(agent);
                WriteConfig(agent, connections);
                var host = new ConnectorV2Host(new ValveLinkConnector());
                host.Initialize(agent);
                try
                {
                    test(agent, host, stored);
                }
                finally
                {
                    host.Destroy();
                }
            }
        }

        [Fact]
        public void ConnectsWhenTheServerProgramIsThereAndReportsAnErrorWhenItIsNot()
        {
            // Two connections on separate free ports: vl-1 uses the real server path, and vl-2 is
            // a copy renamed and pointed into a folder that does not exist.
            WithHostedConnection(new JArray(Connection(FreePort()),
                new JObject(Connection(FreePort(), Path.Combine(Path.GetTempPath(), "no-such-dir", "VLQuery.exe"))) { ["Id"] = "vl-2", ["Name"] = "Missing" }),
                (agent, host, stored) =>
                {
                    var present = host.Connections.Single(c => c.DatasourceId == "vl-1");
                    var missing = host.Connections.Single(c => c.DatasourceId == "vl-2");
                    Assert.True(ExpectTo.Eventually(() => present.State == ConnectionState.Connected));
                    // Connect sets the state to Disconnecting first and the message just after: wait for both.
                    Assert.True(ExpectTo.Eventually(() => missing.State == ConnectionState.Disconnecting && missing.ConnectionMessage != ""));
                    Assert.StartsWith("No ValveLink Executable found at", missing.ConnectionMessage);
                });
        }

        [Fact]
        public void IndexPushesTheTreeAndTheSignalsAndUploadsTheirSamples()
        {
            WithHostedConnection(new JArray(Connection(FreePort())), (agent, host, stored) =>
            {
                var connection = host.Connections.Single();
                Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                // The assertions below read what the index sent through the calls recorded on the
                // agent's APIs.
                Assert.Equal(SyncResult.Success, Index(connection));

                // Assets may arrive across several batches and may repeat, so ids are flattened,
                // de-duplicated and sorted before comparing.
                var assets = agent.Api.Assets.CallsTo("BatchCreateAssets").SelectMany(a => ((AssetBatchInputV1)a[0]).Assets).ToList();
                Assert.Equal(new[] { "VL:A:1", "VL:A:2", "VL:A:3", "VL:A:4", "VL:ROOT" }, assets.Select(a => a.DataId).Distinct().OrderBy(d => d));
                Assert.Equal("Valve Root", assets.First(a => a.DataId == "VL:ROOT").Name);
                // Only chosen parent links are checked: an asset under the root, a nested asset,
                // and a signal under its asset.
                var moves = agent.Api.Trees.CallsTo("BatchMoveNodesToParentsWithHeadersAndHttpInfo")
                    .SelectMany(a => ((AssetTreeBatchInputV1)a[0]).Relationships).ToList();
                Assert.Contains(moves, m => m.ChildDataId == "VL:A:1" && m.ParentDataId == "VL:ROOT");
                Assert.Contains(moves, m => m.ChildDataId == "VL:A:3" && m.ParentDataId == "VL:A:2");
                Assert.Contains(moves, m => m.ChildDataId == "VL:S:3" && m.ParentDataId == "VL:A:4");

                var signals = agent.Api.Signals.CallsTo("PutSignals").SelectMany(a => ((PutSignalsInputV1)a[0]).Signals).ToList();
                Assert.Equal(new[] { "VL:S:1", "VL:S:2", "VL:S:3" }, signals.Select(s => s.DataId).OrderBy(d => d));
                var travel = signals.Single(s => s.DataId == "VL:S:1");
                Assert.Equal("%", travel.ValueUnitOfMeasure);
                Assert.Equal("FV-101", travel.AdditionalProperties.Single(p => p.Name == "Device Tag").Value);

                // Values come back in key order from the SortedDictionary, so this checks both the
                // uploaded values and their time order.
                Assert.Equal(new[] { 12.5, 14.0, 13.25, 55.0, 54.5 }, stored.Of("VL:S:1").Values.Select(Convert.ToDouble));
                Assert.Equal(Ns("2026-11-01T00:00:00Z"), stored.Of("VL:S:1").Keys.First());
                // A signal whose unit is "string" has its values stored as text.
                Assert.Equal(new object[] { "0", "4" }, stored.Of("VL:S:2").Values);
                Assert.Equal(2, stored.Of("VL:S:3").Count);
            });
        }

        [Fact]
        public void SamplesAreReadFromTheLatestStoredOneOn()
        {
            WithHostedConnection(new JArray(Connection(FreePort())), (agent, host, stored) =>
            {
                // What the server already holds ends at 02:00, so only that sample and later ones are read again.
                stored.Of("VL:S:1")[Ns("2026-11-01T00:00:00Z")] = 12.5;
                stored.Of("VL:S:1")[Ns("2026-11-01T02:00:00Z")] = 13.25;
                var connection = host.Connections.Single();
                Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                Assert.Equal(SyncResult.Success, Index(connection));

                // Single also proves the upload for this signal was sent as one batch rather than
                // in pages.
                var put = stored.Puts.Single(p => p.Key == "VL:S:1").Value;
                Assert.Equal(new[] { Ns("2026-11-01T02:00:00Z"), Ns("2026-11-01T03:00:00Z"), Ns("2026-11-01T04:00:00Z") },
                    put.Select(s => (long)s.Key));
            });
        }

        [Fact]
        public void SampleUploadPagesByTheLastTimestamp()
        {
            // 2500 samples a second apart take three full-or-partial pages.
            var data = Path.Combine(Path.GetTempPath(), "vlquery-" + Guid.NewGuid().ToString("N") + ".json");
            // Samples are one second apart from a fixed UTC start, with values 0 to 2499.
            var start = new DateTime(2026, 10, 1, 0, 0, 0, DateTimeKind.Utc);
            // The data file gives the server one root, one asset and one psi signal, Ramp, whose
            // samples are [ISO time, value] pairs.
            File.WriteAllText(data, new JObject
            {
                ["RootId"] = "R",
                ["Assets"] = new JArray(new JObject { ["UniqueId"] = "A", ["Name"] = "Unit" }),
                ["Signals"] = new JArray(
                    new JObject
                    {
                        ["UniqueId"] = "Ramp", ["Name"] = "Ramp", ["UnitOfMeasure"] = "psi", ["Asset"] = "A",
                        ["Samples"] = new JArray(Enumerable.Range(0, 2500).Select(i => new JArray(start.AddSeconds(i).ToString("o"), i)))
                    })
            }.ToString());
            // VLQUERY_DATA is process-wide, so finally clears it and deletes the file.
            Environment.SetEnvironmentVariable("VLQUERY_DATA", data);
            try
            {
                WithHostedConnection(new JArray(Connection(FreePort())), (agent, host, stored) =>
                {
                    var connection = host.Connections.Single();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                    Assert.Equal(SyncResult.Success, Index(connection));

                    var rampPuts = stored.Puts.Where(p => p.Key == "Ramp").Select(p => p.Value).ToList();
                    // Pages of 1000 alone would give 1000, 1000 and 500. Each later page starts at
                    // the previous page's last timestamp and so repeats one sample: the second
                    // page holds samples 999 to 1998, and the third holds 1998 to 2499, which is
                    // 502. The stored count stays 2500 because a repeated key overwrites.
                    Assert.Equal(new[] { 1000, 1000, 502 }, rampPuts.Select(p => p.Count));
                    Assert.Equal(2500, stored.Of("Ramp").Count);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("VLQUERY_DATA", null);
                File.Delete(data);
            }
        }

        [Fact]
        public void AServerProgramThatExitsBeforeItIsReadyFailsTheIndex()
        {
            // The stand-in exits at once, without its ready line, when its data file is missing.
            Environment.SetEnvironmentVariable("VLQUERY_DATA", Path.Combine(Path.GetTempPath(), "no-such-vlquery.json"));
            try
            {
                WithHostedConnection(new JArray(Connection(FreePort())), (agent, host, stored) =>
                {
                    var connection = host.Connections.Single();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                    // The connection itself reaches Connected, so only the index shows that the
                    // server program never became ready.
                    Assert.Equal(SyncResult.Failed, Index(connection));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("VLQUERY_DATA", null);
            }
        }

        [Fact]
        public void InitializeAddsADefaultConnection()
        {
            // An empty connection list makes the connector add one default connection with a GUID
            // id.
            WithHostedConnection(new JArray(), (agent, host, stored) =>
            {
                var connection = host.Connections.Single();
                Assert.True(Guid.TryParse(connection.DatasourceId, out _));
                // The defaults are saved with the new connection.
                var saved = JObject.Parse(File.ReadAllText(Path.Combine(agent.ConfigFolder, "ValveLink.json")));
                // Reading the file back shows the generated id and the default SDF file name were
                // written to disk.
                Assert.Equal(connection.DatasourceId, (string)saved["Connections"][0]["Id"]);
                Assert.Equal("vlink.sdf", (string)saved["Connections"][0]["TargetSdfFileName"]);
            });
        }
    }
}
