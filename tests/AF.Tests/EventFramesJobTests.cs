/*
 * Hosts the AF event frames connector through FakeAgentService and provides helpers that
 * EventFramesRuleTests reuses. BatchQuery partitions Batch frames by their Product attribute, and
 * Config places that query on the Plant database of AFSRV01. Connected builds and connects a
 * connection with a search widget for the installed SDK version, and Capsules issues one condition
 * request. A condition data id is the database id, a backslash, the name template with partition
 * values in brackets, then any descendant names. Because of that layout, the read test can address
 * conditions without reading them back first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.condition;
using com.telneria.link.messages.connector.request;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.Connector.AFEventFrames;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;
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
    /// The AF event frames connector's (001) job through the host. The server refuses its licensed feature, so the
    /// test's own answer to the licence call grants it.
    /// </summary>
    public class EventFramesJobTests
    {
        /// <summary>
        /// Start of the test day in UTC; BatchQuery's training interval and the capsule windows are
        /// measured from it.
        /// </summary>
        internal static readonly DateTime Day = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// The "D" format gives the hyphenated GUID without braces, the form that begins each
        /// condition data id.
        /// </summary>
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

        internal static AFEventFramesServerConfigV1 Config(EventFrameQueryConfigV1 query)
        {
            // The server id comes from the AFSRV01 system the test data defines, so Connect can
            // find it.
            var config = new AFEventFramesServerConfigV1 { Id = "ef-conn", Name = "AFSRV01", AFServerID = TestData.System("AFSRV01").UniqueID, Enabled = true };
            // Plant is the one database configured, enabled and carrying the single query under
            // test.
            config.Databases.Add(new AFEventFramesDatabaseConfigV1
            {
                ID = TestData.Plant, Name = "Plant", Enabled = true,
                EventFramesQueries = new List<EventFrameQueryConfigV1> { query }
            });
            return config;
        }

        /// <summary>
        /// The licensed flag sets the fake service's licence answer; false lets a test see Connect
        /// stop at the licence check.
        /// </summary>
        internal static (AFEventFramesConnection connection, FakeConnectionService service) Connected(EventFrameQueryConfigV1 query, bool licensed = true)
        {
            var system = TestData.System("AFSRV01");
            // The search widget is built for the version reported by a fresh PISystems.
            var version = new OSIsoft.AF.PISystems().Version;
            var connection = new AFEventFramesConnection(new NoSaveEventFramesConnector(), system, Config(query), new AFEventFrameSearchWidget(system, version));
            var service = new FakeConnectionService { Licensed = licensed };
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        internal static List<Capsule> Capsules(AFEventFramesConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = ConditionRequestMessage.CreateBuilder().SetConditionId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetCapsuleLimit(limit).Build();
            // ToList runs the whole capsule enumeration before returning; the progress callback
            // passed alongside does nothing.
            return connection.GetCapsules(new GetCapsulesParameters(request, key => { })).ToList();
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: an index builds a condition per partition (the batches' product),
        /// with their phases as descendant conditions under them; a capsule read answers the frames of a condition with
        /// their properties.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesConditionsAndAnswersACapsuleRead()
        {
            using (var agent = new FakeAgentService())
            {
                // During the hosted run the licence request goes to the system API, and this
                // handler answers it with the connector's feature marked Valid.
                agent.Api.SystemApi.On("GetLicense", args => new LicenseStatusOutputV1
                {
                    AdditionalFeatures = new List<LicensedFeatureStatusOutputV1> { new LicensedFeatureStatusOutputV1(AFEventFramesConnector.LICENSED_FEATURE, LicensedFeatureStatusOutputV1.ValidityEnum.Valid) }
                });
                var config = new AFEventFramesConnectorConfigV1();
                config.Connections.Add(Config(BatchQuery()));
                agent.Host(new AFEventFramesConnector(), config);
                var connection = agent.Connected("AFSRV01");

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                // The name template is kept literally in the data id, followed by the partition
                // value in brackets.
                var red = Db + "\\Batch ${Product}[Product=Red]";
                var blue = Db + "\\Batch ${Product}[Product=Blue]";
                // A condition can be sent more than once during an index; grouping by data id and
                // keeping the last gives each one's final state.
                var conditions = agent.Api.Sent<ConditionUpdateInputV1>().GroupBy(c => c.DataId).ToDictionary(g => g.Key, g => g.Last());
                Assert.Equal(("Batch Red", "Batch Blue"), (conditions[red].Name, conditions[blue].Name));
                Assert.Contains(red + "\\Heat", conditions.Keys);
                Assert.Contains(red + "\\Cool", conditions.Keys);
                Assert.Contains(blue + "\\Heat", conditions.Keys);
                // Alarm frames fall outside the Template:Batch search, so no condition is built
                // from them.
                Assert.DoesNotContain(conditions.Keys, k => k.Contains("Alarm"));
                Assert.Contains(conditions[red].CapsuleProperties, p => p.Name == "BatchID");
                // Hierarchical conditions also send a tree link from each batch condition to its
                // phase conditions.
                Assert.Contains(agent.Api.Sent<AssetTreeSingleInputV1>(), r => r.ParentDataId == red && r.ChildDataId == red + "\\Heat");

                // Batch 1 (ended) and Batch 3 (still running) are red; Batch 2 is blue. Of the red phases, one heats.
                IList<ConditionResponseMessage.Types.CapsuleData> Read(string dataId) => agent.Ask(connection, RequestMessage.CreateBuilder()
                    .SetConditionRequest(ConditionRequestMessage.CreateBuilder().SetConditionId(dataId).SetCapsuleLimit(1000)
                        .SetStartTime(TimeInstant.DateTimeToTimestamp(Day)).SetEndTime(TimeInstant.DateTimeToTimestamp(Day.AddHours(12))))).ConditionResponse.CapsuleList;
                // The twelve-hour window from Day overlaps both red batches, including the one
                // still running.
                var capsules = Read(red);
                Assert.Equal(2, capsules.Count);
                // The first red capsule spans Day to four hours later, and its properties include
                // the propagated BatchID.
                Assert.Equal((TimeInstant.DateTimeToTimestamp(Day), TimeInstant.DateTimeToTimestamp(Day.AddHours(4))), (capsules[0].Start, capsules[0].End));
                Assert.Contains(capsules[0].PropertyList, p => p.Value == "B-001");
                Assert.Contains(capsules[1].PropertyList, p => p.Value == "B-003");
                // Of the red phases only one heats, and its capsule ends one hour after Day.
                Assert.Equal(TimeInstant.DateTimeToTimestamp(Day.AddHours(1)), Read(red + "\\Heat").Single().End);
            }
        }
    }
}
