/*
 * Sends GET /system/status and returns the server status as a ServerStatusOutputV1, in a
 * synchronous form that also takes caller headers and an async pair, one of which returns only the
 * data. Each form builds its headers from a copy of Configuration.DefaultHeader, then adds the
 * negotiated Accept value, an optional includeInternal query value and an x-sq-csrf header taken
 * from the configuration's API keys. The request is then sent in a loop that repeats on status 0
 * or 504 until the retryTimeout field runs out. The final response goes to ExceptionFactory, which
 * may throw, and otherwise is deserialized.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class SystemApi : ISystemApi, IApiAccessor
    {
        /// <summary>
        /// Get the server status, with its configuration options
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeInternal">Whether to include internal configuration options</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ServerStatusOutputV1</returns>
        public ApiResponse<ServerStatusOutputV1> GetServerStatusWithHeadersAndHttpInfo (bool? includeInternal, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/system/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader means the Accept, CSRF and custom headers set below stay on
            // this call and are not written into the shared Configuration.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is set only when SelectHeaderAccept returns a value, and the indexer replaces
            // any Accept already copied from the default headers.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // When includeInternal is null the parameter is left out of the query entirely, rather
            // than sent as false.
            if (includeInternal != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeInternal", includeInternal)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The custom headers are applied after this line, so a caller entry with the same
                // key replaces the CSRF, Accept or default value. customHeaders must not be null,
                // because the foreach over it would throw.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            // The stopwatch starts before the first attempt, so the time limit counts all attempts
            // together, not each one.
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // For example, with retryTimeout at 5000, a 504 at 3000 ms is sent again right
                // away, with no pause between attempts. A 504 at 5200 ms ends the loop and goes on
                // to ExceptionFactory. A retryTimeout of 0 turns retrying off, and so does any
                // negative value, since the elapsed time is never at or below it.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                // The ExceptionFactory getter throws InvalidOperationException if a multicast
                // delegate was assigned. A factory that returns null lets the response through to
                // deserialization.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetServerStatus", localVarResponse);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws ArgumentException if the response has two headers with the
                // same name. The body is deserialized only after ExceptionFactory has let the
                // response through.
                return new ApiResponse<ServerStatusOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ServerStatusOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ServerStatusOutputV1)));
            }
        }

        /// <summary>
        /// Get the server status, with its configuration options
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeInternal">Whether to include internal configuration options</param>
        /// <returns>Task of ServerStatusOutputV1</returns>
        public async System.Threading.Tasks.Task<ServerStatusOutputV1> GetServerStatusAsync (bool? includeInternal)
        {
             // Only Data is kept, so the status code and headers are dropped. Any exception from
             // the awaited call reaches the caller unchanged.
             ApiResponse<ServerStatusOutputV1> localVarResponse = await GetServerStatusAsyncWithHttpInfo(includeInternal);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the server status, with its configuration options
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="includeInternal">Whether to include internal configuration options</param>
        /// <returns>Task of ApiResponse (ServerStatusOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ServerStatusOutputV1>> GetServerStatusAsyncWithHttpInfo (bool? includeInternal)
        {

            // This builds the same request as the synchronous form, but there is no customHeaders
            // parameter, so only the default, Accept and CSRF headers are sent.
            var localVarPath = "/system/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (includeInternal != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeInternal", includeInternal)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                // Each attempt is awaited, so retries do not block a thread. As in the synchronous
                // loop, each new attempt starts as soon as the last response arrives.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    // The same "GetServerStatus" name is passed as in the synchronous form, so a
                    // factory cannot tell the two callers apart.
                    Exception exception = ExceptionFactory("GetServerStatus", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The headers are built in the same way as in the synchronous method, with the
                // same exception for repeated header names.
                return new ApiResponse<ServerStatusOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ServerStatusOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ServerStatusOutputV1)));
            }
        }
    }
}
