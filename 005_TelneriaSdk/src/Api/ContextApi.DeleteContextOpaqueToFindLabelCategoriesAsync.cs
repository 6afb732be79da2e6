using System;
using System.Collections.Generic;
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
    public partial class ContextApi : IContextApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Delete a context opaque 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="opaqueId"></param>
        /// <param name="delete"> (optional, default to true)</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task DeleteContextOpaqueAsync(string itemId, string opaqueId, bool? delete)
        {
             // The response is discarded; errors surface only through exceptions thrown by the
             // WithHttpInfo call.
             await DeleteContextOpaqueAsyncWithHttpInfo(itemId, opaqueId, delete);

        }

        /// <summary>
        /// Delete a context opaque 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="opaqueId"></param>
        /// <param name="delete"> (optional, default to true)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> DeleteContextOpaqueAsyncWithHttpInfo(string itemId, string opaqueId, bool? delete)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextOpaque");
            // verify the required parameter 'opaqueId' is set
            if (opaqueId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'opaqueId' when calling ContextApi->DeleteContextOpaque");

            var path = "/context/{itemId}/opaque/{opaqueId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader keeps per-request headers such as Accept and the CSRF token
            // out of the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            string[] contentTypes = new string[] {
            };
            // No content type is listed because these requests send no body.
            string contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            string[] accepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            // SelectHeaderAccept may return null, in which case no Accept header is set and any
            // default from DefaultHeader stays.
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams["Accept"] = accept;

            // Path parameters are bound by name to the braces in the path template, so the key
            // must match the placeholder exactly.
            if (itemId != null) pathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (opaqueId != null) pathParams.Add("opaqueId", Configuration.ApiClient.ParameterToString(opaqueId)); // path parameter
            // The delete flag is sent only when given; when null the query string omits it and the
            // server applies its own default.
            if (delete != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "delete", delete)); // query parameter

            // add header 'x-sq-csrf' if it is present in this ApiClient instance
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a non-empty key is configured; an empty key
                // leaves it out entirely.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // check for the timeout policy
            var stopwatch = new System.Diagnostics.Stopwatch();
            // The stopwatch starts before the first attempt, so the retry budget counts time spent
            // waiting on every call, not only the gaps between them.
            stopwatch.Start();
                // There is no exit from this loop except return or throw; its end depends entirely
                // on the condition inside.
                while (true)
                {
                    
                    // make the HTTP request
                    IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                        Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                        pathParams, contentType);
                    // Casting the status to int lets a transport failure with no HTTP reply show
                    // up as 0, which the retry test below treats as retryable.
                    int statusCodeInInt = (int)response.StatusCode;

                    // Retry only when no response arrived (status 0) or the gateway timed out
                    // (504); any other status ends the loop at once. The loop also ends once
                    // elapsed time exceeds retryTimeout, and a retryTimeout of 0 disables retries
                    // so the first response is final. Retries follow each other with no delay, so
                    // a slow failure repeats as fast as calls return.
                    if(!(statusCodeInInt == 0 || statusCodeInInt == 504) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                    {
                        if (ExceptionFactory != null)
                        {
                            // The factory decides which responses become exceptions; when it
                            // returns null the response is returned to the caller even if its
                            // status is an error.
                            Exception exception = ExceptionFactory("DeleteContextOpaque", response);
                            if (exception != null) throw exception;
                        }

                        // Header values are turned into strings, and ToDictionary throws if the
                        // response repeats a header name.
                        return new Telneria.Sdk.Client.ApiResponse<Object>(statusCodeInInt,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            null);
                    }
                }
        }

        /// <summary>
        /// Remove a label from a category and any assets where it is used 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task DeleteLabelAsync(string labelId)
        {
             await DeleteLabelAsyncWithHttpInfo(labelId);

        }

        /// <summary>
        /// Remove a label from a category and any assets where it is used 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId"></param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> DeleteLabelAsyncWithHttpInfo(string labelId)
        {
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->DeleteLabel");

            var path = "/context/labels/{labelId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            string[] contentTypes = new string[] {
            };
            string contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            string[] accepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams["Accept"] = accept;

            if (labelId != null) pathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter

            // add header 'x-sq-csrf' if it is present in this ApiClient instance
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // check for the timeout policy
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
                while (true)
                {
                    
                    // make the HTTP request
                    IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                        Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                        pathParams, contentType);
                    int statusCodeInInt = (int)response.StatusCode;

                    // Same retry rule as DeleteContextOpaque: only status 0 or 504 repeats, and
                    // only while elapsed milliseconds stay within retryTimeout; with retryTimeout
                    // 0 a single attempt is made. For example, with retryTimeout 3000 a 504 at
                    // 2900 ms is retried, but the next 504 after 3000 ms is returned.
                    if(!(statusCodeInInt == 0 || statusCodeInInt == 504) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                    {
                        if (ExceptionFactory != null)
                        {
                            Exception exception = ExceptionFactory("DeleteLabel", response);
                            if (exception != null) throw exception;
                        }

                        return new Telneria.Sdk.Client.ApiResponse<Object>(statusCodeInInt,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            null);
                    }
                }
        }

        /// <summary>
        /// Remove a label category and all the labels in it 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task DeleteLabelCategoryAsync(string categoryId)
        {
             await DeleteLabelCategoryAsyncWithHttpInfo(categoryId);

        }

        /// <summary>
        /// Remove a label category and all the labels in it 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId"></param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> DeleteLabelCategoryAsyncWithHttpInfo(string categoryId)
        {
            // verify the required parameter 'categoryId' is set
            if (categoryId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'categoryId' when calling ContextApi->DeleteLabelCategory");

            var path = "/context/labels/categories/{categoryId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            string[] contentTypes = new string[] {
            };
            string contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            string[] accepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams["Accept"] = accept;

            if (categoryId != null) pathParams.Add("categoryId", Configuration.ApiClient.ParameterToString(categoryId)); // path parameter

            // add header 'x-sq-csrf' if it is present in this ApiClient instance
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // check for the timeout policy
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
                while (true)
                {
                    
                    // make the HTTP request
                    IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                        Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                        pathParams, contentType);
                    int statusCodeInInt = (int)response.StatusCode;

                    // Same retry rule as the other calls: only status 0 or 504 repeats, bounded by
                    // retryTimeout, and 0 means one attempt. Deleting a category also removes its
                    // labels, so a repeat after a lost answer may reach a category already gone,
                    // and the final status reflects that later attempt.
                    if(!(statusCodeInInt == 0 || statusCodeInInt == 504) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                    {
                        if (ExceptionFactory != null)
                        {
                            Exception exception = ExceptionFactory("DeleteLabelCategory", response);
                            if (exception != null) throw exception;
                        }

                        return new Telneria.Sdk.Client.ApiResponse<Object>(statusCodeInInt,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            null);
                    }
                }
        }

        /// <summary>
        /// Get existing label categories, labels, and supported label colors 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>LabelCategoryOutputListV1</returns>
        public async System.Threading.Tasks.Task<LabelCategoryOutputListV1> FindLabelCategoriesAsync()
        {
             ApiResponse<LabelCategoryOutputListV1> localVarResponse = await FindLabelCategoriesAsyncWithHttpInfo();
             // Only the deserialized body is returned; status and headers are dropped.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get existing label categories, labels, and supported label colors 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (LabelCategoryOutputListV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<LabelCategoryOutputListV1>> FindLabelCategoriesAsyncWithHttpInfo()
        {

            var path = "/context/labels";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            string[] contentTypes = new string[] {
            };
            string contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            string[] accepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams["Accept"] = accept;

            // add header 'x-sq-csrf' if it is present in this ApiClient instance
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // check for the timeout policy
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
                while (true)
                {
                    
                    // make the HTTP request
                    IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                        Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                        pathParams, contentType);
                    int statusCodeInInt = (int)response.StatusCode;

                    // Same retry rule as the delete calls. When the time limit ends the loop on
                    // status 0 or 504, that response still reaches ExceptionFactory and then
                    // deserialization, so without a factory the caller gets whatever Deserialize
                    // makes of an empty or gateway body.
                    if(!(statusCodeInInt == 0 || statusCodeInInt == 504) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                    {
                        if (ExceptionFactory != null)
                        {
                            Exception exception = ExceptionFactory("FindLabelCategories", response);
                            if (exception != null) throw exception;
                        }

                    // Only this method reads the body; the delete calls always return null data
                    // with the status and headers.
                    return new Telneria.Sdk.Client.ApiResponse<LabelCategoryOutputListV1>(statusCodeInInt,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (LabelCategoryOutputListV1) Configuration.ApiClient.Deserialize(response, typeof(LabelCategoryOutputListV1)));

                    }
                }
        }
    }
}
