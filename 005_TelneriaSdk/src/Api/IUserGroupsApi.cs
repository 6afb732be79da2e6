using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the user groups API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IUserGroupsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Create or update multiple user groups
        /// </summary>
        ItemBatchOutputV1 PutUserGroups (PutUserGroupsInputV1 body);
        ApiResponse<ItemBatchOutputV1> PutUserGroupsWithHeadersAndHttpInfo (PutUserGroupsInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse<ItemBatchOutputV1> PutUserGroupsWithHttpInfo (PutUserGroupsInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<ItemBatchOutputV1> PutUserGroupsAsync (PutUserGroupsInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutUserGroupsAsyncWithHttpInfo (PutUserGroupsInputV1 body);
        #endregion Asynchronous Operations
    }
}
