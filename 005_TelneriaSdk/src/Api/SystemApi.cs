using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SystemApi : ISystemApi, IApiAccessor
    {
        /// <summary>
        /// Enable the requested feature IMPORTANT: This is a EXPERIMENTAL API and is subject to change. - READ ONLY: This operation only works when the server is in read-only mode. If server is not read-only, this will return 404 - DEV ONLY: This is only for use in development 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">The feature to enable. Only supported on-prem</param>
        /// <returns>Object</returns>
        public  Telneria.Sdk.Client.ApiResponse<Object> EnableLicensedFeatureWithHeadersAndHttpInfo (string name, Dictionary<string, string> customHeaders)
        {
            
            // verify the required parameter 'name' is set
            if (name == null) throw new ApiException(400, "Missing required parameter 'name' when calling SystemApi->EnableLicensedFeature");
            

            // The {name} placeholder is filled from the path parameters when the request is made.
            var localVarPath = "/system/license/features/{name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied into a new dictionary, so the Accept, CSRF and custom header
            // writes below never change Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {"application/vnd.telneria.v1+json" };
            // Content-Type is still chosen for this POST even though the body is null.
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // When no Accept value can be chosen, the header is left as the defaults had it.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The name value fills the {name} placeholder in the path. The null check above makes
            // this guard always true here.
            if (name != null) localVarPathParams.Add("name", Configuration.ApiClient.ParameterToString(name)); // path parameter

            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                // The CSRF header is set only when a key with its prefix is configured; a null or
                // empty key sends no header at all. An indexer write is used, so a value already
                // copied from the defaults is replaced rather than duplicated.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                // Later entries in the indexer win, and header names are matched by ordinal,
                // case-sensitive comparison because the dictionary is built without a comparer.
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The stopwatch starts after all parameters are built and before the first request.
            // The retry budget therefore covers every attempt together, not each attempt on its
            // own.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            // The loop runs once for each attempt. It ends only by returning a response or by
            // throwing, and a retry reuses the same path, query and header collections without
            // rebuilding them.
            while (true)
            {
                // The cast to IRestResponse is needed because CallApi returns a plain object.
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.POST, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                // A cast of the HttpStatusCode enum gives its numeric code, which the retry check
                // below compares.
                int localVarStatusCode = (int) response.StatusCode;
                // A status of 0 means RestSharp received no HTTP response at all, for example on a
                // connection failure or a client-side timeout. A 504 is a gateway timeout. Only
                // these two codes are retried; every other status, including other 5xx codes, goes
                // straight on to the exception check.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    // A retry happens only while the elapsed time is at most retryTimeout
                    // milliseconds, and a retryTimeout of 0 turns retrying off. For example, with
                    // retryTimeout 30000 a 504 at 12000 ms is sent again, while a 504 at 30500 ms
                    // falls through. There is no pause between attempts, so the request is resent
                    // as soon as the last one returns.
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // Once retrying stops, the final response is checked here. When ExceptionFactory
                // is null, or returns null, the response is handed back even for an error status
                // or a status of 0, so callers then have to inspect StatusCode themselves.
                if (ExceptionFactory != null)
                {
                    // The operation name given here is the one that appears in exceptions the
                    // factory builds.
                    Exception exception = ExceptionFactory("EnableLicensedFeature", response);
                    if (exception != null) throw exception;
                }
                // This endpoint returns no body that gets parsed, so Data is always null and only
                // the status code and headers carry information.
                return new ApiResponse<Object>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    null);
            }
        }      
        /// <summary>
        /// Enable the requested feature Important: This is a EXPERIMENTAL API and is subject to change. - READ ONLY: This operation only works when the server is in read-only mode. If server is not read-only, this will return 404 - DEV ONLY: This is only for use in development
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">The feature to enable. Only supported on-prem</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task EnableLicensedFeatureAsync (string name)
        {
             // The response is awaited and thrown away, so only exceptions reach the caller.
             await EnableLicensedFeatureAsyncWithHttpInfo(name);
             
        }
    
        /// <summary>
        /// Enable the requested feature IMPORTANT: This is a EXPERIMENTAL API and is subject to change. - READ ONLY: This operation only works when the server is in read-only mode. If server is not read-only, this will return 404 - DEV ONLY: This is only for use in development 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="name">The feature to enable. Only supported on-prem</param>
        /// <returns>Task of ApiResponse (void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> EnableLicensedFeatureAsyncWithHttpInfo (string name)
        {
            // verify the required parameter 'name' is set
            if (name == null) throw new ApiException(400, "Missing required parameter 'name' when calling SystemApi->EnableLicensedFeature");

            // This async version takes no custom headers and always starts from the default
            // headers.
            var localVarPath = "/system/license/features/{name}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {};
            // No content types are given here, so the Content-Type comes from whatever the
            // client's selector returns for an empty list.
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json"};
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add is used here instead of the indexer, so it throws an ArgumentException if the
            // default headers already hold an Accept key. The synchronous version overwrites that
            // key instead.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            // The format entry added just above does not match any placeholder in this path. Only
            // the name entry is substituted into it.
            if (name != null) localVarPathParams.Add("name", Configuration.ApiClient.ParameterToString(name)); // path parameter

            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a key is configured, as in the synchronous call.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The retry timer covers every attempt together, starting before the first request.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();

            // Each pass is one awaited attempt, and nothing blocks between retries.
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0, meaning no response, and 504 are the only codes that are retried.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    // A retryTimeout of 0 disables retrying, and otherwise attempts go on until
                    // the elapsed time passes the limit.
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // Without an ExceptionFactory, error responses are returned as they are.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("EnableLicensedFeature", localVarResponse);
                    if (exception != null) throw exception;
                }
                // Data is null because the body is not parsed for this endpoint.
                return new ApiResponse<Object>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    null);
            }
        }

        /// <summary>
        /// Get list of add-ons
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>GetAddOnToolsOutputV1</returns>
        public Telneria.Sdk.Model.GetAddOnToolsOutputV1 GetAddOnTools ()
        {
             // Exceptions from the call below pass through unchanged, and only Data is returned.
             // With no exception factory, that Data may be whatever the deserializer makes of an
             // error body.
             ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1> localVarResponse = GetAddOnToolsWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get list of add-ons
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GetAddOnToolsOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.GetAddOnToolsOutputV1 > GetAddOnToolsWithHttpInfo ()
        {
          // The empty dictionary stands for "no custom headers"; null would throw in the loop that
          // copies the headers.
          Dictionary<String, String> headers = new Dictionary<String, String>();
            return GetAddOnToolsWithHeadersAndHttpInfo(headers);
        }
        
        
        /// <summary>
        /// Get list of add-ons
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of GetAddOnToolsOutputV1</returns>
        public  Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1> GetAddOnToolsWithHeadersAndHttpInfo(Dictionary<String, String> customHeaders)
        {
            

            // This is a GET with no body, so no path or query parameters are added.
            var localVarPath = "/system/configuration/addOnTools";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {        };
            // With an empty list, the Content-Type comes from the selector's handling of an empty
            // list.
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is added only when a prefixed key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The retry budget is measured from here across all attempts.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.GET, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int) response.StatusCode;
                // Only status 0 and 504 are retried, and only while retryTimeout is non-zero and
                // not yet used up.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // Any exception from the factory takes precedence over returning the response.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAddOnTools", response);
                    if (exception != null) throw exception;
                }
                // The body is deserialized even for a non-success status when no exception was
                // thrown, so Data may be null or partly filled.
                return new ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.GetAddOnToolsOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.GetAddOnToolsOutputV1)));
            }
        }      
        /// <summary>
        /// Get list of add-ons
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of GetAddOnToolsOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.GetAddOnToolsOutputV1> GetAddOnToolsAsync ()
        {
             // Only Data is passed back; status and headers are available from the WithHttpInfo
             // form.
             ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1> localVarResponse = await GetAddOnToolsAsyncWithHttpInfo();
             return localVarResponse.Data;
             
        }
    
        /// <summary>
        /// Get list of add-ons
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (GetAddOnToolsOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1>> GetAddOnToolsAsyncWithHttpInfo ()
        {
            

            var localVarPath = "/system/configuration/addOnTools";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This async form has no custom-header parameter, so only the defaults, Accept and
            // CSRF are sent.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {};
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json"};
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if the defaults already contain an Accept key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The timer spans all awaited attempts.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 and 504 are retried without delay until retryTimeout runs out; a
                // retryTimeout of 0 means a single attempt.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // An exception from the factory ends the call here.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAddOnTools", localVarResponse);
                    if (exception != null) throw exception;
                }
                // The body is deserialized for whatever final status got this far.
                return new ApiResponse<Telneria.Sdk.Model.GetAddOnToolsOutputV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.GetAddOnToolsOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.GetAddOnToolsOutputV1)));
            }
        }

        /// <summary>
        /// Get the Administrator&#x27;s contact information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>AdministratorContactInformationV1</returns>
        public Telneria.Sdk.Model.AdministratorContactInformationV1 GetAdministratorContactInformation ()
        {
             // Only Data is returned, and exceptions propagate to the caller.
             ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1> localVarResponse = GetAdministratorContactInformationWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the Administrator&#x27;s contact information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of AdministratorContactInformationV1</returns>
        public ApiResponse< Telneria.Sdk.Model.AdministratorContactInformationV1 > GetAdministratorContactInformationWithHttpInfo ()
        {
          // An empty dictionary means no extra headers.
          Dictionary<String, String> headers = new Dictionary<String, String>();
            return GetAdministratorContactInformationWithHeadersAndHttpInfo(headers);
        }
        
        
        /// <summary>
        /// Get the Administrator&#x27;s contact information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of AdministratorContactInformationV1</returns>
        public  Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1> GetAdministratorContactInformationWithHeadersAndHttpInfo(Dictionary<String, String> customHeaders)
        {
            

            // This is a parameterless GET.
            var localVarPath = "/system/contactInformation";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {        };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a prefixed key exists.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The retry budget is shared by all attempts.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.GET, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int) response.StatusCode;
                // Only status 0 and 504 are retried, while retryTimeout is non-zero and not
                // exceeded.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // The factory decides which final statuses become exceptions.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAdministratorContactInformation", response);
                    if (exception != null) throw exception;
                }
                // Deserialization runs on the final response whatever its status, unless an
                // exception was thrown.
                return new ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AdministratorContactInformationV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AdministratorContactInformationV1)));
            }
        }      
        /// <summary>
        /// Get the Administrator&#x27;s contact information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of AdministratorContactInformationV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.AdministratorContactInformationV1> GetAdministratorContactInformationAsync ()
        {
             // The status and headers are dropped; only Data is returned.
             ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1> localVarResponse = await GetAdministratorContactInformationAsyncWithHttpInfo();
             return localVarResponse.Data;
             
        }
    
        /// <summary>
        /// Get the Administrator&#x27;s contact information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (AdministratorContactInformationV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1>> GetAdministratorContactInformationAsyncWithHttpInfo ()
        {
            

            var localVarPath = "/system/contactInformation";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The async form sends no custom headers.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {};
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json"};
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws when the defaults already hold an Accept key.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The timer covers all awaited attempts together.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 and 504 are resent immediately until retryTimeout passes; 0 disables
                // retrying.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // An exception from the factory ends the call before deserialization.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAdministratorContactInformation", localVarResponse);
                    if (exception != null) throw exception;
                }
                // The final response is deserialized whatever its status.
                return new ApiResponse<Telneria.Sdk.Model.AdministratorContactInformationV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AdministratorContactInformationV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.AdministratorContactInformationV1)));
            }
        }

        /// <summary>
        /// Get agent key
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>AgentKeyOutputV1</returns>
        public Telneria.Sdk.Model.AgentKeyOutputV1 GetAgentKey ()
        {
             // Only Data is returned, and errors arrive as exceptions from the factory.
             ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1> localVarResponse = GetAgentKeyWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get agent key
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of AgentKeyOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.AgentKeyOutputV1 > GetAgentKeyWithHttpInfo ()
        {
          // An empty dictionary means no custom headers; null is not accepted.
          Dictionary<String, String> headers = new Dictionary<String, String>();
            return GetAgentKeyWithHeadersAndHttpInfo(headers);
        }
        
        
        /// <summary>
        /// Get agent key
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of AgentKeyOutputV1</returns>
        public  Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1> GetAgentKeyWithHeadersAndHttpInfo(Dictionary<String, String> customHeaders)
        {
            

            // This is a parameterless GET.
            var localVarPath = "/system/agentKey";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {        };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a prefixed key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The retry budget spans all attempts.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.GET, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int) response.StatusCode;
                // Status 0 and 504 are retried only while retryTimeout is non-zero and not used
                // up.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // The factory decides whether the final response is thrown as an exception.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAgentKey", response);
                    if (exception != null) throw exception;
                }
                // The body is deserialized for the final status that was not thrown.
                return new ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AgentKeyOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AgentKeyOutputV1)));
            }
        }      
        /// <summary>
        /// Get agent key
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of AgentKeyOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.AgentKeyOutputV1> GetAgentKeyAsync ()
        {
             // Only Data is returned from the awaited call.
             ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1> localVarResponse = await GetAgentKeyAsyncWithHttpInfo();
             return localVarResponse.Data;
             
        }
    
        /// <summary>
        /// Get agent key
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (AgentKeyOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1>> GetAgentKeyAsyncWithHttpInfo ()
        {
            

            var localVarPath = "/system/agentKey";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // No custom headers are sent in the async form.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {};
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json"};
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws if an Accept key came in with the defaults.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is added only when a key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The timer measures all attempts together.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 and 504 are retried immediately within retryTimeout; 0 means no
                // retries.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // An exception from the factory takes precedence over the return.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAgentKey", localVarResponse);
                    if (exception != null) throw exception;
                }
                // The final response is deserialized, whatever its status.
                return new ApiResponse<Telneria.Sdk.Model.AgentKeyOutputV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AgentKeyOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.AgentKeyOutputV1)));
            }
        }

        /// <summary>
        /// Get server build information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ServerBuildInfoOutputV1</returns>
        public Telneria.Sdk.Model.ServerBuildInfoOutputV1 GetBuildInfo ()
        {
             // Only Data is returned; exceptions propagate.
             ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1> localVarResponse = GetBuildInfoWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get server build information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of ServerBuildInfoOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.ServerBuildInfoOutputV1 > GetBuildInfoWithHttpInfo ()
        {
          // An empty dictionary stands for no custom headers.
          Dictionary<String, String> headers = new Dictionary<String, String>();
            return GetBuildInfoWithHeadersAndHttpInfo(headers);
        }
        
        
        /// <summary>
        /// Get server build information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of ServerBuildInfoOutputV1</returns>
        public  Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1> GetBuildInfoWithHeadersAndHttpInfo(Dictionary<String, String> customHeaders)
        {
            

            // This is a parameterless GET.
            var localVarPath = "/system/build-info";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {        };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a prefixed key exists.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The retry budget covers every attempt.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.GET, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int) response.StatusCode;
                // Only status 0 and 504 are retried, while retryTimeout is non-zero and not
                // exceeded.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // The factory may turn the final response into an exception.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetBuildInfo", response);
                    if (exception != null) throw exception;
                }
                // The final response body is deserialized into build information.
                return new ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ServerBuildInfoOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ServerBuildInfoOutputV1)));
            }
        }      
        /// <summary>
        /// Get server build information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ServerBuildInfoOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ServerBuildInfoOutputV1> GetBuildInfoAsync ()
        {
             // Only Data is returned from the awaited call.
             ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1> localVarResponse = await GetBuildInfoAsyncWithHttpInfo();
             return localVarResponse.Data;
             
        }
    
        /// <summary>
        /// Get server build information
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (ServerBuildInfoOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1>> GetBuildInfoAsyncWithHttpInfo ()
        {
            

            var localVarPath = "/system/build-info";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The async form sends only the defaults, Accept and CSRF headers.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {};
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json"};
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws when the defaults already contain Accept.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);


            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The timer is shared across all awaited attempts.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 and 504 are resent without delay until retryTimeout passes; 0 disables
                // retrying.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // An exception from the factory ends the call.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetBuildInfo", localVarResponse);
                    if (exception != null) throw exception;
                }
                // The final response is deserialized whatever its status.
                return new ApiResponse<Telneria.Sdk.Model.ServerBuildInfoOutputV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ServerBuildInfoOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ServerBuildInfoOutputV1)));
            }
        }

        /// <summary>
        /// Get a list of the configuration options Discoverability is used for add-ons. Discoverability &#x3D; Public or TrustedApps allows an add-on &#x27;s XRE webpage to make requests to this endpoint. Discoverability &#x3D; PrivateDiscoverable does not allow this. Discoverability &#x3D; Private means the value is never returned from this endpoint. However, only administrators may update this property.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Offset from the first result you want to fetch. (optional)</param>
        /// <param name="limit">Maximum number of results to fetch. The server does not guarantee that it will return this number of items. (optional)</param>
        /// <returns>ConfigurationOutputV1</returns>
        public Telneria.Sdk.Model.ConfigurationOutputV1 GetConfigurationOptions (int? offset = null, int? limit = null)
        {
             // Null offset or limit leaves that query parameter out, so the server's own defaults
             // apply.
             ApiResponse<Telneria.Sdk.Model.ConfigurationOutputV1> localVarResponse = GetConfigurationOptionsWithHttpInfo(offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a list of the configuration options Discoverability is used for add-ons. Discoverability &#x3D; Public or TrustedApps allows an add-on &#x27;s XRE webpage to make requests to this endpoint. Discoverability &#x3D; PrivateDiscoverable does not allow this. Discoverability &#x3D; Private means the value is never returned from this endpoint. However, only administrators may update this property.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Offset from the first result you want to fetch. (optional)</param>
        /// <param name="limit">Maximum number of results to fetch. The server does not guarantee that it will return this number of items. (optional)</param>
        /// <returns>ApiResponse of ConfigurationOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.ConfigurationOutputV1 > GetConfigurationOptionsWithHttpInfo (int? offset = null, int? limit = null)
        {
          // An empty dictionary means no custom headers.
          Dictionary<String, String> headers = new Dictionary<String, String>();
            return GetConfigurationOptionsWithHeadersAndHttpInfo(offset, limit, headers);
        }

        /// <summary>
        /// Get a list of the configuration options Discoverability is used for add-ons. Discoverability &#x3D; Public or TrustedApps allows an add-on &#x27;s XRE webpage to make requests to this endpoint. Discoverability &#x3D; PrivateDiscoverable does not allow this. Discoverability &#x3D; Private means the value is never returned from this endpoint. However, only administrators may update this property.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Offset from the first result you want to fetch. (optional)</param>
        /// <param name="limit">Maximum number of results to fetch. The server does not guarantee that it will return this number of items. (optional)</param>
        /// <returns>ApiResponse of ConfigurationOutputV1</returns>
        public  Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ConfigurationOutputV1> GetConfigurationOptionsWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<String, String> customHeaders)
        {
            

            // Paging is sent as query parameters, not in the path.
            var localVarPath = "/system/configuration/options";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpHeaderContentTypes = new String[] {        };
            String localVarHttpHeaderContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpHeaderContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {"application/vnd.telneria.v1+json" };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Offset is sent only when it has a value. For example, offset 20 with limit 10 asks
            // for the items after the first 20, and the server may return fewer than 10.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            // A null limit is omitted, not sent as zero, and any value given is passed through
            // unchecked.
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            //API Key Authentication (TelneriaCsrfLogin)
            String localVarApiKeyValuePrefixTelneriaCsrfLogin = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // The CSRF header is sent only when a prefixed key is configured.
            if (!String.IsNullOrEmpty(localVarApiKeyValuePrefixTelneriaCsrfLogin))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Add custom headers
            foreach(var item in customHeaders) {
                localVarHeaderParams[item.Key] = item.Value;
            }

            // The retry budget spans all attempts, and the same query parameters are sent each
            // time.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                                                        Method.GET, localVarQueryParams, localVarPostBody,
                                                        localVarHeaderParams, localVarFormParams, localVarFileParams,
                                                        localVarPathParams, localVarHttpHeaderContentType);
                int localVarStatusCode = (int) response.StatusCode;
                // Only status 0 and 504 are retried, while retryTimeout is non-zero and not yet
                // exceeded.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }
                // The factory decides whether the final response is thrown as an exception.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetConfigurationOptions", response);
                    if (exception != null) throw exception;
                }
                // One page is deserialized per call; further pages need another call with a larger
                // offset.
                return new ApiResponse<Telneria.Sdk.Model.ConfigurationOutputV1>(localVarStatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ConfigurationOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ConfigurationOutputV1)));
            }
        }
    }
}
