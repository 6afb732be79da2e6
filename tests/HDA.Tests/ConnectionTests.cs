/*
 * Tests the HDA connector's connection end to end: indexing the server's items into signals,
 * assets and tree links, reading samples that span several server pages, connection and monitor
 * states for unregistered, suspended and secured servers, periodic recycling of the server object,
 * and index and quality filters. Connections are built through the Hda helper or directly as an
 * HDAConnection with a FakeConnectionService, and Connect is called before any read or index. The
 * assertions inspect what the fake agent's API or the fake service received.
 */
using System;
using System.Linq;
using System.Threading;
using Opc;
using Telneria.Link.Connector.HDA;
using Telneria.Link.Connector.HDA.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;
using Xunit;
using Telneria.Tests.Shared.SdkHost;

namespace HDA.Tests
{
    /// <summary>
    /// Tests in this collection run one at a time, so no two of them use the data file at once.
    /// </summary>
    [Collection("OPC data file")]
    public class ConnectionTests
    {
        /// <summary>
        /// The connector hosted as the agent hosts it: its connection to the server indexes the server's items and
        /// answers a sample read that spans several pages of the server.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheServerAndAnswersASampleRead()
        {
            using (StandIn.Data())
            using (var agent = new FakeAgentService())
            {
                var config = new HDAConnectorConfigV4();
                config.Connections.Add(Hda.Config("opchda://localhost/Test.HDA.1"));
                // One connection is configured; Connected returns the hosted connection named Test
                // HDA.
                agent.Host(new HDAConnector(), config);
                var connection = agent.Connected("Test HDA");

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                // One signal per leaf item; the ordinal sort keeps the check independent of send
                // order.
                Assert.Equal(new[] { "Top.OSI", "Top.Slash", "Unit1.Sub.Deep", "Unit1.Switch", "Unit1.Temp" },
                    signals.Select(s => s.DataId).OrderBy(d => d, StringComparer.Ordinal));
                var temp = signals.Single(s => s.DataId == "Unit1.Temp");
                Assert.Equal(("Temp", "Unit temperature", "degC", "linear"), (temp.Name, temp.Description, temp.ValueUnitOfMeasure, temp.InterpolationMethod));
                Assert.Equal("north wall", temp.AdditionalProperties.Single(p => p.Name == "LOCATION").Value);
                // The step-interpolated switch has no unit of measure.
                Assert.Equal(("step", null), (signals.Single(s => s.DataId == "Unit1.Switch").InterpolationMethod, signals.Single(s => s.DataId == "Unit1.Switch").ValueUnitOfMeasure));
                Assert.Equal("string", signals.Single(s => s.DataId == "Top.OSI").ValueUnitOfMeasure);
                // The assets are the connection itself, keyed by its config Id, plus the branches
                // Unit1 and Unit1.Sub; Top gets no asset of its own.
                Assert.Equal(new[] { config.Connections[0].Id, "Unit1", "Unit1.Sub" }.OrderBy(d => d, StringComparer.Ordinal),
                    agent.Api.Sent<PutAssetInputV1>().Select(a => a.DataId).OrderBy(d => d, StringComparer.Ordinal));
                var tree = agent.Api.Sent<AssetTreeSingleInputV1>().Select(r => r.ParentDataId + " > " + r.ChildDataId).ToList();
                // A top-level item hangs directly under the connection's asset.
                Assert.Contains(config.Connections[0].Id + " > Top.Slash", tree);
                Assert.Contains("Unit1 > Unit1.Temp", tree);
                Assert.Contains("Unit1.Sub > Unit1.Sub.Deep", tree);

                // Four values a page; the value at 00:40 has bad quality, and the first value at or past the end ends the read.
                var samples = agent.Read(connection, "Unit1.Temp", Hda.March1.AddMinutes(5), Hda.March1.AddMinutes(85));
                // The window from minute 5 to minute 85 returns times 0 to 90: the value at minute
                // 0, before the start, is included, and minute 60 is absent from the result.
                Assert.Equal(new double[] { 0, 10, 20, 30, 40, 50, 70, 80, 90 }, samples.Select(s => (s.Time - Hda.March1).TotalMinutes));
                Assert.Equal(new object[] { 10.0, 11.0, 12.0, 13.0, null, 15.0, 17.0, 18.0, 19.0 }, samples.Select(s => s.Value));
            }
        }

        [Fact]
        public void ConnectAndMonitorReportServerProblems()
        {
            using (StandIn.Data())
            {
                // Connecting to an unregistered server does not throw; it sets ConnectionFailed
                // and records the cause in the status message.
                var unknown = Hda.Start(Hda.Config("opchda://localhost/Nobody.HDA.1"), out var service);
                unknown.Connect();
                Assert.Equal(ConnectionState.ConnectionFailed, service.ConnectionState);
                Assert.Contains("not registered", service.ConnectionStatusMessage);
                Assert.False(unknown.Monitor());

                var stopped = Hda.Start(Hda.Config("opchda://localhost/Test.Stopped.1"), out service);
                stopped.Connect();
                // A suspended server still connects, and only Monitor detects its state.
                Assert.Equal(ConnectionState.Connected, service.ConnectionState);
                Assert.False(stopped.Monitor());
                Assert.Equal("Opc.Hda.ServerState is Suspended", service.ConnectionStatusMessage);

                var config = Hda.Config("opchda://localhost/Test.Secure.1");
                var secure = Hda.Start(config, out service);
                secure.Connect();
                // Without credentials the secured server refuses; setting them on the same config
                // object and reconnecting succeeds, so Connect reads the config on each call.
                Assert.Equal(ConnectionState.ConnectionFailed, service.ConnectionState);
                config.Username = "operator";
                config.Password = "s3cret";
                secure.Connect();
                Assert.Equal(ConnectionState.Connected, service.ConnectionState);
            }
        }

