using System.Collections.Generic;
using log4net;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Services;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Services given to a V2 datasource connection: state reporting, buffered metadata writes and
    /// datasource settings.
    /// </summary>
    public interface IDatasourceConnectionServiceV2
    {
        IAgentService AgentService { get; }

        void Enable();
        void Disable();

        /// <summary>
        /// Checks whether the named feature is licensed.
        /// </summary>
        bool IsLicensed(string featureName);

        /// <summary>
        /// Setting the state and message publishes them as this connection's status.
        /// </summary>
        ConnectionState ConnectionState { get; set; }

        string ConnectionStatusMessage { get; set; }

        /// <summary>
        /// Report on the state of indexing for this connection
        /// </summary>
        IndexingState IndexingState { get; }
        
        /// <summary>
        /// Payloads and metadata that are added to the API are filtered through the transformer
        /// </summary>
        void SetTransforms(List<PropertyTransformer.Spec> transforms);
        /// <summary>
        /// Attaches the sample export implementation and its configuration to this connection.
        /// </summary>
        void InitializeExport(IExportSamples exportInterface, ExportConnectionConfigV1 exportConfig);

        /// <summary>
        /// Retrieves the signal and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="signalDefinition">Signal message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutSignal(SignalWithIdInputV1 signalDefinition);

        /// <summary>
        /// Writes all of the currently stored signals to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushSignals();

        /// <summary>
        /// Retrieves the user group and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="userGroupDefinition">User Group message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutUserGroup(UserGroupWithIdInputV1 userGroupDefinition);

        /// <summary>
        /// Writes all of the currently stored user groups to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushUserGroups();

        /// <summary>
        /// Retrieves the condition and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="conditionDefinition">Condition message that was retrieved</param>
        List<ItemUpdateOutputV1> PutCondition(ConditionUpdateInputV1 conditionDefinition);

        /// <summary>
        /// Writes all of the currently stored conditions to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushConditions();

        /// <summary>
        /// Retrieves the scalar and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="scalarDefinition">Scalar message that was retrieved</param>
        List<ItemUpdateOutputV1> PutScalar(PutScalarInputV1 scalarDefinition);

        /// <summary>
        /// Retrieves the scalar and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="scalarDefinition">Scalar message that was retrieved</param>
        List<ItemUpdateOutputV1> PutScalar(ScalarInputV1 scalarDefinition);

        /// <summary>
        /// Writes all of the currently stored scalars to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushScalars();

        /// <summary>
        /// Retrieves the asset and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="assetDefinition">Asset message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutAsset(PutAssetInputV1 assetDefinition);

        /// <summary>
        /// Retrieves the asset and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="assetDefinition">Asset message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutAsset(AssetInputV1 assetDefinition);

        /// <summary>
        /// Writes all of the currently stored assets to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushAssets();

        /// <summary>
        /// Retrieves the root asset and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="assetDefinition">Asset message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutRootAsset(PutAssetInputV1 assetDefinition);

        /// <summary>
        /// Retrieves the root asset and puts it into the buffer for writing to the API
        /// </summary>
        /// <param name="assetDefinition">Asset message that was retrieved it</param>
        List<ItemUpdateOutputV1> PutRootAsset(AssetInputV1 assetDefinition);

        /// <summary>
        /// Writes all of the currently stored root assets to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushRootAssets();

        /// <summary>
        /// Retrieves the relationship and puts it into the buffer for writing to the API
        /// </summary>
        List<ItemUpdateOutputV1> PutRelationship(AssetTreeSingleInputV1 relationshipDefinition);

        /// <summary>
        /// Writes all of the currently stored relationships to the server
        /// </summary>
        List<ItemUpdateOutputV1> FlushRelationships();

        /// <summary>
        /// Contains info about the datasource that was created with this message manager.
        /// </summary>
        DatasourceOutputV1 Datasource { get; }

        /// <summary>
        /// Used to indicate to telneria server if items of this datasource really need cleanup by archiving unused items
        /// or cleaning up itemTypes. If datasource is confident that it only supports signals and scalars with datasource
        /// type attribute as archivable item types then datasource can skip archiving of items completely so that time dedicated
        /// to it, on adding datasource and re-syncing later, can be utilized more properly.
        /// Any datasource can contain more item types but items of these item types should be exempted from processing when
        /// calling cleanup. They can either have their own datasource or can be added/deleted independent from main items of datasource.
        /// </summary>
        void SkipArchiving();

        /// <summary>
        /// Allows for storage of arbitrary datasource properties in Telneria Server.
        /// Datasource properties are useful for expressing relevant information that is
        /// specific to the upstream datasource.
        /// </summary>
        /// <param name="storedInTelneria">Whether or not metadata is stored in Telneria.
        /// If metadata is NOT stored in Telneria, it must be retrieved directly via the upstream system</param>
        /// <param name="additionalProperties">Additional/custom properties can
        /// be specified if they are not covered as parameters to the method</param>
        void StoreDatasourceProperties(bool storedInTelneria, List<ScalarPropertyV1> additionalProperties);

        /// <summary>
        /// Deletes the datasource properties if they exist
        /// </summary>
        /// <param name="additionalPropertiesToDelete">List of additional properties to delete</param>
        void DeleteDatasourceProperties(List<string> additionalPropertiesToDelete);
        
        /// <summary>
        /// Logger for this connection.
        /// </summary>
        ILog Log { get; }

        /// <summary>
        /// Specifies the types of items that are eligible for clean up. If items of a type are in the server and
        /// they are not archived and are not in this list items are not eligible to be cleaned up.
        /// </summary>
        void SetDatasourceItemTypeCleanupFilter(List<string> itemTypeCleanupFilter);

        /// <summary>
        /// Specifies the regex filter for the dataId field. This filter is evaluated on Telneria Server metadata indexing.
        /// </summary>
        void SetDatasourceItemDataIdRegexFilter(string regex);

        /// <summary>
        /// Specifies the regex 'exclude' filter for the dataId field. This filter is evaluated on Telneria Server metadata indexing.
        /// </summary>
        void SetDatasourceItemDataIdExcludeRegexFilter(string regex);
        
        /// <summary>
        /// Specifies the regex filter for the name field. This filter is evaluated on Telneria Server metadata indexing.
        /// </summary>
        void SetDatasourceItemNameRegexFilter(string regex);

        /// <summary>
        /// Specifies the regex 'exclude' filter for the name field. This filter is evaluated on Telneria Server metadata indexing.
        /// </summary>
        void SetDatasourceItemNameExcludeRegexFilter(string regex);
    }
}
