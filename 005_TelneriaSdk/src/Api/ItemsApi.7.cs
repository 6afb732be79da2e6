using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// Wraps RemoveAccessControlEntryAsyncWithHttpInfo. The returned ACL is whatever the server
        /// sends back after the removal.
        /// </summary>
        public async Task<AclOutputV1> RemoveAccessControlEntryAsync (string id, string aceId)
        {
             // Returns only the deserialized body; the status code and headers are dropped.
             var response = await RemoveAccessControlEntryAsyncWithHttpInfo(id, aceId);
             return response.Data;

        }

        /// <summary>
        /// Calls DELETE /items/{id}/permissions/{aceId}. Null arguments are rejected locally with a
        /// 400 ApiException before any request is made. Empty strings are not rejected.
        /// </summary>
        public async Task<ApiResponse<AclOutputV1>> RemoveAccessControlEntryAsyncWithHttpInfo (string id, string aceId)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->RemoveAccessControlEntry");
            // verify the required parameter 'aceId' is set
            if (aceId == null)
                throw new ApiException(400, "Missing required parameter 'aceId' when calling ItemsApi->RemoveAccessControlEntry");

            var path = "/items/{id}/permissions/{aceId}";

            var pathParams = new Dictionary<String, String>();
            var queryParamsWithCollectionFormat = new List<KeyValuePair<String, String>>();
            // Starts from a copy of Configuration.DefaultHeader, so the Accept and CSRF entries
            // added below stay with this call and are not written back to the shared defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>(); 
            var fileParams = new Dictionary<String, FileParameter>(); 
            Object postBody = null;


            // DELETE has no body, so no content type is offered.
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };

            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (id != null) pathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
if (aceId != null) pathParams.Add("aceId", this.Configuration.ApiClient.ParameterToString(aceId)); // path parameter
            // The CSRF header is sent only when the configured key with its prefix is non-empty.
            // Otherwise, no such header is added.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The time limit counts from before the first attempt, so the time spent on every
            // attempt counts toward retryTimeout.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Repeats the same request until the exit condition holds. There is no delay between
            // attempts, so an unanswered or gateway-timeout response is retried at once, as often
            // as the loop can run until the time limit passes.
            while (true) {
                IRestResponse response = await Configuration.ApiClient.CallApiAsync(path,
                    Method.DELETE, queryParamsWithCollectionFormat, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // && binds tighter than ||, so this reads (status is neither 0 nor 504) or (time
                // limit passed) or (retryTimeout is 0). A status of 0 means no HTTP answer was
                // received. A retryTimeout of 0 turns retries off, so a single attempt is returned
                // whatever its status. With retryTimeout = 5000, a run of 504s ends on the first
                // attempt made after 5000 ms have elapsed.
                if (response.StatusCode != 0 &&
                    response.StatusCode != HttpStatusCode.GatewayTimeout ||
                    stopwatch.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    // Every response that leaves the loop goes through ExceptionFactory first,
                    // including a final 0 or 504 that exhausted the time limit. Any exception it
                    // returns is thrown instead of a result.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("RemoveAccessControlEntry", response);
                        if (exception != null) throw exception;
                    }

                    // Response headers are flattened to a dictionary keyed by name. ToDictionary
                    // throws if two headers share a name.
                    return new ApiResponse<AclOutputV1>((int) response.StatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (AclOutputV1) Configuration.ApiClient.Deserialize(response, typeof(AclOutputV1)));
                }
            }
        }

        /// <summary>
        /// Calls GET /items/{id}/properties/{propertyName}. It follows the same argument checks,
        /// headers and retry rules as RemoveAccessControlEntryAsyncWithHttpInfo.
        /// </summary>
        public async Task<ApiResponse<PropertyOutputV1>> GetPropertyAsyncWithHttpInfo (string id, string propertyName)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->GetProperty");

            var path = "/items/{id}/properties/{propertyName}";

            var pathParams = new Dictionary<String, String>();
            var queryParamsWithCollectionFormat = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>(); 
            var fileParams = new Dictionary<String, FileParameter>(); 
            Object postBody = null;


            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };

            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (id != null) pathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
