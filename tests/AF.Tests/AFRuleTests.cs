/*
 * Exercises the AF connector's connection rules directly, without the hosting agent. Each test
 * builds a connection through AFJobTests.Connected, which wraps it in a NoSaveConnector and a
 * licensed FakeConnectionService and connects it. The test then drives Index or GetSamples and
 * inspects what the fake service recorded. The service's lists build up across calls, so tests
 * that index twice clear them in between to judge only the second run. Edits to elements and
 * templates are made on the AF SDK objects themselves and checked in, which is what the
 * incremental index picks up.
 */
using System;
using System.Linq;
using Telneria.Link.Connector.AF;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;
using Xunit;

namespace AF.Tests
{
    /// <summary>The rules the AF connector's jobs rest on: discovery and databases, incremental changes, identities and
    /// element security, data ids, nested attribute names, element reference loops.</summary>
    public class AFRuleTests
    {
        /// <summary>
        /// Fixed UTC start of the sample windows; the reads below span three hours, or one hour for
        /// the missing-element case, from it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Touching TestData runs its static constructor first, which sets the data file path and
        /// creates ClassFactory before any AF SDK object is built.
        /// </summary>
        public AFRuleTests()
        {
            TestData.System("AFSRV01");
        }

        [Fact]
        public void DiscoveryAddsTheSystemsAndConnectFillsInTheDatabases()
        {
            // An empty config: discovery adds both known AF systems, disabled, and turns discovery off afterwards.
            var connectorService = new FakeConnectorService(null);
            var connector = new AFConnector();
            // Initializing against a service whose config is null is what starts discovery; the
            // resulting config is then read back from the service.
            connector.Initialize(connectorService);
            try
            {
                var saved = Assert.IsType<AFConnectorConfigV3>(connectorService.Config);
                // Names are sorted before comparing, so the order in which discovery finds the
                // systems does not matter.
                Assert.Equal(new[] { "AFDOWN", "AFSRV01" }, saved.Connections.Select(c => c.Name).OrderBy(n => n));
                Assert.All(saved.Connections, c => Assert.False(c.Enabled));
                Assert.False(saved.ServerDiscoveryEnabled);
                // A connection is registered with the service for each discovered system, even
                // though both are disabled.
                Assert.Equal(2, connectorService.Connections.Count);
            }
            finally
            {
                // Destroy sits in finally so the connector is released even when an assertion
                // above fails.
                connector.Destroy();
            }

            // Connect fills the databases into the config, enabling the default one; Monitor asks the system for its RPC metrics.
            var (up, upService) = AFJobTests.Connected(AFJobTests.Config());
            Assert.Equal(ConnectionState.Connected, upService.ConnectionState);
            // Monitor reports true for the reachable system; the AFDOWN case below checks that it
            // reports false after a failed connect.
            Assert.True(up.Monitor());
            // The databases are read back through the connection's Configuration after Connect:
            // Plant is enabled as the default, Lab is left disabled.
            var databases = ((AFServerConfigV1)up.Configuration).Databases;
            Assert.True(databases.Single(d => d.Name == "Plant").Enabled);
            Assert.False(databases.Single(d => d.Name == "Lab").Enabled);

            // A failed connect does not throw out of Connected; the state becomes Failed and the
            // exception is kept on LastException.
            var (down, downService) = AFJobTests.Connected(AFJobTests.Config("AFDOWN"));
            Assert.Equal(ConnectionState.Failed, downService.ConnectionState);
            Assert.NotNull(down.LastException);
            Assert.False(down.Monitor());
        }

