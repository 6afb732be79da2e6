using System;
using System.Linq;
using Telneria.Link.Connector.AF;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.SDK.Interfaces;
using Xunit;

namespace AF.Tests
{
    /// <summary>The rules the AF connector's jobs rest on: data ids, nested attribute names, element reference loops.</summary>
    public class AFRuleTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        public AFRuleTests()
        {
            TestData.System("AFSRV01");
        }

        [Fact]
        public void DataIdsOfScalarsAndElementReferencesLeadBackToTheAttribute()
        {
            var (connection, _) = AFJobTests.Connected(AFJobTests.Config());
            var pump = TestData.Element("Site\\Pump1");
            var shared = TestData.Element("Shared");
            var plain = pump.ID + "/" + pump.Attributes["Speed"].ID;
            var copy = "REF:" + shared.ID + "_" + plain;

            Assert.False(AFConnection.IsElementReferenceDataId(plain));
            Assert.True(AFConnection.IsElementReferenceDataId(copy));
            Assert.Equal(plain, AFConnection.GetOriginalDataIdFromPrefixed(copy));

            // Samples through the copy's data id are the original attribute's.
            var viaCopy = AFJobTests.Samples(connection, copy, Day, Day.AddHours(3));
            var viaPlain = AFJobTests.Samples(connection, plain, Day, Day.AddHours(3));
            Assert.Equal(viaPlain.Select(s => s.Value), viaCopy.Select(s => s.Value));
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
            var high = service.Scalars.Single(s => s.DataId == tank.ID + "/" + limits.Attributes["High"].ID + "-Scalar");
            Assert.Equal(name, high.Name);
            var parent = service.Relationships.Single(r => r.ChildDataId == high.DataId).ParentDataId;
            Assert.Equal(nest ? tank.ID + "/" + limits.ID + "-Scalar" : tank.ID.ToString(), parent);
        }

        [Fact]
        public void HiddenAttributesAreLeftOutOnlyWhenConfigured()
        {
            var config = AFJobTests.Config();
            var (connection, service) = AFJobTests.Connected(config);
            connection.Index(SyncMode.Full);
            Assert.Contains(service.Scalars, s => s.Name == "Internal");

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
            var copies = service.Assets.Select(a => a.DataId).Where(id => id.StartsWith("REF:")).Distinct().ToList();
            Assert.Contains("REF:" + motor.ID + "_" + shared.ID, copies);
            Assert.Contains("REF:" + shared.ID + "_" + pump.ID + "_" + motor.ID, copies);
            Assert.All(copies, id =>
            {
                var guids = id.Substring(4).Split('_');
                Assert.Equal(guids.Length, guids.Distinct().Count());
            });
            Assert.False(service.Skipped);
        }

        [Fact]
        public void TooManyChangesSkipTheDatabaseUntilTheNextFullIndex()
        {
            var config = AFJobTests.Config();
            config.IncrementalIndexingMaxChangedPerDatabase = 1;
            var (connection, service) = AFJobTests.Connected(config);
            connection.Index(SyncMode.Full);
            var before = service.Property("Data Version Check");
            service.Assets.Clear();

            var tank = TestData.Element("Site\\Tank1");
            tank.CheckIn();
            connection.Index(SyncMode.Incremental);

            Assert.Empty(service.Assets);
            Assert.NotEqual(before, service.Property("Data Version Check"));
        }
    }
}
