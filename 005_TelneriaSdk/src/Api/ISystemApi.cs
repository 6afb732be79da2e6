/*
 * Declares the system-level calls a client needs, for license status, a ping and server status,
 * each in plain, WithHttpInfo, WithHeadersAndHttpInfo and async forms. None of them takes an id or
 * a body.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the system API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface ISystemApi : IApiAccessor
    {
        #region Synchronous Operations
        LicenseStatusOutputV1 GetLicense ();
        ApiResponse< LicenseStatusOutputV1 > GetLicenseWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders);
        ApiResponse< LicenseStatusOutputV1 > GetLicenseWithHttpInfo ();
        StatusMessageBase GetPing ();
        ApiResponse< StatusMessageBase > GetPingWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders);
        ApiResponse< StatusMessageBase > GetPingWithHttpInfo ();
        /// <summary>
        /// includeInternal is a nullable bool with no default, so callers must pass true, false or
        /// null explicitly in both the sync and async forms.
        /// </summary>
        ServerStatusOutputV1 GetServerStatus (bool? includeInternal);
        ApiResponse<ServerStatusOutputV1> GetServerStatusWithHeadersAndHttpInfo (bool? includeInternal, Dictionary<String, String> customHeaders);
        ApiResponse< ServerStatusOutputV1 > GetServerStatusWithHttpInfo (bool? includeInternal);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<LicenseStatusOutputV1> GetLicenseAsync ();
        System.Threading.Tasks.Task<ApiResponse<LicenseStatusOutputV1>> GetLicenseAsyncWithHttpInfo ();
        /// <summary>
        /// Returns StatusMessageBase, the same type that MoveNodesToRootOfTree and
        /// ItemsApi.DeleteProperty return.
        /// </summary>
        System.Threading.Tasks.Task<StatusMessageBase> GetPingAsync ();
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> GetPingAsyncWithHttpInfo ();
        System.Threading.Tasks.Task<ServerStatusOutputV1> GetServerStatusAsync (bool? includeInternal);
        System.Threading.Tasks.Task<ApiResponse<ServerStatusOutputV1>> GetServerStatusAsyncWithHttpInfo (bool? includeInternal);
        #endregion Asynchronous Operations
    }
}
