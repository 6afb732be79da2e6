using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the scalars API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IScalarsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Create or update multiple scalars
        /// </summary>
        ItemBatchOutputV1 PutScalars (PutScalarsInputV1 body);
        ApiResponse<ItemBatchOutputV1> PutScalarsWithHeadersAndHttpInfo (PutScalarsInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<ItemBatchOutputV1> PutScalarsWithHttpInfo (PutScalarsInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<ItemBatchOutputV1> PutScalarsAsync (PutScalarsInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutScalarsAsyncWithHttpInfo (PutScalarsInputV1 body);
        #endregion Asynchronous Operations
    }
}
