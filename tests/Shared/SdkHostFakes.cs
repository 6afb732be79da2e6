// Fakes of the agent and the REST APIs as the SDK's connector host sees them, and the agent's hosting of a connector;
// shared by the tests of the SDK and of the connectors (each compiles this file as a linked item).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.request;
using com.telneria.link.messages.connector.signal;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using Xunit;

namespace Telneria.Tests.Shared.SdkHost
{
    /// <summary>
    /// An in-process stand-in for one of the REST API interfaces: each call is recorded, and is
    /// answered by the handler registered under the method's name, else by the Target when there
    /// is one (null when there is neither).
    /// </summary>
    public class ApiFake<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> handlers = new Dictionary<string, Func<object[], object>>();

        public ApiFake() : base(typeof(T))
        {
            Api = (T)GetTransparentProxy();
        }

        public T Api { get; }

        public T Target { get; set; }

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
                var result = handlers.TryGetValue(call.MethodName, out var handler) ? handler(call.Args)
                    : Target != null ? call.MethodBase.Invoke(Target, call.Args) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
            catch (Exception e)
            {
                return new ReturnMessage(e, call);
            }
        }
    }

    /// <summary>
    /// Hands out the fakes of the REST APIs the SDK calls. They answer the indexing calls as the
    /// server does: a datasource is created once per class and id and keeps the properties set on
    /// it, and every item put is accepted.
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

        /// <summary>
        /// The datasources the server keeps.
        /// </summary>
        public readonly List<DatasourceOutputV1> Known = new List<DatasourceOutputV1>();

        public FakeApiProvider()
        {
            Agents.On("GetConnections", args => new ConnectionsOutputV1 { Connections = new List<ConnectionOutputV1>() });
            Datasources.On("GetDatasources", args => new DatasourceOutputListV1
            {
                Datasources = Known.Where(d => d.DatasourceClass == (string)args[0] && d.DatasourceId == (string)args[1]).ToList()
            });
            Datasources.On("CreateDatasource", args =>
            {
                var input = (DatasourceInputV1)args[0];
                var datasource = new DatasourceOutputV1
                {
                    Id = "DS-" + input.DatasourceId, DatasourceClass = input.DatasourceClass, DatasourceId = input.DatasourceId,
                    StoredInTelneria = input.StoredInTelneria, IndexingScheduleSupported = input.IndexingScheduleSupported,
                    AdditionalProperties = new List<ScalarPropertyV1>()
                };
                Known.Add(datasource);
                return datasource;
            });
            Datasources.On("GetDatasource", args => Known.Single(d => d.Id == (string)args[0]));
            Datasources.On("CleanUpWithHeadersAndHttpInfo", args => new ApiResponse<DatasourceCleanUpOutputV1>(200,
                new Dictionary<string, string>(), new DatasourceCleanUpOutputV1 { NumNewlyArchivedItems = 0 }));
            Items.On("SetProperties", args =>
            {
                foreach (var datasource in Known.Where(d => d.Id == (string)args[0]))
                {
                    foreach (var property in (List<ScalarPropertyV1>)args[1])
                    {
                        datasource.AdditionalProperties.RemoveAll(p => p.Name == property.Name);
                        datasource.AdditionalProperties.Add(property);
                    }
                }
                return null;
            });
            Signals.On("PutSignals", Accept);
            Conditions.On("PutConditions", Accept);
            Scalars.On("PutScalars", Accept);
            UserGroups.On("PutUserGroups", Accept);
            Assets.On("BatchCreateAssets", Accept);
            Trees.On("BatchMoveNodesToParentsWithHeadersAndHttpInfo", args => new ApiResponse<ItemBatchOutputV1>(200,
                new Dictionary<string, string>(), (ItemBatchOutputV1)Accept(args)));
        }

        /// <summary>
        /// The items of this type that the indexing calls sent, in the order sent.
        /// </summary>
        public List<T> Sent<T>()
        {
            return new[] { Signals.Calls, Conditions.Calls, Scalars.Calls, UserGroups.Calls, Assets.Calls, Trees.Calls }
                .SelectMany(calls => calls).Select(call => call.Value[0]).SelectMany(Listed).OfType<T>().ToList();
        }

        private static IEnumerable<object> Listed(object batch)
        {
            return batch.GetType().GetProperties().Select(p => p.GetValue(batch)).OfType<IList>().SelectMany(list => list.Cast<object>());
        }

        private static object Accept(object[] args)
        {
            return new ItemBatchOutputV1
            {
                ItemUpdates = Listed(args[0]).Select(item => new ItemUpdateOutputV1 { DataId = item.GetType().GetProperty("DataId")?.GetValue(item) as string }).ToList()
            };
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
    /// The agent as a connector host sees it: configuration through the SDK's config service in
    /// a temporary data folder, the fake REST APIs, and the documents sent to the server. It hosts
    /// connectors as the agent does, and asks their connections what the server asks them.
    /// </summary>
    public class FakeAgentService : IAgentService, IDisposable
    {
        private readonly List<ConnectorV2Host> hosts = new List<ConnectorV2Host>();
        private IConfigService configService;
        private long requests;

        public FakeAgentService()
        {
            ApiProvider = Api;
        }

        public string Folder = Path.Combine(Path.GetTempPath(), typeof(FakeAgentService).Assembly.GetName().Name + "-" + Guid.NewGuid().ToString("N"));
        public string ConfigFolder => Path.Combine(Folder, "configuration", "link");
        public FakeApiProvider Api { get; } = new FakeApiProvider();
        public BlockingCollection<DataDocument> Sent { get; } = new BlockingCollection<DataDocument>();
        public int AgentInfoSends;
        public int Restarts;
        public int BatchSize { get; set; } = 1000;

        public bool IsTelneriaServerConnected => true;

        public IConfigService ConfigService
        {
            get
            {
                if (configService == null)
                {
                    var factory = new ClassFactory();
                    var fileProvider = factory.CreateFileConfigObjectProvider();
                    fileProvider.Initialize(ConfigFolder);
                    var remoteProvider = factory.CreateRemoteConfigObjectProvider();
                    remoteProvider.Initialize(ApiProvider, DisplayName);
                    configService = factory.CreateConfigService();
                    configService.Initialize(fileProvider, remoteProvider);
                }
                return configService;
            }
        }

        public ITelneriaApiProvider ApiProvider { get; set; }
        public ITelneriaApiProvider IndexingApiProvider => ApiProvider;
        public string DisplayName => "Test Agent";
        public string AgentIdentification => "Test Agent: " + Environment.MachineName;
        public string DataFolder => Folder;
        public bool RemoteAgent => false;
        public string TelneriaServerURL => "http://localhost:34216";
        public BatchSizeHelper CreateBatchSizeHelper() => new BatchSizeHelper(BatchSize, TimeSpan.FromSeconds(10));
        public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration) => new BatchSizeHelper(initialSize, maximumDuration);
        public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument) => Sent.Add(dataDocument);
        public void SendAgentInfoToServer() => System.Threading.Interlocked.Increment(ref AgentInfoSends);
        public void RequestRestart() => Restarts++;
        public void RequestIndex(IDatasourceConnection connection) { }
        public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode) { }
        public string ResolveSecret(string secretInputString) => secretInputString;
        public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds) { }
        public ExportTaskScheduler ExportTaskScheduler { get; set; }

        public DataDocument NextSent(TimeSpan timeout)
        {
            Assert.True(Sent.TryTake(out var document, timeout), "no document was sent to the server");
            return document;
        }

        /// <summary>
        /// Hosts the connector as the agent does, on its stored configuration when one is given.
        /// The host is destroyed with this agent.
        /// </summary>
        public ConnectorV2Host Host(IConnectorV2 connector, ConfigObject config = null)
        {
            if (config != null)
            {
                ConfigService.SaveConfigObject(connector.Name, config);
            }
            var host = new ConnectorV2Host(connector);
            host.Initialize(this);
            hosts.Add(host);
            return host;
        }

        /// <summary>
        /// The hosted connection of this name (the only one when no name is given), once connected.
        /// </summary>
        public IDatasourceConnection Connected(string name = null)
        {
            var connection = hosts.SelectMany(h => h.Connections).Single(c => name == null || c.DatasourceName == name);
            Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected), "not connected: " + connection.ConnectionMessage);
            return connection;
        }

        /// <summary>
        /// Indexes the connection as the agent does when the server asks for it.
        /// </summary>
        public static SyncResult Index(IDatasourceConnection connection, SyncMode syncMode = SyncMode.Full)
        {
            var result = new TaskCompletionSource<SyncResult>();
            connection.SpawnMetadataSync(syncMode, r => result.TrySetResult(r));
            Assert.True(result.Task.Wait(TimeSpan.FromSeconds(90)), "the index did not end");
            return result.Task.Result;
        }

        /// <summary>
        /// Hands the connection's host a request of the server and returns the connection's response.
        /// </summary>
        public ResponseMessage Ask(IDatasourceConnection connection, RequestMessage.Builder request)
        {
            var document = DataDocument.CreateBuilder().SetDestinationConnectionId(connection.ConnectionId)
                .SetTransaction(TransactionMessage.CreateBuilder().SetRequest(request.SetRequestId(++requests))).Build();
            Assert.Contains(hosts, h => h.ProcessMessage(connection.ConnectionId, document));
            var response = NextSent(TimeSpan.FromSeconds(60)).Transaction.Response;
            Assert.Equal(requests, response.RequestId);
            return response;
        }

        /// <summary>
        /// A signal's samples from start to end, as the server asks for them: their times, and their values (null for
        /// a bad sample).
        /// </summary>
        public List<(DateTime Time, object Value)> Read(IDatasourceConnection connection, string dataId, DateTime start, DateTime end, int limit = 1000)
        {
            var response = Ask(connection, RequestMessage.CreateBuilder().SetSignalRequest(SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end)).SetSampleLimit(limit))).SignalResponse;
            Assert.False(response.HasErrorInfo, response.ErrorInfo.Message);
            return response.SampleList.Select(s => (new TimeInstant(s.Timestamp).ToDateTimeRoundDownTo100ns(),
                s.HasDoubleValue ? s.DoubleValue : s.HasLongValue ? s.LongValue : s.HasBooleanValue ? s.BooleanValue : s.HasStringValue ? (object)s.StringValue : null)).ToList();
        }

        public void Dispose()
        {
            hosts.ForEach(h => h.Destroy());
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
