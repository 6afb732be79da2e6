using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using RestSharp;

using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class TreesApi : ITreesApi, IApiAccessor
    {
        /// <summary>
        /// Set Asset Tree Root to that Scale the Tree to Fit
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of Asset Tree (e.g. OutputBaseV1.id)</param>
        /// <returns>ScaleAcrossTreeOutputV1</returns>
        public async System.Threading.Tasks.Task<ScaleAcrossTreeOutputV1> ScaleAcrossTreeAsync (string id)
        {
             // Any exception from the lower-level call propagates; only the deserialized Data is
             // kept, and status and headers are dropped.
             ApiResponse<ScaleAcrossTreeOutputV1> localVarResponse = await ScaleAcrossTreeAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Set Asset Tree Root to that Scale the Tree to Fit
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of Asset Tree (e.g. OutputBaseV1.id)</param>
        /// <returns>Task of ApiResponse (ScaleAcrossTreeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ScaleAcrossTreeOutputV1>> ScaleAcrossTreeAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling TreesApi->ScaleAcrossTree");

            var localVarPath = "/trees/assets/{id}/scale";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied from DefaultHeader so the Accept and CSRF entries added below do not alter
            // the shared configuration.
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

            // The id fills the {id} placeholder in the path; the null check cannot fail here
            // because null was rejected above.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

               // authentication (ApiKeyHeader) required
               if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                {
                    localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
                }


            // The stopwatch starts before the first attempt, so retryTimeout bounds the total time
            // spent retrying, not the time per request.
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            do
            {
            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            int localVarStatusCode = (int)localVarResponse.StatusCode;
                    // A status of 0 (no HTTP response reached) or 504 is retried only while the
                    // stopwatch has not passed retryTimeout, in milliseconds, and only when
                    // retryTimeout is nonzero; with retryTimeout 0 the first such response falls
                    // through to the error handling below. There is no delay between attempts, so
                    // with retryTimeout 30000 the same request is re-sent back to back for up to
                    // about 30 seconds.
                    if ((localVarStatusCode == 0 || localVarStatusCode == 504) && (!(localVarStopWatch.ElapsedMilliseconds > retryTimeout) &&
                            retryTimeout != 0)) continue;
            // Runs only after retries stop, so a final 0 or 504 reaches the exception factory like
            // any other status. If the factory is null or returns null, the response is still
            // deserialized and returned whatever its status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ScaleAcrossTree", localVarResponse);
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys, so a response carrying the same header name
            // twice makes ToDictionary throw.
            return new ApiResponse<ScaleAcrossTreeOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ScaleAcrossTreeOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ScaleAcrossTreeOutputV1)));
          } while (true);
        
        }
        /// <summary>
        /// Treemap of the Asset Tree Get a hierarchical view of the asset tree with the metrics specified in the query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start of the capsule over which to calculate the loading</param>
        /// <param name="end">End of the capsule over which to calculate the loading</param>
        /// <param name="conditionIds">Condition ID of the batch to overlay on this the Asset Tree. This can be an insufficient capsule or a formula using the condition.capsules function.</param>
        /// <param name="swapId">Asset node or Signal/Condition Scalar from which the Heatmap will be colored</param>
        /// <param name="parentId">Node in the Asset Tree to use as the top of the treemap hierarchy.</param>
        /// <param name="parameters">Name of the parameters with corresponding values to be passed to the formulas as variables. Each parameter must be of the form X=Y. For example, `--parameter=p1=\&quot;AF Attribute 1\&quot; --parameter=p2=1.0 --parameter=p3=\&quot;String Parameter\&quot; --parameter=p4=2.0 --parameter=p5=unit=C --attribute=p1 A single period value can be passed where controlled examples can be found:- P90D : Specifies a 90 day period- PT10M : Specifies a 10 minute period- P30DT10H30M : Specifies a 30 day, 10 hour, and 30 minute period (optional) (optional)</param>
        /// <param name="formulas">Provide a vertical bar (|) separated list of Telneria formulas. These calculated values are available compared to each other, and referenced individually from the `swapId`. Each formula must be of the form `alias=formula`. For example `--formula=\&quot;f1=median($cd)\&quot; --formula=\&quot;f2=f1 + to64bit($ab)\&quot;` (optional)</param>
        /// <returns>TreemapOutputV1</returns>
        public async System.Threading.Tasks.Task<TreemapOutputV1> TreemapAsync (string start, string end, List<string> conditionIds, string swapId, string parentId, List<string> parameters = null, List<string> formulas = null)
        {
             // Status and headers are discarded; use the WithHttpInfo variant to inspect them.
             ApiResponse<TreemapOutputV1> localVarResponse = await TreemapAsyncWithHttpInfo(start, end, conditionIds, swapId, parentId, parameters, formulas);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Treemap of the Asset Tree Get a hierarchical view of the asset tree with the metrics specified in the query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start of the capsule over which to calculate the loading</param>
        /// <param name="end">End of the capsule over which to calculate the loading</param>
        /// <param name="conditionIds">Condition ID of the batch to overlay on this the Asset Tree. This can be an insufficient capsule or a formula using the condition.capsules function.</param>
        /// <param name="swapId">Asset node or Signal/Condition Scalar from which the Heatmap will be colored</param>
        /// <param name="parentId">Node in the Asset Tree to use as the top of the treemap hierarchy.</param>
        /// <param name="parameters">Name of the parameters with corresponding values to be passed to the formulas as variables. Each parameter must be of the form X=Y. For example, `--parameter=p1=\&quot;AF Attribute 1\&quot; --parameter=p2=1.0 --parameter=p3=\&quot;String Parameter\&quot; --parameter=p4=2.0 --parameter=p5=unit=C --attribute=p1 A single period value can be passed where controlled examples can be found:- P90D : Specifies a 90 day period- PT10M : Specifies a 10 minute period- P30DT10H30M : Specifies a 30 day, 10 hour, and 30 minute period (optional) (optional)</param>
        /// <param name="formulas">Provide a vertical bar (|) separated list of Telneria formulas. These calculated values are available compared to each other, and referenced individually from the `swapId`. Each formula must be of the form `alias=formula`. For example `--formula=\&quot;f1=median($cd)\&quot; --formula=\&quot;f2=f1 + to64bit($ab)\&quot;` (optional)</param>
        /// <returns>Task of ApiResponse (TreemapOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<TreemapOutputV1>> TreemapAsyncWithHttpInfo (string start, string end, List<string> conditionIds, string swapId, string parentId, List<string> parameters = null, List<string> formulas = null)
        {
            // verify the required parameter 'start' is set
            if (start == null)
                throw new ApiException(400, "Missing required parameter 'start' when calling TreesApi->Treemap");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new ApiException(400, "Missing required parameter 'end' when calling TreesApi->Treemap");
            // verify the required parameter 'conditionIds' is set
            if (conditionIds == null)
                throw new ApiException(400, "Missing required parameter 'conditionIds' when calling TreesApi->Treemap");
            // verify the required parameter 'swapId' is set
            if (swapId == null)
                throw new ApiException(400, "Missing required parameter 'swapId' when calling TreesApi->Treemap");
            // verify the required parameter 'parentId' is set
            if (parentId == null)
                throw new ApiException(400, "Missing required parameter 'parentId' when calling TreesApi->Treemap");

            var localVarPath = "/trees/treemap";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy, so per-call headers never leak into Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty, so the client's own choice of content type is used; this GET has
            // no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
    };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // All five required values were checked for null above, so these guards always pass
            // for them. An empty conditionIds list passes the check but adds no query pairs.
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            // "multi" format repeats the key once per element, e.g. two ids give
            // conditionIds=a&conditionIds=b.
            if (conditionIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "conditionIds", conditionIds)); // query parameter
            if (swapId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "swapId", swapId)); // query parameter
            if (parentId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "parentId", parentId)); // query parameter
            // Optional lists are skipped entirely when null; each element becomes its own
            // parameters or formulas pair.
            if (parameters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "parameters", parameters)); // query parameter
            if (formulas != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "formulas", formulas)); // query parameter

               // authentication (ApiKeyHeader) required
               if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                {
                    localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
                }


            // Timing covers all attempts together; one slow request counts against the retry
            // budget.
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            do
            {
            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            int localVarStatusCode = (int)localVarResponse.StatusCode;
                    // Same retry rule as the other calls: 0 or 504 loops immediately while elapsed
                    // milliseconds do not exceed a nonzero retryTimeout. The query list is built
                    // once before the loop, so every attempt sends identical parameters.
                    if ((localVarStatusCode == 0 || localVarStatusCode == 504) && (!(localVarStopWatch.ElapsedMilliseconds > retryTimeout) &&
                            retryTimeout != 0)) continue;
            // Errors surface here only once the retry loop gives up; a null factory or null result
            // lets any status through to deserialization.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("Treemap", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response repeats a header name.
            return new ApiResponse<TreemapOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TreemapOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(TreemapOutputV1)));
          } while (true);
        
        }
        /// <summary>
        /// Update Asset Tree for Data from a Search
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>AssetGroupOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetGroupOutputV1> UpdateTreeAsync (AssetGroupInputV1 body = null)
        {
             // Returns only Data; a null body is passed through and sent as a request without a
             // model.
             ApiResponse<AssetGroupOutputV1> localVarResponse = await UpdateTreeAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Update Asset Tree for Data from a Search
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of ApiResponse (AssetGroupOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetGroupOutputV1>> UpdateTreeAsyncWithHttpInfo (AssetGroupInputV1 body = null)
        {

            var localVarPath = "/trees/assets/updateTree";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied so per-call headers stay out of the shared default set.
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

            // Only a non-null model is serialized to JSON; a null body goes through the else
            // branch and is sent as null.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // Reached only when body is null, since an AssetGroupInputV1 can never have type
                // byte[].
                localVarPostBody = body; // byte array
            }

               // authentication (ApiKeyHeader) required
               if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                {
                    localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
                }


            // Started before the first call, so the retry budget includes the time of every
            // earlier attempt.
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            do
            {
            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            int localVarStatusCode = (int)localVarResponse.StatusCode;
                    // Retrying re-sends the already serialized body unchanged, since
                    // localVarPostBody is set once before the loop; a POST that reached the server
                    // before a 504 may therefore be applied more than once.
                    if ((localVarStatusCode == 0 || localVarStatusCode == 504) && (!(localVarStopWatch.ElapsedMilliseconds > retryTimeout) &&
                            retryTimeout != 0)) continue;
            // With no exception produced, a failed status still yields an ApiResponse whose Data
            // may not be a valid result.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateTree", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated header names in the response make ToDictionary throw.
            return new ApiResponse<AssetGroupOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AssetGroupOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetGroupOutputV1)));
          } while (true);
        
        }

    }
}
