// Fakes of the SDK's connector and connection hosts with no server behind them, and the host's reading of samples;
// shared by the UA and SqlConnectors tests (each compiles this file as a linked item).
using System;
using System.Collections.Generic;
using System.IO;
using com.telneria.link.messages.agent;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using com.telneria.link.messages.connector.signal;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Tests.Shared.OfflineHost
{
    /// <summary>Stands in for the SDK's connector host: hands out a given config and records what the connector registers.</summary>
    public class FakeConnectorService : IConnectorServiceV2
    {
        public ConfigObject Config;
        public readonly List<IDatasourceConnectionV2> Connections = new List<IDatasourceConnectionV2>();
        public int Saves;
        public string DeveloperName;

        public FakeConnectorService(ConfigObject config = null)
        {
            Config = config;
        }

        public IAgentService AgentService { get; } = new FakeAgentService();
        public ILog Log { get; } = LogManager.GetLogger(typeof(FakeConnectorService));

        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects)
        {
            return Config ?? supportedObjects[0];
        }

        public void SaveConfig(ConfigObject configObject)
        {
            Config = configObject;
            Saves++;
        }

        public void AddConnection(IDatasourceConnectionV2 connection) => Connections.Add(connection);
        public void SetConnectorDeveloperName(string name) => DeveloperName = name;
        public void SetConnectorDeveloperSupportUrl(string url) { }
        public string GetConnectorDeveloperName() => DeveloperName;
        public string GetConnectorDeveloperSupportUrl() => null;
    }

    /// <summary>Stands in for the SDK's connection host: records the Put calls.</summary>
    public class FakeConnectionService : IDatasourceConnectionServiceV2
    {
        public readonly List<SignalWithIdInputV1> Signals = new List<SignalWithIdInputV1>();
        public readonly List<PutAssetInputV1> Assets = new List<PutAssetInputV1>();
        public readonly List<PutAssetInputV1> RootAssets = new List<PutAssetInputV1>();
        public readonly List<AssetInputV1> AssetInputs = new List<AssetInputV1>();
        public readonly List<AssetInputV1> RootAssetInputs = new List<AssetInputV1>();
        public readonly List<AssetTreeSingleInputV1> Relationships = new List<AssetTreeSingleInputV1>();
        public bool Enabled;
        private static readonly List<ItemUpdateOutputV1> none = new List<ItemUpdateOutputV1>();

        public IAgentService AgentService { get; } = new FakeAgentService();
        public void Enable() => Enabled = true;
        public void Disable() => Enabled = false;
        public bool IsLicensed(string featureName) => false;
        public ConnectionState ConnectionState { get; set; }
        public string ConnectionStatusMessage { get; set; }
        public IndexingState IndexingState => null;
        public void SetTransforms(List<PropertyTransformer.Spec> transforms) { }
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig) { }
        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition) { Signals.Add(signalDefinition); return none; }
        public List<ItemUpdateOutputV1> FlushSignals() => none;
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition) => none;
        public List<ItemUpdateOutputV1> FlushUserGroups() => none;
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition) => none;
        public List<ItemUpdateOutputV1> FlushConditions() => none;
        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition) => none;
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition) => none;
        public List<ItemUpdateOutputV1> FlushScalars() => none;
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition) { Assets.Add(assetDefinition); return none; }
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition) { AssetInputs.Add(assetDefinition); return none; }
        public List<ItemUpdateOutputV1> FlushAssets() => none;
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition) { RootAssets.Add(assetDefinition); return none; }
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition) { RootAssetInputs.Add(assetDefinition); return none; }
        public List<ItemUpdateOutputV1> FlushRootAssets() => none;
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition) { Relationships.Add(relationshipDefinition); return none; }
        public List<ItemUpdateOutputV1> FlushRelationships() => none;
        public DatasourceOutputV1 Datasource => null;
        public void SkipArchiving() { }
        public void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties) { }
        public void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete) { }
        public ILog Log { get; } = LogManager.GetLogger(typeof(FakeConnectionService));
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter) { }
        public void SetDatasourceItemDataIdRegexFilter(string regex) { }
        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex) { }
        public void SetDatasourceItemNameRegexFilter(string regex) { }
        public void SetDatasourceItemNameExcludeRegexFilter(string regex) { }
    }

    public class FakeAgentService : IAgentService
    {
        public bool IsTelneriaServerConnected => false;
        public IConfigService ConfigService => null;
        public ITelneriaApiProvider ApiProvider { get; } = new FakeApiProvider();
        public ITelneriaApiProvider IndexingApiProvider => ApiProvider;
        public string DisplayName => "test agent";
        public string AgentIdentification => "test agent";
        public string DataFolder => Path.GetTempPath();
        public bool RemoteAgent => false;
        public string TelneriaServerURL => "http://localhost:34216";
        public BatchSizeHelper CreateBatchSizeHelper() => new BatchSizeHelper(100, TimeSpan.FromSeconds(10));
        public BatchSizeHelper CreateBatchSizeHelper(int initialSize, TimeSpan maximumDuration) => new BatchSizeHelper(initialSize, maximumDuration);
        public void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument) { }
        public void SendAgentInfoToServer() { }
        public void RequestRestart() { }
        public void RequestIndex(IDatasourceConnection connection) { }
        public void RequestIndex(IDatasourceConnection connection, SyncMode syncMode) { }
        public string ResolveSecret(string secretInputString) => secretInputString;
        public void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds) { }
        public ExportTaskScheduler ExportTaskScheduler => null;
    }

    /// <summary>No server here: the APIs are handed out unconnected.</summary>
    public class FakeApiProvider : ITelneriaApiProvider
    {
        public IApiClient ApiClient => null;
        public void SetReadTimeout(TimeSpan readTimeout) { }
        public void SetRetryTimeout(TimeSpan retryTimeout) { }
        public ISignalsApi CreateSignalsApi() => null;
        public IConditionsApi CreateConditionsApi() => null;
        public IDatasourcesApi CreateDatasourcesApi() => null;
        public IItemsApi CreateItemsApi() => null;
        public IAssetsApi CreateAssetsApi() => null;
        public ITreesApi CreateTreesApi() => null;
        public ISystemApi CreateSystemApi() => null;
        public IAgentsApi CreateAgentsApi() => null;
        public IAuthApi CreateAuthApi() => null;
        public IJobsApi CreateJobsApi() => null;
        public IRequestsApi CreateRequestsApi() => null;
        public IScalarsApi CreateScalarsApi() => null;
        public IUserGroupsApi CreateUserGroupsApi() => null;
        public IUsersApi CreateUsersApi() => null;
        public IFormulasApi CreateFormulasApi() => null;
        public void Logout() { }
    }

    public static class Host
    {
        /// <summary>Reads samples as the SDK host answers a signal request: a sample at or before the start
        /// drops what came before it, the first sample at or after the end is the last, and at most
        /// SampleLimit are taken.</summary>
        public static List<Sample> Read(IEnumerable<Sample> samples, GetSamplesParameters p)
        {
            var result = new List<Sample>();
            using (var e = samples.GetEnumerator())
            {
                while (result.Count < p.SampleLimit && e.MoveNext())
                {
                    if (e.Current.Key.Timestamp <= p.StartTime.Timestamp) result.Clear();
                    result.Add(e.Current);
                    if (e.Current.Key.Timestamp >= p.EndTime.Timestamp) break;
                }
            }
            return result;
        }

        public static DateTime Time(Sample s) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddTicks(s.Key.Timestamp / 100);
    }
}
