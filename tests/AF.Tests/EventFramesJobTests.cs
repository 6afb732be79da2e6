using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.condition;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.Connector.AFEventFrames;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;

namespace AF.Tests
{
    /// <summary>A connector that is not initialized: the config its connections save goes nowhere.</summary>
    internal class NoSaveEventFramesConnector : AFEventFramesConnector
    {
        public override void SaveConfig()
        {
        }
    }

    /// <summary>
    /// One test per job of the AF event frames connector (001). The licensed feature is refused by the server, so the
    /// index and capsule jobs start past the check: with a connection service that grants the licence.
    /// </summary>
    public class EventFramesJobTests
    {
        internal static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
        internal static string Db => TestData.Plant.ToString("D");

        public EventFramesJobTests()
        {
            TestData.System("AFSRV01");
        }

        /// <summary>Batches per product (an attribute partition), with their phases as descendant conditions.</summary>
        internal static EventFrameQueryConfigV1 BatchQuery() => new EventFrameQueryConfigV1
        {
            ConfigName = "Batches",
            ConditionNameTemplate = "Batch ${Product}",
            ConditionMaxDuration = "1day",
            EventFrameSearch = "Template:Batch",
            Partitions = new List<EventFramePartitionConfigV1>
            {
                new EventFramePartitionConfigV1 { PartitionName = "Product", PartitionScope = "Attribute:Product", PartitionExpression = "^(.+)$" }
            },
            CreateConditionsForDescendants = true,
            HierarchicalConditions = true,
            PropagatedProperties = new List<string> { "BatchID" },
            TrainingIntervalStart = Day.ToString("o"),
            TrainingIntervalEnd = Day.AddDays(1).ToString("o"),
            ResetTrainingWindow = true,
            SearchMode = "Overlapped",
        };

        internal static (AFEventFramesConnection connection, FakeConnectionService service) Connected(EventFrameQueryConfigV1 query, bool licensed = true)
        {
            var system = TestData.System("AFSRV01");
            var config = new AFEventFramesServerConfigV1 { Id = "ef-conn", Name = "AFSRV01", AFServerID = system.UniqueID, Enabled = true };
            config.Databases.Add(new AFEventFramesDatabaseConfigV1
            {
                ID = TestData.Plant, Name = "Plant", Enabled = true,
                EventFramesQueries = new List<EventFrameQueryConfigV1> { query }
            });
            var version = new OSIsoft.AF.PISystems().Version;
            var connection = new AFEventFramesConnection(new NoSaveEventFramesConnector(), system, config, new AFEventFrameSearchWidget(system, version));
            var service = new FakeConnectionService(licensed);
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        internal static List<Capsule> Capsules(AFEventFramesConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = ConditionRequestMessage.CreateBuilder().SetConditionId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetCapsuleLimit(limit).Build();
            return connection.GetCapsules(new GetCapsulesParameters(request, key => { })).ToList();
        }

        [Fact]
        public void StartsAndStaysUnlicensed()
        {
            // From an empty config: discovery adds the known systems; the connection's Connect stops at the licence.
            var connectorService = new FakeConnectorService(null);
            var connector = new AFEventFramesConnector();
            connector.Initialize(connectorService);
            try
            {
                var saved = Assert.IsType<AFEventFramesConnectorConfigV1>(connectorService.Saved);
                Assert.Contains(saved.Connections, c => c.Name == "AFSRV01 Event Frames" && !c.Enabled);
                Assert.NotEmpty(connectorService.Connections);
            }
            finally
            {
                connector.Destroy();
            }

            var (_, service) = Connected(BatchQuery(), licensed: false);
            Assert.Equal(ConnectionState.Unlicensed, service.ConnectionState);
        }

        [Fact]
        public void IndexBuildsConditionsPerPartitionWithDescendantsAndHierarchy()
        {
            var (connection, service) = Connected(BatchQuery());
            Assert.Equal(ConnectionState.Connected, service.ConnectionState);

            connection.Index(SyncMode.Full);

            var red = Db + "\\Batch ${Product}[Product=Red]";
            var blue = Db + "\\Batch ${Product}[Product=Blue]";
            var conditions = service.Conditions.GroupBy(c => c.DataId).ToDictionary(g => g.Key, g => g.Last());
            Assert.Equal("Batch Red", conditions[red].Name);
            Assert.Equal("Batch Blue", conditions[blue].Name);
            Assert.Contains(red + "\\Heat", conditions.Keys);
            Assert.Contains(red + "\\Cool", conditions.Keys);
            Assert.Contains(blue + "\\Heat", conditions.Keys);
            Assert.DoesNotContain(conditions.Keys, k => k.Contains("Alarm"));
            Assert.Contains(conditions[red].CapsuleProperties, p => p.Name == "BatchID");
            // The hierarchy: each condition under its parent.
            Assert.Contains(service.Relationships, r => r.ParentDataId == red && r.ChildDataId == red + "\\Heat");
        }

        [Fact]
        public void CapsulesForARangeWithProperties()
        {
            var (connection, _) = Connected(BatchQuery());

            var red = Capsules(connection, Db + "\\Batch ${Product}[Product=Red]", Day, Day.AddHours(12));

            // Batch 1 (ended) and Batch 3 (still running) are red; Batch 2 is blue.
            Assert.Equal(2, red.Count);
            Assert.Equal(Day, red[0].Start.ToDateTimeRoundDownTo100ns());
            Assert.Equal(Day.AddHours(4), red[0].End.ToDateTimeRoundDownTo100ns());
            Assert.Contains(red[0].Properties, p => p.Value == "B-001");
            Assert.Contains(red[1].Properties, p => p.Value == "B-003");

            // A descendant condition: the phases of the red batches.
            var heat = Capsules(connection, Db + "\\Batch ${Product}[Product=Red]\\Heat", Day, Day.AddHours(12));
            Assert.Single(heat);
            Assert.Equal(Day.AddHours(1), heat[0].End.ToDateTimeRoundDownTo100ns());
        }
    }
}
