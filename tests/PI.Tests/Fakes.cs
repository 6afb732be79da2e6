using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Moq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using ClassFactory = Telneria.Link.Connector.PI.Common.Wrapper.ClassFactory;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using Xunit;

// The AF SDK stand-in registry and the ClassFactory singleton are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PI.Tests
{
    /// <summary>Points the AF SDK stand-in at this folder's data file and creates the (real) ClassFactory once.</summary>
    internal static class TestData
    {
        static TestData()
        {
            Environment.SetEnvironmentVariable("AFSDK_STANDIN_DATA",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "pi-tests.json"));
            if (ClassFactory.Instance == null)
                ClassFactory.CreateInstance(false);
        }

        public static IPIServer Server(string name)
        {
            return ClassFactory.Instance.CreatePIServers().GetServer(name);
        }

        public static IAgentService Agent(int mappingDatasources = 1)
        {
            var datasourcesApi = new Mock<IDatasourcesApi>();
            datasourcesApi.Setup(a => a.GetDatasources(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<int?>(), It.IsAny<int?>(), It.IsAny<bool?>()))
                .Returns(new DatasourceOutputListV1
                {
                    Datasources = Enumerable.Range(0, mappingDatasources)
                        .Select(i => new DatasourceOutputV1 { DatasourceClass = "Windows Auth", DatasourceId = "ad" }).ToList()
                });
            var apiProvider = new Mock<ITelneriaApiProvider>();
            apiProvider.Setup(p => p.CreateDatasourcesApi()).Returns(datasourcesApi.Object);
            var agent = new Mock<IAgentService>();
            agent.Setup(a => a.ApiProvider).Returns(apiProvider.Object);
            agent.Setup(a => a.ResolveSecret(It.IsAny<string>())).Returns<string>(s => s);
            return agent.Object;
        }
    }

    /// <summary>Connector side of the host: hands out a given config and records what the connector does.</summary>
    internal class FakeConnectorService : IConnectorServiceV2
    {
        private readonly ConfigObject config;

        public FakeConnectorService(ConfigObject config)
        {
            this.config = config;
        }

        public readonly List<IDatasourceConnectionV2> Connections = new List<IDatasourceConnectionV2>();
        public ConfigObject Saved;

        public IAgentService AgentService { get; } = TestData.Agent();
        public ILog Log { get; } = LogManager.GetLogger(typeof(FakeConnectorService));
        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects) => config ?? supportedObjects[0];
        public void SaveConfig(ConfigObject configObject) => Saved = configObject;
        public void AddConnection(IDatasourceConnectionV2 connection) => Connections.Add(connection);
        public void SetConnectorDeveloperName(string connectorDeveloperName) { }
        public void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl) { }
        public string GetConnectorDeveloperName() => "Telneria";
        public string GetConnectorDeveloperSupportUrl() => null;
    }

    /// <summary>Connection side of the host: records puts and keeps datasource properties as the server would.</summary>
    internal class FakeConnectionService : IDatasourceConnectionServiceV2
    {
        public FakeConnectionService(IAgentService agent = null)
        {
            AgentService = agent ?? TestData.Agent();
        }

        public readonly List<SignalWithIdInputV1> Signals = new List<SignalWithIdInputV1>();
        public readonly List<UserGroupWithIdInputV1> UserGroups = new List<UserGroupWithIdInputV1>();
        public bool Licensed;
        public bool Enabled;

        public IAgentService AgentService { get; }
        public void Enable() => Enabled = true;
        public void Disable() => Enabled = false;
        public bool IsLicensed(string featureName) => Licensed;
        public ConnectionState ConnectionState { get; set; } = ConnectionState.Disconnected;
        public string ConnectionStatusMessage { get; set; }
        public IndexingState IndexingState { get; } = new IndexingState();
        public DatasourceOutputV1 Datasource { get; } = new DatasourceOutputV1 { Id = "ds-1", AdditionalProperties = new List<ScalarPropertyV1>() };
        public ILog Log { get; } = LogManager.GetLogger(typeof(FakeConnectionService));

        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition) { Signals.Add(signalDefinition); return new List<ItemUpdateOutputV1>(); }
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition) { UserGroups.Add(userGroupDefinition); return new List<ItemUpdateOutputV1>(); }

        public void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties)
        {
            foreach (var property in additionalProperties)
            {
                Datasource.AdditionalProperties.RemoveAll(p => p.Name == property.Name);
                Datasource.AdditionalProperties.Add(property);
            }
        }

        public void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete) =>
            Datasource.AdditionalProperties.RemoveAll(p => additionalPropertiesToDelete.Contains(p.Name));

        public string Property(string name) => Datasource.AdditionalProperties.Find(p => p.Name == name)?.Value?.ToString();

        public void SetTransforms(List<PropertyTransformer.Spec> transforms) { }
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig) { }
        public List<ItemUpdateOutputV1> FlushSignals() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushUserGroups() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushConditions() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushScalars() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushAssets() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushRootAssets() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushRelationships() => new List<ItemUpdateOutputV1>();
        public void SkipArchiving() { }
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter) { }
        public void SetDatasourceItemDataIdRegexFilter(string regex) { }
        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex) { }
        public void SetDatasourceItemNameRegexFilter(string regex) { }
        public void SetDatasourceItemNameExcludeRegexFilter(string regex) { }
    }
}
