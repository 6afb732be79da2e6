using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.UA;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static UA.Tests.Params;
using Telneria.Tests.Shared.SdkHost;

namespace UA.Tests
{
    public class UARuleTests
    {
        /// <summary>
        /// Asset trees, batched node retrieval and root node ids are DATAPARC-only, and an Id must be a GUID: other
        /// connections are disabled and not registered. A missing Id gets a GUID, a missing per-request limit the
        /// padded largest one; an empty config gets one disabled example. The config is saved.
        /// </summary>
        [Fact]
        public void InitializeRegistersOnlyValidConnections()
        {
            TestData.Use();
            var assetTree = UA.Config(UA.Pcs7, UaServerType.PCS7, "tree");
            assetTree.CreateAssetTree = true;
            var batched = UA.Config(UA.Simulator, UaServerType.DEFAULT, "batched");
            batched.MaxNodesPerServerRequest = 10;
            var roots = UA.Config(UA.Inmation, UaServerType.INMATION, "roots");
            roots.RootNodeIds = new[] { "i=85" };
            var notGuid = UA.Config(UA.Simulator, UaServerType.DEFAULT, "not a guid");
            notGuid.Id = "plant-1";
            var noId = UA.Config(UA.Simulator, UaServerType.DEFAULT, "no id");
            noId.Id = null;
            var dataParc = UA.Config(UA.DataParc, UaServerType.DATAPARC, "dataparc");
            dataParc.CreateAssetTree = true;
            dataParc.MaxNodesPerServerRequest = 10;
            dataParc.RootNodeIds = new[] { "ns=2;s=Area1" };
            dataParc.MaxResultsPerRequest = 5000;
            var config = new UAConnectorConfigV1();
            config.Connections.AddRange(new[] { assetTree, batched, roots, notGuid, noId, dataParc });
            var connectorService = new FakeConnectorService(config);

            new UAConnector().Initialize(connectorService);

            Assert.Equal(new[] { "no id", "dataparc" }, connectorService.Connections.Select(c => c.DatasourceName));
            Assert.All(new[] { assetTree, batched, roots, notGuid }, c => Assert.False(c.Enabled));
            Assert.True(Guid.TryParse(noId.Id, out _));
            Assert.Equal(5000, noId.MaxResultsPerRequest);
            Assert.Equal(1, connectorService.Saves);

            var empty = new FakeConnectorService(new UAConnectorConfigV1());
            new UAConnector().Initialize(empty);
            var example = ((UAConnectorConfigV1)empty.Config).Connections.Single();
            Assert.False(example.Enabled);
            Assert.Equal(UaServerType.PCS7, example.ServerType);
            Assert.Empty(empty.Connections);
        }

        /// <summary>
        /// Monitor is true only while the server reports Running: from ServerStatus, or from the Server's State when
        /// there is no ServerStatus.
        /// </summary>
        [Fact]
        public void MonitorFollowsTheServerState()
        {
            var (failed, _) = UA.Connected(UA.Config(UA.Failed, UaServerType.DEFAULT));
            Assert.False(failed.Monitor());

            var (noStatus, _) = UA.Connected(UA.Config(UA.NoStatus, UaServerType.DEFAULT));
            Assert.True(noStatus.Monitor());
        }

        /// <summary>
        /// A connection that cannot open a session (no server there, or its user refused) is left Disabled with a
        /// message, and the error reaches the host.
        /// </summary>
        [Fact]
        public void ConnectFailuresDisableTheConnection()
        {
            var (absent, absentService) = UA.Initialized(UA.Config("opc.tcp://localhost:48499/none", UaServerType.DEFAULT, "Absent"));
            Assert.ThrowsAny<Exception>(() => absent.Connect());
            Assert.Equal(ConnectionState.Disabled, absentService.ConnectionState);
            Assert.Equal("Unable to connect to UA server 'Absent'.", absentService.ConnectionStatusMessage);
            Assert.False(absent.Monitor());

            var wrongPassword = UA.Config(UA.Inmation, UaServerType.INMATION);
            wrongPassword.Username = "operator";
            wrongPassword.Password = "guess";
            var (refused, refusedService) = UA.Initialized(wrongPassword);
            var e = Assert.ThrowsAny<Exception>(() => refused.Connect());
            Assert.Contains("BadIdentityTokenRejected", e.InnerException?.Message);
            Assert.Equal(ConnectionState.Disabled, refusedService.ConnectionState);
        }

        /// <summary>
        /// A PCS7 virtual tag that organizes no tag is a signal only when retired tag history is asked for.
        /// </summary>
        [Fact]
        public void Pcs7VirtualTagsWithoutTagsNeedRetiredTagHistory()
        {
            var config = UA.Config(UA.Pcs7, UaServerType.PCS7);
            config.IncludeSignalTypeDefinitions = new List<string> { "VirtualTagType", "TagType", "PCS7RetiredTagHistory" };
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            var retired = service.Signals.Single(s => s.DataId == "ns=2;s=VT.Retired");
            Assert.Null(retired.ValueUnitOfMeasure);
            // Without ExcludedObjects the archive is indexed too.
            Assert.Contains(service.Signals, s => s.DataId == "ns=2;s=Tag.Archived");
        }

        /// <summary>
        /// Configured root node ids replace the Views folder; with no asset tree, nothing but signals is put.
        /// </summary>
        [Fact]
        public void DataParcRootNodeIdsWithoutAssetTree()
        {
            var config = UA.Config(UA.DataParc, UaServerType.DATAPARC);
            config.RootNodeIds = new[] { "ns=2;s=View.Plant" };
            config.CreateAssetTree = false;
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            // Below View.Plant: its objects Area1 and Area2 are the roots, so their variables are indexed.
            Assert.Equal(new[] { "Flow", "Pressure", "State", "Temp1", "Temp2" }, service.Signals.Select(s => s.Name).OrderBy(n => n));
            Assert.Empty(service.AssetInputs);
            Assert.Empty(service.RootAssetInputs);
            Assert.Empty(service.Relationships);

            // A second run indexes the same signals again: duplicates are only suppressed within a run.
            connection.Index(SyncMode.Full);
            Assert.Equal(10, service.Signals.Count);
        }

        /// <summary>
        /// A recorded bad value becomes a sample with no value; missing bounds (no value before the start or after the
        /// end) give no sample.
        /// </summary>
        [Fact]
        public void SamplesKeepBadValuesAsGapsAndDropMissingBounds()
        {
            var (connection, _) = UA.Connected(UA.Config(UA.Simulator, UaServerType.DEFAULT));
            var p = Samples("ns=2;s=Simulation.Gaps", T(-2), T(10));

            var samples = connection.GetSamples(p).ToList();

            Assert.Equal(Enumerable.Range(0, 6).Select(h => T(h)), samples.Select(UA.Time));
            Assert.Equal(new object[] { 10.0, 11.0, 12.0, null, 14.0, 15.0 }, samples.Select(s => s.Value));

            // Paged three values at a time (the limit and two more), each page from the last value of the one before.
            var paged = connection.GetSamples(Samples("ns=2;s=Simulation.Gaps", T(-2), T(10), limit: 1));
            Assert.Equal(samples.Select(UA.Time), paged.Select(UA.Time));
        }
    }
}
