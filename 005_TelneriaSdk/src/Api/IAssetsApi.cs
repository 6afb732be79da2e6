/*
 * Declares the contract for asset calls: archiving, batch and single creation, fetching one asset
 * by id, and listing assets with a scope filter and paging. Each of the five operations has three
 * synchronous forms: one returns the model directly, one wraps it in an ApiResponse, and one also
 * takes a dictionary of custom headers. The asynchronous section gives only two forms per
 * operation, and neither takes custom headers. Callers who need extra headers must use the
 * synchronous form.
 */
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    public interface IAssetsApi : IApiAccessor
    {
        #region Synchronous Operations
        ArchiveOutputV1 ArchiveAsset(string id);
        /// <summary>
        /// This form sends the same archive request plus the caller's extra headers and returns the
        /// ApiResponse wrapper rather than the bare output.
        /// </summary>
        ApiResponse<ArchiveOutputV1> ArchiveAssetWithHeadersAndHttpInfo(string id, Dictionary<string, string> customHeaders);
        ApiResponse<ArchiveOutputV1> ArchiveAssetWithHttpInfo(string id);
        ItemBatchOutputV1 BatchCreateAssets(AssetBatchInputV1 body);
        ApiResponse<ItemBatchOutputV1> BatchCreateAssetsWithHeadersAndHttpInfo(AssetBatchInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<ItemBatchOutputV1> BatchCreateAssetsWithHttpInfo(AssetBatchInputV1 body);
        AssetOutputV1 CreateAsset(AssetInputV1 body);
        ApiResponse<AssetOutputV1> CreateAssetWithHeadersAndHttpInfo(AssetInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<AssetOutputV1> CreateAssetWithHttpInfo(AssetInputV1 body);
        AssetOutputV1 GetAsset(string id);
        ApiResponse<AssetOutputV1> GetAssetWithHeadersAndHttpInfo(string id, Dictionary<string, string> customHeaders);
        ApiResponse<AssetOutputV1> GetAssetWithHttpInfo(string id);
        /// <summary>
        /// The offset and limit arguments are nullable, so either may be passed as null.
        /// </summary>
        ItemPreviewListV1 GetAssets(string scopedTo, int? offset, int? limit);
        ApiResponse<ItemPreviewListV1> GetAssetsWithHeadersAndHttpInfo(string scopedTo, int? offset, int? limit, Dictionary<string, string> customHeaders);
        ApiResponse<ItemPreviewListV1> GetAssetsWithHttpInfo(string scopedTo, int? offset, int? limit);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveAssetAsync(string id);
        System.Threading.Tasks.Task<ApiResponse<ArchiveOutputV1>> ArchiveAssetAsyncWithHttpInfo(string id);
        System.Threading.Tasks.Task<ItemBatchOutputV1> BatchCreateAssetsAsync(AssetBatchInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> BatchCreateAssetsAsyncWithHttpInfo(AssetBatchInputV1 body);
        System.Threading.Tasks.Task<AssetOutputV1> CreateAssetAsync(AssetInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<AssetOutputV1>> CreateAssetAsyncWithHttpInfo(AssetInputV1 body);
        System.Threading.Tasks.Task<AssetOutputV1> GetAssetAsync(string id);
        System.Threading.Tasks.Task<ApiResponse<AssetOutputV1>> GetAssetAsyncWithHttpInfo(string id);
        /// <summary>
        /// This takes the same scope and paging arguments as GetAssets, but it has no overload that
        /// takes custom headers.
        /// </summary>
        System.Threading.Tasks.Task<ItemPreviewListV1> GetAssetsAsync(string scopedTo, int? offset, int? limit);
        System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetAssetsAsyncWithHttpInfo(string scopedTo, int? offset, int? limit);
        #endregion Asynchronous Operations
    }
}
