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
    public partial class ContextApi : IContextApi, IApiAccessor
    {
		/// <summary>
		/// Updates the specified comment.
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="itemId">Item ID</param>
		/// <param name="commentId">Comment ID</param>
		/// <param name="body">Updated comment definition</param>
		/// <returns>Task of ApiResponse (ContextCommentOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<ContextCommentOutputV1>> UpdateContextCommentAsyncWithHttpInfo (string itemId, string commentId, ContextCommentInputV1 body)
		{
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->UpdateContextComment");
            // verify the required parameter 'commentId' is set
            if (commentId == null)
                throw new ApiException(400, "Missing required parameter 'commentId' when calling ContextApi->UpdateContextComment");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateContextComment");
    
            var path_ = "/context/{itemId}/comments/{commentId}";
    
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This starts from a copy of Configuration.DefaultHeader, so the Accept and x-sq-csrf
            // values set below apply only to this request and do not change the shared defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
    
            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Both the Content-Type and the Accept header are chosen from a single vendor JSON
            // media type.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
    
            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // When no Accept value is selected, any Accept already present in DefaultHeader stays
            // in place.
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;
    
            // path parameter
            if (itemId != null) pathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // path parameter
            if (commentId != null) pathParams.Add("commentId", Configuration.ApiClient.ParameterToString(commentId)); // path parameter
    
            // body parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is serialized once, before the retry loop starts, so a change to body
                // made after this call does not reach later attempts.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // Because of the null check above, a null body never reaches this point. A typed
                // model body is never a byte[], so in this method the model branch is always the
                // one taken.
                postBody = body; // byte array
            }
    
            // CSRF header
              if(!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
    
            // The stopwatch starts once, before the first attempt, so retryTimeout limits the
            // total time spent on all attempts together. It does not limit any single request.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Each pass of this loop sends the same prepared request again, reusing the same
            // headers, path parameters and serialized body. The loop ends only by returning a
            // response or by throwing an exception.
            do {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;
    
                // A status of 0 means no HTTP status came back from the call, and 504 is a gateway
                // timeout. Both count as transient, and no other status is retried.
                if (statusCode == 0 || statusCode == 504)
                {
                    // The request is retried only when the status is 0 or 504 and retryTimeout is
                    // nonzero, and only while the elapsed time since the first attempt is at or
                    // under retryTimeout. With retryTimeout = 5000, a 504 after 4800 ms is
                    // retried, but a 504 after 5100 ms falls through to the ExceptionFactory
                    // check. When retryTimeout is 0, a status of 0 or 504 is never retried.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) continue;
                }

                if (ExceptionFactory != null)
                {
                    // ExceptionFactory decides which responses are errors. A null result lets the
                    // response be returned. The same is true when no factory is set, so error
                    // responses, including a 0 or 504 whose retry time has run out, are returned
                    // rather than thrown.
                    Exception exception = ExceptionFactory("UpdateContextComment", response);
                    if (exception != null)
                    {
                        throw exception;
                    }
                }
                // Response headers are collected by name with ToDictionary, so a response that
                // repeats a header name throws ArgumentException here.
                return new ApiResponse<ContextCommentOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ContextCommentOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ContextCommentOutputV1)));
            } while (true);
        }

 
		/// <summary>
		/// Updates the specified opaque resource.
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="itemId">Item ID</param>
		/// <param name="opaqueId">Opaque ID</param>
		/// <param name="body">Updated Opaque Resource</param>
		/// <returns>Task of ApiResponse (ContextOpaqueOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<ContextOpaqueOutputV1>> UpdateContextOpaqueAsyncWithHttpInfo (string itemId, string opaqueId, ContextOpaqueInputV1 body)
		{
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->UpdateContextOpaque");
            // verify the required parameter 'opaqueId' is set
            if (opaqueId == null)
                throw new ApiException(400, "Missing required parameter 'opaqueId' when calling ContextApi->UpdateContextOpaque");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateContextOpaque");
    
            var path_ = "/context/{itemId}/opaque/{opaqueId}";
    
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
    
            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
    
            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;
    
            // path parameter
            if (itemId != null) pathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // path parameter
            if (opaqueId != null) pathParams.Add("opaqueId", Configuration.ApiClient.ParameterToString(opaqueId)); // path parameter
    
            // body parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }
    
            // CSRF header
              if(!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
    
            // As in UpdateContextCommentAsyncWithHttpInfo, retryTimeout limits the total time
            // across all attempts, measured from this point.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            do {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;
    
                if (statusCode == 0 || statusCode == 504)
                {
                    // A status of 0 or 504 is retried only while the elapsed time is at or under
                    // retryTimeout and retryTimeout is nonzero. Once the time has run out, the
                    // last response goes on to ExceptionFactory.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) continue;
                }

                if (ExceptionFactory != null)
                {
                    // The operation name passed here lets ExceptionFactory label the error for
                    // this call.
                    Exception exception = ExceptionFactory("UpdateContextOpaque", response);
                    if (exception != null)
                    {
                        throw exception;
                    }
                }
                // A response that repeats a header name makes ToDictionary throw.
                return new ApiResponse<ContextOpaqueOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ContextOpaqueOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ContextOpaqueOutputV1)));
            } while (true);
        }

 
		/// <summary>
		/// Updates the specified opaque resource.
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="itemId">Item ID</param>
		/// <param name="opaqueId">Opaque ID</param>
		/// <param name="body">Updated Opaque Resource</param>
		/// <returns>Task of ContextOpaqueOutputV1</returns>
		public async System.Threading.Tasks.Task<ContextOpaqueOutputV1> UpdateContextOpaqueAsync (string itemId, string opaqueId, ContextOpaqueInputV1 body)
		{
             // This returns only the deserialized body, so the status code and headers are
             // dropped. Exceptions from the WithHttpInfo call pass straight through.
             ApiResponse<ContextOpaqueOutputV1> localVarResponse = await UpdateContextOpaqueAsyncWithHttpInfo(itemId, opaqueId, body);
             return localVarResponse.Data;

        }

 
		/// <summary>
		/// Update label
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="labelId">Label ID</param>
		/// <param name="body">Object containing new values for the label and optionally the Item ID of an Asset or Folder to take ownership</param>
		/// <returns>Task of ApiResponse (LabelOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<LabelOutputV1>> UpdateLabelAsyncWithHttpInfo (string labelId, LabelInputV1 body)
		{
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->UpdateLabel");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabel");
    
            var path_ = "/context/labels/{labelId}";
    
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
    
            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
    
            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;
    
            // path parameter
            if (labelId != null) pathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter
    
            // body parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }
    
            // CSRF header
              if(!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
    
            // The retry time limit covers every attempt, starting from this point.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            do {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;
    
                if (statusCode == 0 || statusCode == 504)
                {
                    // Retrying happens only for 0 or 504, only while the elapsed time is at or
                    // under retryTimeout, and only when retryTimeout is nonzero.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) continue;
                }

                if (ExceptionFactory != null)
                {
                    // A null exception from the factory means this response is returned to the
                    // caller as it is.
                    Exception exception = ExceptionFactory("UpdateLabel", response);
                    if (exception != null)
                    {
                        throw exception;
                    }
                }
                return new ApiResponse<LabelOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (LabelOutputV1) Configuration.ApiClient.Deserialize(response, typeof(LabelOutputV1)));
            } while (true);
        }

 
		/// <summary>
		/// Update label
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="labelId">Label ID</param>
		/// <param name="body">Object containing new values for the label and optionally the Item ID of an Asset or Folder to take ownership</param>
		/// <returns>Task of LabelOutputV1</returns>
		public async System.Threading.Tasks.Task<LabelOutputV1> UpdateLabelAsync (string labelId, LabelInputV1 body)
		{
             // Only Data is returned. Errors thrown by UpdateLabelAsyncWithHttpInfo reach the
             // caller unchanged.
             ApiResponse<LabelOutputV1> localVarResponse = await UpdateLabelAsyncWithHttpInfo(labelId, body);
             return localVarResponse.Data;

        }

 
		/// <summary>
		/// Update label category
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="categoryId">Category ID</param>
		/// <param name="body">Object containing new values for the category</param>
		/// <returns>Task of ApiResponse (LabelCategoryOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<LabelCategoryOutputV1>> UpdateLabelCategoryAsyncWithHttpInfo (string categoryId, LabelCategoryInputV1 body)
		{
            // verify the required parameter 'categoryId' is set
            if (categoryId == null)
                throw new ApiException(400, "Missing required parameter 'categoryId' when calling ContextApi->UpdateLabelCategory");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabelCategory");
    
            var path_ = "/context/label_categories/{categoryId}";
    
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
    
            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
    
            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;
    
            // path parameter
            if (categoryId != null) pathParams.Add("categoryId", Configuration.ApiClient.ParameterToString(categoryId)); // path parameter
    
            // body parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }
    
            // CSRF header
              if(!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
    
            // The retry time limit covers every attempt, starting from this point.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            do {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;
    
                if (statusCode == 0 || statusCode == 504)
                {
                    // Retrying happens only for 0 or 504, only while the elapsed time is at or
                    // under retryTimeout, and only when retryTimeout is nonzero.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) continue;
                }

                if (ExceptionFactory != null)
                {
                    // A null exception from the factory means this response is returned to the
                    // caller as it is.
                    Exception exception = ExceptionFactory("UpdateLabelCategory", response);
                    if (exception != null)
                    {
                        throw exception;
                    }
                }
                return new ApiResponse<LabelCategoryOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(response, typeof(LabelCategoryOutputV1)));
            } while (true);
        }

 
		/// <summary>
		/// Update label category
		/// </summary>
		/// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
		/// <param name="categoryId">Category ID</param>
		/// <param name="body">Object containing new values for the category</param>
		/// <returns>Task of LabelCategoryOutputV1</returns>
		public async System.Threading.Tasks.Task<LabelCategoryOutputV1> UpdateLabelCategoryAsync (string categoryId, LabelCategoryInputV1 body)
		{
             // Only Data is returned. The status code and headers are dropped.
             ApiResponse<LabelCategoryOutputV1> localVarResponse = await UpdateLabelCategoryAsyncWithHttpInfo(categoryId, body);
             return localVarResponse.Data;

        }

    }
}
