using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.DAS;
using Telneria.Link.Connector.DAS.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;
using Telneria.Tests.Shared.AgentSide;

namespace DAS.Tests
{
    /// <summary>
    /// The DAS connector's jobs (014) against the DAS stand-in: connect and monitor, index, samples for a range.
    /// </summary>
    [Collection("das")]
    public class ConnectorTests
    {
        private readonly DasFixture fixture;

        public ConnectorTests(DasFixture fixture)
        {
            this.fixture = fixture;
        }

        internal static (DASConnection connection, FakeConnectionService service) Connection(string configFile, Action<DASConnectionConfigV1> configure = null)
        {
            var config = new DASConnectorConfigV1();
            var connectionConfig = new DASConnectionConfigV1 { Id = Guid.NewGuid().ToString(), Name = "Plant DAS", Enabled = true, ConfigurationFilePath = configFile };
            configure?.Invoke(connectionConfig);
            config.Connections.Add(connectionConfig);
            var connectorService = new FakeConnectorService { Loaded = config };
            new DASConnector().Initialize(connectorService);
            var connection = (DASConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            return (connection, service);
        }

        internal static GetSamplesParameters Range(string dataId, DateTime start, DateTime end, int limit)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetSampleLimit(limit).Build();
            return new GetSamplesParameters(request, _ => { });
        }

        private static DateTime At(int minute) => new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(minute);

        [Fact]
        public void ConnectsAndMonitorsThroughTheLocator()
        {
            var (connection, service) = Connection(DasFixture.HttpConfig);
            Assert.True(service.Enabled);

            connection.Connect();

            Assert.Equal(ConnectionState.Connected, service.ConnectionState);
            Assert.True(connection.Monitor());
        }

        [Fact]
        public void IndexPutsTheTagsAsSignalsUnderTheirAssetPaths()
        {
            var (connection, service) = Connection(DasFixture.TcpConfig);
            connection.Connect();

            connection.Index(SyncMode.Full);

            // Double (and single) tags of the allow-listed source only; running status and string tags are left out.
            Assert.Equal(new[] { "ASSET_MANAGER:P101.Flow", "ASSET_MANAGER:P101.Pressure", "ASSET_MANAGER:P102.Speed", "ASSET_MANAGER:T201.Level" },
                service.Signals.Select(s => s.DataId).OrderBy(d => d));
            Assert.Equal(new[] { "/ASSET_MANAGER" }, service.RootAssets.Select(a => a.DataId));
            Assert.Equal(new[]
            {
                "/ASSET_MANAGER/(unassigned)", "/ASSET_MANAGER/North", "/ASSET_MANAGER/North/Pumps", "/ASSET_MANAGER/North/Pumps/P101",
                "/ASSET_MANAGER/South", "/ASSET_MANAGER/South/Pumps", "/ASSET_MANAGER/South/Pumps/P102"
            }, service.Assets.Select(a => a.DataId).OrderBy(d => d, StringComparer.Ordinal));
            var flow = service.Signals.Single(s => s.DataId == "ASSET_MANAGER:P101.Flow");
            Assert.Equal("Flow", flow.Name);
            Assert.Equal("m3/h", flow.ValueUnitOfMeasure);
            Assert.Equal("/ASSET_MANAGER/North/Pumps/P101", service.Relationships.Single(r => r.ChildDataId == flow.DataId).ParentDataId);
            Assert.Equal("/ASSET_MANAGER/North", service.Relationships.Single(r => r.ChildDataId == "/ASSET_MANAGER/North/Pumps").ParentDataId);
        }

        [Fact]
        public void SamplesForARangeAreTheGoodValuesInIt()
        {
            var (connection, service) = Connection(DasFixture.HttpConfig);
            connection.Connect();

            var samples = connection.GetSamples(Range("ASSET_MANAGER:P101.Flow", At(0), At(5), 100)).ToList();

            Assert.Equal(new[] { At(0), At(1), At(4), At(5) }, samples.Select(s => DateTimeOf(s)));
            Assert.Equal(new object[] { 12.5, 12.75, 13.5, 13.25 }, samples.Select(s => s.Value));
        }

        internal static DateTime DateTimeOf(Sample sample) => sample.Key.ToDateTimeRoundDownTo100ns();
    }
}
