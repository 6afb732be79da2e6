using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Telneria.Link.Connector.WITSML.Clients;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.Connector.WITSML.Wrapper;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;
using Xunit;

namespace Telneria.Link.Connector.WITSML.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void UnderTheHostAConnectionWhoseFeatureTheServerRefusesStaysDisconnectedWithTheLicenceMessage()
        {
            // Called before the agent and host are built, as the SOAP helper below also does
            // before its client connects.
            TestStore.Use();
            using (var agent = new FakeAgentService())
            {
                // What the server stand-in answers: no additional feature is valid.
                agent.Api.SystemApi.On("GetLicense", args => new LicenseStatusOutputV1 { AdditionalFeatures = new List<LicensedFeatureStatusOutputV1>() });
                var connection = (DatasourceConnectionV2Host)agent.Host(new WITSMLConnector(),
                    TestStore.Stored(TestStore.Config("SOAP", "WITSML1411", TestStore.Soap))).Connections.Single();

                // The outcome is polled with ExpectTo.Eventually rather than read once; an empty
                // message means no outcome has been reported yet, so both the message and the
                // Disconnected state are required.
                Assert.True(ExpectTo.Eventually(() => connection.ConnectionStatusMessage != "" && connection.ConnectionState == ConnectionState.Disconnected));
                Assert.Equal("Failed to connect to WITSML server - License problem.", connection.ConnectionStatusMessage);
                // Shows the refusal came through the stubbed GetLicense answer and not from some
                // other connect failure.
                Assert.NotEmpty(agent.Api.SystemApi.CallsTo("GetLicense"));
            }
        }
    }

    /// <summary>The jobs, tried behind the licence check: each client is connected by the test.</summary>
    public class JobTests
    {
        public static IEnumerable<object[]> Clients => new[]
        {
            new object[] { "SOAP", "WITSML1411", TestStore.Soap, "W-ALPHA___WB-A1___L-SURF___ROP" },
            new object[] { "ETP11", "WITSML1411", TestStore.Etp, "eml://witsml14/well(W-ALPHA)/wellbore(WB-A1)/log(L-SURF)/logCurveInfo(ROP)" },
            new object[] { "ETP11", "WITSML200", TestStore.Etp, "eml://witsml20/well(W-ALPHA)/wellbore(WB-A1)/log(L-SURF)/ChannelSet(L-SURF)/Channel(ROP)" }
        };

        [Theory]
        [MemberData(nameof(Clients))]
        public void IndexPutsTheCurvesOfIncreasingTimeLogsAsSignalsUnderWellWellboreAndLogAssets(string protocol, string version, string uri, string ropDataId)
        {
            // assetTree: true asks for assets and relationships as well as signals; the sample
            // test below leaves it off.
            using (var c = new ConnectedConnection(TestStore.Config(protocol, version, uri, assetTree: true)))
            {
                c.Connection.Index(SyncMode.Full);

                var signals = c.Service.Signals;
                // Only the curves of the increasing time log appear, and in this order.
                Assert.Equal(new[] { "ROP", "HKLD", "ACTIVITY", "PUMPS" }, signals.Select(s => s.Name));
                var rop = signals[0];
                Assert.Equal(ropDataId, rop.DataId);
                Assert.Equal("m/h", rop.ValueUnitOfMeasure);
                Assert.Equal("linear", rop.InterpolationMethod);
                Assert.Equal("Rate of penetration", rop.Description);
                // ACTIVITY is a text curve, so its unit is reported as "string" and it
                // interpolates stepwise, unlike the numeric ROP with linear.
                Assert.Equal("string", signals[2].ValueUnitOfMeasure);
                Assert.Equal("step", signals[2].InterpolationMethod);
                // The well's name is also carried on each signal as a Well property.
                Assert.Contains(rop.AdditionalProperties, p => p.Name == "Well" && Equals(p.Value, "Alpha 1"));

                // Assets only for nodes with signals: Bravo (a decreasing log, a wellbore without logs) has none.
                Assert.Equal(new[] { c.Config.Name }, c.Service.RootAssets.Select(a => a.Name));
                var assets = c.Service.Assets;
                Assert.Equal(new[] { "Alpha 1", "Alpha 1 main bore", "Surface time log" }, assets.Select(a => a.Name));
                var relationships = c.Service.Relationships
                    .Select(r => r.ParentDataId + " > " + r.ChildDataId).ToList();
                // Expected chain is connection root > well > wellbore > log, then the log asset
                // parents every signal; both lists are sorted because relationship order is not
                // checked.
                var expected = new List<string>
                {
                    c.Config.Name + " > " + assets[0].DataId, assets[0].DataId + " > " + assets[1].DataId, assets[1].DataId + " > " + assets[2].DataId
                };
                expected.AddRange(signals.Select(s => assets[2].DataId + " > " + s.DataId));
                Assert.Equal(expected.OrderBy(x => x), relationships.OrderBy(x => x));
            }
        }

        [Theory]
        [MemberData(nameof(Clients))]
        public void SamplesOfACurveForARangeAreTheStoredValuesWithinIt(string protocol, string version, string uri, string ropDataId)
        {
            using (var c = new ConnectedConnection(TestStore.Config(protocol, version, uri)))
            {
                // The range starts between rows at 06:00:05 and ends at 06:01:25, so the first
                // kept row is 06:00:10 and the last 06:01:20.
                var samples = c.Connection.GetSamples(TestStore.Samples(ropDataId,
                    TestStore.Utc("2020-03-01T06:00:05Z"), TestStore.Utc("2020-03-01T06:01:25Z"))).ToList();

                // SOAP pages on truncation from the last row, which is not given again; the distinct rows are the range.
                var distinct = samples.GroupBy(s => s.Key.Timestamp).Select(g => g.First()).ToList();
                Assert.Equal(new[] { "06:00:10", "06:00:20", "06:00:50", "06:01:00", "06:01:10", "06:01:20" },
                    distinct.Select(s => s.Key.ToDateTimeRoundDownTo100ns().ToString("HH:mm:ss")));
                // ROP values come back as doubles.
                Assert.Equal(new object[] { 13.0, 12.8, 11.9, 12.1, 12.6, 13.4 }, distinct.Select(s => s.Value));
            }
        }
    }

    public class InitializeRuleTests
    {
        [Fact]
        public void AFirstRunSeedsThreeDisabledDefaultsAndSavesThem()
        {
            // No stored config is passed, so Initialize has nothing to load and builds the
            // defaults.
            var service = new FakeConnectorService();
            new WITSMLConnector().Initialize(service);

            // The seeded config is saved exactly once.
            Assert.Equal(1, service.Saves);
            var saved = (WITSMLConnectorConfigV1)service.Config;
            Assert.Equal(new[] { "SOAP/WITSML1411", "ETP11/WITSML1411", "ETP11/WITSML200" },
                saved.Connections.Select(c => c.ProtocolVersion + "/" + c.WitsmlVersion));
            Assert.All(saved.Connections, c => Assert.False(c.Enabled));
            // Disabled entries still each get a connection, three in all.
            Assert.Equal(3, service.Connections.Count);
        }

        [Fact]
        public void RepeatedServerAndVersionOrARepeatedIdStopInitialize()
        {
            // a and b share protocol, version and server URI; c then differs in version but reuses
            // a's Id, so each kind of duplicate alone makes Initialize throw ArgumentException.
            var a = TestStore.Config("ETP11", "WITSML1411", TestStore.Etp);
            var b = TestStore.Config("ETP11", "WITSML1411", TestStore.Etp);
            Assert.Throws<ArgumentException>(() => new WITSMLConnector().Initialize(new FakeConnectorService(TestStore.Stored(a, b))));

            var c = TestStore.Config("ETP11", "WITSML200", TestStore.Etp);
            c.Id = a.Id;
            Assert.Throws<ArgumentException>(() => new WITSMLConnector().Initialize(new FakeConnectorService(TestStore.Stored(a, c))));
        }

        [Fact]
        public void AnEntryWithAnUnknownProtocolOrSoapForWitsml20GetsNoConnectionWhileTheOthersDo()
        {
            // SOAP is accepted only with WITSML1411, so soap20 is skipped like the HTTP entry;
            // unlike a duplicate, a skipped entry does not throw.
            var unknown = TestStore.Config("HTTP", "WITSML1411", TestStore.Soap);
            var soap20 = TestStore.Config("SOAP", "WITSML200", TestStore.Soap);
            var good = TestStore.Config("ETP11", "WITSML200", TestStore.Etp);
            var service = new FakeConnectorService(TestStore.Stored(unknown, soap20, good));
            new WITSMLConnector().Initialize(service);

            Assert.Equal(new[] { good.Id }, service.Connections.Select(c => c.DatasourceId));
        }
    }

    public class IndexRuleTests
    {
        [Theory]
        [InlineData("SOAP", "WITSML1411", TestStore.Soap, true)]
        [InlineData("ETP11", "WITSML1411", TestStore.Etp, true)]
        [InlineData("ETP11", "WITSML200", TestStore.Etp, false)]
        public void LogsOfUnknownDirectionAreIndexedOnlyWhenAskedAndNotAtAllForWitsml20(string protocol, string version, string uri, bool indexed)
        {
            // TEMP sits on a log of unknown direction; GR and SPP must stay out even with the flag
            // set.
            var config = TestStore.Config(protocol, version, uri);
            config.IndexLogsWithUnknownDirection = true;
            using (var c = new ConnectedConnection(config))
            {
                c.Connection.Index(SyncMode.Full);
                Assert.Equal(indexed, c.Service.Signals.Any(s => s.Name == "TEMP"));
                Assert.DoesNotContain(c.Service.Signals, s => s.Name == "GR" || s.Name == "SPP");
            }
        }

        [Theory]
        [InlineData("WITSML1411")]
        [InlineData("WITSML200")]
        public void GzipEncodedLogsFromTheStoreIndexAsPlainOnes(string version)
        {
            // The gzip store must yield the same four signals, in the same order, as the plain ETP
            // store.
            using (var c = new ConnectedConnection(TestStore.Config("ETP11", version, TestStore.EtpGzip)))
            {
                c.Connection.Index(SyncMode.Full);
                Assert.Equal(new[] { "ROP", "HKLD", "ACTIVITY", "PUMPS" }, c.Service.Signals.Select(s => s.Name));
            }
        }
    }

    public class SampleRuleTests
    {
        /// <summary>Counts the GetFromStore calls of a SOAP client.</summary>
        private class CountingWmls : IWmls
        {
            /// <summary>
            /// Every member forwards to this client; the wrapper adds only the count.
            /// </summary>
            private readonly IWmls inner;
            /// <summary>
            /// Public so the test can read it after GetSamples.
            /// </summary>
            public int GetFromStoreCalls;
            public CountingWmls(IWmls inner) { this.inner = inner; }
            public string Url => inner.Url;
            public bool UseDefaultCredentials => inner.UseDefaultCredentials;
            public ICredentials Credentials => inner.Credentials;
            public Energistics.DataAccess.WITSML141.WMLS.WMLS Real => inner.Real;
            public string WMLS_GetVersion() => inner.WMLS_GetVersion();
            public short WMLS_GetCap(string optionsIn, out string capabilitiesOut, out string suppMsgOut) => inner.WMLS_GetCap(optionsIn, out capabilitiesOut, out suppMsgOut);
            /// <summary>
            /// The only counted call; its arguments and out values pass through unchanged.
            /// </summary>
            public short WMLS_GetFromStore(string wmlTypeIn, string queryIn, string optionsIn, string capabilitiesIn, out string xmlOut, out string suppMsgOut)
            {
                GetFromStoreCalls++;
                return inner.WMLS_GetFromStore(wmlTypeIn, queryIn, optionsIn, capabilitiesIn, out xmlOut, out suppMsgOut);
            }
            public TResult XmlToObject<TResult>(string xml) => inner.XmlToObject<TResult>(xml);
        }

        /// <summary>
        /// Points the WMLS proxy at the SOAP test store, wraps it, connects the client handed back
        /// through the out parameter, and returns the wrapper so callers can read the call count.
        /// </summary>
        private static CountingWmls soapClient(out IWitsmlClient client)
        {
            TestStore.Use();
            var config = TestStore.Config("SOAP", "WITSML1411", TestStore.Soap);
            var wmls = new CountingWmls(new Wmls(new Energistics.DataAccess.WITSML141.WMLS.WMLS { Url = config.ServerUri }));
            client = new WitsmlClient1411(wmls, config);
            client.Connect();
            return wmls;
        }

        [Fact]
        public void ASoapAnswerTruncatedWithCode2IsQueriedOnFromItsLastRowUntilComplete()
        {
            // HKLD over the whole 06:00:00 to 06:01:50 range.
            var wmls = soapClient(out var client);
            var samples = client.GetSamples(TestStore.Samples("W-ALPHA___WB-A1___L-SURF___HKLD",
                TestStore.Utc("2020-03-01T06:00:00Z"), TestStore.Utc("2020-03-01T06:01:50Z"))).ToList();

            // 12 rows, at most 5 a query: rows 1-5, then 5-9, then 9-12 (each later query starts at the last row seen).
            Assert.Equal(3, wmls.GetFromStoreCalls);
            // Pages of 5, 5 and 4 rows would give 14 samples; 12 distinct, ordered timestamps mean
            // each page's repeated start row is dropped.
            Assert.Equal(12, samples.Count);
            Assert.Equal(12, samples.Select(s => s.Key.Timestamp).Distinct().Count());
            Assert.Equal(samples.Select(s => s.Key.Timestamp).OrderBy(t => t), samples.Select(s => s.Key.Timestamp));
        }

        [Fact]
        public void SoapValuesAreTypedByTheCurvesLogDataType()
        {
            soapClient(out var client);
            var start = TestStore.Utc("2020-03-01T06:00:00Z");
            // Start equals end, so each read asks for the single row at 06:00:00.
            var pumps = client.GetSamples(TestStore.Samples("W-ALPHA___WB-A1___L-SURF___PUMPS", start, start)).Single();
            var activity = client.GetSamples(TestStore.Samples("W-ALPHA___WB-A1___L-SURF___ACTIVITY", start, start)).Single();
            // PUMPS comes back as a long and ACTIVITY as a string, not as doubles, following each
            // curve's data type.
            Assert.Equal(2L, pumps.Value);
            Assert.Equal("drilling", activity.Value);
        }

        [Fact]
        public void AnUnknownLogGivesNoSamples()
        {
            soapClient(out var client);
            // L-NONE names no stored log; the read ends empty rather than throwing.
            Assert.Empty(client.GetSamples(TestStore.Samples("W-ALPHA___WB-A1___L-NONE___ROP",
                TestStore.Utc("2020-03-01T06:00:00Z"), TestStore.Utc("2020-03-01T06:01:50Z"))));
        }

        [Theory]
        [InlineData(null, 3)]
        [InlineData(2, 12)]
        public void EtpReadsOnePartOfSampleLimitPlusOneUnlessMaxDataItemsIsConfiguredThenAllParts(int? maxDataItems, int expected)
        {
            // HKLD holds 12 rows in the range and the limit is 2: without EtpMaxDataItems one part
            // of limit plus one, 3 samples, is read; with it set to 2 every part is read, giving
            // all 12.
            var config = TestStore.Config("ETP11", "WITSML1411", TestStore.Etp);
            config.EtpMaxDataItems = maxDataItems;
            using (var c = new ConnectedConnection(config))
            {
                var samples = c.Connection.GetSamples(TestStore.Samples(
                    "eml://witsml14/well(W-ALPHA)/wellbore(WB-A1)/log(L-SURF)/logCurveInfo(HKLD)",
                    TestStore.Utc("2020-03-01T06:00:00Z"), TestStore.Utc("2020-03-01T06:01:50Z"), limit: 2)).ToList();
                Assert.Equal(expected, samples.Count);
            }
        }
    }
}
