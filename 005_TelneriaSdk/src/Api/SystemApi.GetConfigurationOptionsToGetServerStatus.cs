using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
public partial class SystemApi : ISystemApi, Telneria.Sdk.Client.IApiAccessor
{
    /// <summary>
    /// Get product configuration. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset">Return results starting from the specified positive\noffset. (optional)</param>
    /// <param name="limit">Limit the number of returned items to the specified\npositive integer. (optional)</param>
    /// <returns>Task of ConfigurationOutputV1</returns>
    public async System.Threading.Tasks.Task<ConfigurationOutputV1> GetConfigurationOptionsAsync (int? offset, int? limit)
    {
         // Returns only the deserialized body. The status code and headers are dropped, so callers
         // that need them use the WithHttpInfo overload.
         ApiResponse<ConfigurationOutputV1> localVarResponse = await GetConfigurationOptionsAsyncWithHttpInfo(offset, limit);
         return localVarResponse.Data;

    }

    /// <summary>
    /// Get product configuration. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset">Return results starting from the specified positive\noffset. (optional)</param>
    /// <param name="limit">Limit the number of returned items to the specified\npositive integer. (optional)</param>
    /// <returns>Task of ApiResponse (ConfigurationOutputV1)</returns>


    public async System.Threading.Tasks.Task<ApiResponse<ConfigurationOutputV1>> GetConfigurationOptionsAsyncWithHttpInfo (int? offset, int? limit)
    {

        var localVarPath = "/system/configuration";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        // Starts from a copy of the default headers, so the Accept, auth and custom header changes
        // below never alter Configuration.DefaultHeader.
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        // No request body is sent, so the list of content types is empty and the helper chooses
        // the Content-Type.
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        // When the helper returns null, no Accept header is set, and any Accept value from the
        // default headers stays in place.
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // A null offset or limit is left out of the query completely, so the server applies its
        // own default.
        if (offset != null) localVarQueryParams.Add(new KeyValuePair<string, string>("offset", Configuration.ApiClient.ParameterToString(offset))); // query parameter
        if (limit != null) localVarQueryParams.Add(new KeyValuePair<string, string>("limit", Configuration.ApiClient.ParameterToString(limit))); // query parameter

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // The key is looked up twice, once for the check and once here. A null or empty key
            // sends no x-sq-csrf header.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        // The stopwatch starts before the first request, so retryTimeout limits the total time
        // across all attempts, not the time of each attempt.
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        // There is no pause between attempts, so the next request is sent as soon as the previous
        // one fails. The elapsed time is checked only after a response arrives, so the last
        // attempt can finish well past retryTimeout.
        while(true)
        {
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            // A status of 0 means no HTTP status was received, for example when the connection
            // failed. It is handled the same way as a 504.
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // Retry only while the status is 0 or 504, the stopwatch has not passed retryTimeout
            // milliseconds, and retryTimeout is non-zero. A zero retryTimeout turns retrying off,
            // so exactly one request is made. With retryTimeout 5000, a 504 at 4900 ms is retried,
            // while a 504 at 5100 ms is returned to the caller. Any other status, including 200
            // and other 5xx codes, leaves the loop after the first attempt.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        // With no ExceptionFactory set, every response is returned as it is, including error and
        // timeout responses. The caller must then check the status code in ApiResponse.
        if (ExceptionFactory != null)
        {
            // The operation name lets the factory report which call failed. When the factory
            // returns null, the response counts as a success.
            Exception exception = ExceptionFactory("GetConfigurationOptions", localVarResponse);
            if (exception != null) throw exception;
        }

        // Headers are converted to a dictionary by name. A header name that occurs twice in the
        // response makes ToDictionary throw.
        return new ApiResponse<ConfigurationOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (ConfigurationOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConfigurationOutputV1)));

    }

    /// <summary>
    /// Get a pre-signed URL to download an installer file. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="fileName">The name of the installer file for which the URL\nshall be generated:<ul><li>Tools Pack: TelneriaToolsPackInstaller.zip</li><li>Telneria Server: TelneriaServerInstaller.zip</li><li>Agent Service: TelneriaAgentServiceInstaller.zip</li><li>Repository Pack: TelneriaRepositoryPackInstaller.zip</li><li>Compute Tricks: TelneriaComputationModulePackInstaller.zip</li><li>Analysis Modules Test Kit: TelneriaCalculationsTestKit.zip</li><li>Analysis Modules: calculations*.zip</li><li>Analysis Modules Documentation: ModuleHelp*.zip</li><li>Windows Authentication: TelneriaLdapProvider-R*.7z</li><li>Excel Add-In: TelneriaExcelAddIn*.exe</li></ul></param>
    /// <returns>byte[]</returns>
    public byte[] GetInstallerFile (string fileName)
    {
         // Only the byte body is returned. Use GetInstallerFileWithHttpInfo when the status or
         // headers are needed.
         ApiResponse<byte[]> localVarResponse = GetInstallerFileWithHttpInfo(fileName);
         return localVarResponse.Data;
    }

    /// <summary>
    /// Get a pre-signed URL to download an installer file. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="fileName">The name of the installer file for which the URL\nshall be generated:<ul><li>Tools Pack: TelneriaToolsPackInstaller.zip</li><li>Telneria Server: TelneriaServerInstaller.zip</li><li>Agent Service: TelneriaAgentServiceInstaller.zip</li><li>Repository Pack: TelneriaRepositoryPackInstaller.zip</li><li>Compute Tricks: TelneriaComputationModulePackInstaller.zip</li><li>Analysis Modules Test Kit: TelneriaCalculationsTestKit.zip</li><li>Analysis Modules: calculations*.zip</li><li>Analysis Modules Documentation: ModuleHelp*.zip</li><li>Windows Authentication: TelneriaLdapProvider-R*.7z</li><li>Excel Add-In: TelneriaExcelAddIn*.exe</li></ul></param>
    /// <returns>ApiResponse of byte[]</returns>
    public ApiResponse< byte[] > GetInstallerFileWithHttpInfo (string fileName)
    {
        var customHeaders = new Dictionary<String, String>();
        // An empty header set, so the request carries only the default, Accept and auth headers.
        return GetInstallerFileWithHeadersAndHttpInfo(fileName, customHeaders);
    }

    /// <summary>
    /// Get a pre-signed URL to download an installer file, sending the given
    /// custom headers. Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="fileName">The name of the installer file for which the URL shall be generated</param>
    /// <param name="customHeaders">Additional headers to send with the request</param>
    /// <returns>ApiResponse of byte[]</returns>
    public ApiResponse< byte[] > GetInstallerFileWithHeadersAndHttpInfo (string fileName, Dictionary<String, String> customHeaders)
    {
        // verify the required parameter 'fileName' is set
        if (fileName == null)
            throw new ApiException(400, "Missing required parameter 'fileName' when calling SystemApi->GetInstallerFile");

        // The {fileName} placeholder is filled in from localVarPathParams when the request is
        // built.
        var localVarPath = "/system/installer/{fileName}";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/gzip",
            "application/octet-stream",
            "application/vnd.telneria.v1+json",
            "application/x-7z-compressed"
        };
        // Several response types are accepted because installer files come as gzip, 7z, raw binary
        // or JSON, and the helper chooses the Accept value from this list.
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // Always true here, because a null fileName has already thrown. Add would throw on a
        // duplicate key, but a new dictionary is built for each call.
        if (fileName != null) localVarPathParams.Add("fileName", Configuration.ApiClient.ParameterToString(fileName)); // path parameter

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // Set before the custom headers, so a caller can overwrite x-sq-csrf through
            // customHeaders.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // Add custom headers if any
        foreach(var _header in customHeaders)
            localVarHeaderParams[_header.Key] = _header.Value;

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        // The stopwatch starts before the first attempt, so retryTimeout caps the total time spent
        // retrying.
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // The request is built again on each attempt from the same parameter collections,
            // which the loop never changes.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // The rule is the same as the other calls: retry on status 0 or 504 while within a
            // non-zero retryTimeout, and stop at once on any other status.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            // The operation name matches the synchronous call, so the factory cannot tell the
            // async and sync calls apart.
            Exception exception = ExceptionFactory("GetInstallerFile", localVarResponse);
            if (exception != null) throw exception;
        }

        // The response body is deserialized as byte[], which holds the raw payload whatever Accept
        // type was chosen.
        return new ApiResponse<byte[]>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (byte[])Configuration.ApiClient.Deserialize(localVarResponse, typeof(byte[])));
        
    }

    /// <summary>
    /// Get a pre-signed URL to download an installer file. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="fileName">The name of the installer file for which the URL\nshall be generated:<ul><li>Tools Pack: TelneriaToolsPackInstaller.zip</li><li>Telneria Server: TelneriaServerInstaller.zip</li><li>Agent Service: TelneriaAgentServiceInstaller.zip</li><li>Repository Pack: TelneriaRepositoryPackInstaller.zip</li><li>Compute Tricks: TelneriaComputationModulePackInstaller.zip</li><li>Analysis Modules Test Kit: TelneriaCalculationsTestKit.zip</li><li>Analysis Modules: calculations*.zip</li><li>Analysis Modules Documentation: ModuleHelp*.zip</li><li>Windows Authentication: TelneriaLdapProvider-R*.7z</li><li>Excel Add-In: TelneriaExcelAddIn*.exe</li></ul></param>
    /// <returns>Task of byte[]</returns>
    public async System.Threading.Tasks.Task<byte[]> GetInstallerFileAsync (string fileName)
    {
         // This path takes no custom headers, unlike the synchronous path.
         ApiResponse<byte[]> localVarResponse = await GetInstallerFileAsyncWithHttpInfo(fileName);
         return localVarResponse.Data;

    }

    /// <summary>
    /// Get a pre-signed URL to download an installer file. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="fileName">The name of the installer file for which the URL\nshall be generated:<ul><li>Tools Pack: TelneriaToolsPackInstaller.zip</li><li>Telneria Server: TelneriaServerInstaller.zip</li><li>Agent Service: TelneriaAgentServiceInstaller.zip</li><li>Repository Pack: TelneriaRepositoryPackInstaller.zip</li><li>Compute Tricks: TelneriaComputationModulePackInstaller.zip</li><li>Analysis Modules Test Kit: TelneriaCalculationsTestKit.zip</li><li>Analysis Modules: calculations*.zip</li><li>Analysis Modules Documentation: ModuleHelp*.zip</li><li>Windows Authentication: TelneriaLdapProvider-R*.7z</li><li>Excel Add-In: TelneriaExcelAddIn*.exe</li></ul></param>
    /// <returns>Task of ApiResponse (byte[])</returns>

    public async System.Threading.Tasks.Task<ApiResponse<byte[]>> GetInstallerFileAsyncWithHttpInfo (string fileName)
    {
        // verify the required parameter 'fileName' is set
        if (fileName == null)
            throw new ApiException(400, "Missing required parameter 'fileName' when calling SystemApi->GetInstallerFile");

        var localVarPath = "/system/installer/{fileName}";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/gzip",
            "application/octet-stream",
            "application/vnd.telneria.v1+json",
            "application/x-7z-compressed"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // Always true here, because a null fileName throws at the top of the method.
        if (fileName != null) localVarPathParams.Add("fileName", Configuration.ApiClient.ParameterToString(fileName)); // path parameter

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // This async variant has no custom header step, so this header cannot be overridden
            // here.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // CallApi is not awaited here, so each attempt blocks the calling thread. The async
            // method runs synchronously up to its return.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // Retry only on status 0 or 504, within a non-zero retryTimeout measured from the
            // first attempt.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            // A returned exception is thrown. A null result lets the response through.
            Exception exception = ExceptionFactory("GetInstallerFile", localVarResponse);
            if (exception != null) throw exception;
        }

        // A duplicate header name in the response makes ToDictionary throw.
        return new ApiResponse<byte[]>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (byte[])Configuration.ApiClient.Deserialize(localVarResponse, typeof(byte[])));

    }

    /// <summary>
    /// Get license status Deprecated: this call only provides license status.
    /// This call has been superseded by GetProductUsage -- which shows
    /// license status and product usage. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>LicenseStatusOutputV1</returns>
    public LicenseStatusOutputV1 GetLicense ()
    {
         // Only the license body is returned. The status code and headers are dropped.
         ApiResponse<LicenseStatusOutputV1> localVarResponse = GetLicenseWithHttpInfo();
         return localVarResponse.Data;
    }

    /// <summary>
    /// Get license status Deprecated: this call only provides license status.
    /// This call has been superseded by GetProductUsage -- which shows
    /// license status and product usage. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of LicenseStatusOutputV1</returns>
    public ApiResponse< LicenseStatusOutputV1 > GetLicenseWithHttpInfo ()
    {
        var customHeaders = new Dictionary<String, String>();
        // Passes an empty custom header set, so only the default, Accept and auth headers are
        // sent.
        return GetLicenseWithHeadersAndHttpInfo(customHeaders);
    }

    /// <summary>
    /// Get license status, sending the given custom headers. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional headers to send with the request</param>
    /// <returns>ApiResponse of LicenseStatusOutputV1</returns>
    public ApiResponse< LicenseStatusOutputV1 > GetLicenseWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders)
    {

        var localVarPath = "/system/license";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // Set before the custom headers, so customHeaders can replace this value.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // Add custom headers if any
        foreach(var _header in customHeaders)
            localVarHeaderParams[_header.Key] = _header.Value;

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        // The retry timing covers the time across all attempts.
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // A non-zero retryTimeout allows repeated attempts on status 0 or 504. Other statuses
            // end the loop at once.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        // Without a factory, error responses reach the caller as an ApiResponse whose Data may be
        // null.
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetLicense", localVarResponse);
            if (exception != null) throw exception;
        }

        // A duplicate response header name makes ToDictionary throw here.
        return new ApiResponse<LicenseStatusOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (LicenseStatusOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(LicenseStatusOutputV1)));
        
    }

    /// <summary>
    /// Get license status Deprecated: this call only provides license status.
    /// This call has been superseded by GetProductUsage -- which shows
    /// license status and product usage. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of LicenseStatusOutputV1</returns>
    public async System.Threading.Tasks.Task<LicenseStatusOutputV1> GetLicenseAsync ()
    {
         // The async license call cannot send custom headers.
         ApiResponse<LicenseStatusOutputV1> localVarResponse = await GetLicenseAsyncWithHttpInfo();
         return localVarResponse.Data;

    }

    /// <summary>
    /// Get license status Deprecated: this call only provides license status.
    /// This call has been superseded by GetProductUsage -- which shows
    /// license status and product usage. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (LicenseStatusOutputV1)</returns>

    public async System.Threading.Tasks.Task<ApiResponse<LicenseStatusOutputV1>> GetLicenseAsyncWithHttpInfo ()
    {

        var localVarPath = "/system/license";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // CallApi is not awaited, so retries block the calling thread.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // This uses the same retry rule as the other calls: status 0 or 504, a non-zero
            // retryTimeout, and elapsed time within it.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetLicense", localVarResponse);
            if (exception != null) throw exception;
        }

        // The body is deserialized into LicenseStatusOutputV1. Headers with duplicate names make
        // ToDictionary throw.
        return new ApiResponse<LicenseStatusOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (LicenseStatusOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(LicenseStatusOutputV1)));

    }

    /// <summary>
    /// Ping the service stopping at the nginx ingress. \&quot;open ping\&quot;
    /// Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    public StatusMessageBase GetOpenPing ()
    {
         // Only the status message body is returned.
         ApiResponse<StatusMessageBase> localVarResponse = GetOpenPingWithHttpInfo();
         return localVarResponse.Data;
    }

    /// <summary>
    /// Ping the service stopping at the nginx ingress. \&quot;open ping\&quot;
    /// Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    public ApiResponse< StatusMessageBase > GetOpenPingWithHttpInfo ()
    {
        var customHeaders = new Dictionary<String, String>();
        // An empty custom header set.
        return GetOpenPingWithHeadersAndHttpInfo(customHeaders);
    }

    /// <summary>
    /// Ping the service stopping at the nginx ingress, sending the given custom
    /// headers. Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional headers to send with the request</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    public ApiResponse< StatusMessageBase > GetOpenPingWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders)
    {

        var localVarPath = "/system/open-ping";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // The key may be replaced by a customHeaders entry with the same name, which is
            // applied next.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // Add custom headers if any
        foreach(var _header in customHeaders)
            localVarHeaderParams[_header.Key] = _header.Value;

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // A ping returning 504 is retried until retryTimeout runs out. With a zero
            // retryTimeout it is tried only once.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            // The factory chooses whether the ping response is an error. A null result returns the
            // response.
            Exception exception = ExceptionFactory("GetOpenPing", localVarResponse);
            if (exception != null) throw exception;
        }

        // A duplicate header name makes ToDictionary throw.
        return new ApiResponse<StatusMessageBase>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
        
    }

    /// <summary>
    /// Ping the service stopping at the nginx ingress. \&quot;open ping\&quot;
    /// Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    public async System.Threading.Tasks.Task<StatusMessageBase> GetOpenPingAsync ()
    {
         // The async ping cannot send custom headers.
         ApiResponse<StatusMessageBase> localVarResponse = await GetOpenPingAsyncWithHttpInfo();
         return localVarResponse.Data;

    }

    /// <summary>
    /// Ping the service stopping at the nginx ingress. \&quot;open ping\&quot;
    /// Authorization permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>

    public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> GetOpenPingAsyncWithHttpInfo ()
    {

        var localVarPath = "/system/open-ping";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // CallApi is not awaited, so retry attempts block the calling thread.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // Retry on status 0 or 504, only with a non-zero retryTimeout and while within it.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetOpenPing", localVarResponse);
            if (exception != null) throw exception;
        }

        return new ApiResponse<StatusMessageBase>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));

    }

    /// <summary>
    /// Ping the service. Authorization permissions: \&quot;sq-system-api-access\&quot;, \&quot;sq-automation-api-access\&quot;, \&quot;sq-external-authentication-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    public StatusMessageBase GetPing ()
    {
         // Only the body is returned. Status and headers are dropped.
         ApiResponse<StatusMessageBase> localVarResponse = GetPingWithHttpInfo();
         return localVarResponse.Data;
    }

    /// <summary>
    /// Ping the service. Authorization permissions: \&quot;sq-system-api-access\&quot;, \&quot;sq-automation-api-access\&quot;, \&quot;sq-external-authentication-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    public ApiResponse< StatusMessageBase > GetPingWithHttpInfo ()
    {
        var customHeaders = new Dictionary<String, String>();
        // An empty custom header set.
        return GetPingWithHeadersAndHttpInfo(customHeaders);
    }

    /// <summary>
    /// Ping the service, sending the given custom headers. Authorization permissions: \&quot;sq-system-api-access\&quot;, \&quot;sq-automation-api-access\&quot;, \&quot;sq-external-authentication-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional headers to send with the request</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    public ApiResponse< StatusMessageBase > GetPingWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders)
    {

        var localVarPath = "/system/ping";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // Added before the custom headers, which can overwrite it.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // Add custom headers if any
        foreach(var _header in customHeaders)
            localVarHeaderParams[_header.Key] = _header.Value;

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // The retry rule is the same: status 0 or 504 within a non-zero retryTimeout measured
            // from the first attempt.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            // A null result from the factory is treated as success.
            Exception exception = ExceptionFactory("GetPing", localVarResponse);
            if (exception != null) throw exception;
        }

        return new ApiResponse<StatusMessageBase>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
        
    }

    /// <summary>
    /// Ping the service. Authorization permissions: \&quot;sq-system-api-access\&quot;, \&quot;sq-automation-api-access\&quot;, \&quot;sq-external-authentication-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    public async System.Threading.Tasks.Task<StatusMessageBase> GetPingAsync ()
    {
         // The async ping cannot send custom headers.
         ApiResponse<StatusMessageBase> localVarResponse = await GetPingAsyncWithHttpInfo();
         return localVarResponse.Data;

    }

    /// <summary>
    /// Ping the service. Authorization permissions: \&quot;sq-system-api-access\&quot;, \&quot;sq-automation-api-access\&quot;, \&quot;sq-external-authentication-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>

    public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> GetPingAsyncWithHttpInfo ()
    {

        var localVarPath = "/system/ping";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // CallApi is not awaited, so each attempt blocks.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // This is the same retry rule as the synchronous ping.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetPing", localVarResponse);
            if (exception != null) throw exception;
        }

        return new ApiResponse<StatusMessageBase>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));

    }

    /// <summary>
    /// Get server load. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ServerLoadOutputV1</returns>
    public ServerLoadOutputV1 GetServerLoad ()
    {
         // Only the server load body is returned.
         ApiResponse<ServerLoadOutputV1> localVarResponse = GetServerLoadWithHttpInfo();
         return localVarResponse.Data;
    }

    /// <summary>
    /// Get server load. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of ServerLoadOutputV1</returns>
    public ApiResponse< ServerLoadOutputV1 > GetServerLoadWithHttpInfo ()
    {
        var customHeaders = new Dictionary<String, String>();
        // An empty custom header set.
        return GetServerLoadWithHeadersAndHttpInfo(customHeaders);
    }

    /// <summary>
    /// Get server load, sending the given custom headers. Authorization
    /// permissions: \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional headers to send with the request</param>
    /// <returns>ApiResponse of ServerLoadOutputV1</returns>
    public ApiResponse< ServerLoadOutputV1 > GetServerLoadWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders)
    {

        var localVarPath = "/system/server-load";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            // Added before the custom headers, so a same-name custom header replaces it.
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // Add custom headers if any
        foreach(var _header in customHeaders)
            localVarHeaderParams[_header.Key] = _header.Value;

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // Retry on status 0 or 504, only with a non-zero retryTimeout and within it.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetServerLoad", localVarResponse);
            if (exception != null) throw exception;
        }

        // A duplicate response header name makes ToDictionary throw.
        return new ApiResponse<ServerLoadOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (ServerLoadOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ServerLoadOutputV1)));
        
    }

    /// <summary>
    /// Get server load. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ServerLoadOutputV1</returns>
    public async System.Threading.Tasks.Task<ServerLoadOutputV1> GetServerLoadAsync ()
    {
         // The async server load call cannot send custom headers.
         ApiResponse<ServerLoadOutputV1> localVarResponse = await GetServerLoadAsyncWithHttpInfo();
         return localVarResponse.Data;

    }

    /// <summary>
    /// Get server load. Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (ServerLoadOutputV1)</returns>

    public async System.Threading.Tasks.Task<ApiResponse<ServerLoadOutputV1>> GetServerLoadAsyncWithHttpInfo ()
    {

        var localVarPath = "/system/server-load";
        var localVarPathParams = new Dictionary<String, String>();
        var localVarQueryParams = new List<KeyValuePair<string, string>>();
        var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
        var localVarFormParams = new Dictionary<String, String>();
        var localVarFileParams = new Dictionary<String, FileParameter>();
        Object localVarPostBody = null;

        // to determine the Content-Type header
        string[] localVarHttpContentTypes = new string[] {
        };
        string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

        // to determine the Accept header
        string[] localVarHttpHeaderAccepts = new string[] {
            "application/vnd.telneria.v1+json"
        };
        string localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
        if (localVarHttpHeaderAccept != null)
            localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

        // authentication (sq-api-key) required
        if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
        {
            localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
        }

        // make the HTTP request
        Stopwatch localVarStopwatch = new Stopwatch();
        localVarStopwatch.Start();
        IRestResponse localVarResponse;
        int localVarStatusCode;
        while(true)
        {
            // CallApi is not awaited, so retries block the calling thread.
            localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            localVarStatusCode = (int) localVarResponse.StatusCode ;
            // This is the same retry rule as the synchronous call.
            if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                continue;
            else
                break;
        }
        if (ExceptionFactory != null)
        {
            Exception exception = ExceptionFactory("GetServerLoad", localVarResponse);
            if (exception != null) throw exception;
        }

        return new ApiResponse<ServerLoadOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
            (ServerLoadOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ServerLoadOutputV1)));

    }

    /// <summary>
    /// Get Server status Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="includeInternal">if true include internal server information (optional)</param>
    /// <returns>ServerStatusOutputV1</returns>
    public ServerStatusOutputV1 GetServerStatus (bool? includeInternal)
    {
         // Only the status body is returned. A null includeInternal is passed on unchanged.
         ApiResponse<ServerStatusOutputV1> localVarResponse = GetServerStatusWithHttpInfo(includeInternal);
         return localVarResponse.Data;
    }

    /// <summary>
    /// Get Server status Authorization permissions:
    /// \&quot;sq-system-api-access\&quot;
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="includeInternal">if true include internal server information (optional)</param>
    /// <returns>ApiResponse of ServerStatusOutputV1</returns>
    public ApiResponse< ServerStatusOutputV1 > GetServerStatusWithHttpInfo (bool? includeInternal)
    {
        var customHeaders = new Dictionary<String, String>();
        // An empty custom header set, so only the default, Accept and auth headers are sent.
        return GetServerStatusWithHeadersAndHttpInfo(includeInternal, customHeaders);
    }
}
}
