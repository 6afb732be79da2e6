/*
 * Tests the CygNet connector against the data TestData.Use supplies, in two ways. The first test
 * hosts the connector through FakeAgentService and checks what reaches the agent's API and what a
 * sample read returns. The other tests build a connection by hand with Connected and inspect what
 * FakeConnectionService recorded. That path needs a fixed order: the connector's Initialize
 * registers the connection, then the connection gets its service, connects and is indexed, and
 * GetSamples is called only after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.CygNet;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static SqlConnectors.Tests.Params;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;

namespace SqlConnectors.Tests
{
    public class CygNetTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one.
        /// </summary>
        public CygNetTests() => TestData.Use();

        /// <summary>
        /// 5410 is the domain the tests expect to connect; the unknown-domain test passes 5411
        /// instead. The Service filter limits indexing to UIS points.
        /// </summary>
        private static CygNetConnectionConfigV1 Config(ushort domain = 5410) => new CygNetConnectionConfigV1
        {
            Name = "Houston", Id = "cyg-1", Enabled = true, DomainId = domain, Site = "HOU",
            IndexSignalQuality = true, ParentFacilityKey = "Parent Facility",
            SignalSearchFilters = new Dictionary<string, List<string>> { { "Service", new List<string> { "UIS" } } }
        };

        /// <summary>
        /// Single() fails the test unless the connector registered exactly one connection from the
        /// one config entry.
        /// </summary>
        private static (CygNetConnection, FakeConnectionService) Connected(CygNetConnectionConfigV1 connectionConfig)
        {
            var config = new CygNetConnectorConfigV1();
            config.Connections.Add(connectionConfig);
            var connectorService = new FakeConnectorService(config);
            // The connector reads its configuration through LoadConfig, so it gets this config
            // rather than its defaults.
            new CygNetConnector().Initialize(connectorService);
            var connection = (CygNetConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            // The connection gets its service before Connect, since it reports its state and
            // status message through it.
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: its connection indexes the points, their quality signals and the
        /// parent facility chain, and answers a sample read.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesThePointsAndAnswersASampleRead()
        {
            // Disposing the agent ends the hosting at the close of the test.
            using (var agent = new FakeAgentService())
            {
                var config = new CygNetConnectorConfigV1();
                config.Connections.Add(Config());
                agent.Host(new CygNetConnector(), config);
                var connection = agent.Connected();

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                // The order is asserted exactly: each point is followed at once by its QUALITY:
                // signal, because IndexSignalQuality is on.
                Assert.Equal(new[] { "HOU.UIS:000001", "QUALITY:HOU.UIS:000001", "HOU.UIS:000002", "QUALITY:HOU.UIS:000002",
                    "HOU.UIS:000003", "QUALITY:HOU.UIS:000003", "HOU.UIS:000004", "QUALITY:HOU.UIS:000004",
                    "HOU.UIS:000005", "QUALITY:HOU.UIS:000005", "HOU.UIS:000007", "QUALITY:HOU.UIS:000007" }, signals.Select(s => s.DataId));
                Assert.Equal(("TEMP Wellhead temperature", "degF"), (signals[0].Name, signals[0].ValueUnitOfMeasure));
                Assert.Equal("kPa", signals.Single(s => s.DataId == "HOU.UIS:000004").ValueUnitOfMeasure);
                Assert.Equal("string", signals.Single(s => s.DataId == "HOU.UIS:000003").ValueUnitOfMeasure);
                var assets = agent.Api.Sent<PutAssetInputV1>();
                // The site asset, named after Site, is the root the top-level facilities hang
                // from.
                var root = assets.Single(a => a.Name == "HOU").DataId;
                var links = agent.Api.Sent<AssetTreeSingleInputV1>().Select(r => r.ParentDataId + " > " + r.ChildDataId).ToList();
                Assert.Contains(root + " > HOU.FAC:PAD7", links);
                Assert.Contains("HOU.FAC:PAD7 > HOU.FAC:WELL1", links);
                Assert.Contains("HOU.FAC:WELL1 > HOU.UIS:000001", links);
                Assert.Contains("HOU.FAC:WELL1 > QUALITY:HOU.UIS:000001", links);
                Assert.Contains(root + " > HOU.FAC:TANK9", links);
                // Point 000007 is indexed as a signal but hangs under no asset.
                Assert.DoesNotContain(links, l => l.EndsWith("HOU.UIS:000007"));
                var well = assets.First(a => a.DataId == "HOU.FAC:WELL1");
                Assert.Equal("Well 1", well.Name);
                Assert.Contains(well.Properties, p => p.Name == "facility_attr3" && (string)p.Value == "gas lift");
                Assert.DoesNotContain(well.Properties, p => p.Name == "Retired");
                Assert.Equal("WELL2", assets.First(a => a.DataId == "HOU.FAC:WELL2").Name);

                // The deleted entry at 00:20 is left out.
                Assert.Equal(new object[] { 71.5, 72.25, 73.5, 70.0, 69.5 }, agent.Read(connection, "HOU.UIS:000001", T(0), T(3600)).Select(r => r.Value));
            }
        }

        [Fact]
        public void AnUnknownDomainLeavesTheConnectionDisconnected()
        {
            // A domain other than 5410 must not connect.
            var (other, otherService) = Connected(Config(domain: 5411));
            Assert.Equal(ConnectionState.Disconnected, otherService.ConnectionState);
            // Monitor reports false while the connection is down, and a status message explains
            // why.
            Assert.False(other.Monitor());
            Assert.NotNull(otherService.ConnectionStatusMessage);
        }

        [Fact]
        public void GroupViewPutsFacilitiesUnderAttributeGroupsOrTheNotFoundGroup()
        {
            var config = Config();
            // With no parent key, the tree is built from the group view instead of the parent
            // facility chain.
            config.ParentFacilityKey = null;
            // Two levels under the root: an area value, then a Route value, then the facility. A
            // facility without these values goes under the Unknown Facility group.
            config.FacilityGroupView = new List<string> { "area", "Route" };
            var (connection, service) = Connected(config);
            connection.Index(SyncMode.Full);

            // Group assets are found by name because their data ids are made by the connector;
            // First throws if a group is missing.
            string IdOf(string name) => service.Assets.First(a => a.Name == name).DataId;
            var links = service.Relationships.Select(r => r.ParentDataId + " > " + r.ChildDataId).ToList();
            var root = service.RootAssets.Single().DataId;
            Assert.Contains(root + " > " + IdOf("North"), links);
            Assert.Contains(IdOf("North") + " > " + IdOf("R1"), links);
            Assert.Contains(IdOf("R1") + " > HOU.FAC:WELL1", links);
            Assert.Contains(IdOf("R2") + " > HOU.FAC:WELL2", links);
            Assert.Contains(root + " > " + IdOf("Unknown Facility"), links);
            Assert.Contains(IdOf("Unknown Facility") + " > HOU.FAC:TANK9", links);
        }

        [Fact]
        public void FilterKeysAreMatchedWithoutCaseAndUnknownKeysAreSkipped()
        {
            var config = Config();
            // Quality signals are off, so only point signals are counted.
            config.IndexSignalQuality = false;
            // The facilityid key must match a facility property whatever its case, NoSuchProperty
            // must be skipped without failing, and UDC has a null list; only WELL2's two points
            // are left.
            config.SignalSearchFilters = new Dictionary<string, List<string>>
            {
                { "facilityid", new List<string> { "well2" } },
                { "NoSuchProperty", new List<string> { "UIS" } },
                { "UDC", null }
            };
            var (connection, service) = Connected(config);
            connection.Index(SyncMode.Full);
            Assert.Equal(new[] { "HOU.UIS:000003", "HOU.UIS:000004" }, service.Signals.Select(s => s.DataId));
        }

        [Fact]
        public void SamplesAreTypedByPointType()
        {
            var (connection, service) = Connected(Config());
            connection.Index(SyncMode.Full);
            // Reads the samples for one point over the first hour and returns only their values.
            List<object> Values(string id) => connection.GetSamples(Samples(id, T(0), T(3600))).Select(s => s.Value).ToList();

            // Text in an analog point is parsed.
            Assert.Equal(new object[] { 1, 0, 1L }, Values("HOU.UIS:000002"));
            // A string point keeps its text as the sample value.
            Assert.Equal(new object[] { "Flowing" }, Values("HOU.UIS:000003"));
            // A quality signal's samples are status strings, one for each sample of its point.
            Assert.Equal(new object[] { "Normal", "Normal", "High Alarm", "Unreliable", "Normal" }, Values("QUALITY:HOU.UIS:000001"));
            // A range that starts and ends at T(600) returns the one sample at that instant.
            Assert.Equal(T(600), Time(connection.GetSamples(Samples("HOU.UIS:000001", T(600), T(600))).Single()));
            // An unknown point gives no samples rather than an error.
            Assert.Empty(Values("HOU.UIS:999999"));
        }

        [Fact]
        public void ConnectionWithoutIdGetsOneAndIsRegistered()
        {
            var config = new CygNetConnectorConfigV1();
            // No Id is given, so the connector must make one.
            config.Connections.Add(new CygNetConnectionConfigV1 { Name = "No id", DomainId = 5410, Site = "HOU" });
            var connectorService = new FakeConnectorService(config);
            new CygNetConnector().Initialize(connectorService);
            Assert.Single(connectorService.Connections);
            // The id is written into the same config object, which is the one the fake connector
            // service holds.
            Assert.False(string.IsNullOrEmpty(config.Connections[0].Id));
        }
    }
}
