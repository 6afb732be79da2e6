using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using log4net;
using log4net.Config;
using Mono.Options;
using Telneria.Link.SDK.Utilities;
using Telneria.Utilities;
using System.Diagnostics;
using System.Net;

namespace Telneria.Link.Agent
{
    public class Program
    {
        Interfaces.IAgent agent;
        Interfaces.ITelneriaWsConnection telneriaWsConnection;
        Interfaces.ITelneriaHttpConnection telneriaHttpConnection;
        AgentKeyReader agentKeyReader;
        RemoteAppender remoteAppender;
        const int    REMOTE_APPENDER_QUEUE_SIZE = 100000; // This is completely arbitrary, but approximately 8 MB in memory
        
        public static Thread MainThread = null;
        public static ClassFactory AgentClassFactory = new ClassFactory();
        public static Telneria.Link.SDK.ClassFactory SDKClassFactory = new Telneria.Link.SDK.ClassFactory();
        static volatile bool restartRequested = false;

        [STAThread]
        public static int Main(string[] args)
        {
            ExitCode exitCode = ExitCode.SUCCESSFUL;

            if (null == Thread.CurrentThread.Name || !Thread.CurrentThread.Name.Contains("Test"))
            {
                // Unit tests may run in the same thread
                Thread.CurrentThread.Name = "Main";
            }

            MainThread = Thread.CurrentThread;
            XmlConfigurator.Configure();

            Program p = AgentClassFactory.CreateProgram();
            p.InitializeRemoteAppender();
            try
            {
                p.Run(args, AgentClassFactory, SDKClassFactory);

                // Ctrl-C
                Console.CancelKeyPress += delegate
                {
                    Program.MainThread.Interrupt();
                };

                // Slightly busy loop but required as MainThread.Join() throws an interrupt exception.
                while (true)
                {
                    Thread.Sleep(100);
                    if (restartRequested)
                    {
                        log.Fatal("Agent shutting down for restart (hard exit)");
                        Environment.Exit((int) ExitCode.HARD_EXIT);
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                log.Info("Agent shutdown request received.");
                p.Destroy();
            }
            catch (Exception e)
            {
                log.Error("Unhandled exception occurred:", e);
                exitCode = ExitCode.UNHANDLED_EXCEPTION;
            }
            
            // normally, the program would return zero, signaling to the shell everything was okay. Returning non-zero will signal that an error was encountered during execution
            return (int)exitCode;
        }

        private void InitializeRemoteAppender()
        {
            if (null == remoteAppender)
            {
                remoteAppender = new RemoteAppender(REMOTE_APPENDER_QUEUE_SIZE);
                remoteAppender.AddToLogger();
            }
        }

        public virtual void Run(string[] args, ClassFactory agentClassFactory, Telneria.Link.SDK.ClassFactory sdkClassFactory)
        {
            InitializeRemoteAppender();

            log.Info(".NET Agent starting up");

            foreach (String a in args)
            {
                log.InfoFormat("Received command line option: {0}", a);
            }
            Configuration config = GetDefaultConfiguration();

            // Lambdas
            var setName = new Action<string>((s) => config.Name = s);
            var setDataFolder = new Action<string>((s) => config.DataFolder = s);
            var setTelneriaUrl = new Action<string>((s) => config.TelneriaUrl = new Uri(s));
            var setTelneriaWebSocketUrl = new Action<string>((s) => config.TelneriaWebSocketUrl = new Uri(s));
            var setTelneriaExternalUrl = new Action<string>((s) => config.TelneriaExternalUrl = new Uri(s));
            var setIsRemoteAgent = new Action<string>((s) => config.IsRemoteAgent = Boolean.Parse(s));
            var setConnectorSearchPaths = new Action<string>((s) => config.ConnectorSearchPaths = s);
            var setDisableConsoleLogging = new Action<string>((s) => config.DisableConsoleLogging = Boolean.Parse(s));

            // Agent executables are typically run as a .NET Framework rather than .NET Core executable.
            // And Telneria.Link.Agent has a hard-coded dependency on the .NET framework - see the TLS stuff in TelneriaApiProvider.
            // Therefore, we use the variables as defined in Environment.cs that we use for Node.
            // i.e., "SQ_FOLDERS_DATA", "SQ_NETWORK_WEBSERVER_URL"
            // Additional variables are used for specifics about Link, they are prefixed by "SQ_COMPONENTS_NETLINK". (NETLINK rather than LINK is used for backwards compatibility with e.g. yaml files).
            // e.g., "SQ_COMPONENTS_NETLINK_NAME", "SQ_COMPONENTS_NETLINK_CONNECTORSEARCHPATHS"
            // We apply environment overrides first, and after them command-line args, which is consistent w/ SPS (see sps_app.js)
            // Although technically we only need to apply the environment overrides for the items that will be overridden by the command line args, we also apply them for the other variables for consistency and potential future use.
            applyEnvironmentOverride("SQ_COMPONENTS_NETLINK_NAME", setName);
            applyEnvironmentOverride("SQ_FOLDERS_DATA", setDataFolder);
            applyEnvironmentOverride("SQ_NETWORK_AGENTS_SEEQAPI_URL", setTelneriaUrl);
            applyEnvironmentOverride("SQ_NETWORK_AGENTS_WEBSOCKET_URL", setTelneriaWebSocketUrl);
            applyEnvironmentOverride("SQ_NETWORK_WEBSERVER_URL", setTelneriaExternalUrl);
            applyEnvironmentOverride("SQ_NETWORK_AGENTS_REMOTE", setIsRemoteAgent);
            applyEnvironmentOverride("SQ_COMPONENTS_NETLINK_CONNECTORSEARCHPATHS", setConnectorSearchPaths);
            applyEnvironmentOverride("SQ_COMPONENTS_NETLINK_DISABLECONSOLELOGGING", setDisableConsoleLogging);
                        
            OptionSet opt = new OptionSet {
                { "name=", "The name of the agent as it will be displayed in Telneria Workbench.",
                  setName },
                { "data=", "The path of the data folder for configuration and logs.",
                  setDataFolder },
                { "telneriaUrl=", "Location of Telneria server (w/private hostname, if applicable).",
                  setTelneriaUrl },
                { "telneriaWebSocketUrl=", "Location of Telneria server (w/private hostname, if applicable).",
                  setTelneriaWebSocketUrl },
                { "telneriaExternalUrl=", "Location of Telneria server (w/public hostname).",
                  setTelneriaExternalUrl },
                { "remote=", "Compress messages to Telneria server.",
                  setIsRemoteAgent },
                { "connectorSearchPaths=", "Semi-colon delimited paths to search for connectors on.",
                  setConnectorSearchPaths },
                { "disableConsoleLogging=", "Disable console logging. This should typically be disabled in production.",
                    setDisableConsoleLogging }
            };

            // Process command line arguments
            opt.Parse(args);

            // Load all DLLs that will be loaded via the "OutputDir" feature of Visual Studio.
            // Will put config.DataFolder in /tmp w/Docker or /opt/telneria/telneria-{timestamp} w/native install. Don't call
            // loadPluginLibraries until after parsing for override in env. variable and command-line args!
            loadPluginLibraries(config.DataFolder);

            Run(agentClassFactory, sdkClassFactory, config);
        }

        /// <summary>
        /// Modifies a string configuration property based on an environment variable override if such an env. variable
        /// is set.
        /// </summary>
        private static void applyEnvironmentOverride(string key, Action<string> action)
        {
            // If env. variable doesn't exist/isn't set, this will return null.
            string envVariable = Environment.GetEnvironmentVariable(key);
            if (null != envVariable)
            {
                action.Invoke(envVariable);
            }
        }
        
        /// <summary>
        /// Preload DLLs in the "lib" folder that may otherwise be loaded via the OutputDir property.
        /// It wasn't possible to figure out a way to tell Visual Studio to retain nested folder structure,
        /// so these have to be manually listed for Dockerfile.
        /// </summary>
        private void loadPluginLibraries(string dataFolder)
        {
            // As the Data Directory may change, we must load connectors (and their dependencies) from the lib directory of the Data Directory
            string libPath = Path.Combine(Path.Combine(dataFolder, "plugins"), "lib");
            if (!Directory.Exists(libPath))
            {
                // Create the lib folder if it doesn't exist
                try
                {
                    Directory.CreateDirectory(libPath);
                }
                catch
                {
                    log.ErrorFormat("Could not create directory at {0}", libPath);
                }
            }
            else
            {
                string[] dllFiles = Directory.GetFiles(libPath, "*.dll");
                log.InfoFormat("Loading {0} assemblies from {1}", dllFiles.GetLength(0), libPath);
                foreach (string file in dllFiles)
                {
                    try
                    {
                        Assembly.LoadFrom(file);
                        log.InfoFormat("Loaded assembly: {0}", file);
                    } catch
                    {
                        log.ErrorFormat("Failed loading assembly: {0}", file);
                    }
                }
            }
        }

        // Separated from Run to make testing easier
        public static Configuration GetDefaultConfiguration()
        {
            if (File.Exists(Path.Combine(Directory.GetCurrentDirectory(), "..\\..\\..\\..\\..\\..\\net-link\\sq.bat")))
            {
                // Set data directory to separate dir to sandbox. Don't set folders to Telneria.Node.dir/node-data because Telneria.Node
                // can be deleted with updates.
                string dataPath = Path.GetFullPath("..\\..\\..\\..\\..\\..\\sq-run-data-dir");
                if (!Directory.Exists(dataPath))
                {
                    Directory.CreateDirectory(dataPath);
                }
                Directory.SetCurrentDirectory(dataPath);
            }

            string dataFolder = Directory.GetCurrentDirectory();

            Configuration config = new Configuration();
            config.Name = ".NET Agent";
            config.DataFolder = dataFolder;
            config.TelneriaUrl = new Uri("http://localhost:34216");
            config.TelneriaWebSocketUrl = new Uri("http://localhost:34216");
            config.TelneriaExternalUrl = new Uri("http://localhost:34216");
            // For running the agent locally, look for connectors in location where they're copied when building connector projects
            string connectorSearchPath1 = "..\\..\\..\\..\\..\\connectors\\*\\*\\bin\\$CONFIGURATION\\Telneria.Link.Connector.*.dll";
            string arch = Environment.Is64BitProcess ? "x64" : "x86";
            string connectorSearchPath2 = $"..\\..\\..\\..\\..\\connectors\\*\\*\\bin\\{arch}\\$CONFIGURATION\\Telneria.Link.Connector.*.dll";
            // For running the agent in Docker or on a server
            string connectorSearchPath3 = Path.Combine(dataFolder, "plugins", "connectors") + "/*/*Telneria.Link.Connector*.dll"; // Must be forward slash for Linux & Linux containers!
            config.ConnectorSearchPaths = connectorSearchPath1 + ";" + connectorSearchPath2 + ";" + connectorSearchPath3;
            config.SkipConfigurationFiles = false;
            return config;
        }

        public void Run(ClassFactory agentClassFactory, Telneria.Link.SDK.ClassFactory sdkClassFactory, Configuration config)
        {
            InitializeRemoteAppender();
            
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            log.InfoFormat("Build Version: {0}", fileVersionInfo.FileDescription);

            if (config.DisableConsoleLogging)
            {
                log.Info("Console logging is disabled. See net-link.log for the status of the .NET Agent.");
                var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository();
                var root = hierarchy.Root;
                var appender = root.GetAppender("ConsoleAppender");
                appender.Close();
                root.RemoveAppender(appender);
            }

            // Enable TLS 1.2 by default
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string configPath = Path.Combine(Path.Combine(config.DataFolder, "configuration"), "link");
            string keyPath = Path.Combine(Path.Combine(config.DataFolder, "keys"), "agent.key");
            string proxy = null; // For future proxy testing needs

            string webSocketUrl = "ws" + config.TelneriaWebSocketUrl.ToString().Substring("http".Length) + "agent-link";
            string apiUrl = string.Format("{0}api", config.TelneriaUrl);
            
            Interfaces.IConnectorLoader connLoader = agentClassFactory.CreateConnectorLoader();
            connLoader.Initialize(massageConnectorSearchPaths(config.ConnectorSearchPaths));

            log.Info("-- Agent configuration --------------------------");
            log.InfoFormat("Name (--name):                                       {0}", config.Name);
            log.InfoFormat("Data folder (--data):                                {0}", config.DataFolder);
            log.InfoFormat("Telneria server REST API URL (--telneriaUrl):                {0}", config.TelneriaUrl);
            log.InfoFormat("Telneria server WebSocket URL (--telneriaWebSocketUrl):      {0}", config.TelneriaWebSocketUrl);
            log.InfoFormat("Telneria server external URL (--telneriaExternalUrl):        {0}", config.TelneriaExternalUrl);
            log.InfoFormat("Is remote agent (--remote):                          {0}", config.IsRemoteAgent);
            log.InfoFormat("Connector search paths: (--connectorSearchPaths):    {0}", config.ConnectorSearchPaths);
            log.InfoFormat("Configuration path:                                  {0}", configPath);
            
            agentKeyReader = new AgentKeyReader(keyPath);
            try
            {
                agentKeyReader.Initialize();
            } catch (System.Exception e)
            {
                log.Error("Could not initialize AgentKeyReader object", e);
                throw;
            }

            TelneriaApiProvider telneriaApiProvider = new TelneriaApiProvider(apiUrl);
            TelneriaApiProvider telneriaApiProviderHttpConnection = TelneriaApiProvider.WithApiClientOf(telneriaApiProvider);

            var loginAuthManager = new LoginAuthManager(agentKeyReader, telneriaApiProvider);
            var agentHelper = new AgentHelper(config.Name);
            telneriaWsConnection = agentClassFactory.CreateTelneriaWsConnectionPool(webSocketUrl, loginAuthManager, proxy, config.IsRemoteAgent, agentHelper.AgentIdentification, telneriaApiProvider);
            try
            {
                telneriaWsConnection.Initialize();
            }
            catch (System.Exception e)
            {
                log.Error("Could not initialize TelneriaWsConnection object", e);
                throw;
            }
            
            // Allow for arbitrary number of connections
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            // Increase idle timeout to 24 hours, just for good measure
            ServicePointManager.MaxServicePointIdleTime = (int) TimeSpan.FromHours(24).TotalMilliseconds;
            // Enable TCP Keepalives to prevent idle connections from being closed
            ServicePointManager.SetTcpKeepAlive(true, 60000, 1000);
            
            telneriaHttpConnection = agentClassFactory.CreateTelneriaHttpConnection(apiUrl, loginAuthManager, proxy, telneriaApiProvider, telneriaApiProviderHttpConnection);
            try
            {
                telneriaHttpConnection.Initialize();
            }
            catch (System.Exception e)
            {
                log.Error("Could not initialize TelneriaHttpConnection object", e);
                throw;
            }

            // Creates ConfigService, which has primary connector and agent contact point
            Telneria.Link.SDK.Interfaces.IFileConfigObjectProvider fileConfigObjectProvider;
            if (config.SkipConfigurationFiles)
            {
                fileConfigObjectProvider = sdkClassFactory.CreateNoOpFileConfigObjectProvider();
            }
            else
            {
                fileConfigObjectProvider = sdkClassFactory.CreateFileConfigObjectProvider();
            }

            fileConfigObjectProvider.Initialize(configPath);
            Telneria.Link.SDK.Interfaces.IRemoteConfigObjectProvider remoteConfigObjectProvider = sdkClassFactory.CreateRemoteConfigObjectProvider();
            remoteConfigObjectProvider.Initialize(telneriaApiProvider, config.Name);
            Telneria.Link.SDK.Interfaces.IConfigService configService = sdkClassFactory.CreateConfigService();
            configService.Initialize(fileConfigObjectProvider, remoteConfigObjectProvider);

            // Creates primary agent contact point
            agent = agentClassFactory.CreateAgent();
            agent.Initialize(config.Name, telneriaWsConnection, telneriaHttpConnection, connLoader, configService, config.DataFolder, config.IsRemoteAgent, remoteAppender, 
                remoteConfigObjectProvider, config.TelneriaExternalUrl);
        }

        public void Destroy()
        {
            if (null != agent)
            {
                agent.Destroy();
                agent = null;
            }

            if (null != agentKeyReader)
            {
                agentKeyReader.Destroy();
                agentKeyReader = null;
            }

            if (null != telneriaWsConnection)
            {
                telneriaWsConnection.Destroy();
                telneriaWsConnection = null;
            }

            if (null != telneriaHttpConnection)
            {
                telneriaHttpConnection.Destroy();
                telneriaHttpConnection = null;
            }
        }

        /// <summary>
        /// Invoke with TRUE if the current agent needs to be shutdown and an updated
        /// agent restarted. 
        /// </summary>
        /// <param name="restart"></param>
        public static void SetRestartRequested(bool restart)
        {
            restartRequested = restart;
        }

        /// <summary>
        /// Check to see if the agent needs to be restarted
        /// </summary>
        /// <returns></returns>
        public static bool IsRestartRequested()
        {
            return restartRequested;
        }

        /// <summary>
        /// Convert the CONFIGURATION wildcard text to the actual configuration
        /// </summary>
        /// <returns></returns>
        private string[] massageConnectorSearchPaths(string connectorSearchPaths)
        {
#if DEBUG
            string configuration = "Debug";
#else
            string configuration = "Release";
#endif
            return connectorSearchPaths.Replace("$CONFIGURATION", configuration).Split(';');
        }

        public class Configuration
        {
            public string DataFolder { get; set; }
            public string Name { get; set; }
            public Uri TelneriaUrl { get; set; }
            public Uri TelneriaWebSocketUrl { get; set; }
            public Uri TelneriaExternalUrl { get; set; }
            public bool IsRemoteAgent { get; set; }
            public string ConnectorSearchPaths { get; set; }
            public bool DisableConsoleLogging { get; set; }
            public bool SkipConfigurationFiles { get; set; }
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private enum ExitCode
        {
            SUCCESSFUL = 0,
            UNHANDLED_EXCEPTION = 1,
            HARD_EXIT = 2
        }
    }
}
