/*
 * Exercises UAConnector's indexing and sample reads against the OPC UA test servers described by
 * ua-servers.xml. The static UA class holds one endpoint per server kind and helpers that build a
 * connection config. Initialized sets up the connector and its single connection through fake
 * services, and Connected connects it as well. Tests index the DEFAULT, PCS7, INMATION and
 * DATAPARC kinds and check names, data ids, units, interpolation and the asset tree. The last test
 * counts history reads of a failing read through CountingWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using Telneria.Link.Connector.UA;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;
using static UA.Tests.Params;
using Telneria.Tests.Shared.SdkHost;

namespace UA.Tests
{
    public static class UA
    {
        /// <summary>
        /// Each server kind listens on its own port on localhost.
        /// </summary>
        public const string Simulator = "opc.tcp://localhost:48400/simulator";
        public const string Pcs7 = "opc.tcp://localhost:48401/pcs7";
        public const string Inmation = "opc.tcp://localhost:48402/inmation";
        public const string DataParc = "opc.tcp://localhost:48403/dataparc";
        public const string Failed = "opc.tcp://localhost:48404/failed";
        public const string NoStatus = "opc.tcp://localhost:48405/nostatus";

        /// <summary>
        /// Each call makes a fresh GUID id, and tests compare DatasourceId and the root asset
        /// against it.
        /// </summary>
        public static UAConnectionConfigV1 Config(string url, UaServerType type, string name = "Plant") => new UAConnectionConfigV1
        {
            Name = name, Id = Guid.NewGuid().ToString(), URL = url, ServerType = type, Enabled = true
        };

        /// <summary>Initializes the connector with one connection as the host does, then the connection.</summary>
        public static (UAConnection, FakeConnectionService) Initialized(UAConnectionConfigV1 connectionConfig)
        {
            // Setting the data-file variable here covers every test that goes through Initialized
            // or Connected.
            TestData.Use();
            var config = new UAConnectorConfigV1();
            config.Connections.Add(connectionConfig);
            var connectorService = new FakeConnectorService(config);
            new UAConnector().Initialize(connectorService);
            // Single throws unless the connector registered exactly one connection from the
            // config.
            var connection = (UAConnection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            return (connection, service);
        }

        public static (UAConnection, FakeConnectionService) Connected(UAConnectionConfigV1 connectionConfig)
        {
            var (connection, service) = Initialized(connectionConfig);
            connection.Connect();
            return (connection, service);
        }

        /// <summary>
        /// Dividing the key timestamp by 100 gives 100 ns ticks from the Unix epoch; for example,
        /// 1,000,000,000 becomes 10,000,000 ticks, one second after 1970.
        /// </summary>
        public static DateTime Time(Sample s) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddTicks(s.Key.Timestamp / 100);
    }

    public class UAJobTests
    {
        [Fact]
        public void IndexSimulatorPutsHistorizingVariablesOfEveryLayer()
        {
            var config = UA.Config(UA.Simulator, UaServerType.DEFAULT);
            // Objects matching "alarm" are kept out of the browse, so the signals under them are
            // left out.
            config.ExcludedObjects = new List<string> { "alarm" };
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            // Six sorted names must match exactly, so no variable may be missed or duplicated.
            Assert.Equal(new[] { "Gaps", "Pressure", "Ramp", "Sinusoid", "Switch", "Text" }, service.Signals.Select(s => s.Name).OrderBy(n => n));
            var sine = service.Signals.Single(s => s.Name == "Sinusoid");
            Assert.Equal("ns=2;s=Simulation.Sinusoid", sine.DataId);
            Assert.Equal("Sine wave", sine.Description);
            Assert.Equal("Linear", sine.InterpolationMethod);
            Assert.Equal("OPC-UA", sine.DatasourceClass);
            Assert.Equal(config.Id, sine.DatasourceId);
            // A node with a numeric identifier keeps the "i=" form in its DataId.
            Assert.Equal("ns=2;i=1001", service.Signals.Single(s => s.Name == "Pressure").DataId);
            // Text and Switch get Step interpolation; Sinusoid gets Linear.
            Assert.All(service.Signals.Where(s => s.Name == "Text" || s.Name == "Switch"), s => Assert.Equal("Step", s.InterpolationMethod));
            // Only the Text signal gets "string" as its unit; every other signal has none.
            Assert.All(service.Signals, s => Assert.Equal(s.Name == "Text" ? "string" : null, s.ValueUnitOfMeasure));
        }

        [Fact]
        public void IndexPcs7TakesVirtualTagUnitsFromTheirTagsAndSkipsThoseTags()
        {
            var config = UA.Config(UA.Pcs7, UaServerType.PCS7);
            config.ExcludedObjects = new List<string> { "message", "archive" };
            config.IncludeSignalTypeDefinitions = new List<string> { "VirtualTagType", "TagType" };
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            // Only two signals are indexed. Reactor Temperature comes from a virtual tag, and
            // Feed.Flow is a tag.
            Assert.Equal(new[] { "Feed.Flow", "Reactor Temperature" }, service.Signals.Select(s => s.Name).OrderBy(n => n));
            // The virtual tag's degC unit is expected, per the test name, to be taken from its
            // tag.
            Assert.Equal("degC", service.Signals.Single(s => s.DataId == "ns=2;s=VT.Reactor.Temp").ValueUnitOfMeasure);
            Assert.Equal("m3/h", service.Signals.Single(s => s.DataId == "ns=2;s=Tag.Feed.Flow").ValueUnitOfMeasure);
        }

        [Fact]
        public void IndexInmationNamesSignalsFromEscapedPaths()
        {
            var config = UA.Config(UA.Inmation, UaServerType.INMATION);
            config.Username = "operator";
            config.Password = "secret";
            config.IncludeSignalTypeDefinitions = new List<string> { "BaseDataVariableType" };
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            var signals = service.Signals.ToDictionary(s => s.DataId);
            // Ordinal ordering keeps the sort independent of culture rules for '^' and '/'. The
            // "i=" id sorts before the "s=" ids.
            Assert.Equal(new[] { "ns=2;i=5001", "ns=2;s=^/System/Core/FI^/101", "ns=2;s=^/System/Core/TI-100" }, signals.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("TI-100", signals["ns=2;s=^/System/Core/TI-100"].Name);
            Assert.Equal("Inlet temperature", signals["ns=2;s=^/System/Core/TI-100"].Description);
            // Not historizing, still a signal: the inmation indexer does not check Historizing.
            Assert.Equal("FI/101", signals["ns=2;s=^/System/Core/FI^/101"].Name);
            Assert.Null(signals["ns=2;s=^/System/Core/FI^/101"].Description);
            Assert.Equal("string", signals["ns=2;s=^/System/Core/FI^/101"].ValueUnitOfMeasure);
            Assert.Equal("Level", signals["ns=2;i=5001"].Name);
            Assert.Equal("Step", signals["ns=2;i=5001"].InterpolationMethod);
        }

        [Fact]
        public void IndexDataParcBuildsTheAssetTreeFromTheViewsOncePerSignal()
        {
            var config = UA.Config(UA.DataParc, UaServerType.DATAPARC, "Mill");
            // A limit of two nodes per request splits the browse into batches. ToDictionary on
            // names would throw if any signal were indexed twice.
            config.MaxNodesPerServerRequest = 2;
            var (connection, service) = UA.Connected(config);

            connection.Index(SyncMode.Full);

            var units = service.Signals.ToDictionary(s => s.Name, s => s.ValueUnitOfMeasure);
            Assert.Equal(new[] { "Flow", "Pressure", "State", "Temp1", "Temp2" }, units.Keys.OrderBy(n => n));
            Assert.Equal("degC", units["Temp1"]);
            Assert.Equal("degF", units["Temp2"]);
            Assert.Equal("m3/h", units["Flow"]);
            Assert.Equal("string", units["State"]);
            // Pressure has no unit at all, not an empty one.
            Assert.Null(units["Pressure"]);

            // The single root asset takes the connection's id as its DataId.
            Assert.Equal(config.Id, service.RootAssetInputs.Single().DataId);
            Assert.Equal(new[] { "Area1", "Area2", "Empty", "Plant" }, service.AssetInputs.Select(a => a.Name).OrderBy(n => n));
            // Keying by child would throw if any node had two parents, so each asset and signal
            // hangs under exactly one parent.
            var parents = service.Relationships.ToDictionary(r => r.ChildDataId, r => r.ParentDataId);
            Assert.Equal(config.Id, parents["ns=2;s=View.Plant"]);
            Assert.Equal("ns=2;s=View.Plant", parents["ns=2;s=Area2"]);
            Assert.Equal("ns=2;s=Area1", parents["ns=2;s=Tag.T1"]);
            Assert.Equal("ns=2;s=Area2", parents["ns=2;s=Tag.F1"]);
        }

        /// <summary>
        /// A read of a node the server does not know is tried once more, then fails with the server's status.
        /// </summary>
        [Fact]
        public void SamplesOfAnUnknownNodeFailAfterOneRetry()
        {
            var (connection, _) = UA.Connected(UA.Config(UA.Simulator, UaServerType.DEFAULT));
            // The counter goes in after Connect, so only reads made during this sample request are
            // counted.
            var counting = new CountingWrapper(connection.UAClientWrapper);
            connection.UAClientWrapper = counting;

            var p = Samples("ns=2;s=Simulation.NoSuchTag", T(0), T(5));
            // ToList forces the read inside the lambda, so the exception reaches Assert.Throws.
            var e = Assert.Throws<ServiceResultException>(() => connection.GetSamples(p).ToList());

            Assert.Equal(StatusCodes.BadNodeIdUnknown, e.StatusCode.Code);
            // Two history reads means the first attempt plus one retry, after which the server's
            // status code surfaces.
            Assert.Equal(2, counting.HistoryReads);
        }
    }
}
