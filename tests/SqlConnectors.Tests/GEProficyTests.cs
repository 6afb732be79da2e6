/*
 * Exercises GEProficyConnector against the test historian fed from proficy.json. It covers hosting
 * by a fake agent with masked indexing and a sample read, a refused password, paging, an unknown
 * tag, and id assignment. Connected builds a one-connection config and initializes the connector
 * with a fake connector service. It then takes the single registered connection, initializes it
 * with a fake connection service and connects it, so tests read state and messages from that
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Proficy.Historian.ClientAccess.API;
using Telneria.Link.Connector.GEProficy;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static SqlConnectors.Tests.Params;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;

namespace SqlConnectors.Tests
{
    public class GEProficyTests
    {
        /// <summary>
        /// Calling TestData.Use first sets the data-file variables before any connection in the
        /// test is built.
        /// </summary>
        public GEProficyTests() => TestData.Use();

        /// <summary>
        /// The default password matches the username; passing another value takes the refused-login
        /// path.
        /// </summary>
        private static (GEProficyConnection, FakeConnectionService) Connected(string password = "historian")
        {
            var config = new GEProficyConnectorConfigV1();
            config.Connections.Add(new GEProficyConnectionConfigV1
            {
                Name = "Plant historian", Id = "ge-1", Enabled = true, Hostname = "localhost",
                Username = "historian", Password = password
            });
            var connectorService = new FakeConnectorService(config);
            new GEProficyConnector().Initialize(connectorService);
            // Single throws unless exactly one connection was registered, so this also checks that
            // the one enabled config became one connection.
            var connection = (GEProficyConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            // Connect runs here, so AWrongPasswordIsRefused only inspects the state and status
            // message Connect left on the service.
            connection.Connect();
            return (connection, service);
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: its connection indexes the tags its mask matches and answers
        /// sample reads, which start with the value before the range.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheMaskedTagsAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                var config = new GEProficyConnectorConfigV1();
                config.Connections.Add(new GEProficyConnectionConfigV1
                {
                    Name = "Plant historian", Id = "ge-1", Enabled = true, Hostname = "localhost", Username = "historian", Password = "historian",
                    SignalMask = new List<string> { "plant.*", "UTIL.STEAM.?LOW" }
                });
                agent.Host(new GEProficyConnector(), config);
                var connection = agent.Connected();

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                // The order is compared as well as the members, and the MODE tag sits between the
                // PLANT tags and the UTIL tag.
                Assert.Equal(new[] { "PLANT.FIC101.PV", "PLANT.TI200.PV", "PLANT.MODE", "UTIL.STEAM.FLOW" }, signals.Select(s => s.DataId));
                Assert.Equal(("PLANT.FIC101.PV", "m3/h", "Feed flow"), (signals[0].Name, signals[0].ValueUnitOfMeasure, signals[0].Description));
                // The string-valued MODE tag gets "string" as its unit.
                Assert.Equal("string", signals[2].ValueUnitOfMeasure);

                // 10 s data: the value at 90 s, then 100..200 s; the value at 50 s has bad quality.
                var samples = agent.Read(connection, "PLANT.TI200.PV", T(95), T(200));
                // Range(9, 12) yields 9..20, so the expected times are 90, 100 … 200 s. That is
                // the 90 s value before the 95 s start, followed by the eleven samples inside the
                // range.
                Assert.Equal(Enumerable.Range(9, 12).Select(i => T(i * 10)), samples.Select(s => s.Time));
                Assert.Equal(24.5, samples[0].Value);
                // Of the 45–55 s read only the 50 s sample is kept, and its value must be null
                // because its quality is bad.
                Assert.Equal(new object[] { null }, agent.Read(connection, "PLANT.TI200.PV", T(45), T(55)).Where(s => s.Time == T(50)).Select(s => s.Value));
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            var (refused, refusedService) = Connected(password: "wrong");
            Assert.NotEqual(ConnectionState.Connected, refusedService.ConnectionState);
            Assert.False(refused.Monitor());
            Assert.Contains("localhost", refusedService.ConnectionStatusMessage);
        }

        [Fact]
        public void PagesFollowEachOtherWithoutGapOrRepeat()
        {
            var (connection, _) = Connected();
            // The head block holds 100 samples at 1 s; a limit of 250 makes each page 250 long, up to the last sample at 599 s.
            var p = Samples("PLANT.FIC101.PV", T(300), T(1000), limit: 250);
            var samples = connection.GetSamples(p).ToList();
            // Skip(1) drops the sample before the range. That leaves 300 samples at 300..599 s,
            // which must match Range(300, 300) exactly, so pages of 250 must join with no gap or
            // duplicate.
            var times = samples.Skip(1).Select(Time).ToList();
            Assert.Equal(Enumerable.Range(300, 300).Select(T), times);
            Assert.Equal(T(299), Time(samples[0]));
        }

        [Fact]
        public void UnknownTagFailsTheRequestAndTheCheck()
        {
            var (connection, service) = Connected();
            // ToList runs the read inside the lambda, so an error raised while samples are
            // produced is caught by Assert.Throws.
            Assert.Throws<HistorianException>(() => connection.GetSamples(Samples("PLANT.NOPE", T(0), T(10))).ToList());
            // Setting LastGoodSignal to the missing tag makes Monitor check a tag the historian
            // does not have, so it must report failure and leave a status message.
            connection.LastGoodSignal = "PLANT.NOPE";
            Assert.False(connection.Monitor());
            Assert.NotNull(service.ConnectionStatusMessage);
        }

        [Fact]
        public void ConnectionWithoutIdGetsOneAndIsRegistered()
        {
            var config = new GEProficyConnectorConfigV1();
            // Neither Id nor Enabled is set here.
            config.Connections.Add(new GEProficyConnectionConfigV1 { Name = "No id", Hostname = "localhost" });
            var connectorService = new FakeConnectorService(config);
            new GEProficyConnector().Initialize(connectorService);
            Assert.Single(connectorService.Connections);
            // Initialize writes a generated id back into the same config object the test holds.
            Assert.False(string.IsNullOrEmpty(config.Connections[0].Id));
        }
    }
}
