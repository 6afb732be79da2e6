using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class ContextApi : IContextApi, Telneria.Sdk.Client.IApiAccessor
    {
        #region Asynchronous Operations
        /// <summary>
        /// Update a category
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId">ID of the Label Category to update</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (LabelCategoryOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<LabelCategoryOutputV1>> UpdateLabelCategoryAsync (string categoryId, LabelCategoryInputV1 body)
        {
            // verify the required parameter 'categoryId' is set
            if (categoryId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'categoryId' when calling ContextApi->UpdateLabelCategory");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabelCategory");

            var path = "/context/labels/categories/{categoryId}";

            var pathParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<string, string>>();
            // Copied so per-call headers such as Accept and the CSRF key do not alter
            // Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // path parameters
            if (categoryId != null) pathParams.Add("categoryId", Configuration.ApiClient.ParameterToString(categoryId)); // path parameter
            // Only a byte[] body would be sent as raw bytes; any model is serialized first.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // to determine the Content-Type header
            var httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            string contentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            var httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var finalHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (finalHeaderAccept != null)
                headerParams["Accept"] = finalHeaderAccept;

            // add api keys to header if required

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Sent only when a non-empty key is configured; the configured prefix is applied
                // by GetApiKeyWithPrefix.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the retry loop.
            // Occasionally the transport fails us or the gateway times out. We retry the request until the retry timeout elapses.
            // The server is stateless and this should be OK (for any non-async calls at least).
            var retryTimeoutStopwatch = new System.Diagnostics.Stopwatch();
            retryTimeoutStopwatch.Start();
            // There is no delay between attempts, so retries run back to back until the stopwatch
            // passes retryTimeout.
            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParamsList, postBody, headerParams, formParams,
                    fileParams, pathParams, contentType);

                // The cast keeps 0 distinguishable from real HTTP codes when nothing was received.
                int statusCode = (int) response.StatusCode;

                // A status of 0 means no HTTP response came back (transport failure); it and 504
                // are the only codes retried. A retryTimeout of 0 disables retrying, so the first
                // response is always returned. Any other status, including 4xx and 5xx, ends the
                // loop at once.
                if ((statusCode != 0 && statusCode != 504) || retryTimeoutStopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    // ExceptionFactory decides which responses become exceptions; when it returns
                    // null, the response is returned even if the status is an error.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("UpdateLabelCategory", response);
                        if (exception != null) throw exception;
                    }
                    // Header values are flattened with ToString, and a duplicate header name would
                    // make ToDictionary throw.
                    return new Telneria.Sdk.Client.ApiResponse<LabelCategoryOutputV1>(statusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(response, typeof(LabelCategoryOutputV1)));
                }
            }
        }

        #endregion Asynchronous Operations
    }
}
