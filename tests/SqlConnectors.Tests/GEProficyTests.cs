using System;
using System.Collections.Generic;
using System.Linq;
using Proficy.Historian.ClientAccess.API;
using Telneria.Link.Connector.GEProficy;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static SqlConnectors.Tests.Params;
using Telneria.Tests.Shared.OfflineHost;

namespace SqlConnectors.Tests
{
    public class GEProficyTests
    {
        public GEProficyTests() => TestData.Use();

        private static (GEProficyConnection, FakeConnectionService) Connected(List<string> mask = null, string password = "historian")
        {
            var config = new GEProficyConnectorConfigV1();
            config.Connections.Add(new GEProficyConnectionConfigV1
            {
                Name = "Plant historian", Id = "ge-1", Enabled = true, Hostname = "localhost",
                Username = "historian", Password = password, SignalMask = mask
            });
            var connectorService = new FakeConnectorService(config);
            new GEProficyConnector().Initialize(connectorService);
            var connection = (GEProficyConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        [Fact]
        public void ConnectAndMonitor()
        {
            var (connection, service) = Connected();
            Assert.Equal(ConnectionState.Connected, service.ConnectionState);
            Assert.True(connection.Monitor());

            var (refused, refusedService) = Connected(password: "wrong");
            Assert.NotEqual(ConnectionState.Connected, refusedService.ConnectionState);
            Assert.False(refused.Monitor());
            Assert.Contains("localhost", refusedService.ConnectionStatusMessage);
        }

        [Fact]
        public void IndexWithAndWithoutMask()
        {
            var (unmasked, all) = Connected();
            unmasked.Index(SyncMode.Full);
            Assert.Equal(4, all.Signals.Count);
            var (masked, maskedService) = Connected(new List<string> { "plant.*", "UTIL.STEAM.?LOW" });
            masked.Index(SyncMode.Full);
            Assert.Equal(new[] { "PLANT.FIC101.PV", "PLANT.TI200.PV", "PLANT.MODE", "UTIL.STEAM.FLOW" }, maskedService.Signals.Select(s => s.DataId));
            var flow = maskedService.Signals[0];
            Assert.Equal("PLANT.FIC101.PV", flow.Name);
            Assert.Equal("m3/h", flow.ValueUnitOfMeasure);
            Assert.Equal("Feed flow", flow.Description);
            Assert.Equal("string", maskedService.Signals[2].ValueUnitOfMeasure);
        }

        [Fact]
        public void SamplesForARangeStartWithTheValueBeforeIt()
        {
            var (connection, _) = Connected();
            var p = Samples("PLANT.TI200.PV", T(95), T(200));
            var samples = Host.Read(connection.GetSamples(p), p);
            // 10 s data: the boundary at 90 s, then 100..200 s; the sample at 50 s has bad quality.
            Assert.Equal(Enumerable.Range(9, 12).Select(i => T(i * 10)), samples.Select(Host.Time));
            Assert.Equal(24.5, samples[0].Value);
            Assert.Equal("PLANT.TI200.PV", connection.LastGoodSignal);
            Assert.True(connection.Monitor());

            var bad = connection.GetSamples(Samples("PLANT.TI200.PV", T(45), T(55))).ToList();
            Assert.Null(bad.Single(s => Host.Time(s) == T(50)).Value);
        }

        [Fact]
        public void PagesFollowEachOtherWithoutGapOrRepeat()
        {
            var (connection, _) = Connected();
            // The head block holds 100 samples at 1 s; a limit of 250 makes each page 250 long.
            var p = Samples("PLANT.FIC101.PV", T(300), T(1000), limit: 250);
            var samples = connection.GetSamples(p).ToList();
            var times = samples.Skip(1).Select(Host.Time).ToList();
            Assert.Equal(Enumerable.Range(300, 900).Select(T), times);
            Assert.Equal(T(299), Host.Time(samples[0]));
        }

        [Fact]
        public void UnknownTagFailsTheRequestAndTheCheck()
        {
            var (connection, service) = Connected();
            Assert.Throws<HistorianException>(() => connection.GetSamples(Samples("PLANT.NOPE", T(0), T(10))).ToList());
            connection.LastGoodSignal = "PLANT.NOPE";
            Assert.False(connection.Monitor());
            Assert.NotNull(service.ConnectionStatusMessage);
        }

        [Fact]
        public void ConnectionWithoutIdGetsOneAndIsRegistered()
        {
            var config = new GEProficyConnectorConfigV1();
            config.Connections.Add(new GEProficyConnectionConfigV1 { Name = "No id", Hostname = "localhost" });
            var connectorService = new FakeConnectorService(config);
            new GEProficyConnector().Initialize(connectorService);
            Assert.Single(connectorService.Connections);
            Assert.False(string.IsNullOrEmpty(config.Connections[0].Id));
        }
    }
}
