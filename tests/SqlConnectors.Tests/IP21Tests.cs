/*
 * Runs the IP21 connector against a test data set, both hosted through FakeAgentService and wired
 * up directly with FakeConnectorService and FakeConnectionService. xUnit builds a new instance for
 * each test, so the constructor's TestData.Use call runs before every test. Connected builds a V2
 * config with one server, initializes the connector so it creates its connection, initializes that
 * connection with a connection service and connects it. It returns all three objects, so tests can
 * inspect sent signals, connection state and the field maps that indexing writes back into the
 * config. Tests then index with SyncMode.Full and read samples, mostly with the ado query method
 * and once with sqlplusx after InstallSqlPlusX.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using Telneria.Link.Connector.IP21;
using Telneria.Link.Connector.IP21.Config;
using IP21QueryMethod = Telneria.Link.Connector.IP21.Config.IP21QueryMethod;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using static SqlConnectors.Tests.Params;
using Telneria.Sdk.Model;
using Telneria.Tests.Shared.SdkHost;

namespace SqlConnectors.Tests
{
    public class IP21Tests
    {
        /// <summary>
        /// Data ID of record FIC101: five parts separated by "||", starting with the record name
        /// and the table IP_AnalogDef.
        /// </summary>
        private const string Fic101 = "FIC101||IP_AnalogDef||IP_TREND_TIME||IP_TREND_QSTATUS||IP_TREND_VALUE";

        public IP21Tests() => TestData.Use();

        /// <summary>
        /// MaxIndexingPageSize 3 makes the seven analog records span three pages (3, 3, 1). Port
        /// 10014 is the default that the connection reaches; the refused-port test passes 10015.
        /// </summary>
        private static IP21ConnectionConfigV1 Server(uint port = 10014) => new IP21ConnectionConfigV1
        {
            Name = "IP21", Id = "ip21-1", Enabled = true, HostName = "localhost", Port = port, MaxIndexingPageSize = 3
        };

        /// <summary>
        /// The order matters: the connection only exists after the connector's Initialize, and it
        /// must be initialized with its service before Connect. The config is returned as the same
        /// object, so field maps added during Index can be read from config.Connections[0].
        /// </summary>
        private static (IP21Connection, FakeConnectionService, IP21ConnectorConfigV2) Connected(IP21QueryMethod method, IP21ConnectionConfigV1 server = null)
        {
            var config = new IP21ConnectorConfigV2 { QueryMethod = method, QueryTimeoutInSeconds = 60 };
            config.Connections.Add(server ?? Server());
            var connectorService = new FakeConnectorService(config);
            new IP21Connector().Initialize(connectorService);
            var connection = (IP21Connection)connectorService.Connections.Single();
            var service = new FakeConnectionService();
            connection.Initialize(service);
            connection.Connect();
            return (connection, service, config);
        }

        /// <summary>Installs the sqlplusx stand-in where the registry says SQLplus lives.</summary>
        private static void InstallSqlPlusX()
        {
            // A fresh Guid-named folder for each call keeps File.Copy, which does not overwrite,
            // from failing on files left by an earlier run.
            var root = Path.Combine(Path.GetTempPath(), "aspenroot-" + Guid.NewGuid().ToString("N"));
            var code = Path.Combine(root, "InfoPlus.21", "db21", "code");
            Directory.CreateDirectory(code);
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var file in new[] { "sqlplusx.exe", "AspenTech.SQLplus.dll", "Newtonsoft.Json.dll" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(code, file));
            }
            // The same executable is copied a second time under the name sqlplus.exe.
            File.Copy(Path.Combine(bin, "sqlplusx.exe"), Path.Combine(code, "sqlplus.exe"));
            // Writing under HKEY_LOCAL_MACHINE needs write access to that hive. Any ASPENROOT64
            // value is removed, leaving ASPENROOT as the only root under the key; false means a
            // missing value is not an error.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AspenTech\Setup"))
            {
                key.SetValue("ASPENROOT", root);
                key.DeleteValue("ASPENROOT64", false);
            }
        }

        private static List<(DateTime, object)> Read(IP21Connection connection, string dataId, int from, int to, string uom = null)
        {
            // Reads over a five-minute expand and keeps only each sample's time and value; uom is
            // passed through for text records.
            return connection.GetSamples(Samples(dataId, T(from), T(to), uom: uom, expand: TimeSpan.FromMinutes(5))).Select(s => (Time(s), s.Value)).ToList();
        }

        [Fact]
        public void InitializeSeedsADefaultServerAndMigratesV1()
        {
            // Without a given config, Initialize saves a default V2 config with one localhost
            // server on port 10014 and creates one connection.
            var connectorService = new FakeConnectorService();
            new IP21Connector().Initialize(connectorService);
            var saved = (IP21ConnectorConfigV2)connectorService.Config;
            Assert.Equal(("AspenTech IP21 Server", "localhost", 10014u), (saved.Connections[0].Name, saved.Connections[0].HostName, saved.Connections[0].Port));
            Assert.Single(connectorService.Connections);

            var v1 = new IP21ConnectorConfigV1();
            v1.Connections.Add(Server());
            // Migration keeps the V1 connection list as the same instance and sets the ado query
            // method.
            var migrated = new IP21Connector().MigrateConfig(v1);
            Assert.Equal(IP21QueryMethod.ado, migrated.QueryMethod);
            Assert.Same(v1.Connections, migrated.Connections);
        }

        /// <summary>
        /// The connector hosted as the agent hosts it: its connection indexes the records under their field maps and
        /// answers a sample read.
        /// </summary>
        [Fact]
        public void TheHostedConnectorIndexesTheRecordsAndAnswersASampleRead()
        {
            using (var agent = new FakeAgentService())
            {
                var config = new IP21ConnectorConfigV2 { QueryMethod = IP21QueryMethod.ado, QueryTimeoutInSeconds = 60 };
                config.Connections.Add(Server());
                agent.Host(new IP21Connector(), config);
                var connection = agent.Connected();

                Assert.Equal(SyncResult.Success, FakeAgentService.Index(connection));

                var signals = agent.Api.Sent<SignalWithIdInputV1>();
                // 15 signals: seven analog records under two maps, plus one text record.
                Assert.Equal(15, signals.Count);
                var fic = signals.Single(s => s.DataId == Fic101);
                Assert.Equal(("FIC101", "Feed flow controller", "kg/h", "linear"), (fic.Name, fic.Description, fic.ValueUnitOfMeasure, fic.InterpolationMethod));

                // Through the host, the read yields only the four samples inside the requested
                // bounds, whereas the direct GetSamples read in SamplesForARangeWithBoundaryValues
                // also returns the samples at 120 and 420.
                Assert.Equal(new[] { (T(180), 13.0), (T(240), 14.0), (T(300), 15.0), (T(360), (object)16.0) }, agent.Read(connection, Fic101, T(150), T(400)));
            }
        }

        [Fact]
        public void ARefusedPortLeavesTheConnectionDisconnected()
        {
            // Nothing answers on port 10015, so the state stays Disconnected and the status
            // message names the host.
            var (_, refusedService, _) = Connected(IP21QueryMethod.ado, Server(port: 10015));
            Assert.Equal(ConnectionState.Disconnected, refusedService.ConnectionState);
            Assert.Contains("localhost", refusedService.ConnectionStatusMessage);
        }

        [Fact]
        public void IndexCreatesFieldMapsAndPagesByRecId()
        {
            var (connection, service, config) = Connected(IP21QueryMethod.ado);
            connection.Index(SyncMode.Full);

            var maps = config.Connections[0].FieldMaps.ToDictionary(m => m.Map);
            // Indexing adds three maps to the config: two analog maps and one text map.
            Assert.Equal(new[] { "IP_AnalogMap", "IP_AnalogMap.Raw", "IP_TextMap" }, maps.Keys);
            Assert.Equal(("${name}", true), (maps["IP_AnalogMap"].TagFormat, maps["IP_AnalogMap"].Enabled));
            // The Raw map appends ".Raw" to the tag name. As the next assertion shows, its data ID
            // puts "null" in the quality slot and reads IP_INPUT_VALUE instead of IP_TREND_VALUE.
            Assert.Equal(("${name}.Raw", true, "IP_AnalogDef"), (maps["IP_AnalogMap.Raw"].TagFormat, maps["IP_AnalogMap.Raw"].Enabled, maps["IP_AnalogMap.Raw"].Table));

            // Seven analog records in pages of three, each under two maps, and one text record.
            Assert.Equal(7, service.Signals.Select(s => s.DataId.Split('|')[0]).Distinct().Count(n => n != "VALVE1"));
            Assert.Contains(service.Signals, s => s.Name == "FIC101.Raw" && s.DataId == "FIC101||IP_AnalogDef||IP_TREND_TIME||null||IP_INPUT_VALUE");

            // With both analog maps disabled, the analog records are still paged through, and none is sent.
            maps["IP_AnalogMap"].Enabled = maps["IP_AnalogMap.Raw"].Enabled = false;
            service.Signals.Clear();
            // Running on a task with a 60-second wait turns a hang into a failed assertion instead
            // of a stuck test run.
            Assert.True(Task.Run(() => connection.Index(SyncMode.Full)).Wait(TimeSpan.FromSeconds(60)), "indexing never ends");
            // Only the text map remains enabled, so VALVE1 is the only record sent.
            Assert.Equal(new[] { "VALVE1" }, service.Signals.Select(s => s.DataId.Split('|')[0]).Distinct());
        }

        [Fact]
        public void InterpolationFollowsTypeAndSteppedColumn()
        {
            var (connection, service, _) = Connected(IP21QueryMethod.ado);
            connection.Index(SyncMode.Full);
            var byName = service.Signals.ToDictionary(s => s.Name);
            // Two analog records end up with different methods, following their IP_STEPPED column.
            Assert.Equal("step", byName["TI202"].InterpolationMethod);
            Assert.Equal("linear", byName["FIC101"].InterpolationMethod);
            // A text record has no IP_STEPPED column: its type makes it a stepped string.
            Assert.Equal(("string", "step"), (byName["VALVE1"].ValueUnitOfMeasure, byName["VALVE1"].InterpolationMethod));
        }

        [Fact]
        public void SamplesForARangeWithBoundaryValues()
        {
            var (connection, _, _) = Connected(IP21QueryMethod.ado);
            var samples = Read(connection, Fic101, 150, 400);
            // A 150–400 range with a five-minute expand returns one sample before the range (120)
            // and one after it (420) as boundary values, for six in all.
            Assert.Equal(new[] { 120, 180, 240, 300, 360, 420 }.Select(T), samples.Select(s => s.Item1));
            Assert.Equal(new object[] { 12.0, 13.0, 14.0, 15.0, 16.0, 17.0 }, samples.Select(s => s.Item2));
            // The text record is read with uom "string" over 0–900 and yields three values.
            Assert.Equal(new object[] { "OPEN", "OPEN", "CLOSED" }, Read(connection, "VALVE1||IP_TextDef||IP_TREND_TIME||IP_TREND_QSTATUS||IP_TREND_VALUE", 0, 900, "string").Select(s => s.Item2));
        }

        [Fact]
        public void PagesShareTheirBoundaryRowOnceAndBadQualityIsNull()
        {
            var server = Server();
            server.HistorianQualityFilter = "Bad | Questionable";
            var (connection, _, _) = Connected(IP21QueryMethod.ado, server);
            // With limit 2 the rows come back across several pages. The times match the unpaged
            // read exactly, so a row shared by two pages appears only once.
            var samples = connection.GetSamples(Samples(Fic101, T(150), T(400), limit: 2, expand: TimeSpan.FromMinutes(5))).ToList();
            Assert.Equal(new[] { 120, 180, 240, 300, 360, 420 }.Select(T), samples.Select(Time));
            // The sample at 180 has a quality matched by the filter, so its value is null.
            Assert.Null(samples[1].Value);
        }

        [Fact]
        public void UnknownTagFailsTheRequest()
        {
            var (connection, _, _) = Connected(IP21QueryMethod.ado);
            Assert.ThrowsAny<Exception>(() => Read(connection, "NOPE||IP_AnalogDef||IP_TREND_TIME||null||IP_TREND_VALUE", 0, 100));
        }

        [Fact]
        public void SqlPlusXMethodIndexesAndReadsLikeAdo()
        {
            // InstallSqlPlusX must run before Connected, so the sqlplusx method can find the
            // program when it connects.
            InstallSqlPlusX();
            var (connection, service, _) = Connected(IP21QueryMethod.sqlplusx);
            Assert.Equal(ConnectionState.Connected, service.ConnectionState);
            Assert.True(connection.Monitor());
            connection.Index(SyncMode.Full);
            // The sqlplusx method indexes the same 15 signals as ado.
            Assert.Equal(15, service.Signals.Count);
            Assert.Equal("step", service.Signals.Single(s => s.Name == "VALVE1").InterpolationMethod);

            var samples = Read(connection, Fic101, 150, 400);
            Assert.Equal(new[] { 120, 180, 240, 300, 360, 420 }.Select(T), samples.Select(s => s.Item1));
            Assert.Equal(new object[] { 12.0, 13.0, 14.0, 15.0, 16.0, 17.0 }, samples.Select(s => s.Item2));
            // With sqlplusx an unknown record fails specifically with an IOException, while the
            // ado test accepts any exception.
            Assert.Throws<IOException>(() => Read(connection, "NOPE||IP_AnalogDef||IP_TREND_TIME||null||IP_TREND_VALUE", 0, 100));
        }
    }
}
