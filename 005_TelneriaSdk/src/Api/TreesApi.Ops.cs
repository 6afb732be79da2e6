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
        /// <returns>ApiResponse of AssetTreeOutputV1</returns>
        public ApiResponse<AssetTreeOutputV1> GetTreeWithHttpInfo (string id, List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), bool? includeDescendants = default(bool? ), bool? excludeGloballyScoped = default(bool? ))
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetTreeWithHeadersAndHttpInfo(id, scope, offset, limit, includeDescendants, excludeGloballyScoped, localVarHeaderParams);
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
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AssetTreeOutputV1</returns>
        public ApiResponse<AssetTreeOutputV1> GetTreeWithHeadersAndHttpInfo (string id, List<string> scope, int? offset, int? limit, bool? includeDescendants, bool? excludeGloballyScoped, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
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
        /// <returns>ApiResponse of AssetTreeOutputV1</returns>
        public ApiResponse<AssetTreeOutputV1> GetTreeRootNodesWithHttpInfo (List<string> scope = default(List<string>), int? offset = default(int? ), int? limit = default(int? ), List<string> properties = default(List<string>), bool? excludeGloballyScoped = default(bool? ))
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetTreeRootNodesWithHeadersAndHttpInfo(scope, offset, limit, properties, excludeGloballyScoped, localVarHeaderParams);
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
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AssetTreeOutputV1</returns>
        public ApiResponse<AssetTreeOutputV1> GetTreeRootNodesWithHeadersAndHttpInfo (List<string> scope, int? offset, int? limit, List<string> properties, bool? excludeGloballyScoped, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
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
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> MoveNodesToParentWithHttpInfo (string parentId, ItemIdListInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return MoveNodesToParentWithHeadersAndHttpInfo(parentId, body, localVarHeaderParams);
        }

        /// <summary>
        /// Move nodes to parent. Move many asset nodes to the specified parent. The parent ID can also be set to &#39;root&#39; 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="parentId">An ID of a valid &#39;Asset&#39; fetchable via the &#39;Get Item and Properties&#39; endpoint, or &#39;root&#39; </param>
        /// <param name="body"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> MoveNodesToParentWithHeadersAndHttpInfo (string parentId, ItemIdListInputV1 body, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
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
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> MoveNodesToRootOfTreeWithHttpInfo (ItemIdListInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return MoveNodesToRootOfTreeWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Move nodes to root of tree Move many asset nodes to the root of the tree
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> MoveNodesToRootOfTreeWithHeadersAndHttpInfo (ItemIdListInputV1 body, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while (keepRetrying) {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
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

        /// <summary>
        /// Move nodes to new parents in batch. With the header x-sq-async-job: true the server may answer with jobInfo of a job to poll instead of itemUpdates.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Parent/child relationships to create</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ItemBatchOutputV1 BatchMoveNodesToParents (AssetTreeBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = BatchMoveNodesToParentsWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Move nodes to new parents in batch. With the header x-sq-async-job: true the server may answer with jobInfo of a job to poll instead of itemUpdates.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Parent/child relationships to create</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> BatchMoveNodesToParentsWithHttpInfo (AssetTreeBatchInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return BatchMoveNodesToParentsWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Move nodes to new parents in batch. With the header x-sq-async-job: true the server may answer with jobInfo of a job to poll instead of itemUpdates.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Parent/child relationships to create</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> BatchMoveNodesToParentsWithHeadersAndHttpInfo (AssetTreeBatchInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling TreesApi->BatchMoveNodesToParents");

            var localVarPath = "/trees/assets/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("BatchMoveNodesToParents", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Move nodes to new parents in batch. With the header x-sq-async-job: true the server may answer with jobInfo of a job to poll instead of itemUpdates.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Parent/child relationships to create</param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemBatchOutputV1> BatchMoveNodesToParentsAsync (AssetTreeBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = await BatchMoveNodesToParentsAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Move nodes to new parents in batch. With the header x-sq-async-job: true the server may answer with jobInfo of a job to poll instead of itemUpdates.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Parent/child relationships to create</param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> BatchMoveNodesToParentsAsyncWithHttpInfo (AssetTreeBatchInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling TreesApi->BatchMoveNodesToParents");

            var localVarPath = "/trees/assets/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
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
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("BatchMoveNodesToParents", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }
    }
}
