// Fakes of the agent and the REST APIs as the SDK's connector host sees them; shared by the LinkSdk, ExtcalcVBA and
// ValveLink tests (each compiles this file as a linked item).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using com.telneria.link.messages.agent;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using Xunit;

namespace Telneria.Tests.Shared.SdkHost
{
    /// <summary>
    /// An in-process stand-in for one of the REST API interfaces: each call is recorded, and is
    /// answered by the handler registered under the method's name (null when there is none).
    /// </summary>
    public class ApiFake<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> handlers = new Dictionary<string, Func<object[], object>>();

        public ApiFake() : base(typeof(T))
        {
            Api = (T)GetTransparentProxy();
        }

        public T Api { get; }

        public ConcurrentQueue<KeyValuePair<string, object[]>> Calls { get; } = new ConcurrentQueue<KeyValuePair<string, object[]>>();

        public ApiFake<T> On(string method, Func<object[], object> handler)
        {
            handlers[method] = handler;
            return this;
        }

        public List<object[]> CallsTo(string method)
        {
            return Calls.Where(c => c.Key == method).Select(c => c.Value).ToList();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Enqueue(new KeyValuePair<string, object[]>(call.MethodName, call.Args));
            try
            {
                var result = handlers.TryGetValue(call.MethodName, out var handler) ? handler(call.Args) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }

    /// <summary>
    /// Hands out the fakes of the REST APIs the SDK calls.
    /// </summary>
    public class FakeApiProvider : ITelneriaApiProvider
    {
        public readonly ApiFake<IApiClient> Client = new ApiFake<IApiClient>();
        public readonly ApiFake<ISignalsApi> Signals = new ApiFake<ISignalsApi>();
        public readonly ApiFake<IConditionsApi> Conditions = new ApiFake<IConditionsApi>();
        public readonly ApiFake<IDatasourcesApi> Datasources = new ApiFake<IDatasourcesApi>();
        public readonly ApiFake<IItemsApi> Items = new ApiFake<IItemsApi>();
        public readonly ApiFake<IAssetsApi> Assets = new ApiFake<IAssetsApi>();
        public readonly ApiFake<ITreesApi> Trees = new ApiFake<ITreesApi>();
        public readonly ApiFake<ISystemApi> SystemApi = new ApiFake<ISystemApi>();
        public readonly ApiFake<IAgentsApi> Agents = new ApiFake<IAgentsApi>();
        public readonly ApiFake<IAuthApi> Auth = new ApiFake<IAuthApi>();
        public readonly ApiFake<IJobsApi> Jobs = new ApiFake<IJobsApi>();
        public readonly ApiFake<IRequestsApi> Requests = new ApiFake<IRequestsApi>();
        public readonly ApiFake<IScalarsApi> Scalars = new ApiFake<IScalarsApi>();
        public readonly ApiFake<IUserGroupsApi> UserGroups = new ApiFake<IUserGroupsApi>();
        public readonly ApiFake<IUsersApi> Users = new ApiFake<IUsersApi>();
        public readonly ApiFake<IFormulasApi> Formulas = new ApiFake<IFormulasApi>();

        public FakeApiProvider()
        {
            Agents.On("GetConnections", args => new ConnectionsOutputV1 { Connections = new List<ConnectionOutputV1>() });
        }

        public IApiClient ApiClient => Client.Api;
        public void SetReadTimeout(TimeSpan readTimeout) { }
        public void SetRetryTimeout(TimeSpan retryTimeout) { }
        public ISignalsApi CreateSignalsApi() => Signals.Api;
        public IConditionsApi CreateConditionsApi() => Conditions.Api;
        public IDatasourcesApi CreateDatasourcesApi() => Datasources.Api;
        public IItemsApi CreateItemsApi() => Items.Api;
        public IAssetsApi CreateAssetsApi() => Assets.Api;
        public ITreesApi CreateTreesApi() => Trees.Api;
        public ISystemApi CreateSystemApi() => SystemApi.Api;
        public IAgentsApi CreateAgentsApi() => Agents.Api;
        public IAuthApi CreateAuthApi() => Auth.Api;
        public IJobsApi CreateJobsApi() => Jobs.Api;
        public IRequestsApi CreateRequestsApi() => Requests.Api;
        public IScalarsApi CreateScalarsApi() => Scalars.Api;
        public IUserGroupsApi CreateUserGroupsApi() => UserGroups.Api;
        public IUsersApi CreateUsersApi() => Users.Api;
        public IFormulasApi CreateFormulasApi() => Formulas.Api;
        public void Logout() { }
    }

    /// <summary>
    /// The agent as a connector host sees it: configuration through the SDK's config service on
    /// a temporary data folder, the fake REST APIs, and the documents sent to the server.
    /// </summary>
    public class FakeAgentService : IAgentService, IDisposable
    {
        public FakeAgentService()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), typeof(FakeAgentService).Assembly.GetName().Name + "-" + Guid.NewGuid().ToString("N"));
            ConfigFolder = Path.Combine(DataFolder, "configuration", "link");
            var factory = new ClassFactory();
            var fileProvider = factory.CreateFileConfigObjectProvider();
            fileProvider.Initialize(ConfigFolder);
            var remoteProvider = factory.CreateRemoteConfigObjectProvider();
            remoteProvider.Initialize(Api, DisplayName);
            ConfigService = factory.CreateConfigService();
            ConfigService.Initialize(fileProvider, remoteProvider);
        }

        public string ConfigFolder { get; }
        public FakeApiProvider Api { get; } = new FakeApiProvider();
        public BlockingCollection<DataDocument> Sent { get; } = new BlockingCollection<DataDocument>();
        public int AgentInfoSends;
        public int BatchSize { get; set; } = 1000;

        public bool IsTelneriaServerConnected => true;
        public IConfigService ConfigService { get; }
        public ITelneriaApiProvider ApiProvider => Api;
        public ITelneriaApiProvider IndexingApiProvider => Api;
        public string DisplayName => "Test Agent";
        public string AgentIdentification => "Test Agent: " + Environment.MachineName;
        public string DataFolder { get; }
        public bool RemoteAgent => false;
        public string TelneriaServerURL => "http://localhost:34216";
        public BatchSizeHelper CreateBatchSizeHelper() => new BatchSizeHelper(BatchSize, TimeSpan.FromSeconds(10));
        public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration) => new BatchSizeHelper(initialSize, maximumDuration);
        public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument) => Sent.Add(dataDocument);
        public void SendAgentInfoToServer() => System.Threading.Interlocked.Increment(ref AgentInfoSends);
        public void RequestRestart() { }
        public void RequestIndex(IDatasourceConnection connection) { }
        public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode) { }
        public string ResolveSecret(string secretInputString) => secretInputString;
        public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds) { }
        public ExportTaskScheduler ExportTaskScheduler => null;

        public DataDocument NextSent(TimeSpan timeout)
        {
            Assert.True(Sent.TryTake(out var document, timeout), "no document was sent to the server");
            return document;
        }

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
