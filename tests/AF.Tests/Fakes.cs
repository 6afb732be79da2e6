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

namespace AF.Tests
{
    /// <summary>Points the AF SDK stand-in at this folder's data file and creates the (real) ClassFactory once.</summary>
    internal static class TestData
    {
        public static readonly Guid Plant = Guid.Parse("dddddddd-0000-0000-0000-000000000001");

        static TestData()
        {
            Environment.SetEnvironmentVariable("AFSDK_STANDIN_DATA",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "af-tests.json"));
            if (ClassFactory.Instance == null)
                ClassFactory.CreateInstance(false);
        }

        public static IPISystem System(string name)
        {
            return new Telneria.Link.Connector.PI.Common.Wrapper.Real.PISystems(new OSIsoft.AF.PISystems()).GetSystems().Single(s => s.Name == name);
        }

        /// <summary>The stand-in's element at a path below the Plant database.</summary>
        public static OSIsoft.AF.Asset.AFElement Element(string path)
        {
            var element = new OSIsoft.AF.PISystems()["AFSRV01"].Databases["Plant"].Elements[path.Split('\\')[0]];
            foreach (var name in path.Split('\\').Skip(1))
                element = element.Elements[name];
            return element;
        }

        public static IAgentService Agent()
        {
            var datasourcesApi = new Mock<IDatasourcesApi>();
            datasourcesApi.Setup(a => a.GetDatasources(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<int?>(), It.IsAny<int?>(), It.IsAny<bool?>()))
                .Returns(new DatasourceOutputListV1
                {
                    Datasources = new List<DatasourceOutputV1> { new DatasourceOutputV1 { DatasourceClass = "Windows Auth", DatasourceId = "ad", AdditionalProperties = new List<ScalarPropertyV1>() } }
                });
            var itemsApi = new Mock<IItemsApi>();
            var apiProvider = new Mock<ITelneriaApiProvider>();
            apiProvider.Setup(p => p.CreateDatasourcesApi()).Returns(datasourcesApi.Object);
            apiProvider.Setup(p => p.CreateItemsApi()).Returns(itemsApi.Object);
            var agent = new Mock<IAgentService>();
            agent.Setup(a => a.ApiProvider).Returns(apiProvider.Object);
            agent.Setup(a => a.ResolveSecret(It.IsAny<string>())).Returns<string>(s => s);
            agent.Setup(a => a.CreateBatchSizeHelper(It.IsAny<int>(), It.IsAny<TimeSpan>()))
                .Returns<int, TimeSpan>((size, span) => new Telneria.Link.SDK.Utilities.BatchSizeHelper(size, span));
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

    /// <summary>Connection side of the host: records every put and keeps datasource properties as the server would.</summary>
    internal class FakeConnectionService : IDatasourceConnectionServiceV2
    {
        public FakeConnectionService(bool licensed = true)
        {
            Licensed = licensed;
        }

        public readonly List<SignalWithIdInputV1> Signals = new List<SignalWithIdInputV1>();
        public readonly List<PutScalarInputV1> Scalars = new List<PutScalarInputV1>();
        public readonly List<PutAssetInputV1> Assets = new List<PutAssetInputV1>();
        public readonly List<AssetTreeSingleInputV1> Relationships = new List<AssetTreeSingleInputV1>();
        public readonly List<UserGroupWithIdInputV1> UserGroups = new List<UserGroupWithIdInputV1>();
        public readonly List<ConditionUpdateInputV1> Conditions = new List<ConditionUpdateInputV1>();
        public readonly bool Licensed;
        public bool Enabled;
        public bool Skipped;
        public string ExcludeRegex;

        public IAgentService AgentService { get; } = TestData.Agent();
        public void Enable() => Enabled = true;
        public void Disable() => Enabled = false;
        public bool IsLicensed(string featureName) => Licensed;
        public ConnectionState ConnectionState { get; set; } = ConnectionState.Disconnected;
        public string ConnectionStatusMessage { get; set; }
        public IndexingState IndexingState { get; } = new IndexingState();
        public DatasourceOutputV1 Datasource { get; } = new DatasourceOutputV1 { Id = "ds-1", DatasourceId = "conn", AdditionalProperties = new List<ScalarPropertyV1>() };
        public ILog Log { get; } = LogManager.GetLogger(typeof(FakeConnectionService));

        public string Property(string name) => Datasource.AdditionalProperties.Find(p => p.Name == name)?.Value?.ToString();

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

        private static List<ItemUpdateOutputV1> None() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition) { Signals.Add(signalDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition) { UserGroups.Add(userGroupDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition) { Conditions.Add(conditionDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition) { Scalars.Add(scalarDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition) { Assets.Add(assetDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition) { Assets.Add(assetDefinition); return None(); }
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition) { Relationships.Add(relationshipDefinition); return None(); }
        /// <summary>Conditions are answered as the server would, one success per condition put since the last flush.</summary>
        public List<ItemUpdateOutputV1> FlushConditions() => Conditions.Select(c => new ItemUpdateOutputV1 { DataId = c.DataId }).ToList();
        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex) => ExcludeRegex = regex;
        public void SkipArchiving() => Skipped = true;

        public void SetTransforms(List<PropertyTransformer.Spec> transforms) { }
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig) { }
        public List<ItemUpdateOutputV1> FlushSignals() => None();
        public List<ItemUpdateOutputV1> FlushUserGroups() => None();
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition) => None();
        public List<ItemUpdateOutputV1> FlushScalars() => None();
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition) => None();
        public List<ItemUpdateOutputV1> FlushAssets() => None();
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition) => None();
        public List<ItemUpdateOutputV1> FlushRootAssets() => None();
        public List<ItemUpdateOutputV1> FlushRelationships() => None();
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter) { }
        public void SetDatasourceItemDataIdRegexFilter(string regex) { }
        public void SetDatasourceItemNameRegexFilter(string regex) { }
        public void SetDatasourceItemNameExcludeRegexFilter(string regex) { }
    }
}
