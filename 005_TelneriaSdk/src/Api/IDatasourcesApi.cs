/*
 * Declares the contract for managing datasources: creating one, fetching one by id or a filtered
 * page of them, and archiving the items that a datasource's last sync did not touch. Each
 * operation has a call that returns the bare model, a variant that returns an ApiResponse, a
 * variant that also takes a customHeaders dictionary, and two Task-based asynchronous forms. The
 * asynchronous forms take no header dictionary and no cancellation token.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the datasources API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IDatasourcesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        DatasourceCleanUpOutputV1 CleanUp (string id, DatasourceCleanUpInputV1 body);
        /// <summary>
        /// Sends the same request as CleanUp plus a dictionary of extra headers, and returns the
        /// ApiResponse wrapper instead of the bare output model.
        /// </summary>
        ApiResponse<DatasourceCleanUpOutputV1> CleanUpWithHeadersAndHttpInfo (string id, DatasourceCleanUpInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<DatasourceCleanUpOutputV1> CleanUpWithHttpInfo (string id, DatasourceCleanUpInputV1 body);
        /// <summary>
        /// Create a datasource
        /// </summary>
        DatasourceOutputV1 CreateDatasource (DatasourceInputV1 body);
        /// <summary>
        /// Takes only the input body, with no id, and returns the same output model that
        /// GetDatasource returns.
        /// </summary>
        ApiResponse<DatasourceOutputV1> CreateDatasourceWithHeadersAndHttpInfo (DatasourceInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<DatasourceOutputV1> CreateDatasourceWithHttpInfo (DatasourceInputV1 body);
        /// <summary>
        /// Get a datasource
        /// </summary>
        DatasourceOutputV1 GetDatasource (string id);
        ApiResponse<DatasourceOutputV1> GetDatasourceWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);
        ApiResponse<DatasourceOutputV1> GetDatasourceWithHttpInfo (string id);
        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        DatasourceOutputListV1 GetDatasources (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived);
        /// <summary>
        /// All five query parameters can be null: the two strings by reference and the three value
        /// parameters as nullable types. None has a default value, so every caller passes all five
        /// explicitly, even when only as null.
        /// </summary>
        ApiResponse<DatasourceOutputListV1> GetDatasourcesWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived, Dictionary<string, string> customHeaders);
        ApiResponse<DatasourceOutputListV1> GetDatasourcesWithHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The asynchronous CleanUp takes the same id and body as the synchronous call. There is no
        /// asynchronous header overload, so extra headers can only be sent synchronously.
        /// </summary>
        System.Threading.Tasks.Task<DatasourceCleanUpOutputV1> CleanUpAsync (string id, DatasourceCleanUpInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<DatasourceCleanUpOutputV1>> CleanUpAsyncWithHttpInfo (string id, DatasourceCleanUpInputV1 body);
        System.Threading.Tasks.Task<DatasourceOutputV1> CreateDatasourceAsync (DatasourceInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<DatasourceOutputV1>> CreateDatasourceAsyncWithHttpInfo (DatasourceInputV1 body);
        System.Threading.Tasks.Task<DatasourceOutputV1> GetDatasourceAsync (string id);
        System.Threading.Tasks.Task<ApiResponse<DatasourceOutputV1>> GetDatasourceAsyncWithHttpInfo (string id);
        /// <summary>
        /// Matches the synchronous filter list parameter for parameter and in the same order:
        /// class, id, offset, limit, includeArchived.
        /// </summary>
        System.Threading.Tasks.Task<DatasourceOutputListV1> GetDatasourcesAsync (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived);
        System.Threading.Tasks.Task<ApiResponse<DatasourceOutputListV1>> GetDatasourcesAsyncWithHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived);
        #endregion Asynchronous Operations
    }
}
