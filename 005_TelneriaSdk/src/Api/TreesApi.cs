using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class TreesApi : ITreesApi, IApiAccessor
    {
        /// <summary>
        /// Retrieve tree by root asset ID Retrieve a tree, using the specified asset as the root node.  The asset ID can be set to &#39;root&#39; to request a list of all root assets. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="includeDescendants">(optional, default to false)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>AssetTreeOutputV1</returns>
        public AssetTreeOutputV1 GetTree(string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ))
        {
             // Returns only the deserialized body. The status code and headers are dropped, so use
             // the WithHttpInfo form to inspect them.
             ApiResponse<AssetTreeOutputV1> localVarResponse = GetTreeWithHttpInfo(id, scope, offset, limit, includeDescendants, excludeGloballyScoped);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieve tree by root asset ID Retrieve a tree, using the specified asset as the root node.  The asset ID can be set to &#39;root&#39; to request a list of all root assets. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="includeDescendants">(optional, default to false)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>Task of AssetTreeOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetTreeOutputV1> GetTreeAsync(string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ))
        {
             // Awaits the full call, including any retries on 0 or 504, before it reads Data.
             ApiResponse<AssetTreeOutputV1> localVarResponse = await GetTreeAsyncWithHttpInfo(id, scope, offset, limit, includeDescendants, excludeGloballyScoped);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieve tree by root asset ID Retrieve a tree, using the specified asset as the root node.  The asset ID can be set to &#39;root&#39; to request a list of all root assets. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="includeDescendants">(optional, default to false)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>Task of ApiResponse (AssetTreeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetTreeOutputV1>> GetTreeAsyncWithHttpInfo (string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ))
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling TreesApi->GetTree");

            var localVarPath = "/trees/assets/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The default headers are copied into a new dictionary, so the Accept and x-sq-csrf
            // values set below never leak into the shared Configuration.DefaultHeader. Entries set
            // below override any default with the same name.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarStopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // GET sends no body, so the list of content types is empty.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The id is written into the {id} placeholder of localVarPath. The value 'root' asks
            // for the list of root assets instead of the tree under one asset.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The "multi" format adds one query pair per list element, for example
            // scope=a&scope=b. A null list adds nothing. An empty list adds no pairs.
            if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            // Optional values left null are not sent, so the server's own defaults apply. The
            // documented defaults are offset 0, includeDescendants false and excludeGloballyScoped
            // false.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (includeDescendants != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeDescendants", includeDescendants)); // query parameter
            if (excludeGloballyScoped != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "excludeGloballyScoped", excludeGloballyScoped)); // query parameter
            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch starts here, after the request has been built, so only time spent on
            // HTTP attempts counts against retryTimeout. It is never reset, so the limit covers
            // all attempts together, not each one.
            localVarStopwatch.Start();
            bool keepRetrying = true;
            int localVarStatusCode = 0;
            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              localVarStatusCode = (int)localVarResponse.StatusCode;
              // A status of 0 means RestSharp got no HTTP response at all, and 504 is a gateway
              // timeout. Only these two are retried, and only while the total time since the
              // stopwatch started is still within retryTimeout milliseconds. A retryTimeout of 0
              // turns retrying off. For example, with retryTimeout = 30000, a 504 that arrives 12
              // s after the start triggers another attempt. A 504 at 31 s falls through to the
              // else branch and is handled like any other final response.
              if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                // ignoring errors
              } else {
                // The exception factory sees only the final response. A 0 or 504 that is retried
                // never reaches it, so a caller only learns of a timeout once the retry window has
                // passed.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetTree", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header names become dictionary keys, so two response headers with the same name
                // make ToDictionary throw an ArgumentException.
                var localVarHeaders = System.Linq.Enumerable.ToDictionary(localVarResponse.Headers, (Func<Parameter, string>) (x => x.Name), (Func<Parameter, string>) (x => ((object) x.Value).ToString()));

                return new ApiResponse<AssetTreeOutputV1>(localVarStatusCode,
                    localVarHeaders,
                    (AssetTreeOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetTreeOutputV1)));
              }
            }
            // This is the value returned if the loop ever exits without one of its return
            // statements.
            return null;
        }

        /// <summary>
        /// Retrieve list of tree root nodes Retrieve a list of tree root nodes. This API equivalent to sending the &#39;Get Tree by Root Asset ID&#39; Endpoint with Root ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="properties">(optional)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>AssetTreeOutputV1</returns>
        public AssetTreeOutputV1 GetTreeRootNodes(List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ))
        {
             // Returns only Data. Status and headers are lost.
             ApiResponse<AssetTreeOutputV1> localVarResponse = GetTreeRootNodesWithHttpInfo(scope, offset, limit, properties, excludeGloballyScoped);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieve list of tree root nodes Retrieve a list of tree root nodes. This API equivalent to sending the &#39;Get Tree by Root Asset ID&#39; Endpoint with Root ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="properties">(optional)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>Task of AssetTreeOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetTreeOutputV1> GetTreeRootNodesAsync(List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ))
        {
             // Completes only after all retries are done.
             ApiResponse<AssetTreeOutputV1> localVarResponse = await GetTreeRootNodesAsyncWithHttpInfo(scope, offset, limit, properties, excludeGloballyScoped);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieve list of tree root nodes Retrieve a list of tree root nodes. This API equivalent to sending the &#39;Get Tree by Root Asset ID&#39; Endpoint with Root ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scope">(optional)</param>
        /// <param name="offset">(optional, default to 0)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="properties">(optional)</param>
        /// <param name="excludeGloballyScoped">(optional, default to false)</param>
        /// <returns>Task of ApiResponse (AssetTreeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetTreeOutputV1>> GetTreeRootNodesAsyncWithHttpInfo (List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ))
        {

            var localVarPath = "/trees/assets";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarStopwatch = new Stopwatch();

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

            // This endpoint has no id. It always lists root nodes, like GetTree called with
            // 'root'.
            if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // The properties list is also sent in "multi" format, one properties=value pair per
            // element.
            if (properties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "properties", properties)); // query parameter
            if (excludeGloballyScoped != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "excludeGloballyScoped", excludeGloballyScoped)); // query parameter
            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch is started once, so every retry shares a single retryTimeout budget.
            localVarStopwatch.Start();
            bool keepRetrying = true;
            int localVarStatusCode = 0;
            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              localVarStatusCode = (int)localVarResponse.StatusCode;
              // Same retry rule as GetTree. Status 0 or 504 is retried while the elapsed
              // milliseconds stay within a nonzero retryTimeout, with no pause between attempts.
              if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                // ignoring errors
              } else {
                // Only the final response is passed to the exception factory, named
                // "GetTreeRootNodes" here.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetTreeRootNodes", localVarResponse);
                    if (exception != null) throw exception;
                }

                // A duplicate response header name makes this conversion throw.
                var localVarHeaders = System.Linq.Enumerable.ToDictionary(localVarResponse.Headers, (Func<Parameter, string>) (x => x.Name), (Func<Parameter, string>) (x => ((object) x.Value).ToString()));

                return new ApiResponse<AssetTreeOutputV1>(localVarStatusCode,
                    localVarHeaders,
                    (AssetTreeOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetTreeOutputV1)));
              }
            }
            return null;
        }

        /// <summary>
        /// Move nodes to parent. Move many asset nodes to the specified parent. The parent ID can also be set to &#39;root&#39; 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="parentId">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="body"></param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase MoveNodesToParent(string parentId, ItemIdListInputV1 body)
        {
             // Returns only the StatusMessageBase body.
             ApiResponse<StatusMessageBase> localVarResponse = MoveNodesToParentWithHttpInfo(parentId, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Move nodes to parent. Move many asset nodes to the specified parent. The parent ID can also be set to &#39;root&#39; 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="parentId">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="body"></param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> MoveNodesToParentAsync(string parentId, ItemIdListInputV1 body)
        {
             // Awaits the move, including any retries.
             ApiResponse<StatusMessageBase> localVarResponse = await MoveNodesToParentAsyncWithHttpInfo(parentId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Move nodes to parent. Move many asset nodes to the specified parent. The parent ID can also be set to &#39;root&#39; 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="parentId">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> MoveNodesToParentAsyncWithHttpInfo (string parentId, ItemIdListInputV1 body)
        {
            // verify the required parameter 'parentId' is set
            if (parentId == null)
                throw new ApiException(400, "Missing required parameter 'parentId' when calling TreesApi->MoveNodesToParent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling TreesApi->MoveNodesToParent");

            // The path matches GetTree's, but this call uses POST, so the HTTP method tells the
            // two endpoints apart.
            var localVarPath = "/trees/assets/{parentId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarStopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // This body is JSON in the vendor media type, so the same type is offered for both
            // Content-Type and Accept.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // parentId fills the {parentId} placeholder. The value 'root' moves the nodes to the
            // top level.
            if (parentId != null) localVarPathParams.Add("parentId", Configuration.ApiClient.ParameterToString(parentId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized once, before the loop, so each retry sends exactly the
                // same payload.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The retry budget is measured from here and covers all attempts of the move.
            localVarStopwatch.Start();
            bool keepRetrying = true;
            int localVarStatusCode = 0;
            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              localVarStatusCode = (int)localVarResponse.StatusCode;
              // This POST is resent whenever the status is 0 or 504 and time remains. A status of
              // 0 can also mean a request reached the server but its answer was lost, so the same
              // move may be applied more than once.
              if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                // ignoring errors
              } else {
                if (ExceptionFactory != null)
                {
                    // The exception factory is called only once a response is final. Retried
                    // timeouts never reach it.
                    Exception exception = ExceptionFactory("MoveNodesToParent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header names must be unique or ToDictionary throws.
                var localVarHeaders = System.Linq.Enumerable.ToDictionary(localVarResponse.Headers, (Func<Parameter, string>) (x => x.Name), (Func<Parameter, string>) (x => ((object) x.Value).ToString()));

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarHeaders,
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
              }
            }
            return null;
        }

        /// <summary>
        /// Move nodes to root of tree Move many asset nodes to the root of the tree
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase MoveNodesToRootOfTree(ItemIdListInputV1 body)
        {
             // Returns only the body.
             ApiResponse<StatusMessageBase> localVarResponse = MoveNodesToRootOfTreeWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Move nodes to root of tree Move many asset nodes to the root of the tree
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> MoveNodesToRootOfTreeAsync(ItemIdListInputV1 body)
        {
             // Awaits all attempts before reading Data.
             ApiResponse<StatusMessageBase> localVarResponse = await MoveNodesToRootOfTreeAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Move nodes to root of tree Move many asset nodes to the root of the tree
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> MoveNodesToRootOfTreeAsyncWithHttpInfo (ItemIdListInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling TreesApi->MoveNodesToRootOfTree");

            // The path matches GetTreeRootNodes, but this call uses POST, which is what makes it a
            // move and not a listing.
            var localVarPath = "/trees/assets";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            var localVarStopwatch = new Stopwatch();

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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Serialized once, outside the loop, so every attempt carries the same body.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // A single timer covers every attempt.
            localVarStopwatch.Start();
            bool keepRetrying = true;
            int localVarStatusCode = 0;
            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              localVarStatusCode = (int)localVarResponse.StatusCode;
              // Status 0 or 504 is retried within a nonzero retryTimeout. Each retry resends the
              // same move request to the server.
              if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                // ignoring errors
              } else {
                if (ExceptionFactory != null)
                {
                    // The error is reported under the name "MoveNodesToRootOfTree" and only for
                    // the final response.
                    Exception exception = ExceptionFactory("MoveNodesToRootOfTree", localVarResponse);
                    if (exception != null) throw exception;
                }

                // A repeated header name makes this conversion throw.
                var localVarHeaders = System.Linq.Enumerable.ToDictionary(localVarResponse.Headers, (Func<Parameter, string>) (x => x.Name), (Func<Parameter, string>) (x => ((object) x.Value).ToString()));

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarHeaders,
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
              }
            }
            return null;
        }
    }
}