        [Fact]
        public void MonitorRecyclesTheConnectionWhenDue()
        {
            using (StandIn.Data())
            {
                var config = Hda.Config("opchda://localhost/Test.HDA.1");
                // A zero interval makes a recycle due at every Monitor call.
                config.RecycleConnectionEvery = "0s";
                var made = 0;
                // The factory counts how many server objects the connection creates.
                var connection = new HDAConnection(new HDAConnector(), config, () =>
                {
                    made++;
                    return new Telneria.Link.Connector.HDA.Wrapper.Real.Hda.Server(new OpcCom.Factory(), new URL(config.URL), 1);
                });
                var service = new FakeConnectionService();
                connection.Initialize(service);
                connection.Connect();

                Assert.True(connection.Monitor());
                // Connect created the first server and this Monitor created the second.
                Assert.Equal(2, made);
                Assert.Equal(ConnectionState.Connected, service.ConnectionState);

                // Not while a caller is still reading samples: the next Monitor after the read recycles.
                using (var reading = connection.GetSamples(Hda.Request("Unit1.Temp", Hda.March1, Hda.March1.AddHours(2))).GetEnumerator())
                {
                    // One value has been read, so a read is in progress when Monitor runs.
                    Assert.True(reading.MoveNext());
                    var monitor = new Thread(() => connection.Monitor()); // the agent monitors on a thread of its own
                    monitor.Start();
                    monitor.Join();
                    // The Monitor on the other thread left the server in place while the read was
                    // still open.
                    Assert.Equal(2, made);
                    // Drained to the end, after which disposing the enumerator finishes the read.
                    while (reading.MoveNext())
                    {
                    }
                }
                Assert.True(connection.Monitor());
                // With the read finished, the postponed recycle takes place.
                Assert.Equal(3, made);
            }
        }

        [Fact]
        public void ADateValueOfAStringSignalReadsAsItsText()
        {
            using (StandIn.Data())
            {
                var connection = Hda.Start(Hda.Config("opchda://localhost/Test.HDA.1"), out _);
                connection.Connect();
                Assert.IsType<string>(Hda.Read(connection, Hda.Request("Top.OSI", Hda.March1, Hda.March1.AddMinutes(10), uom: "string")).Single().Item2);
            }
        }

        [Fact]
        public void IndexPagesThroughSmallBatchesAndAppliesFilters()
        {
            using (StandIn.Data())
            {
                var config = Hda.Config("opchda://localhost/Test.HDA.1");
                // With tree building and archiving off, no assets are sent and archiving is
                // reported as skipped.
                config.BuildTree = false;
                config.ArchivingEnabled = false;
                // The lowercase patterns still remove Top.OSI and everything under Unit1.Sub.
                config.Filters.Add(new Filter("**/%osi", FilterType.Exclude, true));
                config.Filters.Add(new Filter("unit1/sub", FilterType.Exclude, true));
                var service = new FakeConnectionService();
                // A batch size of 1 makes indexing page through the server one item at a time.
                service.Agent.BatchSize = 1;
                var connection = new HDAConnection(new HDAConnector(), config);
                connection.Initialize(service);
                connection.Connect();

                connection.Index(SyncMode.Full);

                // Not sorted: the order follows the browse, with Top first and Unit1.Temp before
                // Unit1.Switch.
                Assert.Equal(new[] { "Top.Slash", "Unit1.Temp", "Unit1.Switch" }, service.Signals.Select(s => s.DataId));
                Assert.Empty(service.Assets);
                Assert.True(service.ArchivingSkipped);
            }
        }

        [Fact]
        public void GetSamplesFailsForAnUnknownItemAndSkipsFilteredPages()
        {
            using (StandIn.Data())
            {
                var config = Hda.Config("opchda://localhost/Test.HDA.1");
                // Only samples of Raw quality pass, and none in Unit1.Temp's first two hours do,
                // so the later read returns nothing.
                config.HistorianQualityFilter = "Raw";
                var connection = Hda.Start(config, out var service);
                connection.Connect();

                // An unknown item surfaces as a ResultIDException carrying the unknown-item code,
                // not as an empty result.
                var unknown = Assert.Throws<ResultIDException>(() => Hda.Read(connection, Hda.Request("Unit1.Nothing", Hda.March1, Hda.March1.AddHours(1))));
                Assert.Equal(ResultID.Da.E_UNKNOWN_ITEM_NAME, unknown.Result);

                Assert.Empty(Hda.Read(connection, Hda.Request("Unit1.Temp", Hda.March1, Hda.March1.AddHours(2))));
            }
        }
    }
}
