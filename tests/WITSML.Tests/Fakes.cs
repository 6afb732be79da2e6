using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.WITSML;
using Telneria.Link.Connector.WITSML.Clients;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using Xunit;

namespace Telneria.Link.Connector.WITSML.Tests
{
    /// <summary>
    /// Points the WITSML store stand-in at this folder's data file: SOAP on :8100, ETP on :8101, ETP with gzip on :8102.
    /// </summary>
    public static class TestStore
    {
        public const string Soap = "http://localhost:8100/witsml/store";
        public const string Etp = "ws://localhost:8101/etp";
        public const string EtpGzip = "ws://localhost:8102/etp";

        static TestStore()
        {
            var dir = Path.GetDirectoryName(new Uri(typeof(TestStore).Assembly.CodeBase).LocalPath);
            Environment.SetEnvironmentVariable("WITSML_STORE_DATA", Path.Combine(dir, "witsml-test-store.xml"));
        }

        public static void Use()
        {
        }

        public static WITSMLConnectionConfigV1 Config(string protocol, string version, string uri, bool assetTree = false) => new WITSMLConnectionConfigV1
        {
            Name = $"{protocol} {version} {uri}",
            Id = Guid.NewGuid().ToString("D").ToUpper(),
            ServerUri = uri,
            ProtocolVersion = protocol,
            WitsmlVersion = version,
            Enabled = true,
            BuildAssetTree = assetTree,
            EtpGetResourcesRequestTimeout = 10,
            EtpChannelRangeRequestTimeout = 10
        };

        /// <summary>The client the connector would build for this entry, as WITSMLConnector.maybeGetWitsmlClient does.</summary>
        public static IWitsmlClient Client(WITSMLConnectionConfigV1 config)
        {
            if (config.ProtocolVersion == "SOAP")
                return new WitsmlClient1411(new Wrapper.Wmls(new Energistics.DataAccess.WITSML141.WMLS.WMLS { Url = config.ServerUri }), config);
            var etp = new Wrapper.EtpClient(new Energistics.EtpClient(config.ServerUri, "WITSML.Tests", "1",
                Energistics.Security.Authorization.Basic("", "")), config.ServerUri);
            return config.WitsmlVersion == "WITSML200" ? (IWitsmlClient)new WitsmlClient200(etp, config) : new WitsmlClient1411Etp(etp, config);
        }

        public static GetSamplesParameters Samples(string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var request = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(new TimeInstant(start).Timestamp).SetEndTime(new TimeInstant(end).Timestamp).SetSampleLimit(limit).Build();
            return new GetSamplesParameters(request, cursor => { });
        }

        public static DateTime Utc(string iso) => DateTime.Parse(iso, null, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
    }

    /// <summary>
    /// Records every call on an interface and answers from handlers registered by method name; property setters
    /// store their value for the getter.
    /// </summary>
    public class Recorder<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> handlers = new Dictionary<string, Func<object[], object>>();
        private readonly ConcurrentDictionary<string, object> properties = new ConcurrentDictionary<string, object>();

        public Recorder() : base(typeof(T))
        {
            Api = (T)GetTransparentProxy();
        }

        public T Api { get; }

        public ConcurrentQueue<KeyValuePair<string, object[]>> Calls { get; } = new ConcurrentQueue<KeyValuePair<string, object[]>>();

        public Recorder<T> On(string method, Func<object[], object> handler)
        {
            handlers[method] = handler;
            return this;
        }

        public List<object> ArgsOf(string method) => Calls.Where(c => c.Key == method).Select(c => c.Value[0]).ToList();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Enqueue(new KeyValuePair<string, object[]>(call.MethodName, call.Args));
            try
            {
                object result = null;
                if (handlers.TryGetValue(call.MethodName, out var handler))
                    result = handler(call.Args);
                else if (call.MethodName.StartsWith("set_"))
                    properties[call.MethodName.Substring(4)] = call.Args[0];
                else if (call.MethodName.StartsWith("get_"))
                    properties.TryGetValue(call.MethodName.Substring(4), out result);
                var returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                if (result == null && returnType.IsValueType && returnType != typeof(void))
                    result = Activator.CreateInstance(returnType);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }

    /// <summary>
    /// A connection started past the licence check: its client is connected by the test, and the connection
    /// service records what Index puts. IsLicensed is never asked.
    /// </summary>
    public class ConnectedConnection : IDisposable
    {
        public ConnectedConnection(WITSMLConnectionConfigV1 config)
        {
            TestStore.Use();
            Config = config;
            Client = TestStore.Client(config);
            Client.Connect();
            Service = new Recorder<IDatasourceConnectionServiceV2>()
                .On("IsLicensed", args => throw new InvalidOperationException("the licence is not asked past the check"));
            Connection = new WITSMLConnection(new WITSMLConnector(), config, Client);
            Connection.Initialize(Service.Api);
        }

