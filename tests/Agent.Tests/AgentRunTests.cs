using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using Telneria.Tests.Shared;

namespace Telneria.Link.Agent.Tests
{
    [Collection("Agent runs")]
    public class AgentRunTests : IDisposable
    {
        private readonly StandIn server = new StandIn();

        public void Dispose()
        {
            server.Dispose();
        }

        private static string TestConnectorsPath =>
            Path.Combine(Path.GetDirectoryName(typeof(TestAlphaConnector).Assembly.Location), "Agent.Test*.dll");

        private string ConfigFolder => Path.Combine(server.DataFolder, "configuration", "link");

        /// <summary>
        /// Runs the agent as the program runs it, on the stand-in, with the beta connector disabled in its configuration.
        /// </summary>
        private void run(Program program)
        {
            Directory.CreateDirectory(ConfigFolder);
            File.WriteAllText(Path.Combine(ConfigFolder, "Agent.json"), new JObject
            {
                ["ConfigType"] = "AgentConfigV1",
                ["Connectors"] = new JArray(new JObject { ["Name"] = TestBetaConnector.ConnectorName, ["Enabled"] = false })
            }.ToString());

            // As Program.Main's XmlConfigurator.Configure() does: an unconfigured log4net repository drops every event.
            ((log4net.Repository.Hierarchy.Hierarchy) log4net.LogManager.GetRepository()).Configured = true;
            program.Run(new[]
            {
                "--name=Agent Run Test",
                "--data=" + server.DataFolder,
                "--telneriaUrl=" + server.Url,
                "--telneriaWebSocketUrl=" + server.Url,
                "--connectorSearchPaths=" + TestConnectorsPath
            }, new ClassFactory(), new Telneria.Link.SDK.ClassFactory());
        }

        /// <summary>
        /// The loader keeps the first connector of each name found on the search paths.
        /// </summary>
        [Fact]
        public void ConnectorsAreLoadedOncePerName()
        {
            var loader = new ConnectorLoader();
            loader.Initialize(new[] { TestConnectorsPath });

            var names = loader.LoadConnectorDLLs().Select(c => c.Name).ToList();

            Assert.Equal(1, names.Count(n => n == TestAlphaConnector.ConnectorName));
            Assert.Equal(1, names.Count(n => n == TestBetaConnector.ConnectorName));
        }

        /// <summary>
        /// The agent, started as the program starts it, logs in, opens the server's pool of websockets, initializes the
        /// enabled connectors (saving the new connector names in its configuration), reports its connections and streams
        /// its log; an index request from the server indexes the connection's signal into the server, a sample read
        /// through the server returns the connection's values, and a rejected token makes the agent log in again.
        /// </summary>
        [Fact]
        public void AgentServesTheServer()
        {
            var program = new Program();
            try
            {
                run(program);

                JToken agent = null;
                server.WaitFor(() =>
                {
                    agent = server.Get("/_standin/status")?["agents"]?.FirstOrDefault();
                    return agent != null && (int) agent["openWebsockets"] == 2 &&
                           agent["connections"].Any(c => (string) c["datasourceName"] == "Agent Test Tanks" && (string) c["state"] == "CONNECTED");
                }, TimeSpan.FromSeconds(60), "the agent to open its pool and report its connection");
                Assert.Equal("Agent Run Test: " + Environment.MachineName, (string) agent["agent"]);
                server.WaitFor(() => (int) server.Get("/_standin/status")["logEventsReceived"] > 0, TimeSpan.FromSeconds(30), "streamed log events");

                var agentConfig = JObject.Parse(File.ReadAllText(Path.Combine(ConfigFolder, "Agent.json")));
                Assert.True((bool) agentConfig["Connectors"].Single(c => (string) c["Name"] == TestAlphaConnector.ConnectorName)["Enabled"]);
                Assert.False((bool) agentConfig["Connectors"].Single(c => (string) c["Name"] == TestBetaConnector.ConnectorName)["Enabled"]);

                var answer = server.Post("/_standin/index?connection=Agent%20Test%20Tanks&mode=FULL");
                Assert.Equal("Connection queued for indexing.", (string) answer?["message"]);
                JToken signal = null;
                server.WaitFor(() =>
                {
                    signal = server.Get("/_standin/items").FirstOrDefault(i => (string) i["name"] == "Tank Level");
                    return signal != null;
                }, TimeSpan.FromSeconds(60), "the signal to be indexed");

                string token = server.Login();
                var samples = server.Call("GET", "/api/signals/" + (string) signal["id"] +
                                                 "/samples?start=2024-01-01T00:00:00Z&end=2024-01-01T00:10:00Z", token)?["samples"];
                Assert.NotNull(samples);
                Assert.Equal(6.0, (double) samples.Single(s => DateTime.Parse((string) s["key"]).ToUniversalTime() ==
                                                               TestSignalConnection.FirstSample.AddMinutes(4))["value"]);

                int logins = (int) server.Get("/_standin/status")["logins"];
                server.Post("/_standin/expire-tokens");
                server.WaitFor(() => (int) server.Get("/_standin/status")["logins"] > logins, TimeSpan.FromSeconds(60),
                    "the agent to log in again after its token was rejected");
            }
            finally
            {
                program.Destroy();
            }
        }

        /// <summary>
        /// The agent reports each connection by its wire state: the wire's four by name, Initializing as CONNECTING, and
        /// any other state, such as that of a connection refused its licence, as DISCONNECTED.
        /// </summary>
        [Fact]
        public void ConnectionStatesAreReportedByTheirWireStates()
        {
            var program = new Program();
            try
            {
                run(program);

                server.WaitFor(() =>
                {
                    var connections = server.Get("/_standin/status")?["agents"]?.FirstOrDefault()?["connections"];
                    var states = connections == null ? null : string.Join(", ", connections.Select(c => c["datasourceName"] + " " + c["state"]).OrderBy(c => c));
                    return states == "Agent Test Initializing CONNECTING, Agent Test Tanks CONNECTED, Agent Test Unlicensed DISCONNECTED";
                }, TimeSpan.FromSeconds(60), "the wire states of the connections");
            }
            finally
            {
                program.Destroy();
            }
        }
    }
}
