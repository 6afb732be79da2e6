using System;
using System.Collections.Generic;
using System.Dynamic;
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
    public partial class SignalsApi : ISignalsApi
    {
        /// <summary>
        /// Gets signal properties Gets information about the signal with the specified Item ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the signal item</param>
        /// <returns>SignalOutputV1</returns>
        public async Task<SignalOutputV1> GetSignalAsync (string id)
        {
             // This returns only the body. Callers that need the status code or headers should use
             // GetSignalAsyncWithHttpInfo instead.
             ApiResponse<SignalOutputV1> localVarResponse = await GetSignalAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets signal properties Gets information about the signal with the specified Item ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the signal item</param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> GetSignalAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSignal");


            var localVarPath = "/signals/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Starting from a copy of DefaultHeader lets the Accept and x-sq-csrf headers set
            // below be changed for this request without altering the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };

            // No content type is listed because a GET has no body here.
            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };

            // If nothing is selected, no Accept header is sent and the server's default
            // representation applies.
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // id has already been checked for null above, so this branch always adds the value.
            // ParameterToString turns it into the text that replaces {id} in the path.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The x-sq-csrf header is sent only when a non-empty key is configured. The lookup
            // runs twice, so the configured value must not change between the check and the
            // assignment.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            int localVarStatusCode = 0;


            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            // The stopwatch starts before the first attempt, so retryTimeout limits the total time
            // spent across all attempts, not the time of each one. A single call that hangs can
            // still push the total past retryTimeout.
            do {
                IRestResponse localVarResponse = (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // Status 0 means no HTTP status came back, such as a connection failure, and 504
                // is a gateway timeout; only these two are retried, and every other status falls
                // through at once. The request is sent again with no delay between attempts.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // A retryTimeout of 0 turns retrying off, so the first 0 or 504 response is
                    // handed on as final. Otherwise the loop goes on until the elapsed time
                    // exceeds retryTimeout in milliseconds. For example, with retryTimeout 5000, a
                    // 504 seen after 4999 ms is retried and one seen after 5001 ms is returned.
                    if (!(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                        continue;
                    }
                }

                // The factory is asked only after the retry decision is made, so a 0 or 504
                // reaches it only once retrying has stopped. If it returns null, the response is
                // deserialized and returned even when the status is an error.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSignal", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Headers with the same name would make ToDictionary throw an ArgumentException
                // instead of returning a response.
                return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            } while(true);
        }

        /// <summary>
        /// Gets signal properties Gets information about the signal with the specified type, datasource ID, and ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">ID of the signal item. Special ids include _SAMPLES_ and _FORMULAS_, which bypass requests to external datasources in favor of Telneria's internal sample content server and Telneria Formula&#39;s RESTful interface respectively. Any other value unconditionally results in requests being routed to an external datasource service. Ordinarily, remote datasources are expected to have an ID similar to the UUIDs used internally, however nothing is assumed and any value is possible and passed through to external datasource services. Consequently, it is an error to use _SAMPLES_ or _FORMULAS_ as ids with this interface.</param>
        /// <param name="datasourceId">ID of the datasource containing the signal</param>
        /// <param name="dataId">The unique ID of the signal within the datasource</param>
        /// <returns>SignalOutputV1</returns>
        public async Task<SignalOutputV1> GetSignalByDataIdAsync (string datasourceClass, string datasourceId, string dataId)
        {
             ApiResponse<SignalOutputV1> localVarResponse = await GetSignalByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets signal properties Gets information about the signal with the specified type, datasource ID, and ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">ID of the signal item. Special ids include _SAMPLES_ and _FORMULAS_, which bypass requests to external datasources in favor of Telneria's internal sample content server and Telneria Formula&#39;s RESTful interface respectively. Any other value unconditionally results in requests being routed to an external datasource service. Ordinarily, remote datasources are expected to have an ID similar to the UUIDs used internally, however nothing is assumed and any value is possible and passed through to external datasource services. Consequently, it is an error to use _SAMPLES_ or _FORMULAS_ as ids with this interface.</param>
        /// <param name="datasourceId">ID of the datasource containing the signal</param>
        /// <param name="dataId">The unique ID of the signal within the datasource</param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> GetSignalByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSignalByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSignalByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSignalByDataId");


            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };

            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };

            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // All three path parameters were checked for null above, so each one fills its
            // placeholder. An empty string passes that check and leaves its path segment empty.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            int localVarStatusCode = 0;


            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            do {
                IRestResponse localVarResponse = (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // This uses the same retry rule as GetSignal: only status 0 and 504 are retried,
                // with no delay, until retryTimeout milliseconds have passed since the first
                // attempt. A retryTimeout of 0 means a single attempt.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (!(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                        continue;
                    }
                }

                // The factory is called with the operation name GetSignalByDataId, so it can tell
                // which call failed.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSignalByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            } while(true);
        }

        /// <summary>
        /// Gets signal items Gets a list of all signal items visible to the current user.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The offset into the records to return (optional, default to 0)</param>
        /// <param name="limit">The number of records to return at a time (optional, default to 25)</param>
        /// <returns>GetSignalsOutputV1</returns>
        public async Task<GetSignalsOutputV1> GetSignalsAsync (int? offset, int? limit)
        {
             ApiResponse<GetSignalsOutputV1> localVarResponse = await GetSignalsAsyncWithHttpInfo(offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets signal items Gets a list of all signal items visible to the current user.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The offset into the records to return (optional, default to 0)</param>
        /// <param name="limit">The number of records to return at a time (optional, default to 25)</param>
        /// <returns>Task of ApiResponse (GetSignalsOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSignalsOutputV1>> GetSignalsAsyncWithHttpInfo (int? offset, int? limit)
        {

            var localVarPath = "/signals";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };

            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };

            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // offset and limit are sent only when they are not null. When one is left out, the
            // server's default is used, described as 0 and 25.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); //query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); //query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            int localVarStatusCode = 0;


            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            do {
                IRestResponse localVarResponse = (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // This uses the same retry rule as GetSignal: only status 0 and 504 are retried,
                // with no delay, until retryTimeout milliseconds have passed since the first
                // attempt. A retryTimeout of 0 means a single attempt.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (!(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSignals", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Each call returns one page. To read every visible signal, the caller must
                // advance offset by the page size. For example, with limit 25, the pages start at
                // offsets 0, 25, 50 and so on.
                return new ApiResponse<GetSignalsOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSignalsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSignalsOutputV1)));
            } while(true);
        }

        /// <summary>
        /// Puts samples into a Telneria Data Lab Project or Telneria Workbench Analysis Inserts sample data. Used with Telneria Data Lab Projects and Telneria Workbench Analysis, where sample data is stored in a processing database.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the signal item</param>
        /// <param name="body">Signal data</param>
        /// <returns>SamplesOutputV1</returns>
        public async Task<SamplesOutputV1> PutSamplesAsync (string id, SamplesOverwriteInputV1 body)
        {
             // This delegates to PutSamplesAsyncWithHttpInfo and returns only the deserialized
             // body, dropping the status code and headers.
             ApiResponse<SamplesOutputV1> localVarResponse = await PutSamplesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

    }
}
