using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
        /// <summary>
        /// Appears to be unused. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to retrieve the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. </param>
        /// <returns>Task of SignalOutputV1</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> GetSignalAsync (string id)
        {
             // Only the deserialized body is returned. Use the WithHttpInfo variant when the
             // status code or headers are needed.
             ApiResponse<SignalOutputV1> localVarResponse = await GetSignalAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a signal by parameters other than the signal ID. In particular, this method will retrieve the signal associated with an archived datasource (e.g. one that is on long-term storage).  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that's unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <returns>SignalOutputV1</returns>
        public SignalOutputV1 GetSignalByDataId (string datasourceClass, string datasourceId, string dataId)
        {
             // The status and headers are dropped here. Errors still surface as exceptions from
             // the exception factory.
             ApiResponse<SignalOutputV1> localVarResponse = GetSignalByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a signal by parameters other than the signal ID. In particular, this method will retrieve the signal associated with an archived datasource (e.g. one that is on long-term storage).  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that's unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public ApiResponse<SignalOutputV1> GetSignalByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId)
        {
             // An empty dictionary is passed, so no headers are overridden. The header-taking
             // overload requires a non-null dictionary, because it enumerates it.
             Dictionary<String, String> customHeaders = new Dictionary<String, String>();
             return GetSignalByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId, dataId, customHeaders);
        }


        /// <summary>
        /// Get a signal by parameters other than the signal ID. In particular, this method will retrieve the signal associated with an archived datasource (e.g. one that is on long-term storage).  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that's unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="customHeaders">To override any request headers with custom values</param>
        /// <returns>SignalOutputV1</returns>
        public ApiResponse<SignalOutputV1> GetSignalByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, Dictionary<String, String> customHeaders)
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

            // All three segments are required. The null checks above throw ApiException 400 before
            // any request is made, so the server never sees a partial path.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // The values go through ParameterToString and replace the matching placeholders in
            // localVarPath. The names must match the braces in the path template exactly.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter

            // This is checked on every call, so a key configured or removed between calls takes
            // effect on the next request.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            
                // Custom headers are applied last, so they replace Accept, the anti-forgery header
                // and any default with the same name. The keys are case-sensitive as given, so
                // "accept" and "Accept" become two separate entries.
                foreach (KeyValuePair<string, string> localVarHeaderParam in customHeaders)
                localVarHeaderParams[localVarHeaderParam.Key] = localVarHeaderParam.Value;


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // This uses the same retry rule as the other calls. A GET can be sent again with
                // no side effect, so resending after status 0 or 504 only costs time.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // With retryTimeout 0 the first failure is final. With larger values the sync
                    // call blocks the calling thread for the whole retry window.
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // The name passed is the operation name, not the method name, so the sync and
                // async variants report errors under the same label.
                Exception exception = ExceptionFactory("GetSignalByDataId", localVarResponse);
                if (exception != null) throw exception;
            }

            // Deserialization runs only when the exception factory has not thrown. With no factory
            // set, an error body is still passed to Deserialize as a SignalOutputV1.
            return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            
        }

        /// <summary>
        /// Get a signal by parameters other than the signal ID. In particular, this method will retrieve the signal associated with an archived datasource (e.g. one that is on long-term storage).  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that's unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <returns>Task of SignalOutputV1</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> GetSignalByDataIdAsync (string datasourceClass, string datasourceId, string dataId)
        {
             // This awaits the async variant, which does not take custom headers. Only
             // DefaultHeader and the anti-forgery header are sent.
             ApiResponse<SignalOutputV1> localVarResponse = await GetSignalByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a signal by parameters other than the signal ID. In particular, this method will retrieve the signal associated with an archived datasource (e.g. one that is on long-term storage).  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that's unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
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

            // This is the same path and checks as the sync version. The async variant has no
            // custom-header overload, so nothing can override Accept here.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // The nulls were already rejected above, so these guards always pass here.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                // CallApiAsync is awaited inside the loop, so retries do not block a thread. The
                // wall-clock window from the stopwatch still applies.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // StatusCode is an enum, and the cast gives its numeric value. A transport failure
                // gives 0.
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            // The error label is shared with the sync variant, so an error from either path looks
            // the same to the factory.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSignalByDataId", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            
        }

        /// <summary>
        /// Get signals 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The zero-based offset of the first item in the collection to return (optional)</param>
        /// <param name="limit">The maximum number of items to return (optional)</param>
        /// <returns>GetSignalsOutputV1</returns>
        public GetSignalsOutputV1 GetSignals (int? offset, int? limit)
        {
             // offset and limit may be null. A null leaves out that query parameter, so the
             // server's own default applies.
             ApiResponse<GetSignalsOutputV1> localVarResponse = GetSignalsWithHttpInfo(offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get signals 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The zero-based offset of the first item in the collection to return (optional)</param>
        /// <param name="limit">The maximum number of items to return (optional)</param>
        /// <returns>ApiResponse of GetSignalsOutputV1</returns>
        public ApiResponse<GetSignalsOutputV1> GetSignalsWithHttpInfo (int? offset, int? limit)
        {
             // An empty dictionary is passed so no headers are overridden, and it must not be null
             // because the overload enumerates it.
             Dictionary<String, String> customHeaders = new Dictionary<String, String>();
             return GetSignalsWithHeadersAndHttpInfo(offset, limit, customHeaders);
        }


        /// <summary>
        /// Get signals 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The zero-based offset of the first item in the collection to return (optional)</param>
        /// <param name="limit">The maximum number of items to return (optional)</param>
        /// <param name="customHeaders">To override any request headers with custom values</param>
        /// <returns>GetSignalsOutputV1</returns>
        public ApiResponse<GetSignalsOutputV1> GetSignalsWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/signals";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // The first argument is an empty collection format, so each value becomes a single key
            // and value pair. For example, offset 40 and limit 20 give offset=40&limit=20. Paging
            // is zero-based, so offset 40 skips the first 40 signals.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            
                // Custom headers are applied after the anti-forgery header and Accept, so a caller
                // can replace either of them for this request only.
                foreach (KeyValuePair<string, string> localVarHeaderParam in customHeaders)
                localVarHeaderParams[localVarHeaderParam.Key] = localVarHeaderParam.Value;


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // Listing is read-only, so resending it is harmless. The pages can still move
                // between attempts if signals change on the server.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSignals", localVarResponse);
                if (exception != null) throw exception;
            }

            // The returned page is from the last attempt only. Earlier failed attempts leave no
            // trace in the result.
            return new ApiResponse<GetSignalsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GetSignalsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSignalsOutputV1)));
            
        }

        /// <summary>
        /// Get signals 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The zero-based offset of the first item in the collection to return (optional)</param>
        /// <param name="limit">The maximum number of items to return (optional)</param>
        /// <returns>Task of GetSignalsOutputV1</returns>
        public async System.Threading.Tasks.Task<GetSignalsOutputV1> GetSignalsAsync (int? offset, int? limit)
        {
             ApiResponse<GetSignalsOutputV1> localVarResponse = await GetSignalsAsyncWithHttpInfo(offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get signals 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">The zero-based offset of the first item in the collection to return (optional)</param>
        /// <param name="limit">The maximum number of items to return (optional)</param>
        /// <returns>Task of ApiResponse (GetSignalsOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSignalsOutputV1>> GetSignalsAsyncWithHttpInfo (int? offset, int? limit)
        {

            var localVarPath = "/signals";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // The same paging rules apply as in the sync call. Zero is sent as 0, because only
            // null leaves a parameter out.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // A status of 0 means no HTTP exchange finished. This can be a timeout, a refused
                // connection or a DNS failure, and all of them are retried alike.
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // This is the same label as the sync list call.
                Exception exception = ExceptionFactory("GetSignals", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<GetSignalsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (GetSignalsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSignalsOutputV1)));
            
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  The periods of the samples must be inside the range specified by \&quot;start\&quot; and \&quot;end\&quot;. This method stores samples from any signal in Analysis. These signals could have also been streaming to the same historian in the past.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. If you specify an ID that already exists, the Archive Type, Start and End parameters are optional and no attempt will be made to change the Start and End of the signal with this ID.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>SamplesOutputV1</returns>
        public SamplesOutputV1 PutSamples (string id, SamplesOverwriteInputV1 body)
        {
             // Only the samples result is returned. A rejected write surfaces as an exception from
             // the exception factory.
             ApiResponse<SamplesOutputV1> localVarResponse = PutSamplesWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  The periods of the samples must be inside the range specified by \&quot;start\&quot; and \&quot;end\&quot;. This method stores samples from any signal in Analysis. These signals could have also been streaming to the same historian in the past.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. If you specify an ID that already exists, the Archive Type, Start and End parameters are optional and no attempt will be made to change the Start and End of the signal with this ID.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>ApiResponse of SamplesOutputV1</returns>
        public ApiResponse<SamplesOutputV1> PutSamplesWithHttpInfo (string id, SamplesOverwriteInputV1 body)
        {
             // An empty dictionary is passed, so no headers are overridden.
             Dictionary<String, String> customHeaders = new Dictionary<String, String>();
             return PutSamplesWithHeadersAndHttpInfo(id, body, customHeaders);
        }


        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  The periods of the samples must be inside the range specified by \&quot;start\&quot; and \&quot;end\&quot;. This method stores samples from any signal in Analysis. These signals could have also been streaming to the same historian in the past.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. If you specify an ID that already exists, the Archive Type, Start and End parameters are optional and no attempt will be made to change the Start and End of the signal with this ID.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <param name="customHeaders">To override any request headers with custom values</param>
        /// <returns>SamplesOutputV1</returns>
        public ApiResponse<SamplesOutputV1> PutSamplesWithHeadersAndHttpInfo (string id, SamplesOverwriteInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSamples");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamples");

            var localVarPath = "/signals/{id}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // Unlike the GET calls, this request has a body, so the vendor JSON media type is
            // offered as the Content-Type.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // body has already been checked for null above, so the model is serialized to JSON
            // here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            
                // Custom headers are applied last, so they can replace the Content-Type-related
                // Accept and the anti-forgery header too.
                foreach (KeyValuePair<string, string> localVarHeaderParam in customHeaders)
                localVarHeaderParams[localVarHeaderParam.Key] = localVarHeaderParam.Value;


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // This PUT is sent again on status 0 or 504. Because it overwrites samples over a
                // range, repeating it is meant to give the same stored result. A first attempt
                // that the server applied before the gateway timed out may still have taken
                // effect.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // With a long retry window, a slow server can receive the same overwrite
                    // several times within the window.
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // The label is "PutSamples" for both the sync and async paths.
                Exception exception = ExceptionFactory("PutSamples", localVarResponse);
                if (exception != null) throw exception;
            }

            // The response is deserialized as SamplesOutputV1 from the final attempt.
            return new ApiResponse<SamplesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SamplesOutputV1)));
            
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  The periods of the samples must be inside the range specified by \&quot;start\&quot; and \&quot;end\&quot;. This method stores samples from any signal in Analysis. These signals could have also been streaming to the same historian in the past.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. If you specify an ID that already exists, the Archive Type, Start and End parameters are optional and no attempt will be made to change the Start and End of the signal with this ID.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>Task of SamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<SamplesOutputV1> PutSamplesAsync (string id, SamplesOverwriteInputV1 body)
        {
             // This awaits the async variant, which has no custom headers.
             ApiResponse<SamplesOutputV1> localVarResponse = await PutSamplesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  The periods of the samples must be inside the range specified by \&quot;start\&quot; and \&quot;end\&quot;. This method stores samples from any signal in Analysis. These signals could have also been streaming to the same historian in the past.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned. If you specify an ID that already exists, the Archive Type, Start and End parameters are optional and no attempt will be made to change the Start and End of the signal with this ID.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>Task of ApiResponse (SamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> PutSamplesAsyncWithHttpInfo (string id, SamplesOverwriteInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSamples");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamples");

            var localVarPath = "/signals/{id}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Serialization runs once, before the loop, so every retry sends the same JSON text.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                // Each retry resends the same serialized body and the same headers. Nothing in the
                // request changes between attempts.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // The retry rule is the same as in the other calls: only status 0 or 504, and only
                // while the window from the stopwatch is still open.
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // The label is shared with the sync overwrite-by-ID call.
                Exception exception = ExceptionFactory("PutSamples", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SamplesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SamplesOutputV1)));
            
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  This method is useful for importing signals from an archived database. This method also stores samples from streaming sources. If you have multiple sources that are streaming into the same historian, you can use this method to import any sample.  This method cannot store samples from any signal in Analysis. Use the method that uses ID to store samples from an Analysis signal.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that&#39;s unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>SamplesOutputV1</returns>
        public SamplesOutputV1 PutSamplesByDataId (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
             // The source-ids form addresses a signal by datasource class, datasource id and data
             // id, instead of by its own id.
             ApiResponse<SamplesOutputV1> localVarResponse = PutSamplesByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  This method is useful for importing signals from an archived database. This method also stores samples from streaming sources. If you have multiple sources that are streaming into the same historian, you can use this method to import any sample.  This method cannot store samples from any signal in Analysis. Use the method that uses ID to store samples from an Analysis signal.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that&#39;s unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>ApiResponse of SamplesOutputV1</returns>
        public ApiResponse<SamplesOutputV1> PutSamplesByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
             // An empty dictionary is passed, so no headers are overridden.
             Dictionary<String, String> customHeaders = new Dictionary<String, String>();
             return PutSamplesByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId, dataId, body, customHeaders);
        }


        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  This method is useful for importing signals from an archived database. This method also stores samples from streaming sources. If you have multiple sources that are streaming into the same historian, you can use this method to import any sample.  This method cannot store samples from any signal in Analysis. Use the method that uses ID to store samples from an Analysis signal.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that&#39;s unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <param name="customHeaders">To override any request headers with custom values</param>
        /// <returns>SamplesOutputV1</returns>
        public ApiResponse<SamplesOutputV1> PutSamplesByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamplesByDataId");

            // The three identifying values fill the path, and the samples go in the body.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // ParameterToString turns each value into the text placed in its path segment.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            // The body is serialized once, before the retry loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            
                // The custom headers override everything set above, including the Content-Type
                // negotiation result's Accept and the anti-forgery header.
                foreach (KeyValuePair<string, string> localVarHeaderParam in customHeaders)
                localVarHeaderParams[localVarHeaderParam.Key] = localVarHeaderParam.Value;


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // This overwrite is retried on status 0 or 504 until the window closes, in the
                // same way as the by-ID write.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // The label is "PutSamplesByDataId" for the sync and async paths.
                Exception exception = ExceptionFactory("PutSamplesByDataId", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SamplesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SamplesOutputV1)));
            
        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  This method is useful for importing signals from an archived database. This method also stores samples from streaming sources. If you have multiple sources that are streaming into the same historian, you can use this method to import any sample.  This method cannot store samples from any signal in Analysis. Use the method that uses ID to store samples from an Analysis signal.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that&#39;s unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>Task of SamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<SamplesOutputV1> PutSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
             // This awaits the async variant, which has no custom headers.
             ApiResponse<SamplesOutputV1> localVarResponse = await PutSamplesByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Overwrite samples for a given signal. Samples can be added, replaced, or overwritten in bulk.  This method is useful for importing signals from an archived database. This method also stores samples from streaming sources. If you have multiple sources that are streaming into the same historian, you can use this method to import any sample.  This method cannot store samples from any signal in Analysis. Use the method that uses ID to store samples from an Analysis signal.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource name (e.g. the PI server name)</param>
        /// <param name="datasourceId">The unique ID of the datasource (or an ID that&#39;s unique within the datasource&#39;s class)</param>
        /// <param name="dataId">The unique ID of the signal for which to retrieve the samples. For a PI historian, this is the PointID datasource (or an ID that&#39;s unique within the datasource&#39;s class). </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>Task of ApiResponse (SamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> PutSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamplesByDataId");

            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            // The body is serialized before the loop, so every attempt sends identical JSON.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request
            System.Diagnostics.Stopwatch TimerRetry = new System.Diagnostics.Stopwatch();
            TimerRetry.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true) {
                // This is awaited in the loop, so the thread is not held while waiting on each
                // attempt.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (TimerRetry.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                        break;
                    }
                }else{
                    break;
                }
            }

            if (ExceptionFactory != null)
            {
                // This is the same label as the sync by-source-ids write.
                Exception exception = ExceptionFactory("PutSamplesByDataId", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SamplesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SamplesOutputV1)));
            
        }

        /// <summary>
        /// Update signal associated with ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>SignalOutputV1</returns>
        public SignalOutputV1 PutSignal (string id, SignalInputV1 body)
        {
             // This returns the updated signal as the server reports it, not the input that was
             // sent.
             ApiResponse<SignalOutputV1> localVarResponse = PutSignalWithHttpInfo(id, body);
             return localVarResponse.Data;
        }


        /// <summary>
        /// Update signal associated with ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The unique ID of the signal for which to write the samples. If the signal does not exist, a \&quot;Does not exist\&quot; error is returned.  </param>
        /// <param name="body">JSON describing the signal and its samples</param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public ApiResponse<SignalOutputV1> PutSignalWithHttpInfo (string id, SignalInputV1 body)
        {
             // An empty dictionary is passed, so no headers are overridden.
             Dictionary<String, String> customHeaders = new Dictionary<String, String>();
             return PutSignalWithHeadersAndHttpInfo(id, body, customHeaders);
        }
    }
}
