using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataAccessServiceClientLibrary;
using Telneria.Link.Connector.DAS;
using Telneria.Link.Connector.DAS.Config;
using Telneria.Link.Connector.DAS.DataStore;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static DAS.Tests.ConnectorTests;
using Telneria.Tests.Shared.SdkHost;

namespace DAS.Tests
{
    /// <summary>
    /// The rules the DAS connector's jobs rest on: paging, the service's "no results" fault, errors for unknown tags,
    /// bad samples, connection failures, and the rules for signal paths and properties.
    /// </summary>
    [Collection("das")]
    public class ConnectorRuleTests
    {
        private readonly DasFixture fixture;

        public ConnectorRuleTests(DasFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Minutes from a fixed base time; negative minutes fall before it, which the empty-range
        /// test uses.
        /// </summary>
        private static DateTime At(int minute) => new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(minute);

        /// <summary>
        /// Locked because the host updates the counts; an operation never called counts as 0.
        /// </summary>
        private int Calls(string operation)
        {
            lock (fixture.Host.TimeSeries.Calls)
            {
                fixture.Host.TimeSeries.Calls.TryGetValue(operation, out var n);
                return n;
            }
        }

        [Fact]
        public void LongRangesArePagedInBatchesOfAtMost2000RowsEvenWhenBatchesHoldBadSamples()
        {
            // 4500 values a minute apart, every 500th bad: the first batch of 2000 keeps only 1996 good ones.
            var (connection, _) = Connection(DasFixture.TcpConfig);
            connection.Connect();
            // Counts build up across tests on the shared fixture, so only the increase is
            // compared.
            var before = Calls("BatchGetTimeSeriesValues");

            var samples = connection.GetSamples(Range("ASSET_MANAGER:P102.Speed", At(0), At(4499), 10000)).ToList();

            // Bad rows fall on minutes 0, 500, 1000 and so on up to 4000, which is 9 of the 4500,
            // and they are dropped.
            Assert.Equal(4500 - 9, samples.Count);
            Assert.Equal(samples.Select(DateTimeOf).OrderBy(t => t), samples.Select(DateTimeOf));
            Assert.Equal(1000.0 + 0.25 * 4498, samples.Last().Value);
            // 4500 rows in batches of at most 2000 need at least 3 calls: 2000 + 2000 + 500.
            Assert.True(Calls("BatchGetTimeSeriesValues") - before >= 3);
        }

        [Fact]
        public void TheSampleLimitBoundsTheRows()
        {
            var (connection, _) = Connection(DasFixture.TcpConfig);
            connection.Connect();

            // A limit of 50 cuts the read after the first 50 rows from the start of the range.
            var samples = connection.GetSamples(Range("ASSET_MANAGER:P102.Speed", At(0), At(4499), 50)).ToList();

            Assert.Equal(50, samples.Count);
            Assert.Equal(At(0), DateTimeOf(samples[0]));
        }

        [Fact]
        public void AnEmptyRangeIsTheServicesNoResultsFaultAndGivesNoSamples()
        {
            var (connection, _) = Connection(DasFixture.HttpConfig);
            connection.Connect();
            var before = Calls("BatchGetTimeSeriesValues");

            var samples = connection.GetSamples(Range("ASSET_MANAGER:P101.Flow", At(-600), At(-60), 100)).ToList();

            Assert.Empty(samples);
            // ClientServices tries a faulted call once more.
            Assert.Equal(2, Calls("BatchGetTimeSeriesValues") - before);
        }

        [Fact]
        public void AnUnknownTagIsAnError()
        {
            var (connection, _) = Connection(DasFixture.HttpConfig);
            connection.Connect();

            // ToList drains the sequence, so an error raised while it is read surfaces inside
            // Assert.Throws. A tag in a known source that does not exist and a tag with no source
            // prefix give different messages.
            var unknownInSource = Assert.Throws<ArgumentException>(() => connection.GetSamples(Range("ASSET_MANAGER:P999.Flow", At(0), At(5), 100)).ToList());
            Assert.Contains("was not found", unknownInSource.Message);
            var noSource = Assert.Throws<ArgumentException>(() => connection.GetSamples(Range("P101.Flow", At(0), At(5), 100)).ToList());
            Assert.Contains("does not belong to any registered tag source", noSource.Message);
        }

        [Fact]
        public void BadAndUncertainSamplesComeOnlyWhenAskedForAndBadOnesHaveNoValue()
        {
            // Both flags are needed to get the minutes that are not good back at all.
            var (connection, _) = Connection(DasFixture.HttpConfig, c => { c.IncludeBadData = true; c.IncludeUncertainData = true; });
            connection.Connect();

            var samples = connection.GetSamples(Range("ASSET_MANAGER:P101.Flow", At(0), At(5), 100)).ToList();

            // All six minutes come back, with the minutes 2 and 3 holding no value.
            Assert.Equal(new[] { At(0), At(1), At(2), At(3), At(4), At(5) }, samples.Select(DateTimeOf));
            // Uncertain is reported as bad status, so it loses its value too.
            Assert.Equal(new object[] { 12.5, 12.75, null, null, 13.5, 13.25 }, samples.Select(s => s.Value));
        }

        [Fact]
        public void ConnectFailuresLeaveTheConnectionDisconnectedWithTheReason()
        {
            // A missing configuration file does not throw out of Connect: the connection is left
            // Disconnected, and the message names the exception type.
            var (missingFile, missingService) = Connection(Path.Combine(DasFixture.DataDir, "no-such.config"));
            missingFile.Connect();
            Assert.Equal(ConnectionState.Disconnected, missingService.ConnectionState);
            Assert.Contains("FileNotFoundException", missingService.ConnectionStatusMessage);

            // A service that cannot be reached gives the fixed prefix followed by the reason.
            var (down, downService) = Connection(DasFixture.DownConfig);
            down.Connect();
            Assert.Equal(ConnectionState.Disconnected, downService.ConnectionState);
            Assert.StartsWith("Connection to datasource is down - ", downService.ConnectionStatusMessage);
        }

        [Fact]
        public void ANewConfigurationGetsOneDisabledConnectionAndRepeatedIdsAreSkipped()
        {
            // With no configuration, the connector creates one with a single connection, disabled,
            // and still registers that connection.
            var fresh = new FakeConnectorService();
            new DASConnector().Initialize(fresh);
            var created = (DASConnectorConfigV1)fresh.Config;
            Assert.False(created.Connections.Single().Enabled);
            Assert.Single(fresh.Connections);

            // Two connections share Id "a": only the first, "one", is registered.
            var config = new DASConnectorConfigV1();
            config.Connections.Add(new DASConnectionConfigV1 { Id = "a", Name = "one" });
            config.Connections.Add(new DASConnectionConfigV1 { Id = "a", Name = "two" });
            var repeated = new FakeConnectorService(config);
            new DASConnector().Initialize(repeated);
            Assert.Equal(new[] { "one" }, repeated.Connections.Select(c => ((DASConnection)c).DatasourceName));
        }

        [Fact]
        public void PathComponentsStartAtTheSourceAndDropEmptySegments()
        {
            // The source comes first. A label with one segment gets "(unassigned)" before it, and
            // empty segments from "//" or a trailing "/" are dropped.
            Assert.Equal(new[] { "S", "Area", "Pump" }, DASService.GeneratePathComponents("S", "Area/Pump"));
            Assert.Equal(new[] { "S", "(unassigned)", "Pump" }, DASService.GeneratePathComponents("S", "Pump"));
            Assert.Equal(new[] { "S", "a", "b" }, DASService.GeneratePathComponents("S", "a//b/"));
            // A blank source or an empty label is rejected.
            Assert.Throws<ArgumentException>(() => DASService.GeneratePathComponents(" ", "a/b"));
            Assert.Throws<ArgumentException>(() => DASService.GeneratePathComponents("S", ""));
            // Joins the components with a leading slash.
            Assert.Equal("/S/Area/Pump", DASService.BuildPathForTag(new[] { "S", "Area", "Pump" }));
        }

        [Fact]
        public void SignalPropertiesNameTheTagAndItsPathAndDropBlankAttributes()
        {
            // The source name has spaces around it: the properties trim it, but the path and the
            // fallback description keep it untrimmed.
            var source = new ClientServices.TagSourceInfo { TagSourceName = " AM ", Description = null };
            var tag = new ClientServices.TagInfo
            {
                Name = "AM:P1.Flow", Label = "North/P1/Flow", Type = "System.Double", Description = " ",
                Attributes = new Dictionary<string, object> { { "Site", " North " }, { "Blank", " " }, { "None", null } }
            };

            var properties = DASService.BuildPropertiesForSignal(source, tag).ToDictionary(p => p.Name, p => p.Value);
            var signal = DASService.GenerateSeriesInputV1ForTag(source, tag);

            // A null description becomes "", a tag type passes through, attributes are trimmed,
            // and blank or null attributes are left out.
            Assert.Equal("AM", properties["Datastore Historian Name"]);
            Assert.Equal("", properties["Datastore Historian Desc."]);
            Assert.Equal("System.Double", properties["Datastore Tag Type"]);
            Assert.Equal("/ AM /North/P1/Flow", properties["Path In Telneria"]);
            Assert.Equal("North", properties["Datastore Property: Site"]);
            Assert.False(properties.ContainsKey("Datastore Property: Blank"));
            Assert.False(properties.ContainsKey("Datastore Property: None"));
            // The signal name is the last label segment. A blank tag description is replaced by
            // text naming the source as given, and the unit is empty.
            Assert.Equal("Flow", signal.Name);
            Assert.Equal("(none provided in ' AM ')", signal.Description);
            Assert.Equal("", signal.ValueUnitOfMeasure);
        }

        [Fact]
        public void TheAllowListIsCommaSeparatedAndIgnoresCaseAndSpaces()
        {
            // The list is split on commas, trimmed and lowercased; a blank list gives no sources.
            var (listed, _) = Connection(DasFixture.HttpConfig, c => c.AssetSentinelTagSources = " Asset_Manager, lab ");
            var (blank, _) = Connection(DasFixture.HttpConfig, c => c.AssetSentinelTagSources = " ");

            Assert.Equal(new[] { "asset_manager", "lab" }, new DASService(listed).GetAllowListedDataSources());
            Assert.Empty(new DASService(blank).GetAllowListedDataSources());
        }

        [Fact]
        public void DasTypesAndQualitiesMapToTelneriaOnes()
        {
            // Single and object map to Double and UInt16 to Int64; case and surrounding spaces are
            // ignored, while Guid and null fall back to String.
            Assert.Equal(TypeCode.Double, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType("System.Single")));
            Assert.Equal(TypeCode.Double, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType("system.object")));
            Assert.Equal(TypeCode.Int64, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType("System.UInt16")));
            Assert.Equal(TypeCode.Boolean, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType(" System.Boolean ")));
            Assert.Equal(TypeCode.String, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType("System.Guid")));
            Assert.Equal(TypeCode.String, DataPoint.ToTypeCodeFromTelneriaDataType(DataPoint.ConvertToTelneriaTypeFromDasType(null)));

            Assert.Equal(com.telneria.link.messages.connector.signal.DataStatus.GOOD, DataPoint.ConvertDasToTelneriaStatus(ClientServices.Quality.Good));
            // Uncertain maps to BAD like Bad, so uncertain samples lose their value too.
            Assert.Equal(com.telneria.link.messages.connector.signal.DataStatus.BAD, DataPoint.ConvertDasToTelneriaStatus(ClientServices.Quality.Uncertain));
            var bad = DataPoint.CreateInstanceFrom("t", new ClientServices.TimeSeriesValue { Timestamp = DateTime.UtcNow, Quality = ClientServices.Quality.Bad, Value = null }, TypeCode.Double);
            Assert.Equal(com.telneria.link.messages.connector.signal.DataStatus.BAD, bad.Status);
        }
    }
}