        [Fact]
        public void IncrementalIndexAfterAChange()
        {
            var (connection, service) = AFJobTests.Connected(AFJobTests.Config());
            // The full index records the checkpoint the incremental runs compare against; clearing
            // the lists afterwards leaves only what those runs send.
            connection.Index(SyncMode.Full);
            service.Assets.Clear();
            service.Signals.Clear();

            // Nothing changed: nothing is sent.
            connection.Index(SyncMode.Incremental);
            Assert.Empty(service.Assets);

            // A changed element is sent again, alone (with the root asset).
            var motor = TestData.Element("Site\\Pump1\\Motor");
            motor.Description = "Drive motor";
            // CheckIn commits the edit in the SDK, so the next incremental index sees Motor as
            // changed.
            motor.CheckIn();
            connection.Index(SyncMode.Incremental);
            // The root Plant asset is filtered out because it is sent along with any changed
            // element, leaving Motor's asset with its new description.
            Assert.Equal(new[] { "Drive motor" }, service.Assets.Where(a => a.DataId != TestData.Plant.ToString()).Select(a => a.Description));

            // A changed template sends every element built from it.
            service.Assets.Clear();
            // The Tank template is looked up by name in the Plant database; 10 caps the search
            // results and [0] takes the first match.
            var tankTemplate = OSIsoft.AF.Asset.AFElementTemplate.FindElementTemplates(
                new OSIsoft.AF.PISystems()["AFSRV01"].Databases["Plant"], "Tank", OSIsoft.AF.AFSearchField.Name,
                OSIsoft.AF.AFSortField.Name, OSIsoft.AF.AFSortOrder.Ascending, 10)[0];
            // Checking the template in without an edit still counts as a change, so the
            // incremental run resends Tank1, which is built from it, together with its attributes
            // such as Level.
            tankTemplate.CheckIn();
            connection.Index(SyncMode.Incremental);
            Assert.Equal(new[] { "Tank1" }, service.Assets.Where(a => a.DataId != TestData.Plant.ToString()).Select(a => a.Name));
            Assert.Contains(service.Signals, s => s.Name == "Level");
        }

        [Fact]
        public void IdentityAndElementSecuritySync()
        {
            var config = AFJobTests.Config();
            // Identity and element security sync are both on; mappings point at the datasource
            // with id "ad", and AF's World identity is renamed "Everyone".
            config.AFSecuritySynchronization.Identities = true;
            config.AFSecuritySynchronization.ElementsSecurity = true;
            config.AFSecuritySynchronization.IdentityMappingsDatasourceId = "ad";
            config.AFSecuritySynchronization.WorldMapping = "Everyone";
            var (connection, service) = AFJobTests.Connected(config);
            // The "ad" datasource is made known to the agent's API as a Windows Auth datasource
            // before indexing, as the target of the identity mappings.
            service.Agent.Api.Known.Add(new DatasourceOutputV1 { DatasourceClass = "Windows Auth", DatasourceId = "ad" });

            connection.Index(SyncMode.Full);

            // One group per mapping and per identity; an identity's group is mapped to its accounts.
            var groups = service.UserGroups.Select(g => g.Name).ToList();
            Assert.Contains("AF Admins", groups);
            // Last takes the final group sent under the name Engineers, the one expected to carry
            // the identity's description and the SID it maps to.
            var engineers = service.UserGroups.Last(g => g.Name == "Engineers");
            Assert.Equal("Process engineers", engineers.Description);
            Assert.Equal(new[] { "S-1-5-21-102" }, engineers.Mappings.Mappings.Select(m => m.MappedIdentityDataId));
            // The mapping datasource's id is stored as a property of the connection's datasource.
            Assert.Equal("ad", service.Property("Referenced Datasource ID"));

            // Element security: allowed entries become permissions (World renamed), a deny entry adds none.
            var tank = service.Assets.Single(a => a.Name == "Tank1");
            Assert.Contains("Engineers", tank.SecurityString);
            Assert.Contains("Everyone", tank.SecurityString);
            // The deny entry for Administrators yields no permission in the computed string and is
            // kept only in the source string as "D(w)".
            Assert.DoesNotContain("Administrators", tank.SecurityString);
            Assert.Contains("Administrators: D(w)", tank.SourceSecurityString);
        }

        [Fact]
        public void DataIdsOfScalarsAndElementReferencesLeadBackToTheAttribute()
        {
            var (connection, _) = AFJobTests.Connected(AFJobTests.Config());
            var pump = TestData.Element("Site\\Pump1");
            var shared = TestData.Element("Shared");
            // A plain data id is the element id, "/", and the attribute id; a copy prefixes "REF:"
            // and the referencing element's id with "_".
            var plain = pump.ID + "/" + pump.Attributes["Speed"].ID;
            var copy = "REF:" + shared.ID + "_" + plain;

            Assert.False(AFConnection.IsElementReferenceDataId(plain));
            Assert.True(AFConnection.IsElementReferenceDataId(copy));
            // Removing the "REF:" prefix and the referencing element's id gives back the plain id,
            // and that id is the one GetSamples resolves.
            Assert.Equal(plain, AFConnection.GetOriginalDataIdFromPrefixed(copy));

            // Samples through the copy's data id are the original attribute's.
            var viaCopy = AFJobTests.Samples(connection, copy, Day, Day.AddHours(3));
            var viaPlain = AFJobTests.Samples(connection, plain, Day, Day.AddHours(3));
            Assert.Equal(viaPlain.Select(s => s.Value), viaCopy.Select(s => s.Value));
            // Values are converted to double before comparing, so the check does not depend on the
            // boxed numeric type.
            Assert.Equal(new[] { 1200.0, 1500.0 }, viaPlain.Select(s => Convert.ToDouble(s.Value)).ToArray());

            // A data id naming an element that is not there fails.
            var missing = Assert.ThrowsAny<Exception>(() => AFJobTests.Samples(connection, Guid.NewGuid() + "/" + Guid.NewGuid(), Day, Day.AddHours(1)));
            Assert.Contains("not found on AF Server", missing.Message);
        }

