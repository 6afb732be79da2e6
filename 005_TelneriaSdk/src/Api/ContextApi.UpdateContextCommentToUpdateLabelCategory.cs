using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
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
        /// Updates a Comment Updates the specified properties of the existing comment. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="commentId">ID of comment to be updated</param>
        /// <param name="body"></param>
        /// <returns>ContextCommentOutputV1</returns>
        public ApiResponse<ContextCommentOutputV1> UpdateContextCommentWithHeadersAndHttpInfo (string itemId, string commentId, ContextCommentInputV1 body, Dictionary<string, string> customHeaders)
        {            // verify the required parameter 'itemId' is set
            // itemId, commentId and body are checked before any request is built, so a null
            // argument ends the call with a 400 ApiException and nothing is sent.
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->UpdateContextComment");
            // verify the required parameter 'commentId' is set
            if (commentId == null)
                throw new ApiException(400, "Missing required parameter 'commentId' when calling ContextApi->UpdateContextComment");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateContextComment");

            var localVarPath = "/context/{itemId}/comments/{commentId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of the configured default headers, so the per-call entries added
            // below never change the shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;


            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // The content type goes only to CallApi in this blocking form and is not also written
            // into the header dictionary.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);


            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // The Accept header is set only when SelectHeaderAccept returns a value; otherwise the
            // request carries whatever the defaults hold.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (commentId != null) localVarPathParams.Add("commentId", Configuration.ApiClient.ParameterToString(commentId)); // path parameter
            // The body is a model type, so it is serialized to JSON here; the byte-array branch
            // passes an array through unchanged.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // The x-sq-csrf header is added only when the configured key with its prefix is
            // non-empty, and it replaces any default of the same name.
            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Custom headers are applied last, so a caller's entry replaces a default, Accept or
            // x-sq-csrf value with the same key. A null dictionary throws here.
            foreach(var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            // The stopwatch starts once, before the first attempt, so retryTimeout limits the
            // total time spent retrying, not the time of each attempt.
            stopwatch.Start();
            // Each pass sends the same PUT with the same serialized body. The loop is left only by
            // a throw from the exception factory or by the return below.
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // StatusCode is 0 when RestSharp got no HTTP response at all, such as a connection
                // failure or client timeout. 504 is a gateway timeout.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The request is resent at once, with no pause, while the elapsed time is
                    // within retryTimeout milliseconds. With retryTimeout 5000, a 504 at 4900 ms
                    // is sent again and one at 5100 ms falls through. A retryTimeout of 0 turns
                    // retrying off.
                    continue;
                }

            // Any other status, or a timeout once the retry time is used up, reaches the exception
            // factory. A null result from the factory means the response is accepted.
            if (ExceptionFactory != null)
            {
                // The operation name passed here tells the factory which call failed.
                Exception exception = ExceptionFactory("UpdateContextComment", localVarResponse);
                if (exception != null) throw exception;
            }

            // Response headers become a dictionary keyed by name, so two headers with the same
            // name would make ToDictionary throw. The body is deserialized into the output model
            // even when the factory raised nothing for a non-success status.
            return new ApiResponse<ContextCommentOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContextCommentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContextCommentOutputV1)));
            }
        }

        /// <summary>
        /// Updates a Comment Updates the specified properties of the existing comment. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="commentId">ID of comment to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of ContextCommentOutputV1</returns>
        public async System.Threading.Tasks.Task<ContextCommentOutputV1> UpdateContextCommentAsync (string itemId, string commentId, ContextCommentInputV1 body)
        {
             // Only the deserialized data is returned. The status code and headers stay in the
             // ApiResponse.
             ApiResponse<ContextCommentOutputV1> localVarResponse = await UpdateContextCommentAsyncWithHttpInfo(itemId, commentId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Updates a Comment Updates the specified properties of the existing comment. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="commentId">ID of comment to be updated</param>
        /// <param name="body"></param>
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

            // This async form takes no custom headers. Only defaults, Content-Type, Accept and
            // x-sq-csrf are sent.
            var localVarPath = "/context/{itemId}/comments/{commentId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;


            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // Unlike the blocking form, the content type is also written into the header
            // dictionary here, replacing any default Content-Type entry.
            localVarHeaderParams["Content-Type"] = localVarHttpContentType;


            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (commentId != null) localVarPathParams.Add("commentId", Configuration.ApiClient.ParameterToString(commentId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Each retry awaits a fresh request. The stopwatch keeps running across awaits, so
            // time spent waiting counts toward retryTimeout.
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The request is resent at once while the status is 0 or 504 and the elapsed
                    // milliseconds do not exceed a nonzero retryTimeout.
                    continue;
                }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateContextComment", localVarResponse);
                if (exception != null) throw exception;
            }

            // Header names must be unique for ToDictionary to succeed. The response is
            // deserialized into ContextCommentOutputV1.
            return new ApiResponse<ContextCommentOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContextCommentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContextCommentOutputV1)));
            }
        }

        /// <summary>
        /// Updates an Opaque Updates the specified properties of the existing opaque. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="opaqueId">ID of opaque to be updated</param>
        /// <param name="body"></param>
        /// <returns>ContextOpaqueOutputV1</returns>
        public ContextOpaqueOutputV1 UpdateContextOpaque (string itemId, string opaqueId, ContextOpaqueInputV1 body)
        {
             // Returns only the data; use the WithHttpInfo form to read the status code and
             // headers.
             ApiResponse<ContextOpaqueOutputV1> localVarResponse = UpdateContextOpaqueWithHttpInfo(itemId, opaqueId, body);
             return localVarResponse.Data;
        }

        ///  <summary>
        /// Updates an Opaque Updates the specified properties of the existing opaque. 
        ///  </summary>
        ///  <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        ///  <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        ///  <param name="opaqueId">ID of opaque to be updated</param>
        ///  <param name="body"></param>
        ///  <returns>ContextOpaqueOutputV1</returns>
        public ApiResponse< ContextOpaqueOutputV1 > UpdateContextOpaqueWithHttpInfo (string itemId, string opaqueId, ContextOpaqueInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            // An empty custom-header dictionary is passed, so the request carries only defaults,
            // Accept and x-sq-csrf.
            return UpdateContextOpaqueWithHeadersAndHttpInfo(itemId, opaqueId, body, localVarHeaderParams);
        }


        /// <summary>
        /// Updates an Opaque Updates the specified properties of the existing opaque. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="opaqueId">ID of opaque to be updated</param>
        /// <param name="body"></param>
        /// <returns>ContextOpaqueOutputV1</returns>
        public ApiResponse<ContextOpaqueOutputV1> UpdateContextOpaqueWithHeadersAndHttpInfo (string itemId, string opaqueId, ContextOpaqueInputV1 body, Dictionary<string, string> customHeaders)
        {            // verify the required parameter 'itemId' is set
            // A null itemId, opaqueId or body raises a 400 ApiException before any request is
            // made.
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->UpdateContextOpaque");
            // verify the required parameter 'opaqueId' is set
            if (opaqueId == null)
                throw new ApiException(400, "Missing required parameter 'opaqueId' when calling ContextApi->UpdateContextOpaque");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateContextOpaque");

            // Both identifiers are substituted into this path from the path parameters added
            // below.
            var localVarPath = "/context/{itemId}/opaque/{opaqueId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (opaqueId != null) localVarPathParams.Add("opaqueId", Configuration.ApiClient.ParameterToString(opaqueId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Custom headers are applied last and replace any earlier entry with the same key. A
            // null dictionary throws here.
            foreach(var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            // Retry time is measured from here across all attempts.
            stopwatch.Start();
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Status 0 means no HTTP response was received.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The PUT is repeated immediately while the status is 0 or 504 and elapsed
                    // time is within a nonzero retryTimeout in milliseconds.
                    continue;
                }

            // A null exception from the factory lets the response be returned as a result.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateContextOpaque", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<ContextOpaqueOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContextOpaqueOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContextOpaqueOutputV1)));
            }
        }

        /// <summary>
        /// Updates an Opaque Updates the specified properties of the existing opaque. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="opaqueId">ID of opaque to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of ContextOpaqueOutputV1</returns>
        public async System.Threading.Tasks.Task<ContextOpaqueOutputV1> UpdateContextOpaqueAsync (string itemId, string opaqueId, ContextOpaqueInputV1 body)
        {
             ApiResponse<ContextOpaqueOutputV1> localVarResponse = await UpdateContextOpaqueAsyncWithHttpInfo(itemId, opaqueId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Updates an Opaque Updates the specified properties of the existing opaque. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">String of comma-separated IDs of items for which the context is to be retrieved</param>
        /// <param name="opaqueId">ID of opaque to be updated</param>
        /// <param name="body"></param>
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

            // This async form takes no custom headers.
            var localVarPath = "/context/{itemId}/opaque/{opaqueId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;


            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // The content type is placed in the header dictionary here, overriding any default
            // Content-Type.
            localVarHeaderParams["Content-Type"] = localVarHttpContentType;


            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (opaqueId != null) localVarPathParams.Add("opaqueId", Configuration.ApiClient.ParameterToString(opaqueId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The stopwatch runs across awaits, so the total elapsed time bounds the retries.
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The same body is resent with no pause between attempts.
                    continue;
                }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateContextOpaque", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<ContextOpaqueOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContextOpaqueOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContextOpaqueOutputV1)));
            }
        }

        /// <summary>
        /// Updates a Label Updates the specified properties of the existing label. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId">ID of the Label to be updated</param>
        /// <param name="body"></param>
        /// <returns>LabelOutputV1</returns>
        public LabelOutputV1 UpdateLabel (string labelId, LabelInputV1 body)
        {
             // Returns only the deserialized LabelOutputV1.
             ApiResponse<LabelOutputV1> localVarResponse = UpdateLabelWithHttpInfo(labelId, body);
             return localVarResponse.Data;
        }

        ///  <summary>
        /// Updates a Label Updates the specified properties of the existing label. 
        ///  </summary>
        ///  <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        ///  <param name="labelId">ID of the Label to be updated</param>
        ///  <param name="body"></param>
        ///  <returns>LabelOutputV1</returns>
        public ApiResponse< LabelOutputV1 > UpdateLabelWithHttpInfo (string labelId, LabelInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            // An empty custom-header dictionary is passed through.
            return UpdateLabelWithHeadersAndHttpInfo(labelId, body, localVarHeaderParams);
        }


        /// <summary>
        /// Updates a Label Updates the specified properties of the existing label. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId">ID of the Label to be updated</param>
        /// <param name="body"></param>
        /// <returns>LabelOutputV1</returns>
        public ApiResponse<LabelOutputV1> UpdateLabelWithHeadersAndHttpInfo (string labelId, LabelInputV1 body, Dictionary<string, string> customHeaders)
        {            // verify the required parameter 'labelId' is set
            // A null labelId or body raises a 400 ApiException before any request.
            if (labelId == null)
                throw new ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->UpdateLabel");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabel");

            var localVarPath = "/context/labels/{labelId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (labelId != null) localVarPathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Custom headers are applied last and win over defaults, Accept and x-sq-csrf. A null
            // dictionary throws here.
            foreach(var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            // retryTimeout is in milliseconds, because it is compared with ElapsedMilliseconds.
            stopwatch.Start();
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The request is retried only for status 0 or 504, only when retryTimeout is
                    // nonzero, and only while within that time.
                    continue;
                }

            // Reached on the first non-timeout status, or once the retry time has passed.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateLabel", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<LabelOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (LabelOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelOutputV1)));
            }
        }

        /// <summary>
        /// Updates a Label Updates the specified properties of the existing label. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId">ID of the Label to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of LabelOutputV1</returns>
        public async System.Threading.Tasks.Task<LabelOutputV1> UpdateLabelAsync (string labelId, LabelInputV1 body)
        {
             ApiResponse<LabelOutputV1> localVarResponse = await UpdateLabelAsyncWithHttpInfo(labelId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Updates a Label Updates the specified properties of the existing label. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId">ID of the Label to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (LabelOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<LabelOutputV1>> UpdateLabelAsyncWithHttpInfo (string labelId, LabelInputV1 body)
        {
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->UpdateLabel");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabel");

            // This async form takes no custom headers.
            var localVarPath = "/context/labels/{labelId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;


            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // The content type is also set in the header dictionary, replacing any default
            // Content-Type.
            localVarHeaderParams["Content-Type"] = localVarHttpContentType;


            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (labelId != null) localVarPathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Total elapsed time across awaited attempts bounds the retries.
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The request is resent immediately with the same body.
                    continue;
                }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateLabel", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<LabelOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (LabelOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelOutputV1)));
            }
        }

        /// <summary>
        /// Updates a Label Category Updates the specified properties of the existing category. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId">ID of the category to be updated</param>
        /// <param name="body"></param>
        /// <returns>LabelCategoryOutputV1</returns>
        public LabelCategoryOutputV1 UpdateLabelCategory (string categoryId, LabelCategoryInputV1 body)
        {
             // Returns only the deserialized LabelCategoryOutputV1.
             ApiResponse<LabelCategoryOutputV1> localVarResponse = UpdateLabelCategoryWithHttpInfo(categoryId, body);
             return localVarResponse.Data;
        }

        ///  <summary>
        /// Updates a Label Category Updates the specified properties of the existing category. 
        ///  </summary>
        ///  <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        ///  <param name="categoryId">ID of the category to be updated</param>
        ///  <param name="body"></param>
        ///  <returns>LabelCategoryOutputV1</returns>
        public ApiResponse< LabelCategoryOutputV1 > UpdateLabelCategoryWithHttpInfo (string categoryId, LabelCategoryInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            // An empty custom-header dictionary is passed through.
            return UpdateLabelCategoryWithHeadersAndHttpInfo(categoryId, body, localVarHeaderParams);
        }


        /// <summary>
        /// Updates a Label Category Updates the specified properties of the existing category. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId">ID of the category to be updated</param>
        /// <param name="body"></param>
        /// <returns>LabelCategoryOutputV1</returns>
        public ApiResponse<LabelCategoryOutputV1> UpdateLabelCategoryWithHeadersAndHttpInfo (string categoryId, LabelCategoryInputV1 body, Dictionary<string, string> customHeaders)
        {            // verify the required parameter 'categoryId' is set
            // A null categoryId or body raises a 400 ApiException before any request.
            if (categoryId == null)
                throw new ApiException(400, "Missing required parameter 'categoryId' when calling ContextApi->UpdateLabelCategory");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabelCategory");

            var localVarPath = "/context/labels/categories/{categoryId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (categoryId != null) localVarPathParams.Add("categoryId", Configuration.ApiClient.ParameterToString(categoryId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Custom headers are applied last and replace earlier entries with the same key. A
            // null dictionary throws here.
            foreach(var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            // Retry time is measured from before the first attempt.
            stopwatch.Start();
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The request is retried only for status 0 or 504, only when retryTimeout is
                    // nonzero, and only within that many milliseconds.
                    continue;
                }

            // A null result from the factory means the response is returned as is.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateLabelCategory", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<LabelCategoryOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelCategoryOutputV1)));
            }
        }

        /// <summary>
        /// Updates a Label Category Updates the specified properties of the existing category. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId">ID of the category to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of LabelCategoryOutputV1</returns>
        public async System.Threading.Tasks.Task<LabelCategoryOutputV1> UpdateLabelCategoryAsync (string categoryId, LabelCategoryInputV1 body)
        {
             ApiResponse<LabelCategoryOutputV1> localVarResponse = await UpdateLabelCategoryAsyncWithHttpInfo(categoryId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Updates a Label Category Updates the specified properties of the existing category. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="categoryId">ID of the category to be updated</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (LabelCategoryOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<LabelCategoryOutputV1>> UpdateLabelCategoryAsyncWithHttpInfo (string categoryId, LabelCategoryInputV1 body)
        {
            // verify the required parameter 'categoryId' is set
            if (categoryId == null)
                throw new ApiException(400, "Missing required parameter 'categoryId' when calling ContextApi->UpdateLabelCategory");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->UpdateLabelCategory");

            // This async form takes no custom headers.
            var localVarPath = "/context/labels/categories/{categoryId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;


            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // The content type is placed in the header dictionary, overriding any default
            // Content-Type.
            localVarHeaderParams["Content-Type"] = localVarHttpContentType;


            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (categoryId != null) localVarPathParams.Add("categoryId", Configuration.ApiClient.ParameterToString(categoryId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty( Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            // Stopwatch for retrying the Reset (PUT) request on a timeout
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // The stopwatch keeps running across awaits, so waiting time counts toward
            // retryTimeout.
            while(true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // if retry desired do it
                if (((localVarStatusCode==0) || (localVarStatusCode==504)) && (stopwatch.ElapsedMilliseconds <= retryTimeout) && (retryTimeout != 0))
                {
                    // The same serialized body is resent with no pause.
                    continue;
                }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateLabelCategory", localVarResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<LabelCategoryOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelCategoryOutputV1)));
            }
        }

    }
}
