using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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
        /// Create a Context Opaque item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ContextOpaqueOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ContextOpaqueOutputV1>> CreateContextOpaqueAsyncWithHttpInfo (string itemId, ContextOpaqueInputV1 body)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->CreateContextOpaque");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->CreateContextOpaque");
            
            // The placeholder {itemId} is filled from localVarPathParams by the client, so the key
            // added below must match it exactly or the literal braces stay in the URL.
            var localVarPath = "/context/{itemId}/opaque";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies the configured default headers into a new dictionary, so the per-call Accept
            // and CSRF entries set below never change Configuration.DefaultHeader for later calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            // Measures the whole retry window from the first attempt. It is started just before
            // the loop, so time spent building the request is not counted against retryTimeout.
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Both the Content-Type and Accept lists hold only the versioned vendor JSON type, so
            // the server gets the v1 representation of the model.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is only set when a value was selected. Otherwise any Accept from the default
            // headers is left as it is.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // itemId was already checked for null above, so in practice this guard always adds the
            // path value.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // A model is serialized to JSON, while a raw byte array would be sent unchanged. body
            // cannot be null here because of the check at the top.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is sent only when a non-empty key with its prefix is configured.
                // When it is empty, the request goes out without it and no error is raised here.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = null;
            _stopwatch.Start();
            // Every pass sends the same path, query, headers and body, so a retried POST repeats
            // the create request in full.
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // A status of 0 means no HTTP response was received (for example a connection
                // failure or a client-side timeout), which RestSharp reports as StatusCode 0.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // Retries only on no response (0) or gateway timeout (504), and only while elapsed
                // time is within retryTimeout. A retryTimeout of 0 turns retrying off, giving
                // exactly one attempt. With retryTimeout 30000, a 504 at 29500 ms is retried, but
                // a 504 at 30200 ms falls through and is returned or thrown. Attempts follow one
                // another with no pause between them.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
        
                // The factory runs only after retrying has stopped, so a 504 or a status of 0
                // reaches it only once the window has run out. Whether a status becomes an
                // exception depends entirely on the factory. If it returns null, the response is
                // returned as-is.
                if (ExceptionFactory != null)
                {
                    // The operation name passed here identifies the call in any exception the
                    // factory builds.
                    Exception exception = ExceptionFactory("CreateContextOpaque", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // ToDictionary throws if two response headers share the same Name, because keys
                // must be unique.
                return new ApiResponse<ContextOpaqueOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ContextOpaqueOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContextOpaqueOutputV1)));
            }
        }

        /// <summary>
        /// Create a Label Create a Label.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>LabelOutputV1</returns>
        public LabelOutputV1 CreateLabel (LabelInputV1 body)
        {
             // Only the deserialized model is returned. The status code and headers are dropped,
             // and an error raised by the exception factory still propagates.
             ApiResponse<LabelOutputV1> localVarResponse = CreateLabelWithHttpInfo(body);
             return localVarResponse.Data;
      
        }

        /// <summary>
        /// Create a Label Create a Label.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>ApiResponse of LabelOutputV1</returns>
        public ApiResponse<LabelOutputV1> CreateLabelWithHttpInfo (LabelInputV1 body)
        {
            // An empty header set makes this overload behave exactly like the headers variant with
            // no extra headers.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return CreateLabelWithHeadersAndHttpInfo(body, customHeaders);
        }

        /// <summary>
        /// Create a Label Create a Label.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="customHeaders">Headers to add onto the http request</param>
        /// <returns>ApiResponse of LabelOutputV1</returns>
        public ApiResponse<LabelOutputV1> CreateLabelWithHeadersAndHttpInfo (LabelInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->CreateLabel");
            
            // This path has no placeholders, so localVarPathParams stays empty for this call.
            var localVarPath = "/context/labels";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a fresh copy of the default headers. Later writes affect only this request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Sends the body as the versioned vendor JSON type, which the v1 label endpoint
            // expects.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // body is non-null here because of the check above, so only the
            // model-versus-byte-array branch matters.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The token is read again rather than reused from the check. Both reads call the
                // same configuration lookup.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any 
            foreach(var header in customHeaders)
                localVarHeaderParams[header.Key] = header.Value;

            // make the HTTP request
            IRestResponse localVarResponse = null;
            // The retry window starts here, after all headers are in place.
            _stopwatch.Start();
            while (true)
            {

                // The same POST is sent on every pass, so a retry after a lost response may create
                // the label a second time on the server.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // A retry happens only for status 0 or 504, within retryTimeout milliseconds, and
                // only when retryTimeout is non-zero. Any other status leaves the loop on the
                // first response.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
          	    continue;
                }
			
                // With no exception factory set, every status, including 4xx and 5xx, is returned
                // to the caller as an ApiResponse.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateLabel", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // Response header names become dictionary keys, and a repeated name throws while
                // the response is being built.
                return new ApiResponse<LabelOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (LabelOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelOutputV1)));
            }

          			
        }

        /// <summary>
        /// Create a Label Create a Label.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of LabelOutputV1</returns>
        public async System.Threading.Tasks.Task<LabelOutputV1> CreateLabelAsync (LabelInputV1 body)
        {
             // Unwraps the response and returns only the label model.
             ApiResponse<LabelOutputV1> localVarResponse = await CreateLabelAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create Label Category Create a label category.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>LabelCategoryOutputV1</returns>
        public LabelCategoryOutputV1 CreateLabelCategory (LabelCategoryInputV1 body)
        {
             // Returns only the deserialized category. Any exception from the factory propagates.
             ApiResponse<LabelCategoryOutputV1> localVarResponse = CreateLabelCategoryWithHttpInfo(body);
             return localVarResponse.Data;
      
        }

        /// <summary>
        /// Create Label Category Create a label category.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>ApiResponse of LabelCategoryOutputV1</returns>
        public ApiResponse<LabelCategoryOutputV1> CreateLabelCategoryWithHttpInfo (LabelCategoryInputV1 body)
        {
            // An empty dictionary stands in for "no extra headers".
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return CreateLabelCategoryWithHeadersAndHttpInfo(body, customHeaders);
        }

        /// <summary>
        /// Create Label Category Create a label category.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="customHeaders">Headers to add onto the http request</param>
        /// <returns>ApiResponse of LabelCategoryOutputV1</returns>
        public ApiResponse<LabelCategoryOutputV1> CreateLabelCategoryWithHeadersAndHttpInfo (LabelCategoryInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContextApi->CreateLabelCategory");
            
            // This is a fixed path with no placeholders.
            var localVarPath = "/context/labels/categories";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Default headers are copied, so mutations below stay per-request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Uses the v1 vendor JSON media type for the category body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // The model is serialized unless it is already a byte array. A null body was rejected
            // earlier.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // A CSRF header is added only when a non-empty prefixed key is configured.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any 
            foreach(var header in customHeaders)
                localVarHeaderParams[header.Key] = header.Value;

            // make the HTTP request
            IRestResponse localVarResponse = null;
            // The retry window is timed from the first attempt onward.
            _stopwatch.Start();
            while (true)
            {

                // A retried POST resends the identical body, so the create may reach the server
                // more than once.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // Retrying covers only a status of 0 or 504, while elapsed milliseconds are at
                // most retryTimeout. When retryTimeout is 0, the first result is final.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
          	    continue;
                }
			
                // The factory sees only the last response. A null return means no error for that
                // status.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateLabelCategory", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // Duplicate response header names make ToDictionary throw.
                return new ApiResponse<LabelCategoryOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (LabelCategoryOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(LabelCategoryOutputV1)));
            }

          			
        }

        /// <summary>
        /// Remove a Context Comment Remove the specified Context Comment item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="delete"></param>
        /// <returns></returns>
        public void DeleteContextComment (string itemId, string commentId, bool? delete)
        {
             // The ApiResponse is discarded, so only an exception signals failure.
             DeleteContextCommentWithHttpInfo(itemId, commentId, delete);
        }

        /// <summary>
        /// Remove a Context Comment Remove the specified Context Comment item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="delete"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextCommentWithHttpInfo (string itemId, string commentId, bool? delete)
        {
            // An empty header set gives the plain request.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return DeleteContextCommentWithHeadersAndHttpInfo(itemId, commentId, delete, customHeaders);
        }

        /// <summary>
        /// Remove a Context Comment Remove the specified Context Comment item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="commentId"></param>
        /// <param name="delete"></param>
        /// <param name="customHeaders">Headers to add onto the http request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextCommentWithHeadersAndHttpInfo (string itemId, string commentId, bool? delete, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextComment");
            // verify the required parameter 'commentId' is set
            if (commentId == null)
                throw new ApiException(400, "Missing required parameter 'commentId' when calling ContextApi->DeleteContextComment");
            
            // Both placeholders must be filled from localVarPathParams under these exact names.
            var localVarPath = "/context/{itemId}/comments/{commentId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Default headers are copied into a per-request dictionary.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty because a DELETE sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // path parameter
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // path parameter
            if (commentId != null) localVarPathParams.Add("commentId", Configuration.ApiClient.ParameterToString(commentId)); // path parameter
            // When delete is null, no query parameter is sent and the server applies its default,
            // which the summary describes as archiving. true requests real deletion. An empty
            // collection format is passed, as a single bool needs none.
            if (delete != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "delete", delete)); // query parameter
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when configured and non-empty.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any 
            foreach(var header in customHeaders)
                localVarHeaderParams[header.Key] = header.Value;

            // make the HTTP request
            IRestResponse localVarResponse = null;
            // The retry window starts before the first DELETE.
            _stopwatch.Start();
            while (true)
            {

                // The body stays null for this DELETE, so only the path, query and headers are
                // sent.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // A retry happens on status 0 or 504 within retryTimeout. A repeat DELETE after a
                // lost response may hit a comment that is already gone, and that response is the
                // one returned or thrown.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
          	    continue;
                }
			
                // Only the final response reaches the factory.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteContextComment", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // No body is deserialized. Data is always null, and only the status and headers
                // are meaningful.
                return new ApiResponse<object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    null);
            }

          			
        }

        /// <summary>
        /// Remove a Context Label Remove the specified Context Label item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="labelId"></param>
        /// <returns></returns>
        public void DeleteContextLabel (string itemId, string labelId)
        {
             // The response is discarded, so success means no exception was thrown.
             DeleteContextLabelWithHttpInfo(itemId, labelId);
        }

        /// <summary>
        /// Remove a Context Label Remove the specified Context Label item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="labelId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextLabelWithHttpInfo (string itemId, string labelId)
        {
            // No extra headers are added.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return DeleteContextLabelWithHeadersAndHttpInfo(itemId, labelId, customHeaders);
        }

        /// <summary>
        /// Remove a Context Label Remove the specified Context Label item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="labelId"></param>
        /// <param name="customHeaders">Headers to add onto the http request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextLabelWithHeadersAndHttpInfo (string itemId, string labelId, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextLabel");
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->DeleteContextLabel");
            
            // The itemId and labelId keys must match these placeholders exactly.
            var localVarPath = "/context/{itemId}/labels/{labelId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Default headers are copied so they are not mutated.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The content-type list is empty because no body is sent.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // path parameter
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // path parameter
            if (labelId != null) localVarPathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a non-empty key is configured.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any 
            foreach(var header in customHeaders)
                localVarHeaderParams[header.Key] = header.Value;

            // make the HTTP request
            IRestResponse localVarResponse = null;
            // The retry window is timed from here.
            _stopwatch.Start();
            while (true)
            {

                // This DELETE has no query parameters and no body.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // A status of 0 or 504 is retried within retryTimeout. A repeated DELETE may meet
                // a label that was already removed.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
          	    continue;
                }
			
                // The factory decides which statuses throw, using only the last response.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteContextLabel", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // Data is null, so callers can use only the status and headers.
                return new ApiResponse<object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    null);
            }

          			
        }

        /// <summary>
        /// Remove a Context Opaque Remove the specified Context Opaque item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="opaqueId"></param>
        /// <param name="delete"></param>
        /// <returns></returns>
        public void DeleteContextOpaque (string itemId, string opaqueId, bool? delete)
        {
             // The response is discarded, so failure surfaces only as an exception.
             DeleteContextOpaqueWithHttpInfo(itemId, opaqueId, delete);
        }

        /// <summary>
        /// Remove a Context Opaque Remove the specified Context Opaque item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="opaqueId"></param>
        /// <param name="delete"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextOpaqueWithHttpInfo (string itemId, string opaqueId, bool? delete)
        {
            // An empty dictionary means no extra headers.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return DeleteContextOpaqueWithHeadersAndHttpInfo(itemId, opaqueId, delete, customHeaders);
        }

        /// <summary>
        /// Remove a Context Opaque Remove the specified Context Opaque item. By default just marks the item as archived, but can override this behavior with setting &#39;delete&#39; parameter to true.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId"></param>
        /// <param name="opaqueId"></param>
        /// <param name="delete"></param>
        /// <param name="customHeaders">Headers to add onto the http request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteContextOpaqueWithHeadersAndHttpInfo (string itemId, string opaqueId, bool? delete, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ContextApi->DeleteContextOpaque");
            // verify the required parameter 'opaqueId' is set
            if (opaqueId == null)
                throw new ApiException(400, "Missing required parameter 'opaqueId' when calling ContextApi->DeleteContextOpaque");
            
            // The itemId and opaqueId placeholders must match the keys added below.
            var localVarPath = "/context/{itemId}/opaque/{opaqueId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Default headers are copied per request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            var localVarStatusCode = 0;
            Object localVarPostBody = null;
            Stopwatch _stopwatch = new Stopwatch();

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No body is sent, so no content type is listed.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // path parameter
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // path parameter
            if (opaqueId != null) localVarPathParams.Add("opaqueId", Configuration.ApiClient.ParameterToString(opaqueId)); // path parameter
            // A null delete omits the parameter, so the server default (archive, per the summary)
            // applies. true asks for actual deletion.
            if (delete != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "delete", delete)); // query parameter
            // CSRF token needs to be added as a header parameter for non-GET operations (datasources uses certain GET's as POST alternatives)
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a non-empty prefixed key exists.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any 
            foreach(var header in customHeaders)
                localVarHeaderParams[header.Key] = header.Value;

            // make the HTTP request
            IRestResponse localVarResponse = null;
            // The retry window is timed from the first attempt.
            _stopwatch.Start();
            while (true)
            {

                // The DELETE carries path and query values only, with no body.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 or 504 is retried while elapsed time is at most retryTimeout. A
                // retryTimeout of 0 means one attempt.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) &&
                    _stopwatch != null &&
                    _stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
          	    continue;
                }
			
                // The factory sees only the final response.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteContextOpaque", localVarResponse);
                    if (exception != null) throw exception;
                }
                
                // Data is always null for removal calls.
                return new ApiResponse<object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    null);
            }

          			
        }

        /// <summary>
        /// Remove a Label Remove the specified Label item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId"></param>
        /// <returns></returns>
        public void DeleteLabel (string labelId)
        {
             // The response is discarded, so only an exception reports failure.
             DeleteLabelWithHttpInfo(labelId);
        }

        /// <summary>
        /// Remove a Label Remove the specified Label item.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<object> DeleteLabelWithHttpInfo (string labelId)
        {
            // An empty header set yields the plain DELETE request.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return DeleteLabelWithHeadersAndHttpInfo(labelId, customHeaders);
        }
    }
}