        [Theory]
        [InlineData(false, "Limits/High")]
        [InlineData(true, "High")]
        public void ChildAttributesAreNamedAndHungByTheNestingSetting(bool nest, string name)
        {
            var config = AFJobTests.Config();
            config.NestChildAttributes = nest;
            var (connection, service) = AFJobTests.Connected(config);

            connection.Index(SyncMode.Full);

            var tank = TestData.Element("Site\\Tank1");
            var limits = tank.Attributes["Limits"];
            // Scalar ids are the attribute's data id plus "-Scalar", so High is found as tank id +
            // "/" + High's id + "-Scalar".
            var high = service.Scalars.Single(s => s.DataId == tank.ID + "/" + limits.Attributes["High"].ID + "-Scalar");
            Assert.Equal(name, high.Name);
            var parent = service.Relationships.Single(r => r.ChildDataId == high.DataId).ParentDataId;
            // Nested, High hangs on the Limits scalar, tank id + "/" + Limits id + "-Scalar"; not
            // nested, it hangs directly on the tank element.
            Assert.Equal(nest ? tank.ID + "/" + limits.ID + "-Scalar" : tank.ID.ToString(), parent);
        }

        [Fact]
        public void HiddenAttributesAreLeftOutOnlyWhenConfigured()
        {
            var config = AFJobTests.Config();
            var (connection, service) = AFJobTests.Connected(config);
            connection.Index(SyncMode.Full);
            Assert.Contains(service.Scalars, s => s.Name == "Internal");

            // The config object passed to Connected is changed after connecting, and the next full
            // index is expected to honour the new setting.
            config.IgnoreHiddenAttributes = true;
            service.Scalars.Clear();
            connection.Index(SyncMode.Full);
            Assert.DoesNotContain(service.Scalars, s => s.Name == "Internal");
        }

        [Fact]
        public void ElementReferenceLoopsAreCutWhereAnElementWouldRepeat()
        {
            // Pump1 hangs under Shared, and Shared under Pump1's Motor: each copy branch stops before an element repeats.
            var config = AFJobTests.Config();
            config.SyncElementReferences = true;
            var (connection, service) = AFJobTests.Connected(config);
            connection.Index(SyncMode.Full);

            var pump = TestData.Element("Site\\Pump1");
            var motor = pump.Elements["Motor"];
            var shared = TestData.Element("Shared");
            // Distinct collapses repeated sends of the same copy id.
            var copies = service.Assets.Select(a => a.DataId).Where(id => id.StartsWith("REF:")).Distinct().ToList();
            // Motor references Shared, giving REF:motor_shared. Shared references Pump1, whose
            // Motor copy is REF:shared_pump_motor. That branch stops there because Motor's own
            // reference, Shared, is already in the chain.
            Assert.Contains("REF:" + motor.ID + "_" + shared.ID, copies);
            Assert.Contains("REF:" + shared.ID + "_" + pump.ID + "_" + motor.ID, copies);
            Assert.All(copies, id =>
            {
                // Substring(4) drops "REF:"; the remaining ids must all differ, so no element
                // appears twice in one copy chain.
                var guids = id.Substring(4).Split('_');
                Assert.Equal(guids.Length, guids.Distinct().Count());
            });
            Assert.False(service.ArchivingSkipped);
        }

        [Fact]
        public void TooManyChangesSkipTheDatabaseUntilTheNextFullIndex()
        {
            var config = AFJobTests.Config();
            // A limit of 1 is low enough that checking in Tank1 exceeds it on the next incremental
            // run.
            config.IncrementalIndexingMaxChangedPerDatabase = 1;
            var (connection, service) = AFJobTests.Connected(config);
            connection.Index(SyncMode.Full);
            var before = service.Property("Data Version Check");
            service.Assets.Clear();

            var tank = TestData.Element("Site\\Tank1");
            tank.CheckIn();
            connection.Index(SyncMode.Incremental);

            // Nothing is sent, yet the checkpoint still moves on, so the skipped changes are not
            // retried by later incremental runs.
            Assert.Empty(service.Assets);
            Assert.NotEqual(before, service.Property("Data Version Check"));
        }
    }
}
