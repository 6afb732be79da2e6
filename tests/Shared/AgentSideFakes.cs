// Fakes of the agent side that a connector talks to; shared by the HDA and DAS tests (each compiles this file as a
// linked item).
using System;
using System.Collections.Generic;
using DataDocument = com.telneria.link.messages.agent.DataDocument;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;

namespace Telneria.Tests.Shared.AgentSide
{
    /// <summary>The agent's side of a connector and its connections, keeping what the connector hands it.</summary>
    public class FakeAgentService : IAgentService
    {
        public string Folder = System.IO.Path.GetTempPath();
        public int BatchSize = 100;

        public bool IsTelneriaServerConnected => true;
        public IConfigService ConfigService => null;
        public ITelneriaApiProvider ApiProvider => null;
        public ITelneriaApiProvider IndexingApiProvider => null;
        public string DisplayName => "test agent";
        public string AgentIdentification => "test agent";
        public string DataFolder => Folder;
        public bool RemoteAgent => false;
        public string TelneriaServerURL => "http://localhost:34216";
        public BatchSizeHelper CreateBatchSizeHelper() => new BatchSizeHelper(BatchSize, BatchSize, TimeSpan.FromSeconds(10));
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

    public class FakeConnectorService : IConnectorServiceV2
    {
        public ConfigObject Loaded;
        public ConfigObject Saved;
        public readonly List<IDatasourceConnectionV2> Connections = new List<IDatasourceConnectionV2>();

        public IAgentService AgentService { get; } = new FakeAgentService();
        public ILog Log => LogManager.GetLogger(typeof(FakeConnectorService));
        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects) => Loaded ?? supportedObjects[0];
        public void SaveConfig(ConfigObject configObject) => Saved = configObject;
        public void AddConnection(IDatasourceConnectionV2 connection) => Connections.Add(connection);
        public void SetConnectorDeveloperName(string connectorDeveloperName) { }
        public void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl) { }
        public string GetConnectorDeveloperName() => "Telneria";
        public string GetConnectorDeveloperSupportUrl() => null;
    }

    public class FakeConnectionService : IDatasourceConnectionServiceV2
    {
        public readonly FakeAgentService Agent = new FakeAgentService();
        public bool Enabled;
        public bool ArchivingSkipped;
        public readonly List<SignalWithIdInputV1> Signals = new List<SignalWithIdInputV1>();
        public readonly List<PutAssetInputV1> Assets = new List<PutAssetInputV1>();
        public readonly List<PutAssetInputV1> RootAssets = new List<PutAssetInputV1>();
        public readonly List<AssetTreeSingleInputV1> Relationships = new List<AssetTreeSingleInputV1>();

        public IAgentService AgentService => Agent;
        public void Enable() => Enabled = true;
        public void Disable() => Enabled = false;
        public bool IsLicensed(string featureName) => false;
        public ConnectionState ConnectionState { get; set; } = ConnectionState.Disconnected;
        public string ConnectionStatusMessage { get; set; }
        public IndexingState IndexingState => null;
        public void SetTransforms(List<PropertyTransformer.Spec> transforms) { }
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig) { }
        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition) { Signals.Add(signalDefinition); return null; }
        public List<ItemUpdateOutputV1> FlushSignals() => null;
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition) => null;
        public List<ItemUpdateOutputV1> FlushUserGroups() => null;
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition) => null;
        public List<ItemUpdateOutputV1> FlushConditions() => null;
        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition) => null;
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition) => null;
        public List<ItemUpdateOutputV1> FlushScalars() => null;
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition) { Assets.Add(assetDefinition); return null; }
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition) => null;
        public List<ItemUpdateOutputV1> FlushAssets() => null;
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition) { RootAssets.Add(assetDefinition); return null; }
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition) => null;
        public List<ItemUpdateOutputV1> FlushRootAssets() => null;
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition) { Relationships.Add(relationshipDefinition); return null; }
        public List<ItemUpdateOutputV1> FlushRelationships() => null;
        public DatasourceOutputV1 Datasource => null;
        public void SkipArchiving() => ArchivingSkipped = true;
        public void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties) { }
        public void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete) { }
        public ILog Log => LogManager.GetLogger(typeof(FakeConnectionService));
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter) { }
        public void SetDatasourceItemDataIdRegexFilter(string regex) { }
        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex) { }
        public void SetDatasourceItemNameRegexFilter(string regex) { }
        public void SetDatasourceItemNameExcludeRegexFilter(string regex) { }
    }
}
