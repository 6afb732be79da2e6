using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ItemsApi : IItemsApi, IApiAccessor {
        /// <summary>
        /// Removes the access control entry with the specified ID from the item&#39;s access 
        /// control list.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the access control entry</param>
        /// <returns>AclOutputV1</returns>
        public async System.Threading.Tasks.Task<AclOutputV1> RemoveAccessControlEntryAsync (string id, string aceId) {
            // Returns only the deserialized body. The status code and headers are dropped; use the
            // WithHttpInfo overload to get them.
            ApiResponse<AclOutputV1> localVarResponse = await RemoveAccessControlEntryAsyncWithHttpInfo (id, aceId);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Removes the access control entry with the specified ID from the item&#39;s access 
        /// control list.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the access control entry</param>
        /// <returns>AclOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AclOutputV1>> RemoveAccessControlEntryAsyncWithHttpInfo (string id, string aceId) {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException (400, "Missing required parameter 'id' when calling ItemsApi->RemoveAccessControlEntry");
            // verify the required parameter 'aceId' is set
            if (aceId == null)
                throw new ApiException (400, "Missing required parameter 'aceId' when calling ItemsApi->RemoveAccessControlEntry");

            var localVarPath = "/items/{id}/ace/{aceId}";
            var localVarPathParams = new Dictionary<String, String> ();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The headers start as a copy of the configured defaults, so the Accept and token
            // headers set below override a default with the same name for this call only.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpMethod = RestSharp.Method.DELETE;

            // to determine the Content-Type header
            string[] localVarHttpContentTypes = new string[] {
            };
            // The list of content types is empty because a DELETE here sends no body.
            string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType (localVarHttpContentTypes);

            // to determine the Accept header
            string[] localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept (localVarHttpHeaderAccepts);
            // The Accept header is set only when a value was selected, so a configured default
            // Accept stays in place otherwise.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The path values are converted to strings here and placed into the {id} and {aceId}
            // slots of the path template. The null guards repeat the checks made above and never
            // skip anything.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
if (aceId != null) localVarPathParams.Add("aceId", Configuration.ApiClient.ParameterToString(aceId)); // path parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch starts before the first request, so retryTimeout limits the total time
            // across all attempts, not the time per attempt. For example, with retryTimeout 30000
            // and a first attempt that takes 35 s before it returns 504, no retry is made.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Retries only while the status is 0 (no HTTP response was received) or 504 (gateway
            // timeout); any other status, including other 5xx codes, ends the loop at once. A
            // retryTimeout of 0 turns retrying off, so exactly one request is made. The elapsed
            // check runs before each new attempt, so the last attempt may start just inside the
            // limit and finish well after it. There is no delay between attempts, so an
            // unreachable server is polled back to back until the time runs out.
            while ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                  localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                  localVarFileParams,
                  localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
            }

            // The factory sees only the last response. A failure that happened on an earlier
            // attempt and was followed by a retry is never reported. When the factory is null or
            // returns null, the code falls through and deserializes whatever came back, including
            // an error status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("RemoveAccessControlEntry", localVarResponse);
                if (exception != null) throw exception;
            }

            // The status code is the one from the last attempt. The header dictionary throws if
            // the response repeats a header name, because ToDictionary does not accept duplicate
            // keys.
            return new ApiResponse<AclOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AclOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof (AclOutputV1)));
        }


        /// <summary>
        /// Clears CDC (change data capture) state for an item, forcing a full push to Telneria Server.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the CDC time series</param>
        /// <returns>PropertyOutputV1</returns>
        public async System.Threading.Tasks.Task<PropertyOutputV1> ResetCdcAsync (string itemId) {
            // Returns only the body. The status code and headers are available from the
            // WithHttpInfo overload.
            ApiResponse<PropertyOutputV1> localVarResponse = await ResetCdcAsyncWithHttpInfo (itemId);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Clears CDC (change data capture) state for an item, forcing a full push to Telneria Server.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the CDC time series</param>
        /// <returns>PropertyOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<PropertyOutputV1>> ResetCdcAsyncWithHttpInfo (string itemId) {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException (400, "Missing required parameter 'itemId' when calling ItemsApi->ResetCdc");

            var localVarPath = "/items/{itemId}/resetCdc";
            var localVarPathParams = new Dictionary<String, String> ();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpMethod = RestSharp.Method.POST;

            // to determine the Content-Type header
            string[] localVarHttpContentTypes = new string[] {
                "application/vnd.telneria.v1+json"
            };
            string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType (localVarHttpContentTypes);

            // to determine the Accept header
            string[] localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept (localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // This fills the {itemId} slot of the path. The parameter was already checked for null
            // above.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Timing starts before the first request, so the first attempt's own duration counts
            // against retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Retries only on status 0 (no response received) or 504, and never when retryTimeout
            // is 0. This is a POST, so a 504 retry can resend a reset that the server already
            // carried out. The call is accepted here only because clearing the change-capture
            // state a second time leaves the same state as clearing it once.
            while ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                  localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                  localVarFileParams,
                  localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
            }

            // Only the final response after retries is checked. With no factory set, an error
            // response is still deserialized and returned to the caller.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ResetCdc", localVarResponse);
                if (exception != null) throw exception;
            }

            // The status code and headers come from the last attempt. A repeated header name makes
            // ToDictionary throw.
            return new ApiResponse<PropertyOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (PropertyOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof (PropertyOutputV1)));
        }


        /// <summary>
        /// Retrieves search results for items based on the criteria specified in the request. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Query for which items to return. For example, &#x60;name&#x3D;TIC-101 or datasourceName&#x3D;MyDataSource&#x60;. Multiple semicolon-separated key-values pairs can be given and any items that match all conditions (i.e. AND behavior) will be returned. String properties are matched case-insensitively. The following properties are accepted:  - &#x60;id&#x60;  - &#x60;name&#x3D;my item&#x60;  - &#x60;description&#x3D;Item description #21&#x60;  - &#x60;datasourceName&#x3D;my data source&#x60;  - &#x60;datasourceId&#x3D;1234abcd-a1b2-c3d4-e5f6-0123-456789abcdef&#x60;  - &#x60;datasourceClass&#x3D;Telneria OData&#x60;  - &#x60;datasourceType&#x3D;dataLabItem&#x60;  - &#x60;type&#x3D;scalar&#x60;  - &#x60;assetName&#x3D;my asset&#x60;  - &#x60;assetId&#x3D;1234abcd-a1b2-c3d4-e5f6-0123-456789abcdef&#x60; (used only for scalars, signals and conditions)  - &#x60;from&#x3D;2018-01-01T00:00:00Z&#x60; (only return items newer than the given date, SCALAR only)  - &#x60;to&#x3D;2018-01-01T12:00:00Z&#x60; (only return items older than the given date, SCALAR only)  - &#x60;buildPathBeginsWith&#x3D;PFC1*&#x60; (deprecated, use &#x60;chunkPathBeginsWith&#x60;)  - &#x60;buildBeginsWith&#x3D;OSIsoft*&#x60; (deprecated, use &#x60;chunkBeginsWith&#x60;)  - &#x60;chunkPathBeginsWith&#x3D;PFC1*&#x60; (only return items where any column in the chunk path begins with this string)  - &#x60;chunkBeginsWith&#x3D;OSIsoft*&#x60; (only return items where any column in the chunk path or any column in the chunk ends with this string) (optional)
        /// <param name="scope">ID of the data source to search, or \&quot;hosted:true\&quot;\&quot; to search only hosted data. Multiple (comma separated) values can be supplied and items that match any datasource (i.e. OR behavior) will be returned. (optional)
        /// <param name="asset">Limit results to ID of an asset tree (optional)
        /// <param name="types">One or more types of items to return. (optional)
        /// <param name="includeProperties">Name(s) of the properties to include in the output, to be used to optimize the response size for pagingation (optional)
        /// <param name="offset">Index of the first result to be returned. Used to paginate results. (optional, default to 0)
        /// <param name="limit">The number of results to return. Used to paginate results. (optional, default to 25)
        /// <param name="orderBy">How to order the results. Multiple (comma separated) values can be supplied and sort will be applied from left to right. An identifier can be appended with colons to specify sort order, for example name:desc. Valid orders are asc and desc (default). The following properties can be sorted on: * &#x60;name&#x60; * &#x60;type&#x60; * &#x60;id&#x60; * &#x60;chunkPath&#x60; * &#x60;assetPath&#x60; (optional)
        /// <returns>ItemSearchPreviewPaginatedListV1</returns>
        public async System.Threading.Tasks.Task<ItemSearchPreviewPaginatedListV1> SearchItemsAsync (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy) {
            // Every argument may be null, and null arguments are simply left out of the query.
            ApiResponse<ItemSearchPreviewPaginatedListV1> localVarResponse = await SearchItemsAsyncWithHttpInfo (filters, scope, asset, types, includeProperties, offset, limit, orderBy);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieves search results for items based on the criteria specified in the request. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Query for which items to return. For example, &#x60;name&#x3D;TIC-101 or datasourceName&#x3D;MyDataSource&#x60;. Multiple semicolon-separated key-values pairs can be given and any items that match all conditions (i.e. AND behavior) will be returned. String properties are matched case-insensitively. The following properties are accepted:  - &#x60;id&#x60;  - &#x60;name&#x3D;my item&#x60;  - &#x60;description&#x3D;Item description #21&#x60;  - &#x60;datasourceName&#x3D;my data source&#x60;  - &#x60;datasourceId&#x3D;1234abcd-a1b2-c3d4-e5f6-0123-456789abcdef&#x60;  - &#x60;datasourceClass&#x3D;Telneria OData&#x60;  - &#x60;datasourceType&#x3D;dataLabItem&#x60;  - &#x60;type&#x3D;scalar&#x60;  - &#x60;assetName&#x3D;my asset&#x60;  - &#x60;assetId&#x3D;1234abcd-a1b2-c3d4-e5f6-0123-456789abcdef&#x60; (used only for scalars, signals and conditions)  - &#x60;from&#x3D;2018-01-01T00:00:00Z&#x60; (only return items newer than the given date, SCALAR only)  - &#x60;to&#x3D;2018-01-01T12:00:00Z&#x60; (only return items older than the given date, SCALAR only)  - &#x60;buildPathBeginsWith&#x3D;PFC1*&#x60; (deprecated, use &#x60;chunkPathBeginsWith&#x60;)  - &#x60;buildBeginsWith&#x3D;OSIsoft*&#x60; (deprecated, use &#x60;chunkBeginsWith&#x60;)  - &#x60;chunkPathBeginsWith&#x3D;PFC1*&#x60; (only return items where any column in the chunk path begins with this string)  - &#x60;chunkBeginsWith&#x3D;OSIsoft*&#x60; (only return items where any column in the chunk path or any column in the chunk ends with this string) (optional)
        /// <param name="scope">ID of the data source to search, or \&quot;hosted:true\&quot;\&quot; to search only hosted data. Multiple (comma separated) values can be supplied and items that match any datasource (i.e. OR behavior) will be returned. (optional)
        /// <param name="asset">Limit results to ID of an asset tree (optional)
        /// <param name="types">One or more types of items to return. (optional)
        /// <param name="includeProperties">Name(s) of the properties to include in the output, to be used to optimize the response size for pagingation (optional)
        /// <param name="offset">Index of the first result to be returned. Used to paginate results. (optional, default to 0)
        /// <param name="limit">The number of results to return. Used to paginate results. (optional, default to 25)
        /// <param name="orderBy">How to order the results. Multiple (comma separated) values can be supplied and sort will be applied from left to right. An identifier can be appended with colons to specify sort order, for example name:desc. Valid orders are asc and desc (default). The following properties can be sorted on: * &#x60;name&#x60; * &#x60;type&#x60; * &#x60;id&#x60; * &#x60;chunkPath&#x60; * &#x60;assetPath&#x60; (optional)
        /// <returns>ItemSearchPreviewPaginatedListV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemSearchPreviewPaginatedListV1>> SearchItemsAsyncWithHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy) {
            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<String, String> ();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpMethod = RestSharp.Method.GET;

            // to determine the Content-Type header
            string[] localVarHttpContentTypes = new string[] {
            };
            // The list of content types is empty because this GET sends no body.
            string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType (localVarHttpContentTypes);

            // to determine the Accept header
            string[] localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept (localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

                                                // Null lists are left out of the query entirely, so
                                                // the server applies its own default. The "multi"
                                                // format sends each element as a separate repeated
                                                // key, for example two filters become
                                                // filters=a&filters=b. Separate filters entries are
                                                // therefore not joined with semicolons here.
                                                if (filters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "filters", filters)); // query parameter
                                                // Each scope entry becomes its own scope= pair. An
                                                // empty list adds nothing, which is the same as
                                                // passing null.
                                                if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
                                                    // A single value with no collection format, so it is
                                                    // sent as one asset= pair.
                                                    if (asset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "asset", asset)); // query parameter
                                                if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
                                                if (includeProperties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "includeProperties", includeProperties)); // query parameter
                                                    // Added only when given. When omitted, the server
                                                    // default applies (0 per the parameter docs).
                                                    if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
                                                    // Added only when given. When omitted, the server
                                                    // default applies (25 per the parameter docs). For
                                                    // example, offset 50 with limit 25 asks for results
                                                    // 51 through 75.
                                                    if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
                                                // Sort keys are sent as repeated orderBy pairs, and
                                                // the order of the list is kept, so the sort is
                                                // applied from the first key to the last.
                                                if (orderBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "orderBy", orderBy)); // query parameter

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Timing starts before the first request, so a slow first search uses up the retry
            // budget.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Retries on status 0 or 504 within retryTimeout milliseconds, and never when it is 0.
            // The query parameters are built once and reused, so every attempt asks for the same
            // page.
            while ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                  localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                  localVarFileParams,
                  localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
            }

            // Only the final response is checked. With no factory set, an error body is
            // deserialized as a search page.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchItems", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated response header name makes ToDictionary throw before any results are
            // returned.
            return new ApiResponse<ItemSearchPreviewPaginatedListV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemSearchPreviewPaginatedListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof (ItemSearchPreviewPaginatedListV1)));
        }


        /// <summary>
        /// Sets the access control list for the given item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">A complete access control list for the item, defining read/write/manage access for users and user groups</param>
        /// <returns>AclOutputV1</returns>
        public async System.Threading.Tasks.Task<AclOutputV1> SetAclAsync (string id, AclInputV1 body) {
            // Returns only the body of the response.
            ApiResponse<AclOutputV1> localVarResponse = await SetAclAsyncWithHttpInfo (id, body);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Sets the access control list for the given item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">A complete access control list for the item, defining read/write/manage access for users and user groups</param>
        /// <returns>AclOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AclOutputV1>> SetAclAsyncWithHttpInfo (string id, AclInputV1 body) {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException (400, "Missing required parameter 'id' when calling ItemsApi->SetAcl");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException (400, "Missing required parameter 'body' when calling ItemsApi->SetAcl");

            var localVarPath = "/items/{id}/acl";
            var localVarPathParams = new Dictionary<String, String> ();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpMethod = RestSharp.Method.PUT;

            // to determine the Content-Type header
            string[] localVarHttpContentTypes = new string[] {
                "application/vnd.telneria.v1+json"
            };
            string localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType (localVarHttpContentTypes);

            // to determine the Accept header
            string[] localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept (localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // This fills the {id} slot of the path. The parameter was already checked for null
            // above.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Model bodies are serialized to JSON. A byte[] would be passed through as-is, but the
            // parameter type is AclInputV1, so the null check above means the serialize branch is
            // the one that runs.
            if (body != null && body.GetType() != typeof(byte[])) {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            } else {
                localVarPostBody = body; // byte array
            }

            // authentication (ApiKeyHeader) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Timing starts after serialization, so only the network attempts count against
            // retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Retries on status 0 or 504 until retryTimeout milliseconds have passed since the
            // stopwatch started, and never when retryTimeout is 0. PUT replaces the whole access
            // list, so sending the same serialized body again leaves the same list behind,
            // provided nothing else changed it in between.
            while ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync (localVarPath,
                  localVarHttpMethod, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,
                  localVarFileParams,
                  localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
            }

            // Only the final response is checked. With no factory set, an error body is
            // deserialized as an access list.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SetAcl", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated response header name makes ToDictionary throw.
            return new ApiResponse<AclOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AclOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof (AclOutputV1)));
        }
    }
}