        public WITSMLConnectionConfigV1 Config { get; }
        public IWitsmlClient Client { get; }
        public Recorder<IDatasourceConnectionServiceV2> Service { get; }
        public WITSMLConnection Connection { get; }

        public List<SignalWithIdInputV1> Signals => Service.ArgsOf("PutSignal").Cast<SignalWithIdInputV1>().ToList();

        public void Dispose()
        {
            Client.Disconnect();
            Connection.Destroy();
        }
    }

    /// <summary>The connector service as WITSMLConnector.Initialize sees it: a stored config and the connections added.</summary>
    public class FakeConnectorService : IConnectorServiceV2
    {
        public ConfigObject Stored;
        public List<ConfigObject> Saved = new List<ConfigObject>();
        public List<IDatasourceConnectionV2> Added = new List<IDatasourceConnectionV2>();

        public IAgentService AgentService { get; } = new Recorder<IAgentService>().On("ResolveSecret", args => args[0]).Api;
        public log4net.ILog Log => log4net.LogManager.GetLogger(typeof(FakeConnectorService));
        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects) => Stored ?? supportedObjects[0];
        public void SaveConfig(ConfigObject configObject) => Saved.Add(configObject);
        public void AddConnection(IDatasourceConnectionV2 connection) => Added.Add(connection);
        public void SetConnectorDeveloperName(string connectorDeveloperName) { }
        public void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl) { }
        public string GetConnectorDeveloperName() => "Telneria";
        public string GetConnectorDeveloperSupportUrl() => "";
    }

    /// <summary>
    /// The agent as the SDK's connector host sees it: configuration files in a temporary data folder and REST APIs
    /// answered by recorders (GetLicense answers as the server stand-in does).
    /// </summary>
    public class FakeAgentService : IAgentService, IDisposable
    {
        public readonly Recorder<ISystemApi> SystemApi = new Recorder<ISystemApi>();
        public readonly Recorder<ITelneriaApiProvider> Api = new Recorder<ITelneriaApiProvider>();
        public readonly Recorder<IAgentsApi> Agents = new Recorder<IAgentsApi>();
        public readonly Recorder<IDatasourcesApi> Datasources = new Recorder<IDatasourcesApi>();

        public FakeAgentService()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "WitsmlTests-" + Guid.NewGuid().ToString("N"));
            ConfigFolder = Path.Combine(DataFolder, "configuration", "link");
            Directory.CreateDirectory(ConfigFolder);
            Agents.On("GetConnections", args => new ConnectionsOutputV1 { Connections = new List<ConnectionOutputV1>() });
            Api.On("CreateSystemApi", args => SystemApi.Api).On("CreateAgentsApi", args => Agents.Api)
               .On("CreateDatasourcesApi", args => Datasources.Api);
            var factory = new ClassFactory();
            var fileProvider = factory.CreateFileConfigObjectProvider();
            fileProvider.Initialize(ConfigFolder);
            var remoteProvider = factory.CreateRemoteConfigObjectProvider();
            remoteProvider.Initialize(Api.Api, DisplayName);
            ConfigService = factory.CreateConfigService();
            ConfigService.Initialize(fileProvider, remoteProvider);
        }

        public string ConfigFolder { get; }
        public bool IsTelneriaServerConnected => true;
        public IConfigService ConfigService { get; }
        public ITelneriaApiProvider ApiProvider => Api.Api;
        public ITelneriaApiProvider IndexingApiProvider => Api.Api;
        public string DisplayName => "Test Agent";
        public string AgentIdentification => "Test Agent: " + Environment.MachineName;
        public string DataFolder { get; }
        public bool RemoteAgent => false;
        public string TelneriaServerURL => "http://localhost:34216";
        public BatchSizeHelper CreateBatchSizeHelper() => new BatchSizeHelper(1000, TimeSpan.FromSeconds(10));
        public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration) => new BatchSizeHelper(initialSize, maximumDuration);
        public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument) { }
        public void SendAgentInfoToServer() { }
        public void RequestRestart() { }
        public void RequestIndex(IDatasourceConnection connection) { }
        public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode) { }
        public string ResolveSecret(string secretInputString) => secretInputString;
        public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds) { }
        public ExportTaskScheduler ExportTaskScheduler => null;

        public void Dispose()
        {
            try
            {
                Directory.Delete(DataFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
