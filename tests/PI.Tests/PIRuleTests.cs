/*
 * Checks the individual rules behind the PI connector's jobs, mostly on one PIConnection at a
 * time, built with the PIJobTests helpers and given a FakeConnectionService or
 * FakeConnectorService in place of a host. Each test builds its own connection and configuration,
 * so no test depends on another's state. The areas covered are migration of a V1 configuration,
 * paging under a per-call collection limit, security strings and identity sync, version parsing
 * and validation, incremental checkpoints, export guards, archive-offline handling and
 * monitor-driven indexing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI;
using Telneria.Link.Connector.PI.Config;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;
using Xunit;
using static PI.Tests.PIJobTests;

namespace PI.Tests
{
    /// <summary>The rules the PI jobs rest on: config migration, paging and arc-max-collect back-off, identities and
    /// security strings, version gates, index checkpoints, export checks.</summary>
    public class PIRuleTests
    {
        public PIRuleTests()
        {
            // Runs TestData's static setup before any server lookup, as in PIJobTests.
            TestData.Server("PISRV01");
        }

        [Fact]
        public void AV1ConfigIsMigratedWithDiscoveredServersAndAServerThatIsDownStaysDisconnected()
        {
            // Only two servers are listed in the V1 configuration.
            var v1 = new PIConnectorConfigV1();
            v1.Servers.Add(Config("PISRV01"));
            v1.Servers.Add(Config("PIDOWN"));
            var connectorService = new FakeConnectorService(v1);
            var connector = new PIConnector();
            connector.Initialize(connectorService);
            try
            {
                // Three connections are registered from two listed servers, because server
                // discovery adds PIARCOFF.
                Assert.Equal(3, connectorService.Connections.Count);
                // The saved configuration has been migrated to the V3 type.
                var saved = Assert.IsType<PIConnectorConfigV3>(connectorService.Config);
                // The discovered PIARCOFF server is saved disabled, while discovery itself stays
                // switched on.
                Assert.False(saved.Connections.Single(c => c.Name == "PIARCOFF").Enabled);
                Assert.True(saved.ServerDiscoveryEnabled);

                var down = (PIConnection)connectorService.Connections.Single(c => c.DatasourceName == "PIDOWN");
                var downService = new FakeConnectionService();
                // This connection is driven by hand, because the connector service does not
                // connect it.
                down.Initialize(downService);
                // Connecting to a server that is down does not throw. The failure is kept in
                // LastException and the state stays Disconnected.
                down.Connect();
                Assert.Equal(ConnectionState.Disconnected, downService.ConnectionState);
                Assert.NotNull(down.LastException);
                Assert.False(down.Monitor());
            }
            finally
            {
                // Destroy runs even when an assertion fails, so the connector is torn down either
                // way.
                connector.Destroy();
            }
        }

        [Fact]
        public void SamplesPageThroughTheArcMaxCollectLimitWithoutLosingOrRepeatingValues()
        {
            // DENSE holds 301 one-minute values; the server collects at most 40 per call.
            var (connection, _) = Connected(Config("PISRV01"));

            // The range from Day to hour 5 includes both ends, so it spans 301 minute values. At
            // 40 per call that takes at least 8 server calls, 7 full pages plus 21.
            var samples = Samples(connection, "2", Day, Day.AddHours(5));

            // Each minute from 0 to 300 appears once and in order, so no page boundary drops or
            // repeats a value.
            Assert.Equal(Enumerable.Range(0, 301).Select(m => Day.AddMinutes(m)), samples.Select(s => s.Key.ToDateTimeRoundDownTo100ns()));
            // DENSE's value equals its minute offset, which makes a lost or repeated sample show
            // up in this comparison too.
            Assert.Equal(Enumerable.Range(0, 301).Select(m => (double)m), samples.Select(s => (double)s.Value));
        }

        [Fact]
        public void SamplesWithAZeroLimitAreEmptyAnUnknownPointFailsAndTheLastCertainKeyIsJustBeforeTheLastValue()
        {
            var (connection, _) = Connected(Config("PISRV01"));

            // A zero sample limit returns no samples, with no error.
            Assert.Empty(Samples(connection, "2", Day, Day.AddHours(5), 0));
            // The exception surfaces here only because Samples enumerates the sequence fully.
            Assert.Throws<PIPointInvalidException>(() => Samples(connection, "999", Day, Day.AddHours(1)));
            // The expected key is one step before hour 6, the time the name gives for the last
            // value of point 1.
            Assert.Equal(new TimeInstant(Day.AddHours(6)).Decrement().Timestamp, connection.GetLastCertainSignalKey("1").Timestamp);
        }

        [Fact]
        public void IndexSyncsIdentitiesAndMappingsIntoUserGroups()
        {
            var config = Config("PISRV01");
            config.SecuritySynchronization.Identities = true;
            // The mapping datasource "ad" must already be known to the API as a Windows Auth
            // datasource, so it is registered before Initialize.
            config.SecuritySynchronization.IdentityMappingsDatasourceId = "ad";
            var connection = new PIConnection(new PIConnector(), TestData.Server("PISRV01"), config);
            var service = new FakeConnectionService();
            service.Agent.Api.Known.Add(new DatasourceOutputV1 { DatasourceClass = "Windows Auth", DatasourceId = "ad" });
            connection.Initialize(service);
            connection.Connect();

            // A full index is what syncs the user groups checked below.
            connection.Index(SyncMode.Full);

            // Mapped Windows groups (enabled mappings not stopped by the BUILTIN regex), then every PI identity.
            var names = service.UserGroups.Select(g => g.Name).ToList();
            Assert.Contains("DOMAIN\\PI Admins", names);
            Assert.Contains("DOMAIN\\Operators", names);
            // The disabled mapping leaves out Old Operators, and the stop regex leaves out the
            // BUILTIN group.
            Assert.DoesNotContain("DOMAIN\\Old Operators", names);
            Assert.DoesNotContain("BUILTIN\\Administrators", names);
            Assert.Contains("PIWorld", names);
            Assert.Contains("Operators", names);
            Assert.Contains("piadmins", names);
            // The additional groups to sync are published as a datasource property that includes
            // this SID.
            Assert.Contains("S-1-5-21-2", service.Property("Additional Groups To Sync"));
            // The referenced datasource property records the mappings source configured above.
            Assert.Equal("ad", service.Property("Referenced Datasource ID"));
        }

        [Fact]
        public void PointSecurityBecomesPermissionsPerIdentity()
        {
            var withSecurity = Config("PISRV01");
            withSecurity.SecuritySynchronization.PointSecurity = true;
            // PIWorld is renamed Everyone in the permission string, but not in the source string.
            withSecurity.SecuritySynchronization.PIWorldMapping = "Everyone";
            var (connection, service) = Connected(withSecurity);
            connection.Index(SyncMode.Full);
            var sinusoid = service.Signals.Single(s => s.Name == "SINUSOID");

            // The source string keeps both security lists of the point, data (dsec) and point
            // (psec), as they come from the server.
            Assert.Equal("dsec='piadmins: A(r,w) | Operators: A(r) | PIWorld: A(r)' psec='piadmins: A(r,w) | PIWorld: A()'",
                sinusoid.SourceSecurityString);
            // In the expected strings, r in dsec gives rd, r in psec gives r, and w gives wd or w.
            // So piadmins, with r,w in both lists, gets rd,r,wd,w, while Operators and PIWorld,
            // with r only in dsec, get just rd.
            Assert.Equal("piadmins:rd,r,wd,w|Operators:rd|Everyone:rd", sinusoid.SecurityString);

            var (plain, plainService) = Connected(Config("PISRV01"));
            plain.Index(SyncMode.Full);
            // When point security is off, every signal carries the not-used marker.
            Assert.All(plainService.Signals, s => Assert.Equal(Constants.SECURITY_STRING_NOT_USED, s.SecurityString));
        }

        [Fact]
        public void VersionStringsRoundToKnownVersionsAndCompareNumerically()
        {
            // Versions round down to the nearest known version, so 2.10.7 becomes 2.10.5 and 2.9.3
            // becomes 2.9.0.
            Assert.Equal(AFSDKVersion.V_2_10_5, "2.10.7.1234".FromVersionString());
            Assert.Equal(AFSDKVersion.V_2_9_0, "2.9.3".FromVersionString());
            // The comparison is numeric, so 2.10 ranks above 2.9, where a string comparison would
            // rank it below.
            Assert.True(AFSDKVersion.V_2_10_0.IsAtLeast(AFSDKVersion.V_2_9_5));
            Assert.False(AFSDKVersion.V_2_9_5.IsAtLeast(AFSDKVersion.V_2_10_0));

            // The stand-in's client is 2.10.5: security sync passes the version gate, a bad stop regex does not.
            var config = Config("PISRV01");
            config.SecuritySynchronization.Identities = true;
            config.SecuritySynchronization.PointSecurity = true;
            // No errors means the client version passes the gates of both identity sync and point
            // security.
            Assert.Empty(config.checkForErrors());
            config.SecuritySynchronization.IdentityMappingsStopRegex = "([";
            // An unparsable regex gives exactly one error, and that error names the field.
            Assert.Contains("IdentityMappingsStopRegex", Assert.Single(config.checkForErrors()));
        }

        [Fact]
        public void IncrementalIndexWithAnOlderSchemaCheckpointSendsEveryPoint()
        {
            var (connection, service) = Connected(Config("PISRV01"));
            // The checkpoint's date lies far in the future, so a time filter alone would send
            // nothing. The "|0" schema suffix forces every point to be sent.
            service.StoreDatasourceProperties(false, new List<ScalarPropertyV1>
                { new ScalarPropertyV1 { Name = "Data Version Check", Value = "2099-01-01T00:00:00.0000000Z|0" } });

            // An incremental index is used, so that the checkpoint rules apply.
            connection.Index(SyncMode.Incremental);

            Assert.Contains(service.Signals, s => s.Name == "DENSE");
            Assert.Contains(service.Signals, s => s.Name == "SINUSOID");
        }

        [Fact]
        public void ExportAwaitsApprovalChecksThePointSourceAndCleansTheRangeBeforeWriting()
        {
            var config = Config("PISRV01");
            // Export is enabled, but no definition is approved yet.
            config.Export.Enabled = true;
            var (connection, _) = Connected(config);

            // A new point is listed for the administrator to approve, and nothing is written.
            var pending = new PutSamplesParameters("EXPORT.PENDING", "sig-pending", "degC", false, new TimeInstant(Day), new TimeInstant(Day.AddHours(1)),
                new List<Sample> { new Sample { Key = new TimeInstant(Day.AddMinutes(30)), Value = 1.0 } }, false, false);
            // The unknown point is recorded in NewOrChanged with the point source property
            // "Telneria", and the write fails with the approval message.
            Assert.Contains("Administrator must approve", Assert.Throws<ApplicationException>(() => connection.PutSamples(pending)).Message);
            Assert.Equal("Telneria", config.Export.NewOrChanged.Single(d => d.Name == "EXPORT.PENDING").Properties["pointsource"]);
            // No point is created before approval.
            Assert.Throws<PIPointInvalidException>(() => TestData.Server("PISRV01").FindPIPoint("EXPORT.PENDING"));

            // A point of another point source is never written.
            var foreign = new PutSamplesParameters("FOREIGN", "sig-foreign", "degC", false, new TimeInstant(Day), new TimeInstant(Day.AddHours(1)),
                new List<Sample> { new Sample { Key = new TimeInstant(Day.AddMinutes(30)), Value = 2.0 } }, false, false);
            // An existing point whose point source differs is refused.
            Assert.Contains("Point Source", Assert.Throws<ApplicationException>(() => connection.PutSamples(foreign)).Message);

            // CLEAN empties the exported range before the new samples go in.
            var clean = new PutSamplesParameters("EXPORTED", "sig-clean", "degC", false, new TimeInstant(Day.AddMinutes(30)), new TimeInstant(Day.AddMinutes(150)),
                new List<Sample> { new Sample { Key = new TimeInstant(Day.AddMinutes(90)), Value = 42.0 } }, true, false);
            // Unlike the two calls above, this one sets the first trailing flag to true, and the
            // test's own note reads that flag as the cleaning of the range.
            connection.PutSamples(clean);

            // The Inside boundary from Day to hour 3 includes values at both ends of the range.
            var values = TestData.Server("PISRV01").FindPIPoint("EXPORTED")
                .RecordedValues(new AFTimeRange(Day, Day.AddHours(3)), AFBoundaryType.Inside, "", true);
            // The values at Day and hour 3 lie outside the range from minute 30 to minute 150, so
            // they survive. Anything inside it is removed, and only the new value at minute 90
            // remains.
            Assert.Equal(new[] { Day, Day.AddMinutes(90), Day.AddHours(3) }, values.Select(v => v.Timestamp.UtcTime));
            // The 10 and 13 already on the point survive beside the new 42.
            Assert.Equal(new[] { 10f, 42f, 13f }, values.Select(v => (float)v.Value));
        }
        [Fact]
        public void AnOfflineArchiveRequestsOneDisconnectAndTheAgentRestartOnceTheTimeoutIsPassed()
        {
            var config = Config("PIARCOFF");
            var connection = new PIConnection(new PIConnector(), TestData.Server("PIARCOFF"), config);
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            // A timeout of zero means the restart threshold has already passed at the first
            // failure.
            connection.SetAgentRestartTimeout(0);

            // The status code of the archive failure is checked exactly as the server returns it.
            Assert.Equal(-10733, Assert.Throws<PIException>(() => connection.GetLastCertainSignalKey("1")).StatusCode);

            // The failed read ends monitoring once (and, past the timeout, asks for a restart) ...
            Assert.False(connection.Monitor());
            // Exactly one restart is requested for this failure.
            Assert.Equal(1, service.Agent.Restarts);
            // ... then the server itself still answers the liveness probe and the connection is back.
            service.ConnectionState = ConnectionState.Disconnected;
            // The test sets Disconnected itself, as a host would. Monitor then reconnects, because
            // the server still answers the liveness probe.
            Assert.True(connection.Monitor());
            Assert.Equal(ConnectionState.Connected, service.ConnectionState);
        }

        /// <summary>
        /// Records the modes that are requested, in place of scheduling an index.
        /// </summary>
        private class RecordingSchedule : IndexingSchedule
        {
            public readonly List<SyncMode> Requested = new List<SyncMode>();
            /// <summary>
            /// Overriding RequestNow lets the test see whether Monitor asked for an index.
            /// </summary>
            public override void RequestNow(SyncMode syncMode) => Requested.Add(syncMode);
        }

        [Fact]
        public void MonitorRequestsAnIncrementalIndexOnlyOnceTheFrequencyHasPassed()
        {
            var hourly = Config("PISRV01");
            var hourlySchedule = new RecordingSchedule();
            hourly.Indexing = hourlySchedule;
            var (hourlyConnection, _) = Connected(hourly);
            // Right after connecting, the default frequency has not yet passed, so Monitor
            // requests nothing.
            Assert.True(hourlyConnection.Monitor());
            Assert.Empty(hourlySchedule.Requested);

            var always = Config("PISRV01");
            // A zero frequency counts as passed at once, so the first Monitor call requests an
            // index.
            always.IncrementalIndexingFrequency = "0s";
            var alwaysSchedule = new RecordingSchedule();
            always.Indexing = alwaysSchedule;
            var (alwaysConnection, _) = Connected(always);
            Assert.True(alwaysConnection.Monitor());
            // Exactly one request is recorded, and its mode is Incremental.
            Assert.Equal(SyncMode.Incremental, Assert.Single(alwaysSchedule.Requested));
        }
    }
}
