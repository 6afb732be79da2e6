using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.DAS;
using Telneria.Link.Connector.DAS.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;
using Telneria.Tests.Shared.SdkHost;
using Telneria.Sdk.Model;

namespace DAS.Tests
{
    /// <summary>
    /// The DAS connector's job (014) against the DAS stand-in: index and samples for a range, through the host.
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
            // A new Id on every call, because the connector skips connections whose Id it has
            // already seen.
            var connectionConfig = new DASConnectionConfigV1 { Id = Guid.NewGuid().ToString(), Name = "Plant DAS", Enabled = true, ConfigurationFilePath = configFile };
            // Applied before the connection is added, so Initialize sees the changed settings.
            configure?.Invoke(connectionConfig);
            config.Connections.Add(connectionConfig);
            var connectorService = new FakeConnectorService(config);
            new DASConnector().Initialize(connectorService);
            // Single and the cast fail if the connector did not register exactly one
            // DASConnection.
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
            // The callback that the parameters take does nothing.
            return new GetSamplesParameters(request, _ => { });
        }

        private static DateTime At(int minute) => new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(minute);

        /// <summary>
        /// The connector hosted as the agent hosts it: its connection finds the service through the locator, indexes
        /// the tags as signals under their asset paths and answers a sample read.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheTagsAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                var config = new DASConnectorConfigV1();
                config.Connections.Add(new DASConnectionConfigV1 { Id = Guid.NewGuid().ToString(), Name = "Plant DAS", Enabled = true, ConfigurationFilePath = DasFixture.TcpConfig });
                agent.Host(new DASConnector(), config);
                var connection = agent.Connected();

                // Indexing goes through the hosted connection, and what it puts is read back from
                // the fake API below.
                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                // Double (and single) tags of the allow-listed source only; running status and string tags are left out.
                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                Assert.Equal(new[] { "ASSET_MANAGER:P101.Flow", "ASSET_MANAGER:P101.Pressure", "ASSET_MANAGER:P102.Speed", "ASSET_MANAGER:T201.Level" },
                    signals.Select(s => s.DataId).OrderBy(d => d));
                // Ordinal order, so the expected list does not depend on culture rules.
                Assert.Equal(new[]
                {
                    "/ASSET_MANAGER", "/ASSET_MANAGER/(unassigned)", "/ASSET_MANAGER/North", "/ASSET_MANAGER/North/Pumps", "/ASSET_MANAGER/North/Pumps/P101",
                    "/ASSET_MANAGER/South", "/ASSET_MANAGER/South/Pumps", "/ASSET_MANAGER/South/Pumps/P102"
                }, agent.Api.Sent<PutAssetInputV1>().Select(a => a.DataId).OrderBy(d => d, StringComparer.Ordinal));
                var flow = signals.Single(s => s.DataId == "ASSET_MANAGER:P101.Flow");
                Assert.Equal(("Flow", "m3/h"), (flow.Name, flow.ValueUnitOfMeasure));
                // ToDictionary would throw on a repeated child, so each child has exactly one
                // parent.
                var parents = agent.Api.Sent<AssetTreeSingleInputV1>().ToDictionary(r => r.ChildDataId, r => r.ParentDataId);
                Assert.Equal("/ASSET_MANAGER/North/Pumps/P101", parents[flow.DataId]);
                Assert.Equal("/ASSET_MANAGER/North", parents["/ASSET_MANAGER/North/Pumps"]);

                // The bad values at 00:02 and 00:03 are left out.
                Assert.Equal(new[] { (At(0), 12.5), (At(1), 12.75), (At(4), 13.5), (At(5), (object)13.25) },
                    agent.Read(connection, "ASSET_MANAGER:P101.Flow", At(0), At(5), 100));
            }
        }

        /// <summary>
        /// Sample keys come back through TimeInstant, rounded down to whole 100 ns ticks.
        /// </summary>
        internal static DateTime DateTimeOf(Sample sample) => sample.Key.ToDateTimeRoundDownTo100ns();
    }
}
