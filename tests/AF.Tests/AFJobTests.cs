using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.AF;
using Telneria.Link.Connector.AF.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;
using Xunit;

namespace AF.Tests
{
    /// <summary>A connector that is not initialized: the config its connections save goes nowhere.</summary>
    internal class NoSaveConnector : AFConnector
    {
        public override void SaveConfig()
        {
        }
    }

    /// <summary>The AF connector's (010) job through the host, on the AF SDK stand-in loaded from data/af-tests.json.</summary>
    public class AFJobTests
    {
        public AFJobTests()
        {
            TestData.System("AFSRV01");
        }

        internal static AFServerConfigV1 Config(string system = "AFSRV01")
        {
            return new AFServerConfigV1 { Id = "conn-" + system, Name = system, AFServerID = TestData.System(system).UniqueID, Enabled = true };
        }

        internal static (AFConnection connection, FakeConnectionService service) Connected(AFServerConfigV1 config)
        {
            var connection = new AFConnection(new NoSaveConnector(), TestData.System(config.Name), config);
            var service = new FakeConnectionService { Licensed = true };
            connection.Initialize(service);
            connection.Connect();
            return (connection, service);
        }

        internal static List<Sample> Samples(AFConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end))
                .SetSampleLimit(limit).Build();
            return connection.GetSamples(new GetSamplesParameters(request, key => { })).ToList();
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: a full index sends each element as an asset (with copies where
        /// an element is referenced elsewhere), PI point attributes as signals and static ones as scalars, in their
        /// tree, and stores the checkpoint on the datasource; a sample read answers an attribute's values.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheDatabaseAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                var config = new AFConnectorConfigV3();
                config.Connections.Add(Config());
                config.Connections[0].SyncElementReferences = true;
                agent.Host(new AFConnector(), config);
                var connection = agent.Connected("AFSRV01");

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var assets = agent.Api.Sent<PutAssetInputV1>();
                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                var scalars = agent.Api.Sent<PutScalarInputV1>();
                var tree = agent.Api.Sent<AssetTreeSingleInputV1>();
                var tank = TestData.Element("Site\\Tank1");
                var level = tank.Attributes["Level"];
                // Root asset per database, one asset per element with its path, template and extended properties.
                Assert.Contains(assets, a => a.DataId == TestData.Plant.ToString() && a.Name == "Plant");
                var tankAsset = assets.Single(a => a.DataId == tank.ID.ToString());
                Assert.Equal("Feed tank", tankAsset.Description);
                Assert.Contains(tankAsset.Properties, p => p.Name == "AF Path" && (string)p.Value == "\\\\AFSRV01\\Plant\\Site\\Tank1");
                Assert.Contains(tankAsset.Properties, p => p.Name == "Template" && (string)p.Value == "Tank");
                Assert.Contains(tankAsset.Properties, p => p.Name == "Owner" && (string)p.Value == "Operations");
                Assert.Contains(tankAsset.Properties, p => p.Name == "Categories" && (string)p.Value == ";Tanks;Process");

                // A PI point attribute is a signal, a static one a scalar; child attributes carry the parent's name.
                var signal = signals.Single(s => s.Name == "Level");
                Assert.Equal((tank.ID + "/" + level.ID, "m"), (signal.DataId, signal.ValueUnitOfMeasure));
                Assert.Contains(scalars, s => s.Name == "Capacity" && s.Formula == "500" && s.DataId.EndsWith("-Scalar"));
                Assert.Contains(scalars, s => s.Name == "Limits/High" && s.Formula == "9.5");
                Assert.Contains(scalars, s => s.Name == "Model" && s.Formula == "\"P-100\"");

                // Tree: element under its parent, attributes under their element.
                Assert.Contains(tree, r => r.ParentDataId == TestData.Element("Site").ID.ToString() && r.ChildDataId == tank.ID.ToString());
                Assert.Contains(tree, r => r.ParentDataId == tank.ID.ToString() && r.ChildDataId == signal.DataId);

                // Pump1 also hangs under Shared: a copy of it (and of its Motor) with "REF:" data ids.
                var pump = TestData.Element("Site\\Pump1");
                var pumpCopy = "REF:" + TestData.Element("Shared").ID + "_" + pump.ID;
                Assert.Contains(assets, a => a.DataId == pumpCopy);
                Assert.Contains(assets, a => a.DataId == pumpCopy + "_" + pump.Elements["Motor"].ID);
                Assert.Contains(signals, s => s.DataId == pumpCopy + "/" + pump.Attributes["Speed"].ID);

                var check = (string)agent.Api.Known.Single().AdditionalProperties.Single(p => p.Name == "Data Version Check").Value;
                Assert.StartsWith(TestData.Plant + "|", check);
                Assert.EndsWith("!2", check);

                var samples = agent.Read(connection, signal.DataId, new DateTime(2024, 3, 1, 1, 0, 0, DateTimeKind.Utc), new DateTime(2024, 3, 1, 3, 0, 0, DateTimeKind.Utc));
                Assert.Equal(new object[] { 2.5, 3.5, 4.5 }, samples.Select(v => v.Value));
                Assert.Equal(new DateTime(2024, 3, 1, 1, 0, 0, DateTimeKind.Utc), samples[0].Time);
            }
        }
    }
}
