/*
 * Declares the single workbook read a client needs, GetWorkbook by id, in plain, WithHttpInfo,
 * WithHeadersAndHttpInfo, async and async WithHttpInfo forms. The id has no default in any of
 * them.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the workbooks API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IWorkbooksApi : IApiAccessor
    {
        #region Synchronous Operations
        WorkbookOutputV1 GetWorkbook (string id);
        /// <summary>
        /// This header-taking form is the only one that accepts extra request headers, because
        /// neither async form has such an overload.
        /// </summary>
        Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1> GetWorkbookWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders);
        Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1> GetWorkbookWithHttpInfo (string id);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<WorkbookOutputV1> GetWorkbookAsync (string id);
        System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1>> GetWorkbookAsyncWithHttpInfo (string id);
        #endregion Asynchronous Operations
    }
}
