// The SDK's connector and connection services without a host, for the rule tests that start a connector or a
// connection by hand; shared by the connector tests (each compiles this file and SdkHostFakes.cs as linked items).
using System.Collections.Generic;
using System.Linq;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Sdk.Model;

namespace Telneria.Tests.Shared.SdkHost
{
    /// <summary>
    /// Hands the connector a given configuration (its defaults when none is given) and keeps what it saves and the
    /// connections it adds.
    /// </summary>
    public class FakeConnectorService : IConnectorServiceV2
    {
        /// <summary>
        /// Stays null until the constructor or SaveConfig sets it; while it is null, LoadConfig
        /// hands back the connector's own default object instead.
        /// </summary>
        public ConfigObject Config;
        /// <summary>
        /// Counts the SaveConfig calls, so a test can check whether the connector saved its
        /// configuration, for example after giving a connection an id.
        /// </summary>
        public int Saves;
        /// <summary>
        /// Connections are kept in the order the connector adds them; tests that expect exactly one
        /// read it with Single(), which throws on zero or more than one.
        /// </summary>
        public readonly List<IDatasourceConnectionV2> Connections = new List<IDatasourceConnectionV2>();

        public FakeConnectorService(ConfigObject config = null)
        {
            Config = config;
        }

        public IAgentService AgentService { get; } = new FakeAgentService();
        public ILog Log => LogManager.GetLogger(typeof(FakeConnectorService));
        /// <summary>
        /// Returns the saved or given Config when there is one, else the first supported object.
        /// With no config and no supported objects, indexing [0] throws.
        /// </summary>
        public ConfigObject LoadConfig(params ConfigObject[] supportedObjects) => Config ?? supportedObjects[0];

        /// <summary>
        /// Replacing Config means a later LoadConfig returns the saved object, not the defaults.
        /// </summary>
        public void SaveConfig(ConfigObject configObject)
        {
            Config = configObject;
            Saves++;
        }

