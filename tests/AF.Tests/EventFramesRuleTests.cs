/*
 * Checks the event frames connector's building blocks one at a time: discovery and the licence
 * check, ParsedDataId's split of a condition data id, and PartitionFilters. It also covers a
 * capsule read narrowed by a name partition, frames skipped for a missing partition attribute,
 * paging, and AFRelativePathParser. Connections come from the EventFramesJobTests helpers. Each
 * test starts from BatchQuery and changes only the part it examines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.AFEventFrames;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.Connector.AFEventFrames.RelativePath;
using Telneria.Link.SDK.Interfaces;
using Telneria.Tests.Shared.SdkHost;
using Xunit;

namespace AF.Tests
{
    /// <summary>The rules the event frames jobs rest on: discovery and the licence, data id parsing, partition filters,
    /// relative attribute paths.</summary>
    public class EventFramesRuleTests
    {
        private static DateTime Day => EventFramesJobTests.Day;
        private static string Db => EventFramesJobTests.Db;

        public EventFramesRuleTests()
        {
            TestData.System("AFSRV01");
        }

        [Fact]
        public void DiscoveryAddsTheSystemsAndAConnectionWithoutTheLicenceIsUnlicensed()
        {
            // From an empty config: discovery adds the known systems; the connection's Connect stops at the licence.
            var connectorService = new FakeConnectorService(null);
            var connector = new AFEventFramesConnector();
            // Initializing against a service whose config is null starts discovery; the saved
            // config is read back from the service.
            connector.Initialize(connectorService);
            try
            {
                var saved = Assert.IsType<AFEventFramesConnectorConfigV1>(connectorService.Config);
                // Discovery names the connection after the system with " Event Frames" appended
                // and leaves it disabled.
                Assert.Contains(saved.Connections, c => c.Name == "AFSRV01 Event Frames" && !c.Enabled);
                Assert.NotEmpty(connectorService.Connections);
            }
            finally
            {
                connector.Destroy();
            }

            // With the licence answer false, Connect ends in Unlicensed rather than Connected.
            var (_, service) = EventFramesJobTests.Connected(EventFramesJobTests.BatchQuery(), licensed: false);
            Assert.Equal(ConnectionState.Unlicensed, service.ConnectionState);
        }

        [Fact]
        public void DataIdsSplitIntoDatabaseConditionQualifiersAndDescendants()
        {
            // The id splits at backslashes: database, then the template with bracketed qualifiers
            // split at ";" and "=", then "Phase A" as an intermediate, and the last segment,
            // "Heat", as the descendant.
            var parsed = new ParsedDataId(Db + "\\Batch ${Product}[Product=Red;Unit=2]\\Phase A\\Heat");
            Assert.Equal(Db, parsed.AFDatabaseId);
            Assert.Equal("Batch ${Product}", parsed.RootConditionNameTemplate);
            Assert.Equal(new Dictionary<string, string> { { "Product", "Red" }, { "Unit", "2" } }, parsed.Qualifiers);
            Assert.Equal(new[] { "Phase A" }, parsed.Intermediates);
            Assert.Equal("Heat", parsed.DescendantConditionName);

            // A root condition without brackets or further segments has no qualifiers and no
            // descendant.
            var root = new ParsedDataId(Db + "\\Batches");
            Assert.Empty(root.Qualifiers);
            Assert.Null(root.DescendantConditionName);

            // A qualifier without '=' is malformed: asking for capsules of it fails.
            Assert.Throws<IndexOutOfRangeException>(() => new ParsedDataId(Db + "\\Batch ${Product}[Red]"));
            var (connection, _) = EventFramesJobTests.Connected(EventFramesJobTests.BatchQuery());
            Assert.Throws<IndexOutOfRangeException>(() => EventFramesJobTests.Capsules(connection, Db + "\\Batch ${Product}[Red]", Day, Day.AddDays(1)));
        }

        [Fact]
        public void PartitionQualifiersBecomeSearchFiltersOfTheirScope()
        {
            var query = new EventFrameQueryConfigV1
            {
                Partitions = new List<EventFramePartitionConfigV1>
                {
                    new EventFramePartitionConfigV1 { PartitionName = "U", PartitionScope = "Name", PartitionSearchFilter = "Unit ${U}*" },
                    new EventFramePartitionConfigV1 { PartitionName = "E", PartitionScope = "PrimaryReferencedElement", PartitionSearchFilter = "${E}" },
                    new EventFramePartitionConfigV1 { PartitionName = "T", PartitionScope = "Template" },
                }
            };

            // X has no partition in the query and is ignored; T's Template partition has no search
            // filter, so it yields no template filter.
            var filters = new PartitionFilters(new ParsedDataId(Db + "\\C[U=5;E=Tank1;T=Batch;X=1]"), query);

            // "${U}" in "Unit ${U}*" is replaced by the qualifier 5, giving "Unit 5*".
            Assert.Equal("Unit 5*", filters.NameFilter);
            Assert.Equal("Tank1", filters.ElementFilter);
            Assert.Null(filters.TemplateFilter);
        }

        [Fact]
        public void ANamePartitionNarrowsTheCapsuleSearch()
        {
            // Conditions per batch name: the qualifier is put into the search, so only that batch comes back.
            var query = EventFramesJobTests.BatchQuery();
            query.ConditionNameTemplate = "Batch ${Product} ${Number}";
            // PartitionExpression takes the number from a frame's name; PartitionSearchFilter puts
            // the requested Number back into the name search.
            query.Partitions.Add(new EventFramePartitionConfigV1
            {
                PartitionName = "Number", PartitionScope = "Name", PartitionExpression = "^Batch (\\d+)$", PartitionSearchFilter = "Batch ${Number}"
            });
            var (connection, _) = EventFramesJobTests.Connected(query);

            // Product=Red and Number=3 together match only the running red batch, Batch 3.
            var capsules = EventFramesJobTests.Capsules(connection, Db + "\\Batch ${Product} ${Number}[Product=Red;Number=3]", Day, Day.AddDays(1));

            var capsule = Assert.Single(capsules);
            Assert.Contains(capsule.Properties, p => p.Name == "Name" && p.Value == "Batch 3");
        }

        [Fact]
        public void AFrameWithoutItsPartitionAttributeIsSkipped()
        {
            // No batch has an attribute "Missing": the index skips each one and completes, and a capsule read finds none.
            var query = EventFramesJobTests.BatchQuery();
            // Every batch now lacks its partition attribute, so none can be given a Product value.
            query.Partitions[0].PartitionScope = "Attribute:Missing";
            var (connection, service) = EventFramesJobTests.Connected(query);

            connection.Index(SyncMode.Full);

            // The index clears ResetTrainingWindow on the query object it used, although
            // BatchQuery sets it to true.
            Assert.False(query.ResetTrainingWindow);
            Assert.DoesNotContain(service.Conditions, c => c.DataId.StartsWith(Db + "\\Batch "));
            Assert.Empty(EventFramesJobTests.Capsules(connection, Db + "\\Batch ${Product}[Product=Red]", Day, Day.AddDays(1)));
        }

        [Fact]
        public void CapsulesArePagedThroughEveryFrameUpToTheLimit()
        {
            // 250 alarms (every 10 minutes from 2024-03-02) come back over several search pages, each once.
            var query = new EventFrameQueryConfigV1
            {
                ConfigName = "Alarms", ConditionNameTemplate = "Alarms", ConditionMaxDuration = "1h", EventFrameSearch = "Template:Alarm",
                SearchMode = "Overlapped",
            };
            var (connection, _) = EventFramesJobTests.Connected(query);

            // 250 alarms ten minutes apart cover about 41.7 hours, inside this 48-hour window, and
            // the default limit of 1000 cuts none of them.
            var all = EventFramesJobTests.Capsules(connection, Db + "\\Alarms", Day.AddDays(1), Day.AddDays(3));
            Assert.Equal(250, all.Count);
            // Distinct start times show that no frame comes back twice across the search pages.
            Assert.Equal(250, all.Select(c => c.Start.Timestamp).Distinct().Count());
        }

        [Fact]
        public void RelativeAttributePathsReachTheParentFrame()
        {
            // Only the first two entries parse to paths; "Tank\|X", the path without an attribute
            // "..\", and the empty string yield none.
            var paths = AFRelativePathParser.ExtractPaths(new List<string> { "..\\|BatchID", ".\\|Limits|High", "Tank\\|X", "..\\", "" });
            Assert.Equal(2, paths.Count);
            Assert.Equal(AFPathReferenceType.Parent, paths[0].element.ReferenceType);
            Assert.Equal("BatchID", paths[0].attribute.Name);
            Assert.Equal("Limits", paths[1].attribute.Name);
            // "Limits|High" becomes the attribute Limits with High as its child.
            Assert.Equal("High", paths[1].attribute.Child.Name);
            // ExtractReferencedAttributeNames returns the innermost name of each path: BatchID,
            // and High rather than Limits.
            Assert.Equal(new[] { "BatchID", "High" }, AFRelativePathParser.ExtractReferencedAttributeNames(new List<string> { "..\\|BatchID", ".\\|Limits|High" }));
            // A path with two element steps, ".\.\", is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => AFRelativePathParser.ExtractPaths(new List<string> { ".\\.\\|A" }));

            // A phase's capsule carries its batch's BatchID through "..\|BatchID".
            var query = EventFramesJobTests.BatchQuery();
            query.AttributePropertyPaths = new List<string> { "..\\|BatchID" };
            var (connection, _) = EventFramesJobTests.Connected(query);
            // Blue has a single batch with one Heat phase; its parent frame is Batch 2, whose
            // BatchID is B-002.
            var heat = Assert.Single(EventFramesJobTests.Capsules(connection, Db + "\\Batch ${Product}[Product=Blue]\\Heat", Day, Day.AddDays(1)));
            Assert.Contains(heat.Properties, p => p.Value == "B-002");
        }
    }
}
