/*
 * Tests how the agent's Program merges environment variables with command-line options, and how it
 * reacts when one of its parts fails to initialize. Each test calls Program.Run with a
 * ClassFactory subclass that swaps in recording or failing parts, so the assertions can read back
 * what Program passed to the agent, the connector loader and the HTTP connection. Program.Destroy
 * runs in a finally block, and the environment variables are cleared there too, so nothing leaks
 * into later runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Utilities;
using Telneria.Utilities;
using com.telneria.link.messages.agent;
using Xunit;
using Telneria.Tests.Shared;

namespace Telneria.Link.Agent.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, which matters here because these tests
    /// change process-wide environment variables.
    /// </summary>
    [Collection("Agent runs")]
    public class ProgramOptionsTests
    {
        /// <summary>
        /// Environment variables apply first and command-line options override them; the plug-in library folder is
        /// made under the data folder that wins.
        /// </summary>
        [Fact]
        public void CommandLineOptionsOverrideEnvironmentVariables()
        {
            // Two distinct folders let the plugins/lib assertions tell which data folder Program
            // actually used.
            string envData = StandIn.TempFolder();
            string argData = StandIn.TempFolder();
            var variables = new Dictionary<string, string>
            {
                ["SQ_COMPONENTS_NETLINK_NAME"] = "Agent From Env",
                ["SQ_FOLDERS_DATA"] = envData,
                ["SQ_COMPONENTS_NETLINK_CONNECTORSEARCHPATHS"] = "/env/a/*.dll;/env/b/*.dll",
                ["SQ_NETWORK_WEBSERVER_URL"] = "http://env-host:1111",
            };
            // Set before Run, so Program sees them while reading its configuration.
            foreach (var v in variables) Environment.SetEnvironmentVariable(v.Key, v.Value);
            var factory = new RecordingClassFactory();
            var program = new Program();
            try
            {
                // The command line overrides the data folder and server URL and adds an external
                // URL; the name and connector search paths come only from the environment.
                program.Run(new[] { "--data=" + argData, "--telneriaUrl=http://arg-host:2222", "--telneriaExternalUrl=http://arg-host:3333" },
                    factory, new Telneria.Link.SDK.ClassFactory());
            }
            finally
            {
                // Cleared even if Run throws; setting a variable to null removes it from the
                // process.
                foreach (var v in variables) Environment.SetEnvironmentVariable(v.Key, null);
                program.Destroy();
            }

            var agent = factory.Agent;
            Assert.NotNull(agent);
            Assert.Equal("Agent From Env", agent.Name);
            Assert.Equal(argData, agent.DataFolderGiven);
            Assert.Equal(new Uri("http://arg-host:3333"), agent.ExternalUrl);
            // The REST URL is the server URL given on the command line with /api appended; the
            // environment's server URL is not used.
            Assert.Equal("http://arg-host:2222/api", factory.RestUrl);
            // The semicolon-separated environment value reaches the loader split into its two
            // patterns, in their original order.
            Assert.Equal(new[] { "/env/a/*.dll", "/env/b/*.dll" }, factory.Loader.Paths);
            // The library folder is created under the command-line data folder and not under the
            // environment one.
            Assert.True(Directory.Exists(Path.Combine(argData, "plugins", "lib")));
            Assert.False(Directory.Exists(Path.Combine(envData, "plugins", "lib")));
        }

        /// <summary>
        /// A part of the agent that cannot be initialized ends the run with its error, for Main to report, instead of
        /// leaving Main waiting with no agent.
        /// </summary>
        [Fact]
        public void APartThatCannotBeInitializedEndsTheRun()
        {
            var program = new Program();
            try
            {
                // Run lets the pool's exception escape instead of catching it, and the message
                // shows it is the one FailingPool throws.
                var e = Assert.Throws<InvalidOperationException>(() => program.Run(new[] { "--data=" + StandIn.TempFolder() },
                    new FailingPoolClassFactory(), new Telneria.Link.SDK.ClassFactory()));
                Assert.Equal("no pool", e.Message);
            }
            finally
            {
                // Destroy still runs after the throw, tearing down whatever Run had already
                // started.
                program.Destroy();
            }
        }

        /// <summary>
        /// Factory whose connection pool throws from Initialize; its loader returns no connectors,
        /// so the failure comes from the pool alone.
        /// </summary>
        private class FailingPoolClassFactory : ClassFactory
        {
            public override IConnectorLoader CreateConnectorLoader()
            {
                return new RecordingLoader();
            }

            public override ITelneriaWsConnectionPool CreateTelneriaWsConnectionPool(string linkURL, ILoginAuthManager loginAuthManager, string certPath, bool isRemoteAgent, string agentIdentification, ITelneriaApiProvider apiProvider)
            {
                return new FailingPool(linkURL, loginAuthManager, apiProvider);
            }

            /// <summary>
            /// Only Initialize is overridden, and null is passed as the base constructor's last
            /// argument.
            /// </summary>
            private class FailingPool : TelneriaWsConnectionPool
            {
                public FailingPool(string linkURL, ILoginAuthManager loginAuthManager, ITelneriaApiProvider apiProvider)
                    : base(linkURL, loginAuthManager, apiProvider, null)
                {
                }

                public override void Initialize()
                {
                    throw new InvalidOperationException("no pool");
                }
            }
        }

        /// <summary>
        /// Factory that records the agent, loader and REST URL Program requests, and leaves every
        /// other part to the base factory.
        /// </summary>
        private class RecordingClassFactory : ClassFactory
        {
            public RecordingAgent Agent;
            public RecordingLoader Loader = new RecordingLoader();
            public string RestUrl;

            public override IAgent CreateAgent()
            {
                // Keeps the created agent so the test can inspect what Initialize received.
                return Agent = new RecordingAgent();
            }

            public override IConnectorLoader CreateConnectorLoader()
            {
                return Loader;
            }

            /// <summary>
            /// Records the URL but still builds the real HTTP connection through the base factory.
            /// </summary>
            public override ITelneriaHttpConnection CreateTelneriaHttpConnection(string restURL, ILoginAuthManager loginAuthManager, string certPath, ITelneriaApiProvider apiProvider, ITelneriaApiProvider indexingApiProvider)
            {
                RestUrl = restURL;
                return base.CreateTelneriaHttpConnection(restURL, loginAuthManager, certPath, apiProvider, indexingApiProvider);
            }
        }

        /// <summary>
        /// Loader that stores the search paths it receives and loads nothing.
        /// </summary>
        private class RecordingLoader : IConnectorLoader
        {
            public string[] Paths;

            public void Initialize(string[] connectorSearchPaths)
            {
                Paths = connectorSearchPaths;
            }

            public List<IConnector> LoadConnectorDLLs()
            {
                return new List<IConnector>();
            }
        }

        /// <summary>
        /// Agent that stores only the name, data folder and external URL passed to Initialize; its
        /// other members do nothing, return empty, null or false values, or echo what it stored.
        /// </summary>
        private class RecordingAgent : IAgent
        {
            public string Name;
            public string DataFolderGiven;
            public Uri ExternalUrl;

            public void Initialize(string name, ITelneriaWsConnection telneriaWsConnection, ITelneriaHttpConnection telneriaHttpConnection,
                IConnectorLoader connectorLoader, IConfigService configService, string dataFolder, bool isRemoteAgent,
                RemoteAppender remoteAppender, IRemoteConfigChangeListener remoteConfigChangeListener, Uri telneriaExternalUrl)
            {
                Name = name;
                DataFolderGiven = dataFolder;
                ExternalUrl = telneriaExternalUrl;
            }

            public List<IDatasourceConnection> Connections => new List<IDatasourceConnection>();
            public void Destroy() { }
            public bool IsTelneriaServerConnected => false;
            public IConfigService ConfigService => null;
            public ITelneriaApiProvider ApiProvider => null;
            public ITelneriaApiProvider IndexingApiProvider => null;
            public string DisplayName => Name;
            public string AgentIdentification => Name;
            public string DataFolder => DataFolderGiven;
            public bool RemoteAgent => false;
            public string TelneriaServerURL => null;
            public BatchSizeHelper CreateBatchSizeHelper() => null;
            public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration) => null;
            public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument) { }
            public void SendAgentInfoToServer() { }
            public void RequestRestart() { }
            public void RequestIndex(IDatasourceConnection connection) { }
            public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode) { }
            public string ResolveSecret(string secretInputString) => secretInputString;
            public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds) { }
            public ExportTaskScheduler ExportTaskScheduler => null;
        }
    }
}
