using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the requests API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IRequestsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Cancel a request in progress
        /// </summary>
        StatusMessageBase CancelRequest (string id);
        ApiResponse<StatusMessageBase> CancelRequestWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);
        ApiResponse<StatusMessageBase> CancelRequestWithHttpInfo (string id);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<StatusMessageBase> CancelRequestAsync (string id);
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> CancelRequestAsyncWithHttpInfo (string id);
        #endregion Asynchronous Operations
    }
}
