using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI;
using Telneria.Link.Connector.PI.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;

namespace PI.Tests
{
    /// <summary>One test per job of the PI connector, on the AF SDK stand-in loaded from data/pi-tests.json.</summary>
    public class PIJobTests
    {
        internal static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        public PIJobTests()
        {
            TestData.Server("PISRV01");
        }

        internal static PIServerConfigV1 Config(string server)
        {
            return new PIServerConfigV1 { Id = "conn-" + server, Name = server, PIServerID = TestData.Server(server).UniqueID, Enabled = true };
        }

        internal static (PIConnection connection, FakeConnectionService service) Connected(PIServerConfigV1 config)
        {
            var connection = new PIConnection(new PIConnector(), TestData.Server(config.Name), config);
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        internal static List<Sample> Samples(PIConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetSampleLimit(limit).Build();
            return connection.GetSamples(new GetSamplesParameters(request, key => { })).ToList();
        }

        [Fact]
        public void ConnectAndMonitor()
        {
            // V1 config with the reachable server and one that is down: both become connections, and discovery adds
            // the third known server, disabled.
            var v1 = new PIConnectorConfigV1();
            v1.Servers.Add(Config("PISRV01"));
            v1.Servers.Add(Config("PIDOWN"));
            var connectorService = new FakeConnectorService(v1);
            var connector = new PIConnector();
            connector.Initialize(connectorService);
            try
            {
                Assert.Equal(3, connectorService.Connections.Count);
                var saved = Assert.IsType<PIConnectorConfigV3>(connectorService.Saved);
                Assert.False(saved.Connections.Single(c => c.Name == "PIARCOFF").Enabled);
                Assert.True(saved.ServerDiscoveryEnabled);

                var up = (PIConnection)connectorService.Connections.Single(c => c.DatasourceName == "PISRV01");
                var upService = new FakeConnectionService();
                up.Initialize(upService);
                up.Connect();
                Assert.Equal(ConnectionState.Connected, upService.ConnectionState);
                Assert.True(up.Monitor());

                var down = (PIConnection)connectorService.Connections.Single(c => c.DatasourceName == "PIDOWN");
                var downService = new FakeConnectionService();
                down.Initialize(downService);
                down.Connect();
                Assert.Equal(ConnectionState.Disconnected, downService.ConnectionState);
                Assert.NotNull(down.LastException);
                Assert.False(down.Monitor());
            }
            finally
            {
                connector.Destroy();
            }
        }

        [Fact]
        public void IndexFullThenIncremental()
        {
            var (connection, service) = Connected(Config("PISRV01"));

            connection.Index(SyncMode.Full);
            Assert.True(service.Signals.Count >= 6);
            var sinusoid = service.Signals.Single(s => s.Name == "SINUSOID");
            Assert.Equal("1", sinusoid.DataId);
            Assert.Equal("Flow into tank", sinusoid.Description);
            Assert.Equal("m3/h", sinusoid.ValueUnitOfMeasure);
            Assert.Equal("PILinear", sinusoid.InterpolationMethod);
            Assert.Equal("Step", service.Signals.Single(s => s.Name == "STATE").InterpolationMethod);
            Assert.Equal("string", service.Signals.Single(s => s.Name == "LABEL").ValueUnitOfMeasure);
            Assert.Equal(TestData.Server("PISRV01").UniqueID, service.Property("PI Server ID"));
            Assert.EndsWith("|1", service.Property("Data Version Check"));

            // Change one point's descriptor: the incremental index sends that point only.
            var point = TestData.Server("PISRV01").FindPIPoint("SINUSOID");
            point.LoadAttributes("descriptor");
            point.SetAttribute("descriptor", "Flow into tank 2");
            point.SaveAttributes("descriptor");
            service.Signals.Clear();

            connection.Index(SyncMode.Incremental);
            var changed = Assert.Single(service.Signals);
            Assert.Equal("Flow into tank 2", changed.Description);
        }

        [Fact]
        public void IndexSyncsIdentitiesAndMappingsIntoUserGroups()
        {
            var config = Config("PISRV01");
            config.SecuritySynchronization.Identities = true;
            config.SecuritySynchronization.IdentityMappingsDatasourceId = "ad";
            var (connection, service) = Connected(config);

            connection.Index(SyncMode.Full);

            // Mapped Windows groups (enabled mappings not stopped by the BUILTIN regex), then every PI identity.
            var names = service.UserGroups.Select(g => g.Name).ToList();
            Assert.Contains("DOMAIN\\PI Admins", names);
            Assert.Contains("DOMAIN\\Operators", names);
            Assert.DoesNotContain("DOMAIN\\Old Operators", names);
            Assert.DoesNotContain("BUILTIN\\Administrators", names);
            Assert.Contains("PIWorld", names);
            Assert.Contains("Operators", names);
            Assert.Contains("piadmins", names);
            Assert.Contains("S-1-5-21-2", service.Property("Additional Groups To Sync"));
            Assert.Equal("ad", service.Property("Referenced Datasource ID"));
        }

        [Fact]
        public void SamplesForARange()
        {
            var (connection, _) = Connected(Config("PISRV01"));

            var samples = Samples(connection, "1", Day.AddHours(1), Day.AddHours(5));

            // The range plus one value on each side; the No Data event stays as a sample without a value.
            Assert.Equal(Enumerable.Range(0, 7).Select(h => Day.AddHours(h)),
                samples.Select(s => s.Key.ToDateTimeRoundDownTo100ns()));
            Assert.Equal(new object[] { 1.0, 2.0, 3.0, null, 5.0, 6.0, 7.0 }, samples.Select(s => s.Value));
            Assert.Equal(new TimeInstant(Day.AddHours(6)).Decrement().Timestamp, connection.GetLastCertainSignalKey("1").Timestamp);
        }

        [Fact]
        public void ExportWritesSamplesIntoANewPointAfterApproval()
        {
            var config = Config("PISRV01");
            config.Export.Enabled = true;
            var (connection, _) = Connected(config);
            var samples = new List<Sample>
            {
                new Sample { Key = new TimeInstant(Day.AddHours(1)), Value = 1.5 },
                new Sample { Key = new TimeInstant(Day.AddHours(2)), Value = null },
                new Sample { Key = new TimeInstant(Day.AddHours(3)), Value = 3.5 },
            };
            var put = new PutSamplesParameters("EXPORT.NEW", "sig-new", "degC", false, new TimeInstant(Day), new TimeInstant(Day.AddHours(4)), samples, false, true);

            // Not approved yet: the point is listed for the administrator and nothing is written.
            var refused = Assert.Throws<ApplicationException>(() => connection.PutSamples(put));
            Assert.Contains("Administrator must approve", refused.Message);
            var pending = Assert.Single(config.Export.NewOrChanged, d => d.Name == "EXPORT.NEW");
            Assert.Equal("Telneria", pending.Properties["pointsource"]);

            pending.Approved = true;
            connection.PutSamples(put);

            var point = TestData.Server("PISRV01").FindPIPoint("EXPORT.NEW");
            var written = point.RecordedValues(new AFTimeRange(Day, Day.AddHours(4)), AFBoundaryType.Inside, "", true);
            Assert.Equal(new[] { 1.5f, 3.5f }, written.Where(v => v.IsGood).Select(v => (float)v.Value));
            Assert.False(written.Single(v => v.Timestamp == new AFTime(Day.AddHours(2))).IsGood);
            Assert.DoesNotContain(config.Export.NewOrChanged, d => d.Name == "EXPORT.NEW");
        }
    }
}
