/*
 * Declares the asset-tree operations a client offers: batch moves of nodes under parents, reads of
 * a tree from a given id or from its root nodes, and moves of nodes to the root of a tree. As in
 * the other API interfaces, each operation has plain, WithHttpInfo, WithHeadersAndHttpInfo, async
 * and async WithHttpInfo forms. The read calls give every argument after id a null default, but
 * the header-taking variants drop those defaults, so callers of those must spell out each argument
 * before customHeaders.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the asset trees API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface ITreesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Returns ItemBatchOutputV1, the same batch result type as PutSignals, PutScalars and
        /// PutUserGroups, rather than a single StatusMessageBase.
        /// </summary>
        ItemBatchOutputV1 BatchMoveNodesToParents (AssetTreeBatchInputV1 body);
        ApiResponse<ItemBatchOutputV1> BatchMoveNodesToParentsWithHeadersAndHttpInfo (AssetTreeBatchInputV1 body, Dictionary<String, String> customHeaders);
        ApiResponse<ItemBatchOutputV1> BatchMoveNodesToParentsWithHttpInfo (AssetTreeBatchInputV1 body);
        /// <summary>
        /// default(List&lt;string&gt;), default(int?) and default(bool?) are all null, so
        /// GetTree("x") passes null for scope, offset, limit, includeDescendants and
        /// excludeGloballyScoped.
        /// </summary>
        AssetTreeOutputV1 GetTree(string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ));
        ApiResponse<AssetTreeOutputV1> GetTreeWithHeadersAndHttpInfo (string id, List<string> scope, int? offset, int? limit, bool? includeDescendants, bool? excludeGloballyScoped, Dictionary<String, String> customHeaders);
        ApiResponse<AssetTreeOutputV1> GetTreeWithHttpInfo (string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ));
        /// <summary>
        /// Needs no id, and every argument is optional. It adds a properties list that GetTree
        /// lacks, and it has no includeDescendants flag.
        /// </summary>
        AssetTreeOutputV1 GetTreeRootNodes(List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ));
        ApiResponse<AssetTreeOutputV1> GetTreeRootNodesWithHeadersAndHttpInfo (List<string> scope, int? offset, int? limit, List<string> properties, bool? excludeGloballyScoped, Dictionary<String, String> customHeaders);
        ApiResponse<AssetTreeOutputV1> GetTreeRootNodesWithHttpInfo (List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ));
        /// <summary>
        /// Takes an ItemIdListInputV1 body and returns StatusMessageBase, unlike
        /// BatchMoveNodesToParents, which returns ItemBatchOutputV1.
        /// </summary>
        StatusMessageBase MoveNodesToRootOfTree(ItemIdListInputV1 body);
        ApiResponse<StatusMessageBase> MoveNodesToRootOfTreeWithHeadersAndHttpInfo (ItemIdListInputV1 body, Dictionary<String, String> customHeaders);
        ApiResponse<StatusMessageBase> MoveNodesToRootOfTreeWithHttpInfo (ItemIdListInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<ItemBatchOutputV1> BatchMoveNodesToParentsAsync (AssetTreeBatchInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> BatchMoveNodesToParentsAsyncWithHttpInfo (AssetTreeBatchInputV1 body);
        /// <summary>
        /// The async reads, including their WithHttpInfo forms, keep the same null defaults as the
        /// synchronous plain calls, and none of them takes custom headers.
        /// </summary>
        System.Threading.Tasks.Task<AssetTreeOutputV1> GetTreeAsync(string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ));
        System.Threading.Tasks.Task<ApiResponse<AssetTreeOutputV1>> GetTreeAsyncWithHttpInfo (string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ));
        System.Threading.Tasks.Task<AssetTreeOutputV1> GetTreeRootNodesAsync(List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ));
        System.Threading.Tasks.Task<ApiResponse<AssetTreeOutputV1>> GetTreeRootNodesAsyncWithHttpInfo (List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ));
        System.Threading.Tasks.Task<StatusMessageBase> MoveNodesToRootOfTreeAsync(ItemIdListInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> MoveNodesToRootOfTreeAsyncWithHttpInfo (ItemIdListInputV1 body);
        #endregion Asynchronous Operations
    }
}
