using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.AF;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;

namespace AF.Tests
{
    /// <summary>A connector that is not initialized: the config its connections save goes nowhere.</summary>
    internal class NoSaveConnector : AFConnector
    {
        public override void SaveConfig()
        {
        }
    }

    /// <summary>One test per job of the AF connector (010), on the AF SDK stand-in loaded from data/af-tests.json.</summary>
    public class AFJobTests
    {
        public AFJobTests()
        {
            TestData.System("AFSRV01");
        }

        internal static AFServerConfigV1 Config(string system = "AFSRV01")
        {
            return new AFServerConfigV1 { Id = "conn-" + system, Name = system, AFServerID = TestData.System(system).UniqueID, Enabled = true };
        }

        internal static (AFConnection connection, FakeConnectionService service) Connected(AFServerConfigV1 config)
        {
            var connection = new AFConnection(new NoSaveConnector(), TestData.System(config.Name), config);
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        internal static List<Sample> Samples(AFConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetSampleLimit(limit).Build();
            return connection.GetSamples(new GetSamplesParameters(request, key => { })).ToList();
        }

        [Fact]
        public void DiscoveryConnectAndMonitor()
        {
            // An empty config: discovery adds both known AF systems, disabled, and turns discovery off afterwards.
            var connectorService = new FakeConnectorService(null);
            var connector = new AFConnector();
            connector.Initialize(connectorService);
            try
            {
                var saved = Assert.IsType<AFConnectorConfigV3>(connectorService.Saved);
                Assert.Equal(new[] { "AFDOWN", "AFSRV01" }, saved.Connections.Select(c => c.Name).OrderBy(n => n));
                Assert.All(saved.Connections, c => Assert.False(c.Enabled));
                Assert.False(saved.ServerDiscoveryEnabled);
                Assert.Equal(2, connectorService.Connections.Count);
            }
            finally
            {
                connector.Destroy();
            }

            // Connect fills the databases into the config, enabling the default one; Monitor asks the system for its RPC metrics.
            var (up, upService) = Connected(Config());
            Assert.Equal(ConnectionState.Connected, upService.ConnectionState);
            Assert.True(up.Monitor());
            var databases = ((AFServerConfigV1)up.Configuration).Databases;
            Assert.True(databases.Single(d => d.Name == "Plant").Enabled);
            Assert.False(databases.Single(d => d.Name == "Lab").Enabled);

            var (down, downService) = Connected(Config("AFDOWN"));
            Assert.Equal(ConnectionState.Failed, downService.ConnectionState);
            Assert.NotNull(down.LastException);
            Assert.False(down.Monitor());
        }

        [Fact]
        public void FullIndex()
        {
            var config = Config();
            config.SyncElementReferences = true;
            var (connection, service) = Connected(config);

            connection.Index(SyncMode.Full);

            var tank = TestData.Element("Site\\Tank1");
            var level = tank.Attributes["Level"];
            // Root asset per database, one asset per element with its path, template and extended properties.
            Assert.Contains(service.Assets, a => a.DataId == TestData.Plant.ToString() && a.Name == "Plant");
            var tankAsset = service.Assets.Single(a => a.DataId == tank.ID.ToString());
            Assert.Equal("Feed tank", tankAsset.Description);
            Assert.Contains(tankAsset.Properties, p => p.Name == "AF Path" && (string)p.Value == "\\\\AFSRV01\\Plant\\Site\\Tank1");
            Assert.Contains(tankAsset.Properties, p => p.Name == "Template" && (string)p.Value == "Tank");
            Assert.Contains(tankAsset.Properties, p => p.Name == "Owner" && (string)p.Value == "Operations");
            Assert.Contains(tankAsset.Properties, p => p.Name == "Categories" && (string)p.Value == ";Tanks;Process");

            // A PI point attribute is a signal, a static one a scalar; child attributes carry the parent's name.
            var signal = service.Signals.Single(s => s.Name == "Level");
            Assert.Equal(tank.ID + "/" + level.ID, signal.DataId);
            Assert.Equal("m", signal.ValueUnitOfMeasure);
            Assert.Contains(service.Scalars, s => s.Name == "Capacity" && s.Formula == "500" && s.DataId.EndsWith("-Scalar"));
            Assert.Contains(service.Scalars, s => s.Name == "Limits/High" && s.Formula == "9.5");
            Assert.Contains(service.Scalars, s => s.Name == "Model" && s.Formula == "\"P-100\"");

            // Tree: element under its parent, attributes under their element.
            Assert.Contains(service.Relationships, r => r.ParentDataId == TestData.Element("Site").ID.ToString() && r.ChildDataId == tank.ID.ToString());
            Assert.Contains(service.Relationships, r => r.ParentDataId == tank.ID.ToString() && r.ChildDataId == signal.DataId);

            // Pump1 also hangs under Shared: a copy of it (and of its Motor) with "REF:" data ids.
            var pump = TestData.Element("Site\\Pump1");
            var shared = TestData.Element("Shared");
            var pumpCopy = "REF:" + shared.ID + "_" + pump.ID;
            Assert.Contains(service.Assets, a => a.DataId == pumpCopy);
            Assert.Contains(service.Assets, a => a.DataId == pumpCopy + "_" + pump.Elements["Motor"].ID);
            Assert.Contains(service.Signals, s => s.DataId == "REF:" + shared.ID + "_" + pump.ID + "/" + pump.Attributes["Speed"].ID);

            Assert.EndsWith("!2", service.Property("Data Version Check"));
            Assert.StartsWith(TestData.Plant + "|", service.Property("Data Version Check"));
            Assert.False(service.Skipped);
        }

        [Fact]
        public void IncrementalIndexAfterAChange()
        {
            var (connection, service) = Connected(Config());
            connection.Index(SyncMode.Full);
            service.Assets.Clear();
            service.Signals.Clear();

            // Nothing changed: nothing is sent.
            connection.Index(SyncMode.Incremental);
            Assert.Empty(service.Assets);

            // A changed element is sent again, alone (with the root asset).
            var motor = TestData.Element("Site\\Pump1\\Motor");
            motor.Description = "Drive motor";
            motor.CheckIn();
            connection.Index(SyncMode.Incremental);
            Assert.Equal(new[] { "Drive motor" }, service.Assets.Where(a => a.DataId != TestData.Plant.ToString()).Select(a => a.Description));

            // A changed template sends every element built from it.
            service.Assets.Clear();
            var tankTemplate = OSIsoft.AF.Asset.AFElementTemplate.FindElementTemplates(
                new OSIsoft.AF.PISystems()["AFSRV01"].Databases["Plant"], "Tank", OSIsoft.AF.AFSearchField.Name,
                OSIsoft.AF.AFSortField.Name, OSIsoft.AF.AFSortOrder.Ascending, 10)[0];
            tankTemplate.CheckIn();
            connection.Index(SyncMode.Incremental);
            Assert.Equal(new[] { "Tank1" }, service.Assets.Where(a => a.DataId != TestData.Plant.ToString()).Select(a => a.Name));
            Assert.Contains(service.Signals, s => s.Name == "Level");
        }

        [Fact]
        public void IdentityAndElementSecuritySync()
        {
            var config = Config();
            config.AFSecuritySynchronization.Identities = true;
            config.AFSecuritySynchronization.ElementsSecurity = true;
            config.AFSecuritySynchronization.IdentityMappingsDatasourceId = "ad";
            config.AFSecuritySynchronization.WorldMapping = "Everyone";
            var (connection, service) = Connected(config);

            connection.Index(SyncMode.Full);

            // One group per mapping and per identity; an identity's group is mapped to its accounts.
            var groups = service.UserGroups.Select(g => g.Name).ToList();
            Assert.Contains("AF Admins", groups);
            var engineers = service.UserGroups.Last(g => g.Name == "Engineers");
            Assert.Equal("Process engineers", engineers.Description);
            Assert.Equal(new[] { "S-1-5-21-102" }, engineers.Mappings.Mappings.Select(m => m.MappedIdentityDataId));
            Assert.Equal("ad", service.Property("Referenced Datasource ID"));

            // Element security: allowed entries become permissions (World renamed), a deny entry adds none.
            var tank = service.Assets.Single(a => a.Name == "Tank1");
            Assert.Contains("Engineers", tank.SecurityString);
            Assert.Contains("Everyone", tank.SecurityString);
            Assert.DoesNotContain("Administrators", tank.SecurityString);
            Assert.Contains("Administrators: D(w)", tank.SourceSecurityString);
        }

        [Fact]
        public void SamplesOfAnAttribute()
        {
            var (connection, _) = Connected(Config());
            var tank = TestData.Element("Site\\Tank1");
            var dataId = tank.ID + "/" + tank.Attributes["Level"].ID;

            var samples = Samples(connection, dataId, new DateTime(2024, 3, 1, 1, 0, 0, DateTimeKind.Utc), new DateTime(2024, 3, 1, 3, 0, 0, DateTimeKind.Utc));

            // The recorded values in the range and the ones just outside it.
            Assert.Equal(new[] { 1.5, 2.5, 3.5, 4.5, 5.5 }, samples.Select(s => Convert.ToDouble(s.Value)).ToArray());
            Assert.Equal(new DateTime(2024, 3, 1, 1, 0, 0, DateTimeKind.Utc), samples[1].Key.ToDateTimeRoundDownTo100ns());
        }
    }
}
