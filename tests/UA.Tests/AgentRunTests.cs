/*
 * Runs the agent's Program end to end against StandIn, a test server. It writes an OPC UA
 * connector config with four connections into the server's data folder, then starts the agent with
 * command-line arguments aimed at that server. It polls the server's status and item endpoints
 * until every connection is connected and indexed, then reads samples through the server's signal
 * API. Program.Destroy sits in the finally block, so the agent stops even when an assertion fails,
 * before the server is disposed.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Telneria.Link.Agent;
using Telneria.Link.Connector.UA;
using Xunit;
using Telneria.Tests.Shared;

namespace UA.Tests
{
    public class AgentRunTests
    {
        /// <summary>
        /// Builds one connection entry as JSON, using the same keys as the connector config file.
        /// </summary>
        private static JObject Connection(string name, string id, string url, string type) => new JObject
        {
            ["Name"] = name, ["Id"] = id, ["Enabled"] = true, ["URL"] = url, ["ServerType"] = type
        };

        /// <summary>
        /// The agent loads the connector, connects one connection per server kind, indexes their signals into the
        /// server and answers a sample read the server forwards to it.
        /// </summary>
        [Fact]
        public void TheAgentConnectsIndexesAndReadsTheUAConnections()
        {
            // This is UA.Tests.TestData; it sets the variable naming the OPC UA data file before
            // the agent starts any connection.
            TestData.Use();
            using (var server = new StandIn())
            {
                var configFolder = Path.Combine(server.DataFolder, "configuration", "link");
                Directory.CreateDirectory(configFolder);
                var inmation = Connection("UA Inmation", "00000000-0000-4000-8000-000000000003", UA.Inmation, "INMATION");
                inmation["Username"] = "operator";
                inmation["Password"] = "secret";
                // The type-definition filters go in as JSON arrays of type names.
                inmation["IncludeSignalTypeDefinitions"] = new JArray("BaseDataVariableType");
                var pcs7 = Connection("UA PCS7", "00000000-0000-4000-8000-000000000002", UA.Pcs7, "PCS7");
                pcs7["IncludeSignalTypeDefinitions"] = new JArray("VirtualTagType", "TagType");
                // ConfigType names UAConnectorConfigV1. The four connections share one file, with
                // the simulator listed first.
                File.WriteAllText(Path.Combine(configFolder, "OPC-UA Connector.json"), new JObject
                {
                    ["ConfigType"] = "UAConnectorConfigV1",
                    ["Connections"] = new JArray(
                        Connection("UA Simulator", "00000000-0000-4000-8000-000000000001", UA.Simulator, "DEFAULT"), pcs7, inmation,
                        Connection("UA DataParc", "00000000-0000-4000-8000-000000000004", UA.DataParc, "DATAPARC"))
                }.ToString());

                // As Program.Main's XmlConfigurator.Configure() does: an unconfigured log4net repository drops every event.
                ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Configured = true;
                var program = new Program();
                try
                {
                    program.Run(new[]
                    {
                        "--name=UA Agent Test",
                        "--data=" + server.DataFolder,
                        "--telneriaUrl=" + server.Url,
                        "--telneriaWebSocketUrl=" + server.Url,
                        "--connectorSearchPaths=" + typeof(UAConnector).Assembly.Location
                    }, new ClassFactory(), new Telneria.Link.SDK.ClassFactory());

                    // WaitFor polls until the check is true or 60 s pass, and the last argument
                    // describes what was awaited. The null-conditional steps return false, not
                    // throw, while no agent has reported yet.
                    server.WaitFor(() =>
                    {
                        var connections = server.Get("/_standin/status")?["agents"]?.FirstOrDefault()?["connections"];
                        return connections != null && connections.Count() == 4 && connections.All(c => (string)c["state"] == "CONNECTED");
                    }, TimeSpan.FromSeconds(60), "the four UA connections to connect");

                    JToken sine = null;
                    // The sine item is captured inside the check, so when the wait ends it holds
                    // the Sinusoid item found by the last poll.
                    server.WaitFor(() =>
                    {
                        var names = server.Get("/_standin/items").Select(i => (string)i["name"]).ToList();
                        sine = server.Get("/_standin/items").FirstOrDefault(i => (string)i["name"] == "Sinusoid");
                        // These four names give one signal for each server kind, so the wait ends
                        // only once every connection has indexed.
                        return new[] { "Sinusoid", "Reactor Temperature", "TI-100", "Temp1" }.All(names.Contains);
                    }, TimeSpan.FromSeconds(60), "the signals of every server kind to be indexed");

                    // The range is 02:30 to 20:30. The reply must hold 20 samples, the first at
                    // 02:00 before the start and the last at 21:00 after the end.
                    var samples = server.Call("GET", "/api/signals/" + (string)sine["id"] +
                                                     "/samples?start=2024-01-01T02:30:00Z&end=2024-01-01T20:30:00Z", server.Login())?["samples"];
                    Assert.NotNull(samples);
                    Assert.Equal(20, samples.Count());
                    Assert.Equal(new DateTime(2024, 1, 1, 2, 0, 0, DateTimeKind.Utc), DateTime.Parse((string)samples.First()["key"]).ToUniversalTime());
                    Assert.Equal(new DateTime(2024, 1, 1, 21, 0, 0, DateTimeKind.Utc), DateTime.Parse((string)samples.Last()["key"]).ToUniversalTime());
                }
                finally
                {
                    program.Destroy();
                }
            }
        }
    }
}