        public void AddConnection(IDatasourceConnectionV2 connection) => Connections.Add(connection);
        public void SetConnectorDeveloperName(string connectorDeveloperName) { }
        public void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl) { }
        public string GetConnectorDeveloperName() => "Telneria";
        public string GetConnectorDeveloperSupportUrl() => null;
    }

    /// <summary>
    /// Keeps what the connection puts, its state and the datasource properties it stores; the licence is granted
    /// only when the test says so.
    /// </summary>
    public class FakeConnectionService : IDatasourceConnectionServiceV2
    {
        /// <summary>
        /// Each connection service has its own agent fake, and AgentService hands out that same
        /// instance every time.
        /// </summary>
        public readonly FakeAgentService Agent = new FakeAgentService();
        public bool Enabled;
        /// <summary>
        /// IsLicensed returns this for any feature name, and it starts false.
        /// </summary>
        public bool Licensed;
        public bool ArchivingSkipped;
        /// <summary>
        /// The lists below keep every put in call order, duplicates included; nothing is sent
        /// anywhere, so tests read what the connection produced straight from them.
        /// </summary>
        public readonly List<SignalWithIdInputV1> Signals = new List<SignalWithIdInputV1>();
        public readonly List<PutScalarInputV1> Scalars = new List<PutScalarInputV1>();
        public readonly List<PutAssetInputV1> Assets = new List<PutAssetInputV1>();
        public readonly List<PutAssetInputV1> RootAssets = new List<PutAssetInputV1>();
        /// <summary>
        /// The AssetInputV1 overloads of PutAsset and PutRootAsset fill these two lists, apart from
        /// the PutAssetInputV1 lists, so a test must look in the list that matches the overload the
        /// connection calls.
        /// </summary>
        public readonly List<AssetInputV1> AssetInputs = new List<AssetInputV1>();
        public readonly List<AssetInputV1> RootAssetInputs = new List<AssetInputV1>();
        public readonly List<AssetTreeSingleInputV1> Relationships = new List<AssetTreeSingleInputV1>();
        public readonly List<UserGroupWithIdInputV1> UserGroups = new List<UserGroupWithIdInputV1>();
        public readonly List<ConditionUpdateInputV1> Conditions = new List<ConditionUpdateInputV1>();

        public IAgentService AgentService => Agent;
        public void Enable() => Enabled = true;
        public void Disable() => Enabled = false;
        public bool IsLicensed(string featureName) => Licensed;
        /// <summary>
        /// Starts Disconnected; the connection sets it, and tests assert on it, as the
        /// unknown-domain test does.
        /// </summary>
        public ConnectionState ConnectionState { get; set; } = ConnectionState.Disconnected;
        public string ConnectionStatusMessage { get; set; }
        public IndexingState IndexingState { get; } = new IndexingState();
        /// <summary>
        /// The id is fixed, and the property list starts empty and is changed in place by the store
        /// and delete methods.
        /// </summary>
        public DatasourceOutputV1 Datasource { get; } = new DatasourceOutputV1 { Id = "ds-1", AdditionalProperties = new List<ScalarPropertyV1>() };
        public ILog Log => LogManager.GetLogger(typeof(FakeConnectionService));

        /// <summary>
        /// Returns the ToString of the first property with that name, or null when there is no such
        /// property or its value is null.
        /// </summary>
        public string Property(string name) => Datasource.AdditionalProperties.Find(p => p.Name == name)?.Value?.ToString();

        /// <summary>
        /// Replaces by name: any stored property with the same name is removed and the new one
        /// appended, so a replaced property moves to the end. If the incoming list repeats a name,
        /// the last one wins. The storedInTelneria flag is ignored.
        /// </summary>
        public void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties)
        {
            foreach (var property in additionalProperties)
            {
                Datasource.AdditionalProperties.RemoveAll(p => p.Name == property.Name);
                Datasource.AdditionalProperties.Add(property);
            }
        }

        /// <summary>
        /// Removes every stored property whose name is listed; names that are not stored are
        /// ignored.
        /// </summary>
        public void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete) =>
            Datasource.AdditionalProperties.RemoveAll(p => additionalPropertiesToDelete.Contains(p.Name));

        /// <summary>
        /// Records the item and reports no updates, which is what the put methods below return.
        /// </summary>
        private static List<ItemUpdateOutputV1> Put<T>(List<T> list, T item)
        {
            list.Add(item);
            return new List<ItemUpdateOutputV1>();
        }

        public List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition) => Put(Signals, signalDefinition);
        public List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition) => Put(UserGroups, userGroupDefinition);
        public List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition) => Put(Conditions, conditionDefinition);
        public List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition) => Put(Scalars, scalarDefinition);
        /// <summary>
        /// This overload records nothing, unlike the PutScalarInputV1 one.
        /// </summary>
        public List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition) => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition) => Put(Assets, assetDefinition);
        public List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition) => Put(AssetInputs, assetDefinition);
        public List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition) => Put(RootAssets, assetDefinition);
        public List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition) => Put(RootAssetInputs, assetDefinition);
        public List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition) => Put(Relationships, relationshipDefinition);

        /// <summary>
        /// The conditions are answered as the server answers them, one accepted update each.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushConditions() => Conditions.Select(c => new ItemUpdateOutputV1 { DataId = c.DataId }).ToList();

        /// <summary>
        /// Flushing leaves the recorded lists as they are. FlushConditions likewise keeps
        /// Conditions, so a second flush answers the same conditions again.
        /// </summary>
        public List<ItemUpdateOutputV1> FlushSignals() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushUserGroups() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushScalars() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushAssets() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushRootAssets() => new List<ItemUpdateOutputV1>();
        public List<ItemUpdateOutputV1> FlushRelationships() => new List<ItemUpdateOutputV1>();
        public void SkipArchiving() => ArchivingSkipped = true;
        /// <summary>
        /// Transforms, export and the item filters are not applied, so the lists hold exactly what
        /// the connection put.
        /// </summary>
        public void SetTransforms(List<PropertyTransformer.Spec> transforms) { }
        public void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig) { }
        public void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter) { }
        public void SetDatasourceItemDataIdRegexFilter(string regex) { }
        public void SetDatasourceItemDataIdExcludeRegexFilter(string regex) { }
        public void SetDatasourceItemNameRegexFilter(string regex) { }
        public void SetDatasourceItemNameExcludeRegexFilter(string regex) { }
    }
}
