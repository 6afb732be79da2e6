/*
 * Runs the PI connector through the same hosting path the agent uses, checking full and
 * incremental indexing, a sample read answered over the request protocol, and a licensed export
 * into a PI point. The static helpers Config, Connected and Samples are also imported by
 * PIRuleTests, which uses them to drive single connections without a host. The constructor touches
 * TestData so that its static setup points the AF SDK at the test data file before any server is
 * looked up. Day is the fixed UTC origin of all sample times.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Agent;
using Telneria.Link.Connector.PI;
using Telneria.Link.Connector.PI.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared;
using Telneria.Tests.Shared.SdkHost;
using Xunit;

namespace PI.Tests
{
    /// <summary>The PI connector's jobs through the host, on the AF SDK stand-in loaded from data/pi-tests.json.</summary>
    public class PIJobTests
    {
        /// <summary>
        /// This is UTC so that times converted through TimeInstant compare equal to AFValue
        /// Timestamp.UtcTime and to times read back from responses.
        /// </summary>
        internal static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        public PIJobTests()
        {
            // The result is discarded, because the call only forces TestData's static constructor
            // to run.
            TestData.Server("PISRV01");
        }

        internal static PIServerConfigV1 Config(string server)
        {
            // The connection Id is "conn-" plus the server name, and PIServerID is taken from the
            // live server object, so it matches what indexing reports.
            return new PIServerConfigV1 { Id = "conn-" + server, Name = server, PIServerID = TestData.Server(server).UniqueID, Enabled = true };
        }

        /// <summary>A connection started by hand, as the host starts it, on a connection service without a host.</summary>
        internal static (PIConnection connection, FakeConnectionService service) Connected(PIServerConfigV1 config)
        {
            // The server is looked up by config.Name, so the config must name a server present in
            // the test data.
            var connection = new PIConnection(new PIConnector(), TestData.Server(config.Name), config);
            var service = new FakeConnectionService();
            // Initialize must come before Connect, because Connect reports its state through the
            // service handed over here.
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        /// <summary>
        /// Calls GetSamples directly, with the same request message the server would send.
        /// </summary>
        internal static List<Sample> Samples(PIConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetSampleLimit(limit).Build();
            // The last-certain-key callback is ignored. ToList forces the lazy sequence, so read
            // errors such as an unknown point are thrown inside this call.
            return connection.GetSamples(new GetSamplesParameters(request, key => { })).ToList();
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: a full index sends every point and stores the checkpoint on the
        /// datasource; the next incremental index sends only the point changed since; a sample read answers the range.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesThePointsAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                // Host saves this config under the connector's name before initialising it, so
                // PIConnector loads exactly these connections.
                var config = new PIConnectorConfigV3();
                config.Connections.Add(Config("PISRV01"));
                agent.Host(new PIConnector(), config);
                // Blocks until the hosted connection reports Connected, because indexing before
                // that would fail.
                var connection = agent.Connected("PISRV01");

                // Index starts the metadata sync as the agent does and waits up to 90 seconds for
                // its callback.
                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                var sinusoid = signals.Single(s => s.Name == "SINUSOID");
                // Description, unit and interpolation method come from the point's attributes in
                // the test data. The DataId "1" is the identifier that the read later in this test
                // uses.
                Assert.Equal(("1", "Flow into tank", "m3/h", "PILinear"), (sinusoid.DataId, sinusoid.Description, sinusoid.ValueUnitOfMeasure, sinusoid.InterpolationMethod));
                Assert.Equal("Step", signals.Single(s => s.Name == "STATE").InterpolationMethod);
                Assert.Equal("string", signals.Single(s => s.Name == "LABEL").ValueUnitOfMeasure);
                // Single() also checks that indexing created exactly one datasource.
                var properties = agent.Api.Known.Single().AdditionalProperties;
                Assert.Equal(TestData.Server("PISRV01").UniqueID, properties.Single(p => p.Name == "PI Server ID").Value);
                // After a full index the stored checkpoint ends in "|1". PIRuleTests treats a "|0"
                // suffix as an older schema checkpoint.
                Assert.EndsWith("|1", (string)properties.Single(p => p.Name == "Data Version Check").Value);

                // Loading, setting and then saving the descriptor changes the point on the server,
                // so the incremental index has exactly one change to find.
                var point = TestData.Server("PISRV01").FindPIPoint("SINUSOID");
                point.LoadAttributes("descriptor");
                point.SetAttribute("descriptor", "Flow into tank 2");
                point.SaveAttributes("descriptor");
                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection, SyncMode.Incremental));
                // Sent returns every item from all calls so far, so skipping the count from the
                // full index leaves only what the incremental index sent.
                Assert.Equal(new[] { "Flow into tank 2" }, agent.Api.Sent<SignalWithIdInputV1>().Skip(signals.Count).Select(s => s.Description));

                // The No Data event is a bad sample.
                var samples = agent.Read(connection, "1", Day.AddHours(1), Day.AddHours(5));
                // The range from hour 1 to hour 5 includes both ends, so five samples come back,
                // one per hour.
                Assert.Equal(Enumerable.Range(1, 5).Select(h => Day.AddHours(h)), samples.Select(s => s.Time));
                // Read turns a sample with no value into null, which puts the No Data event third.
                Assert.Equal(new object[] { 2.0, 3.0, null, 5.0, 6.0 }, samples.Select(s => s.Value));
            }
        }

        /// <summary>
        /// Export, licensed in this test's own answer to the licence call: the host reads the export directive kept on a
        /// signal of the server stand-in, reads the signal's samples with a formula, and writes them into the new
        /// point that the administrator approved.
        /// </summary>
        [Fact]
        public void TheHostedConnectorExportsASignalIntoAnApprovedPoint()
        {
            // StandIn supplies a server URL and a data folder holding the agent's key file, used
            // here to reach a real REST API.
            using (var server = new StandIn())
            using (var agent = new FakeAgentService())
            {
                // The key file's first line is used as the username and its second line as the
                // password.
                var key = File.ReadAllLines(Path.Combine(server.DataFolder, "keys", "agent.key"));
                var api = new TelneriaApiProvider(server.Url + "/api");
                api.CreateAuthApi().Login(new AuthInputV1 { Username = key[0], Password = key[1], AuthProviderClass = "Auth", AuthProviderId = "Telneria" });
                var signal = new SignalWithIdInputV1 { DataId = "src", Name = "Source", DatasourceClass = "Test", DatasourceId = "test", ValueUnitOfMeasure = "degC" };
                // The created signal's item id is needed below to attach the export directives to
                // it.
                var id = api.CreateSignalsApi().PutSignals(new PutSignalsInputV1 { Signals = new List<SignalWithIdInputV1> { signal } }).ItemUpdates.Single().Item.Id;
                // The two samples at hours 1 and 2 are what the export must later write into the
                // PI point.
                api.CreateSignalsApi().PutSamplesByDataId("Test", "test", "src", new SamplesOverwriteInputV1
                {
                    Samples = new List<SampleInputV1>
                    {
                        new SampleInputV1 { Key = TimeInstant.DateTimeToTimestamp(Day.AddHours(1)), Value = 1.5 },
                        new SampleInputV1 { Key = TimeInstant.DateTimeToTimestamp(Day.AddHours(2)), Value = 2.5 }
                    }
                });
                // The directives name the connection, the target point and a backfill start given
                // in round-trip ISO format. The item name must match the approved definition added
                // to the config below.
                api.CreateItemsApi().SetProperties(id, new List<ScalarPropertyV1>
                {
                    new ScalarPropertyV1 { Name = ExportDirectives.Connection, Value = "PISRV01" },
                    new ScalarPropertyV1 { Name = ExportDirectives.ItemName, Value = "EXPORT.NEW" },
                    new ScalarPropertyV1 { Name = ExportDirectives.BackfillDate, Value = Day.ToString("o") }
                });
                // Every call not overridden here passes through to the real API, so only the
                // licence answer is faked.
                var provider = new ApiFake<ITelneriaApiProvider> { Target = api };
                // The licence reports the PI write feature as valid, which lets the connector
                // export.
                provider.On("CreateSystemApi", args => new ApiFake<ISystemApi>().On("GetLicense", a => new LicenseStatusOutputV1
                {
                    AdditionalFeatures = new List<LicensedFeatureStatusOutputV1> { new LicensedFeatureStatusOutputV1(PIConnector.WRITE_TO_PI, LicensedFeatureStatusOutputV1.ValidityEnum.Valid) }
                }).Api);
                agent.ApiProvider = provider.Api;
                // Export runs on this scheduler, in the background after hosting.
                agent.ExportTaskScheduler = new ExportTaskScheduler(1);
                var config = new PIConnectorConfigV3();
                config.Connections.Add(Config("PISRV01"));
                // Export is enabled, and the target point is already approved, so no approval step
                // blocks the write.
                config.Connections[0].Export.Enabled = true;
                config.Connections[0].Export.NewOrChanged.Add(new ExportDefinitionV1 { Name = "EXPORT.NEW", Approved = true });

                agent.Host(new PIConnector(), config);

                AFValues written = null;
                // The export is asynchronous, so the check polls until both values are recorded.
                Assert.True(ExpectTo.Eventually(() =>
                {
                    try
                    {
                        // The range from Day to hour 3 covers both exported times, and FindPIPoint
                        // throws PIException until the export has created the point.
                        written = TestData.Server("PISRV01").FindPIPoint("EXPORT.NEW").RecordedValues(new AFTimeRange(Day, Day.AddHours(3)), AFBoundaryType.Inside, "", true);
                        return written.Count == 2;
                    }
                    catch (PIException)
                    {
                        return false;
                    }
                }), "nothing was exported");
                Assert.Equal(new[] { Day.AddHours(1), Day.AddHours(2) }, written.Select(v => v.Timestamp.UtcTime));
                // The values are compared as floats; 1.5 and 2.5 are exact in float, so equality
                // holds.
                Assert.Equal(new[] { 1.5f, 2.5f }, written.Select(v => (float)v.Value));
            }
        }
    }
}