if (propertyName != null) pathParams.Add("propertyName", this.Configuration.ApiClient.ParameterToString(propertyName)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true) {
                IRestResponse response = await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsWithCollectionFormat, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Same exit rule as in RemoveAccessControlEntryAsyncWithHttpInfo: stop on any real
                // status other than 504, on the time limit, or at once when retryTimeout is 0.
                if (response.StatusCode != 0 &&
                    response.StatusCode != HttpStatusCode.GatewayTimeout ||
                    stopwatch.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("GetProperty", response);
                        if (exception != null) throw exception;
                    }

                    return new ApiResponse<PropertyOutputV1>((int) response.StatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (PropertyOutputV1) Configuration.ApiClient.Deserialize(response, typeof(PropertyOutputV1)));
                }
            }
        }
        /// <summary>
        /// Wraps GetSwapOptionsAsyncWithHttpInfo and returns just the body.
        /// </summary>
        public async Task<SwapOptionListV1> GetSwapOptionsAsync (string id, List<string> swapOutItemIds)
        {
             var response = await GetSwapOptionsAsyncWithHttpInfo(id, swapOutItemIds);
             return response.Data;

        }

        /// <summary>
        /// Calls GET /items/{id}/swapOptions. A null swapOutItemIds list is rejected, but an empty
        /// list is accepted and adds no query pairs.
        /// </summary>
        public async Task<ApiResponse<SwapOptionListV1>> GetSwapOptionsAsyncWithHttpInfo (string id, List<string> swapOutItemIds)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetSwapOptions");
            // verify the required parameter 'swapOutItemIds' is set
            if (swapOutItemIds == null)
                throw new ApiException(400, "Missing required parameter 'swapOutItemIds' when calling ItemsApi->GetSwapOptions");

            var path = "/items/{id}/swapOptions";

            var pathParams = new Dictionary<String, String>();
            var queryParamsWithCollectionFormat = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>(); 
            var fileParams = new Dictionary<String, FileParameter>(); 
            Object postBody = null;

            // The "multi" format repeats the key once per element. For example, ["a","b"] becomes
            // swapOutItemIds=a&swapOutItemIds=b.
            if (swapOutItemIds != null) queryParamsWithCollectionFormat.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "swapOutItemIds", swapOutItemIds)); // multi parameter


            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };

            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (id != null) pathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true) {
                IRestResponse response = await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsWithCollectionFormat, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Same exit rule as in the other methods. A GET can be repeated without side
                // effects.
                if (response.StatusCode != 0 &&
                    response.StatusCode != HttpStatusCode.GatewayTimeout ||
                    stopwatch.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("GetSwapOptions", response);
                        if (exception != null) throw exception;
                    }

                    return new ApiResponse<SwapOptionListV1>((int) response.StatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (SwapOptionListV1) Configuration.ApiClient.Deserialize(response, typeof(SwapOptionListV1)));
                }
            }
        }
        public async Task<ItemSearchPreviewListV1> PinItemAsync (string sourceId, string itemId)
        {
             // Returns only the list of pinned item previews from the response body.
             var response = await PinItemAsyncWithHttpInfo(sourceId, itemId);
             return response.Data;

        }

        /// <summary>
        /// Calls POST /items/pinned/{itemId}. Only itemId is required. A null sourceId is left out
        /// of the query string.
        /// </summary>
        public async Task<ApiResponse<ItemSearchPreviewListV1>> PinItemAsyncWithHttpInfo (string sourceId, string itemId)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->PinItem");

            var path = "/items/pinned/{itemId}";

            var pathParams = new Dictionary<String, String>();
            var queryParamsWithCollectionFormat = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>(); 
            var fileParams = new Dictionary<String, FileParameter>(); 
            Object postBody = null;

            // An empty format string marks sourceId as a single plain query value, unlike the
            // "multi" list above.
            if (sourceId != null) queryParamsWithCollectionFormat.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter


            // A JSON content type is declared even though postBody stays null, so no body is sent.
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };

            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (itemId != null) pathParams.Add("itemId", this.Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true) {
                // This POST is also repeated after a 0 or 504 response. The first request may
                // already have reached the server, so the pin can be sent more than once within
                // the time limit.
                IRestResponse response = await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParamsWithCollectionFormat, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Same exit rule as in the other methods, applied here to a POST.
                if (response.StatusCode != 0 &&
                    response.StatusCode != HttpStatusCode.GatewayTimeout ||
                    stopwatch.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("PinItem", response);
                        if (exception != null) throw exception;
                    }

                    return new ApiResponse<ItemSearchPreviewListV1>((int) response.StatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemSearchPreviewListV1)));
                }
            }
        }
    }
}
