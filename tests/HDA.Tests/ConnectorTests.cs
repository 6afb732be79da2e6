using System;
using System.Linq;
using Telneria.Link.Connector.HDA;
using Telneria.Link.Connector.HDA.Config;
using Xunit;
using Telneria.Tests.Shared.SdkHost;

namespace HDA.Tests
{
    /// <summary>
    /// Joins the collection that StandIn.cs declares with parallelization disabled, so no other
    /// test changes OPCNETAPI_DATA_FILE while these tests run.
    /// </summary>
    [Collection("OPC data file")]
    public class ConnectorTests
    {
        [Fact]
        public void InitializeMigratesTheConfigAndAddsDiscoveredServers()
        {
            using (StandIn.Data())
            {
                var old = new HDAConnectorConfigV1();
                old.Servers.Add(new HDAServerConfigV1 { Name = "Old HDA", URL = "opchda://localhost/Test.HDA.1", ID = Guid.NewGuid(), Enabled = true, FilterGlob = "**" });
                var service = new FakeConnectorService(old);

                new HDAConnector().Initialize(service);

                // Assert.IsType needs the exact type, so the service must now hold a V4
                // configuration and not the V1 it was given.
                var saved = Assert.IsType<HDAConnectorConfigV4>(service.Config);
                Assert.Equal(new[] { "Old HDA", "localhost/Test.Stopped.1", "localhost/Test.Secure.1" }, saved.Connections.Select(c => c.Name));
                var kept = saved.Connections[0];
                Assert.True(kept.Enabled);
                Assert.Equal(HDAConnector.MaxConcurrentRequestsDefault, kept.MaxConcurrentRequests);
                // The V1 FilterGlob becomes the one filter of the migrated connection.
                Assert.Equal("**", kept.Filters.Single().Glob);
                var found = saved.Connections[1];
                // A discovered server is added but left disabled.
                Assert.False(found.Enabled);
                Assert.Equal("opchda://localhost/Test.Stopped.1", found.URL);
                Assert.Equal("60m", found.OpcApiCallTimeout);
                // All three connections reach the service, the disabled one included.
                Assert.Equal(3, service.Connections.Count);
            }
        }

        [Fact]
        public void InitializeFillsVendorDefaultsAndCarriesOnWithoutOpc()
        {
            var config = new HDAConnectorConfigV4();
            // The URLs name PHD, PI and DeltaV servers, and the fourth entry has no URL, so each
            // gets its own defaults.
            config.Connections.Add(new HDAServerConfigV3 { Name = "PHD", Id = "1", URL = "opchda://phdhost/PHDServerHDA.1" });
            config.Connections.Add(new HDAServerConfigV3 { Name = "PI", Id = "2", URL = "opchda://localhost/OSI.HDA.1" });
            config.Connections.Add(new HDAServerConfigV3 { Name = "Plant DeltaV", Id = "3", URL = "opchda://dv/DeltaV.OPCHDAsvr" });
            config.Connections.Add(new HDAServerConfigV3 { Name = "No URL", Id = "4" });
            var service = new FakeConnectorService(config);

            new HDAConnector().Initialize(service);

            var phd = config.Connections[0];
            // PHD gets an Include of everything, then Excludes for "localhost" and for its own
            // host "phdhost". Because the last matching filter wins, paths matching those two
            // names are dropped.
            Assert.Equal(new[] { "**", "localhost", "phdhost" }, phd.Filters.Select(f => f.Glob));
            Assert.Equal(new[] { FilterType.Include, FilterType.Exclude, FilterType.Exclude }, phd.Filters.Select(f => f.Type).ToArray());
            var pi = config.Connections[1];
            Assert.Equal("**/%OSI", pi.Filters.Single().Glob);
            Assert.Equal(HDAConnector.MaxConcurrentRequestsDefault, pi.MaxConcurrentRequests);
            var deltaV = config.Connections[2];
            // DeltaV gets its own request limit and the "NoData" quality filter, not the general
            // default.
            Assert.Equal(HDAConnector.MaxConcurrentRequestsDeltaV, deltaV.MaxConcurrentRequests);
            Assert.Equal("NoData", deltaV.HistorianQualityFilter);
            // Four entries go in but only three connections are started. Initialize still
            // completes and saves exactly once.
            Assert.Equal(3, service.Connections.Count);
            Assert.Equal(1, service.Saves);
        }
    }
}
