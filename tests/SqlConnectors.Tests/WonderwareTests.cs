/*
 * Exercises WonderwareConnector against the test runtime database in runtime.json, in its SQL,
 * InSQL and SDK modes. Server builds one server config for a mode and host, and Connected
 * registers it, initializes the single connection and connects it. Read turns a sample read into
 * (time, value) tuples so two reads compare as whole lists. Tests cover config seeding and
 * migration, rejected mode combinations, labels for type, unit and interpolation, group and
 * hierarchical-name trees, and paged, change-only and SDK reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.Wonderware;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static SqlConnectors.Tests.Params;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;

namespace SqlConnectors.Tests
{
    public class WonderwareTests
    {
        public WonderwareTests() => TestData.Use();

        /// <summary>
        /// The id is fixed at "ww-1", so a test that adds several servers gives the others their
        /// own ids.
        /// </summary>
        private static WonderwareServerConfigV1 Server(string mode, string host = "localhost") => new WonderwareServerConfigV1
        {
            Name = "Historian", Id = "ww-1", Enabled = true, Hostname = host, SqlPort = "1433",
            TelneriaConnectionMode = mode
        };

        private static (WonderwareConnection, FakeConnectionService) Connected(WonderwareServerConfigV1 server)
        {
            var config = new WonderwareConnectorConfigV4();
            config.Connections.Add(server);
            var connectorService = new FakeConnectorService(config);
            new WonderwareConnector().Initialize(connectorService);
            var connection = (WonderwareConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        /// <summary>
        /// Tuples compare by value, so Assert.Equal on two such lists checks every time and value
        /// in order.
        /// </summary>
        private static List<(DateTime, object)> Read(WonderwareConnection connection, string dataId, int from, int to)
        {
            return connection.GetSamples(Samples(dataId, T(from), T(to))).Select(s => (Time(s), s.Value)).ToList();
        }

        [Fact]
        public void InitializeSeedsTwoDisabledSamplesAndMigratesOldConfigs()
        {
            // No config is passed in, so Initialize has to create and save one.
            var connectorService = new FakeConnectorService();
            new WonderwareConnector().Initialize(connectorService);
            var saved = (WonderwareConnectorConfigV4)connectorService.Config;
            // The seeded config holds one SDK and one SQL server, in that order. Both are
            // disabled, yet both are still registered as connections.
            Assert.Equal(new[] { "SDK", "SQL" }, saved.Connections.Select(c => c.TelneriaConnectionMode));
            Assert.All(saved.Connections, c => Assert.False(c.Enabled));
            Assert.Equal(2, connectorService.Connections.Count);

            var v3 = new WonderwareConnectorConfigV3();
            v3.Connections.Add(new WonderwareServerConfigV1 { Name = "Old", Id = "old", Hostname = "h" });
            // A V3 config has no connection mode, and migration sets its entry to "SQL".
            Assert.Equal("SQL", new WonderwareConnector().MigrateConfig(v3).Connections[0].TelneriaConnectionMode);
        }

        [Fact]
        public void InvalidModeCombinationsAreNotRegistered()
        {
            var config = new WonderwareConnectorConfigV4();
            // InSQL mode with hierarchical names must be refused.
            var hierarchyInSql = Server("InSQL", "a");
            hierarchyInSql.CreateAssetsUsingHierarchicalNames = true;
            var both = Server("SQL", "b");
            // Each server has its own id and host, so a rejection cannot come from a duplicate.
            both.Id = "ww-2";
            both.CreateAssetsUsingHierarchicalNames = true;
            both.ImportPublicGroups = true;
            // A lower-case "sql" is refused too, so the mode must match its exact case.
            var lowerCase = Server("sql", "c");
            lowerCase.Id = "ww-3";
            config.Connections.AddRange(new[] { hierarchyInSql, both, lowerCase });
            var connectorService = new FakeConnectorService(config);
            new WonderwareConnector().Initialize(connectorService);
            Assert.Empty(connectorService.Connections);
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: its connection indexes one signal per tag and answers sample
        /// reads, paged by the rows per query.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheTagsAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                var server = Server("SQL");
                // Four rows per query means the 0–100 s read spans several queries, and they must
                // join into one ordered list.
                server.HistoryRequestRowsPerQuery = 4;
                var config = new WonderwareConnectorConfigV4();
                config.Connections.Add(server);
                agent.Host(new WonderwareConnector(), config);
                var connection = agent.Connected();

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>().ToDictionary(s => s.DataId);
                // The dictionary would throw on a repeated DataId, so this is one signal per tag
                // for five tags.
                Assert.Equal(5, signals.Count);
                // A float tag becomes "double" with Linear interpolation.
                Assert.Equal(("rpm", "double", "Linear", "Pump 1 speed"), (signals["Pump1.Speed"].ValueUnitOfMeasure, signals["Pump1.Speed"].TypeLabel, signals["Pump1.Speed"].InterpolationMethod, signals["Pump1.Speed"].Description));
                // Tank2.Level reads as an integer with Step interpolation in SQL mode;
                // InSqlModeIndexesWithoutTheRawAndInterpolationColumns expects double and Linear
                // for the same tag.
                Assert.Equal(("m", "integer", "Step"), (signals["Tank2.Level"].ValueUnitOfMeasure, signals["Tank2.Level"].TypeLabel, signals["Tank2.Level"].InterpolationMethod));
                Assert.Equal(("integer", "Step"), (signals["Pump1.Running"].TypeLabel, signals["Pump1.Running"].InterpolationMethod));
                // A string tag gets "string" both as its unit and as its type label.
                Assert.Equal(("string", "string"), (signals["Pump1.Mode"].ValueUnitOfMeasure, signals["Pump1.Mode"].TypeLabel));

                // 70 s has QualityDetail 65536 and is left out; 80 s has bad OPC quality.
                var samples = agent.Read(connection, "Pump1.Speed", T(0), T(100));
                // The 70 s row is absent, while the 80 s row is present with a null value.
                Assert.Equal(new[] { 0, 10, 20, 30, 40, 50, 60, 80, 90, 100 }.Select(T), samples.Select(s => s.Time));
                // Values come back as long. An int 50 would not equal a boxed 50L, so the expected
                // array uses long literals.
                Assert.Equal(new object[] { 50L, 50L, 50L, 51L, 51L, 51L, 52L, null, 53L, 53L }, samples.Select(s => s.Value));
                // Over 0–300 s the string tag yields exactly two values.
                Assert.Equal(new object[] { "AUTO", "MANUAL" }, agent.Read(connection, "Pump1.Mode", T(0), T(300)).Select(s => s.Value));
            }
        }

        [Fact]
        public void AnUnknownHostLeavesTheConnectionDisconnected()
        {
            // The test historian has no "historian-2", so Connect fails and the status message
            // must name the host.
            var (_, unknownService) = Connected(Server("SQL", "historian-2"));
            Assert.NotEqual(ConnectionState.Connected, unknownService.ConnectionState);
            Assert.Contains("historian-2", unknownService.ConnectionStatusMessage);
        }

        [Fact]
        public void InSqlModeIndexesWithoutTheRawAndInterpolationColumns()
        {
            var (connection, service) = Connected(Server("InSQL"));
            connection.Index(SyncMode.Full);
            var tank = service.Signals.Single(s => s.DataId == "Tank2.Level");
            // Without the raw and interpolation columns, Tank2.Level falls back to double and
            // Linear, but the signal count stays at five.
            Assert.Equal(("m", "double", "Linear"), (tank.ValueUnitOfMeasure, tank.TypeLabel, tank.InterpolationMethod));
            Assert.Equal(5, service.Signals.Count);
        }

        [Fact]
        public void AFloatTagMarkedStepIsAStepSignal()
        {
            // The type is "Float" but the interpolation comes from the point's own "Step" value.
            var signal = WonderwareUtilities.SignalFromWonderwarePoint(new WonderwarePoint("Tank9.Level", "Tank9.Level", null, "Tank 9 level", "Float", "Step"));
            Assert.Equal(("double", "Step"), (signal.TypeLabel, signal.InterpolationMethod));
        }

        [Fact]
        public void IndexWithPublicGroupsBuildsTheGroupTree()
        {
            var server = Server("SQL");
            server.ImportPublicGroups = true;
            var (connection, service) = Connected(server);
            connection.Index(SyncMode.Full);

            // Group paths join their levels with ">>", starting from the server name.
            const string groups = "Historian>>Public Groups";
            var links = service.Relationships.Select(r => r.ParentDataId + " | " + r.ChildDataId).ToList();
            // The tree runs from the server, to Public Groups, to each group, to any subgroup, and
            // finally to a signal whose DataId is the full path ending in the tag name.
            Assert.Contains("Historian | " + groups, links);
            Assert.Contains(groups + " | " + groups + ">>Pumps", links);
            // An empty group is still linked into the tree.
            Assert.Contains(groups + " | " + groups + ">>Empty", links);
            Assert.Contains(groups + ">>Pumps | " + groups + ">>Pumps>>Pump 1", links);
            Assert.Contains(groups + ">>Pumps>>Pump 1 | " + groups + ">>Pumps>>Pump 1>>Pump1.Speed", links);
            Assert.Contains(groups + ">>Tanks | " + groups + ">>Tanks>>Tank2.Level", links);
            // The five tag signals plus four grouped signals give nine. The grouped copies keep
            // the tag's unit.
            Assert.Equal(5 + 4, service.Signals.Count);
            var grouped = service.Signals.Single(s => s.DataId == groups + ">>Pumps>>Pump1.Speed");
            Assert.Equal("rpm", grouped.ValueUnitOfMeasure);

            // A grouped signal reads the history of its tag.
            Assert.Equal(Read(connection, "Pump1.Speed", 0, 30), Read(connection, grouped.DataId, 0, 30));
        }

        [Fact]
        public void IndexWithHierarchicalNamesBuildsAssets()
        {
            var server = Server("SQL");
            server.CreateAssetsUsingHierarchicalNames = true;
            var (connection, service) = Connected(server);
            connection.Index(SyncMode.Full);

            var links = service.Relationships.Select(r => r.ParentDataId + " | " + r.ChildDataId).ToList();
            // The server links to an Area1 asset, and that asset links to the tags under it.
            Assert.Contains("Historian | Historian.Area1", links);
            Assert.Contains("Historian.Area1 | Pump1.Speed", links);
            Assert.Contains("Historian.Area1 | Pump1.Mode", links);
            // Tank2.Level is not placed under any asset.
            Assert.DoesNotContain(links, l => l.EndsWith("| Tank2.Level"));
            // The description gets the tag's hierarchical name and " : " as a prefix.
            Assert.Equal("Area1.Pump1.Speed : Pump 1 speed", service.Signals.Single(s => s.DataId == "Pump1.Speed").Description);
        }

        [Fact]
        public void InSqlModeRetrievesOnlyChanges()
        {
            var server = Server("InSQL");
            server.HistoryRequestRowsPerQuery = 4;
            var (connection, _) = Connected(server);
            // Only value changes are kept. Using the SQL-mode values, that is 50 at 0 s, 51 at 30
            // s, 52 at 60 s, null at 80 s and 53 at 90 s. The repeated 53 at 100 s is dropped.
            Assert.Equal(new[] { 0, 30, 60, 80, 90 }.Select(T), Read(connection, "Pump1.Speed", 0, 100).Select(s => s.Item1));
        }

        [Fact]
        public void SdkModeReturnsTheSameHistoryAsSqlMode()
        {
            var (sdk, _) = Connected(Server("SDK"));
            var (sql, _) = Connected(Server("SQL"));
            Assert.Equal(Read(sql, "Pump1.Speed", 0, 100), Read(sdk, "Pump1.Speed", 0, 100));
            // Ten samples is the same 0–100 s history as SQL mode, with 70 s left out.
            Assert.Equal(10, Read(sdk, "Pump1.Speed", 0, 100).Count);
            // An unknown tag gives an empty result in SDK mode rather than an error.
            Assert.Empty(Read(sdk, "NoSuchTag", 0, 100));

            // A query the historian refuses to start is an error, not an empty range.
            sdk.Disconnect();
            // After Disconnect the query cannot start, and that must surface as
            // WonderwareSdkException.
            Assert.Throws<WonderwareSdkException>(() => Read(sdk, "Pump1.Speed", 0, 100));
        }
    }
}
