/*
 * Sends a POST that pins one item and returns the status, headers and deserialized preview list.
 * The method checks the item id and fills path, query and header values, then calls the API in a
 * loop. While the reply has status 0 or 504, the call is repeated. The loop ends on any other
 * status, once the stopwatch passes retryTimeout, or at once when retryTimeout is 0.
 */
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
        /// A null itemId throws a 400 ApiException before any request is sent. A null sourceId just
        /// leaves the query parameter out.
        /// </summary>
        public async Task<ApiResponse<ItemSearchPreviewListV1>> PinItemAsyncWithHttpInfo (string sourceId, string itemId)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->PinItem");

            var path = "/items/pinned/{itemId}";

            var pathParams = new Dictionary<String, String>();
            var queryParamsWithCollectionFormat = new List<KeyValuePair<String, String>>();
            // The default headers are copied, so setting Accept or the CSRF header below does not
            // change Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>(); 
            var fileParams = new Dictionary<String, FileParameter>(); 
            Object postBody = null;

            if (sourceId != null) queryParamsWithCollectionFormat.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter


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
            // The CSRF header is sent only when its prefixed key is non-empty.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The timer starts before the first call, so the first request's own time counts
            // toward the retry window.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true) {
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParamsWithCollectionFormat, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // With retryTimeout 5000, a 504 at 2000 ms loops again. A 504 at 5100 ms is
                // returned.
                if (response.StatusCode != 0 &&
                    response.StatusCode != HttpStatusCode.GatewayTimeout ||
                    stopwatch.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        // A non-null exception from the factory replaces the normal return.
                        Exception exception = ExceptionFactory("PinItem", response);
                        if (exception != null) throw exception;
                    }

                    // Header names become dictionary keys, so two headers with the same name would
                    // make ToDictionary throw.
                    return new ApiResponse<ItemSearchPreviewListV1>((int) response.StatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemSearchPreviewListV1)));
                }
            }
        }
    }
}
