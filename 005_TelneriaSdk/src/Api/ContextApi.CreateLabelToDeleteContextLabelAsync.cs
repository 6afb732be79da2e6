using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RestSharp;using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class ContextApi : IContextApi, IApiAccessor
    {
        #region Asynchronous Operations
        /// <summary>
        /// Create Label
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The label</param>
        /// <returns>ApiResponse of LabelOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<LabelOutputV1>> CreateLabelAsyncWithHttpInfo (LabelInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->CreateLabel");

            // The path has no placeholders, so no path parameters are added for this call.
            var localVarPath = "/context/labels";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Headers start as a copy of Configuration.DefaultHeader, so the Accept and x-sq-csrf
            // entries set below replace default entries with the same name for this call only.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            // The null check here never fails because body was checked above. Since body is typed
            // LabelInputV1, it is never a byte array, so it is always serialized.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add default header, if any
            if(!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only when the configured key with its prefix is neither null
                // nor empty; otherwise the request goes out without it.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // start timing the operation
            Stopwatch stopwatch = new Stopwatch();
            // Timing starts after the request is built, so retryTimeout covers only the
            // send-and-retry loop, including the wait for each response.
            stopwatch.Start();

            // Retries run back to back with no delay between attempts, so a server that keeps
            // answering 504 is polled continuously until retryTimeout elapses.
            while (true)
            {
                // The same serialized body, header dictionary and parameter lists are sent again
                // on every attempt, so a POST that the server accepted but whose reply was lost
                // can be sent a second time.
                var response  = Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // get the api response
                IRestResponse localVarResponse = (IRestResponse) await response;

                // A status of 0 means no HTTP response was received, as with a lost connection; it
                // is treated the same as a 504 gateway timeout.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // return the response unless it is a gateway timeout or no response
                // and there is still time left to retry
                if ((localVarStatusCode != 0 && localVarStatusCode != 504) ||
                     (stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                    if (ExceptionFactory != null)
                    {
                        // The factory sees only the response that ends the loop. Earlier 0 or 504
                        // responses that were retried never reach it, so a retried 504 raises no
                        // exception.
                        Exception exception = ExceptionFactory("CreateLabel", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // Header names become dictionary keys, so ToDictionary throws if the response
                    // repeats a header name.
                    return new ApiResponse<LabelOutputV1> (
                        localVarStatusCode, 
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                        (LabelOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelOutputV1)));
                }
            }
        }

        /// <summary>
        /// Create Label Category
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The label category</param>
        /// <returns>Task of LabelCategoryOutputV1</returns>
        public async System.Threading.Tasks.Task<LabelCategoryOutputV1> CreateLabelCategoryAsync (LabelCategoryInputV1 body)
        {
            // Only the deserialized payload is returned; status code and headers are dropped.
            // Errors still surface as exceptions from the WithHttpInfo call.
            ApiResponse<LabelCategoryOutputV1> localVarResponse = await CreateLabelCategoryAsyncWithHttpInfo(body);
            return localVarResponse.Data;
        }

        /// <summary>
        /// Create Label Category
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The label category</param>
        /// <returns>ApiResponse of LabelCategoryOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<LabelCategoryOutputV1>> CreateLabelCategoryAsyncWithHttpInfo (LabelCategoryInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->CreateLabelCategory");

            var localVarPath = "/context/labels/categories";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            // body is already known to be non-null and never a byte array here, so it is always
            // serialized.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add default header, if any
            if(!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // start timing the operation
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true)
            {
                // The same serialized body is posted again on every retry, so a category created
                // by an attempt whose reply was lost can be requested again.
                var response  = Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // get the api response
                IRestResponse localVarResponse = (IRestResponse) await response;

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // return the response unless it is a gateway timeout or no response
                // and there is still time left to retry
                if ((localVarStatusCode != 0 && localVarStatusCode != 504) ||
                     (stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("CreateLabelCategory", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    return new ApiResponse<LabelCategoryOutputV1> (
                        localVarStatusCode, 
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                        (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelCategoryOutputV1)));
                }
            }
        }

        /// <summary>
        /// Delete Item Comment
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item owning the comment</param>
        /// <param name="commentId">ID of the comment</param>
        /// <param name="delete"> (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task DeleteContextCommentAsync (string itemId, string commentId, bool? delete = null)
        {
             // The response is discarded; only exceptions from the call reach the caller.
             await DeleteContextCommentAsyncWithHttpInfo(itemId, commentId, delete);
        }

        /// <summary>
        /// Delete Item Comment
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item owning the comment</param>
        /// <param name="commentId">ID of the comment</param>
        /// <param name="delete"> (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> DeleteContextCommentAsyncWithHttpInfo (string itemId, string commentId, bool? delete = null)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextComment");
            // verify the required parameter 'commentId' is set
            if (commentId == null)
                throw new ApiException(400, "Missing required parameter 'commentId' when calling ContextApi->DeleteContextComment");

            var localVarPath = "/context/{itemId}/comments/{commentId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The empty list leaves the choice of Content-Type to SelectHeaderContentType; the
            // DELETE carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null checks here always pass after the validation above. The values fill the
            // {itemId} and {commentId} placeholders in localVarPath.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (commentId != null) localVarPathParams.Add("commentId", Configuration.ApiClient.ParameterToString(commentId)); // path parameter
            // The delete flag is sent as a query parameter only when the caller gives it. When it
            // is null, no delete key appears in the query string.
            if (delete != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "delete", delete)); // query parameter

            // add default header, if any
            if(!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // start timing the operation
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true)
            {
                // The DELETE is repeated on 0 or 504 responses, so the server may receive the same
                // delete more than once before the loop ends.
                var response  = Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // get the api response
                IRestResponse localVarResponse = (IRestResponse) await response;

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // return the response unless it is a gateway timeout or no response
                // and there is still time left to retry
                if ((localVarStatusCode != 0 && localVarStatusCode != 504) ||
                     (stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("DeleteContextComment", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // The data is always null because this call returns no model; only the status
                    // code and headers are meaningful.
                    return new ApiResponse<Object> (
                        localVarStatusCode, 
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        null);
                }
            }
        }

        /// <summary>
        /// Remove Label
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">Id of item</param>
        /// <param name="labelId">ID of the label to remove</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task DeleteContextLabelAsync (string itemId, string labelId)
        {
             // The response is discarded; failures surface only through exceptions raised by the
             // WithHttpInfo call.
             await DeleteContextLabelAsyncWithHttpInfo(itemId, labelId);
        }

        /// <summary>
        /// Remove Label
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">Id of item</param>
        /// <param name="labelId">ID of the label to remove</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<object>> DeleteContextLabelAsyncWithHttpInfo (string itemId, string labelId)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextLabel");
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->DeleteContextLabel");

            var localVarPath = "/context/{itemId}/labels/{labelId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            // The values fill the {itemId} and {labelId} placeholders in localVarPath. The null
            // checks are always true after the validation above.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (labelId != null) localVarPathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter

            // add default header, if any
            if(!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // start timing the operation
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            while (true)
            {
                // The DELETE is retried without delay on 0 or 504 until retryTimeout is exceeded.
                var response  = Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // get the api response
                IRestResponse localVarResponse = (IRestResponse) await response;

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // return the response unless it is a gateway timeout or no response
                // and there is still time left to retry
                if ((localVarStatusCode != 0 && localVarStatusCode != 504) ||
                     (stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("DeleteContextLabel", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // The data is always null; callers can check only the status code and headers.
                    return new ApiResponse<Object> (
                        localVarStatusCode, 
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        null);
                }
            }
        }

        #endregion Asynchronous Operations
    }
}
