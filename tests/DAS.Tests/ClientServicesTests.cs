/*
 * Exercises the WCF side of ClientServices against the DAS service run by the shared fixture. It
 * covers the tag sources and entity sets the locator lists, tag search and paged browsing, batch
 * and extended time-series reads, writes that return a status per value, and the aggregations a
 * tag source supports. Each test opens its own client on the locator endpoint with the TCP or HTTP
 * configuration of DasFixture and disposes it at the end. The expected names, values and statuses
 * are the data the fixture's host serves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServiceClientLibrary;
using DataAccessServiceClients.WCFTimeSeries;
using Xunit;

namespace DAS.Tests
{
    /// <summary>
    /// The WCF jobs of ClientServices (002) against the DAS stand-in.
    /// </summary>
    [Collection("das")]
    public class ClientServicesTests
    {
        /// <summary>
        /// Shared by every class in the das collection; it exposes the host, whose session log one
        /// test inspects.
        /// </summary>
        private readonly DasFixture fixture;

        public ClientServicesTests(DasFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Builds timestamps a whole number of minutes past a fixed UTC midnight, so request
        /// windows read as minute offsets; for example, At(3) is three minutes past it.
        /// </summary>
        private static DateTime At(int minute) => new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(minute);

        [Fact]
        public void TagSourcesAndEntitySetsComeFromTheLocator()
        {
            using (var client = new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.TcpConfig))
            {
                var sources = client.TagSources.ToList();
                // Sorting before the comparison makes it independent of the order in which the
                // locator lists sources.
                Assert.Equal(new[] { "ASSET_MANAGER", "LAB" }, sources.Select(s => s.TagSourceName).OrderBy(n => n));
                var am = sources.Single(s => s.TagSourceName == "ASSET_MANAGER");
                Assert.Equal("net.tcp://localhost:34384/das/timeseries", am.ServiceUrl);
                Assert.True(am.CanWrite);

                // The OData service is on this machine, so its URL stays as the locator gives it.
                var units = client.EntitySets.Single(s => s.EntitySetName == "Units");
                Assert.Equal("http://" + Environment.MachineName + ":34381/das/odata.svc", units.ServiceUrl);
                var unit = units.EntityTypes["Unit"];
                // Entity type properties carry their CLR type, and a reference property also names
                // its target set.
                Assert.Equal(typeof(double), unit.Properties["RatedFlow"].PropertyType);
                Assert.Equal(DataAccessServiceClients.MasterDataAccessService.PropertyKind.Reference, unit.Properties["Area"].Kind);
                Assert.Equal("Areas", unit.Properties["Area"].TargetSet);
            }
        }

        [Fact]
        public void FindAndBrowseTags()
        {
            using (var client = new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.HttpConfig))
            {
                // A wildcard pattern matched by the service, and a client-side browse that matches a substring of
                // the name, description, label, type or unit.
                var found = client.FindTags(new[]
                {
                    new ClientServices.FindTagFilter { TagSourceName = "ASSET_MANAGER", NamePatterns = new[] { "P101.*" } },
                    new ClientServices.FindTagFilter { TagSourceName = "LAB", NamePatterns = new[] { "KG/M3" }, EnableClientBrowse = true },
                    new ClientServices.FindTagFilter { TagSourceName = "NOWHERE", NamePatterns = new[] { "*" } }
                }).Select(t => t.Name).ToList();
                // The NOWHERE filter adds no names and raises no error; the ordinal sort makes the
                // comparison independent of result order and culture.
                Assert.Equal(new[] { "ASSET_MANAGER:P101.Flow", "ASSET_MANAGER:P101.Mode", "ASSET_MANAGER:P101.Pressure", "ASSET_MANAGER:P101.RunningStatus", "LAB:Sample.Density" },
                    found.OrderBy(n => n, StringComparer.Ordinal));

                // Facets and paging: double tags of the source, two to a page.
                var filter = new ClientServices.BrowseTagFilter
                {
                    TagSourceName = "ASSET_MANAGER", IsPatternMatch = false, MaxCount = 2,
                    Facetsearch = new[] { new PropertyValue { PropertyName = SupportedFacets.Type, Value = "System.Double" } }
                };
                var first = client.BrowseTags(filter);
                // Paging works by feeding the source's SearchIndex from the previous page back
                // into the same filter.
                filter.SearchIndex = first.SearchIndex["ASSET_MANAGER"];
                var second = client.BrowseTags(filter);
                Assert.Equal(new[] { "ASSET_MANAGER:P101.Flow", "ASSET_MANAGER:P101.Pressure" }, first.TagInfo.Select(t => t.Name));
                // The second page is not in name order, so pages follow the service's ordering
                // rather than the names.
                Assert.Equal(new[] { "ASSET_MANAGER:P102.Speed", "ASSET_MANAGER:P101.RunningStatus" }, second.TagInfo.Select(t => t.Name));
                // A SearchIndex of -1 signals that the source has no further pages.
                Assert.Equal(-1, second.SearchIndex["ASSET_MANAGER"]);
            }
        }

        [Fact]
        public void BatchAndExtendedReads()
        {
            using (var client = new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.TcpConfig))
            {
                // Two groups in one call; each item key gets its own result row, tagged with its
                // group's ID.
                var results = client.GetTimeSeriesValues(new List<ClientServices.TimeSeriesGroupFilters>
                {
                    new ClientServices.TimeSeriesGroupFilters { GroupID = "pumps", ItemKeys = new[] { "ASSET_MANAGER:P101.Pressure", "LAB:Sample.Density" }, StartTime = At(0), EndTime = At(3) },
                    new ClientServices.TimeSeriesGroupFilters { GroupID = "other", ItemKeys = new[] { "Nowhere:X" }, StartTime = At(0), EndTime = At(3) }
                }).ToList();
                // An item of an unknown source returns an error row instead of throwing.
                Assert.Equal("The tag does not belong to any registered tag source", results.Single(r => r.ItemKey == "Nowhere:X").ErrorInformation);
                var pressure = results.Single(r => r.ItemKey == "ASSET_MANAGER:P101.Pressure");
                Assert.Equal("pumps", pressure.GroupID);
                Assert.Equal(new object[] { 4.1, 4.3 }, pressure.Values.Select(v => v.Value));
                Assert.Equal(ClientServices.Quality.Good, pressure.Values[0].Quality);
                // A known tag with no values in the window returns an empty list rather than an
                // error.
                Assert.Empty(results.Single(r => r.ItemKey == "LAB:Sample.Density").Values);

                var extended = client.GetTimeSeriesValues(new List<ClientServices.ExtendedTimeSeriesGroupFilters>
                {
                    new ClientServices.ExtendedTimeSeriesGroupFilters
                    {
                        // UniqueItemKeys align with ItemKeys by position, so Flow is paired with 7
                        // and Pressure with null.
                        GroupID = "g", ItemKeys = new[] { "ASSET_MANAGER:P101.Flow", "ASSET_MANAGER:P101.Pressure" }, UniqueItemKeys = new object[] { 7, null },
                        StartTime = At(4), EndTime = At(5), MaxRows = 1
                    }
                }).ToList();
                // Only the flow result comes back, carrying the unique key from its position and a
                // single value under MaxRows 1.
                var flow = Assert.Single(extended);
                Assert.Equal(7, flow.UniqueId);
                Assert.Equal(new object[] { 13.5 }, flow.Values.Select(v => v.Value));
                // The second call to the service went over the channel that the first one left in the cache.
                var sessions = fixture.Host.TimeSeries.Sessions;
                // Compares the last two sessions the host recorded.
                Assert.Equal(sessions[sessions.Count - 2], sessions[sessions.Count - 1]);
            }
        }

        [Fact]
        public void WritesReportAStatusPerValueAndAreReadBack()
        {
            using (var client = new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.HttpConfig))
            {
                var when = new DateTime(2024, 4, 1, 12, 0, 0, DateTimeKind.Utc);
                // One call writes three tags and returns one status per item key, including the
                // unknown tag whose value list is empty.
                var statuses = client.WriteTimeSeriesValues(new List<ClientServices.TimeSeriesWriteTag>
                {
                    new ClientServices.TimeSeriesWriteTag { ItemKey = "ASSET_MANAGER:P101.Pressure", Values = new List<ClientServices.TimeSeriesWriteValue> { new ClientServices.TimeSeriesWriteValue { Timestamp = when, Value = 5.5 } } },
                    new ClientServices.TimeSeriesWriteTag { ItemKey = "LAB:Sample.Density", Values = new List<ClientServices.TimeSeriesWriteValue> { new ClientServices.TimeSeriesWriteValue { Timestamp = when, Value = 1.0 } } },
                    new ClientServices.TimeSeriesWriteTag { ItemKey = "Nowhere:X", Values = new List<ClientServices.TimeSeriesWriteValue>() }
                }).ToList();

                Assert.Equal("The tag does not belong to any registered tag source", statuses.Single(s => s.ItemKey == "Nowhere:X").Description);
                // ASSET_MANAGER, which the locator reports as writable, answers 0 for the accepted
                // write; the LAB write answers 2.
                Assert.Equal(0, statuses.Single(s => s.ItemKey == "ASSET_MANAGER:P101.Pressure").Number);
                Assert.Equal(2, statuses.Single(s => s.ItemKey == "LAB:Sample.Density").Number);
                // A window whose start equals its end, at the written timestamp, returns exactly
                // the value just written.
                var read = client.GetTimeSeriesValues(new List<ClientServices.TimeSeriesGroupFilters>
                {
                    new ClientServices.TimeSeriesGroupFilters { GroupID = "", ItemKeys = new[] { "ASSET_MANAGER:P101.Pressure" }, StartTime = when, EndTime = when }
                }).Single();
                Assert.Equal(5.5, read.Values.Single().Value);
            }
        }

        [Fact]
        public void SupportedAggregationsOfATagSource()
        {
            using (var client = new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.TcpConfig))
            {
                // Aggregations arrive in the service's order; an unknown source gives an empty
                // list instead of an exception.
                Assert.Equal(new[] { "Average", "Minimum", "Maximum", "Count" }, client.GetSupportedAggregations("ASSET_MANAGER"));
                Assert.Empty(client.GetSupportedAggregations("NOWHERE"));
            }
        }
    }
}
