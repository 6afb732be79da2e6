using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// Create or update a Scalar Property at the specified key (see &amp;#39;name&amp;#39;) to have the specified value. The request blocks and returns an HTTP 201 on success.  Typical errors include an HTTP 407 if datasource authentication has not been completed, HTTP 403 for accessing objects that the Access Key does not have access to. Note that several Telneria v50.18 HTTP calls have been replaced by calls that return more user-friendly results (see &amp;#39;Helpful notes&amp;#39;) and/or return a &amp;#39;href&amp;#39; for a long-lived object reference that will result in fewer HTTP calls.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="propertyName">A string that identifies the Property by name. (optional)</param>
        /// <param name="body">Optional (see &amp;#39;Helpful notes&amp;#39;): A PropertyInputV1 object that contains the piecewise-constant value.  The entire body can be omitted to clear the value of the Property. See JSON example for format.  Generation and value attributes are left unchanged if body attributes are absent (not specified). (optional, default to {&amp;quot;value&amp;quot;:666.6667, &amp;quot;type&amp;quot;:&amp;quot;QUANTITY&amp;quot;, &amp;quot;uom&amp;quot;:&amp;quot;ms&amp;quot;})</param>
        /// <returns>PropertyHrefOutputV1</returns>
        public async System.Threading.Tasks.Task<PropertyHrefOutputV1> SetPropertyAsync (string id, string propertyName, PropertyInputV1 body)
        {
            
            // Returns only the deserialized body. Status and headers are dropped, so with no
            // ExceptionFactory a failed call shows up as whatever Deserialize made of the error
            // body.
            ApiResponse<PropertyHrefOutputV1> localVarResponse = await SetPropertyAsyncWithHttpInfo(id, propertyName, body);
            return localVarResponse.Data;
            
        }

        /// <summary>
        /// Create or update a Scalar Property at the specified key (see &amp;#39;name&amp;#39;) to have the specified value. The request blocks and returns an HTTP 201 on success.  Typical errors include an HTTP 407 if datasource authentication has not been completed, HTTP 403 for accessing objects that the Access Key does not have access to. Note that several Telneria v50.18 HTTP calls have been replaced by calls that return more user-friendly results (see &amp;#39;Helpful notes&amp;#39;) and/or return a &amp;#39;href&amp;#39; for a long-lived object reference that will result in fewer HTTP calls.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="propertyName">A string that identifies the Property by name. (optional)</param>
        /// <param name="body">Optional (see &amp;#39;Helpful notes&amp;#39;): A PropertyInputV1 object that contains the piecewise-constant value.  The entire body can be omitted to clear the value of the Property. See JSON example for format.  Generation and value attributes are left unchanged if body attributes are absent (not specified). (optional, default to {&amp;quot;value&amp;quot;:666.6667, &amp;quot;type&amp;quot;:&amp;quot;QUANTITY&amp;quot;, &amp;quot;uom&amp;quot;:&amp;quot;ms&amp;quot;})</param>
        /// <returns>Task of ApiResponse (PropertyHrefOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<PropertyHrefOutputV1>> SetPropertyAsyncWithHttpInfo (string id, string propertyName, PropertyInputV1 body)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetProperty");
            
            // create path and map variables
            var localVarPath = "/items/{id}/properties";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied into a new dictionary, so the Accept, CSRF and custom
            // headers set for this call never leak into Configuration.DefaultHeader.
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

              // id was null-checked above, so this guard always passes here.
              if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
              // A null propertyName adds no query parameter; an empty string is still sent as an
              // empty value.
              if (propertyName != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "propertyName", propertyName)); // query parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // With a null body this sends no request body at all, which is the form that
                // clears the Property's value.
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is only added when the configured key, with its prefix, is
                // non-empty, so a missing key sends the request without it rather than with a
                // blank value.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            // The stopwatch starts before the first request, so retryTimeout bounds the total time
            // of all attempts, not each attempt on its own.
            watch.Start();
			// Every pass resends the same path, query, headers and serialized body, which are
			// built once above. Only the response changes between attempts.
			while (true)
			{
				IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
					Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// The loop ends on the first of three conditions: retryTimeout is zero (one
				// attempt only), more than retryTimeout milliseconds have passed since the first
				// attempt, or the status code is neither 0 nor 504. Status 0 means no HTTP
				// response arrived at all, so transport failures are retried like gateway
				// timeouts. There is no pause between attempts. For example, with retryTimeout
				// 30000 and a 504 every 2 seconds, about 16 requests go out. The response that
				// arrives after 30 s is returned as it is, even if it is itself a 504. A negative
				// retryTimeout is always below the elapsed time, so it also gives a single
				// attempt.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					// Without an ExceptionFactory, error statuses, including a final 504 or a
					// status 0, come back as an ApiResponse rather than an exception. Callers must
					// then check StatusCode themselves.
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("SetProperty", localVarResponse);
						// A factory that returns null for a response lets it fall through to the
						// normal return below.
						if (exception != null) throw exception;
					}

					// ToDictionary throws if the response carries the same header name twice, so
					// repeated headers such as several Set-Cookie lines surface as an
					// ArgumentException, not a result.
					return new ApiResponse<PropertyHrefOutputV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(PropertyHrefOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(PropertyHrefOutputV1)));
				}
			}
        }

        /// <summary>
        /// Set or clear the EXTENDED_DATA_KEY scope to point to a particular workbook, if the workbookId is specified.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="workbookId">id a valid workbook if the scope is to be set, or blank if the scope is to be cleared (optional)</param>
        /// <returns>ItemOutputV1</returns>
        public ItemOutputV1 SetScope (string id, string workbookId)
        {
             ApiResponse<ItemOutputV1> localVarResponse = SetScopeWithHttpInfo(id, workbookId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Set or clear the EXTENDED_DATA_KEY scope to point to a particular workbook, if the workbookId is specified.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="workbookId">id a valid workbook if the scope is to be set, or blank if the scope is to be cleared (optional)</param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public ApiResponse< ItemOutputV1 > SetScopeWithHttpInfo (string id, string workbookId)
        {
            var localVarHeaderParams = new Dictionary<String, String>();

            // Passes an empty header set, so the request carries only the default, Accept and CSRF
            // headers.
            return SetScopeWithHeadersAndHttpInfo(id, workbookId, localVarHeaderParams);
        }

        /// <summary>
        /// Set or clear the EXTENDED_DATA_KEY scope to point to a particular workbook, if the workbookId is specified.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="workbookId">id a valid workbook if the scope is to be set, or blank if the scope is to be cleared (optional)</param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public ApiResponse< ItemOutputV1 > SetScopeWithHeadersAndHttpInfo (string id, string workbookId, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetScope");
            
            // create path and map variables
            var localVarPath = "/items/{id}/scope";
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

              if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
              // A null workbookId sends no workbookId parameter; an empty string still sends the
              // parameter with an empty value.
              if (workbookId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "workbookId", workbookId)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional/overridden header params specified
            foreach (var headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				// This call blocks the calling thread for every attempt, including repeated 504s,
				// until the loop exits.
				IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
					Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// Same exit rule as the other calls: stop on retryTimeout zero or exceeded, or on
				// any status other than 0 and 504.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("SetScope", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemOutputV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemOutputV1)));
				}
			}
        }

        /// <summary>
        /// Set or clear the EXTENDED_DATA_KEY scope to point to a particular workbook, if the workbookId is specified.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="workbookId">id a valid workbook if the scope is to be set, or blank if the scope is to be cleared (optional)</param>
        /// <returns>Task of ItemOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemOutputV1> SetScopeAsync (string id, string workbookId)
        {
             ApiResponse<ItemOutputV1> localVarResponse = await SetScopeAsyncWithHttpInfo(id, workbookId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Set or clear the EXTENDED_DATA_KEY scope to point to a particular workbook, if the workbookId is specified.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="workbookId">id a valid workbook if the scope is to be set, or blank if the scope is to be cleared (optional)</param>
        /// <returns>Task of ApiResponse (ItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemOutputV1>> SetScopeAsyncWithHttpInfo (string id, string workbookId)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetScope");
            
            // create path and map variables
            var localVarPath = "/items/{id}/scope";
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

              if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
              // This asynchronous form takes no custom headers, so only default, Accept and CSRF
              // headers are sent.
              if (workbookId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "workbookId", workbookId)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
					Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// Retries await each attempt, so the calling thread is free while they run, but
				// the time limit still counts from the first request.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("SetScope", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemOutputV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemOutputV1)));
				}
			}
        }

        /// <summary>
        /// Unpin an Item. If the Item is not pinned, nothing happens.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">The Datasource to which this pin should be applied.  If not specified, will default to the translatins Datasource. (optional)</param>
        /// <param name="itemId">id of the Item to unpin</param>
        /// <returns>ItemSearchPreviewListV1</returns>
        public ItemSearchPreviewListV1 UnpinItem (string sourceId, string itemId)
        {
             ApiResponse<ItemSearchPreviewListV1> localVarResponse = UnpinItemWithHttpInfo(sourceId, itemId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Unpin an Item. If the Item is not pinned, nothing happens.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">The Datasource to which this pin should be applied.  If not specified, will default to the translatins Datasource. (optional)</param>
        /// <param name="itemId">id of the Item to unpin</param>
        /// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
        public ApiResponse< ItemSearchPreviewListV1 > UnpinItemWithHttpInfo (string sourceId, string itemId)
        {
            var localVarHeaderParams = new Dictionary<String, String>();

            // Passes an empty header set; use the WithHeaders form to add or override headers.
            return UnpinItemWithHeadersAndHttpInfo(sourceId, itemId, localVarHeaderParams);
        }

        /// <summary>
        /// Unpin an Item. If the Item is not pinned, nothing happens.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">The Datasource to which this pin should be applied.  If not specified, will default to the translatins Datasource. (optional)</param>
        /// <param name="itemId">id of the Item to unpin</param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
        public ApiResponse< ItemSearchPreviewListV1 > UnpinItemWithHeadersAndHttpInfo (string sourceId, string itemId, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->UnpinItem");
            
            // create path and map variables
            var localVarPath = "/items/pinned/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because a DELETE here carries no body, so no content type is
            // chosen.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

              if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
              // With sourceId null the parameter is left out and the server applies its own
              // default datasource.
              if (sourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional/overridden header params specified
            foreach (var headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				// The request goes out as DELETE with no body. Repeating it on a 504 is harmless
				// for the call's result when the item is already unpinned.
				IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
					Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// Exit rule as in the other calls: retryTimeout zero or exceeded, or any status
				// other than 0 and 504.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("UnpinItem", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemSearchPreviewListV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemSearchPreviewListV1)));
				}
			}
        }

        /// <summary>
        /// Unpin an Item. If the Item is not pinned, nothing happens.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">The Datasource to which this pin should be applied.  If not specified, will default to the translatins Datasource. (optional)</param>
        /// <param name="itemId">id of the Item to unpin</param>
        /// <returns>Task of ItemSearchPreviewListV1</returns>
        public async System.Threading.Tasks.Task<ItemSearchPreviewListV1> UnpinItemAsync (string sourceId, string itemId)
        {
             ApiResponse<ItemSearchPreviewListV1> localVarResponse = await UnpinItemAsyncWithHttpInfo(sourceId, itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Unpin an Item. If the Item is not pinned, nothing happens.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">The Datasource to which this pin should be applied.  If not specified, will default to the translatins Datasource. (optional)</param>
        /// <param name="itemId">id of the Item to unpin</param>
        /// <returns>Task of ApiResponse (ItemSearchPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemSearchPreviewListV1>> UnpinItemAsyncWithHttpInfo (string sourceId, string itemId)
        {
            
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->UnpinItem");
            
            // create path and map variables
            var localVarPath = "/items/pinned/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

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

              if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
              if (sourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
					Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// Same exit rule as the synchronous form; the retries are awaited rather than
				// blocking.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("UnpinItem", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemSearchPreviewListV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemSearchPreviewListV1)));
				}
			}
        }

        /// <summary>
        /// Update an existing ItemFinder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="body">The new values for the ItemFinder</param>
        /// <returns>ItemFinderOutputV1</returns>
        public ItemFinderOutputV1 UpdateItemFinder (string id, ItemFinderInputV1 body)
        {
             ApiResponse<ItemFinderOutputV1> localVarResponse = UpdateItemFinderWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Update an existing ItemFinder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="body">The new values for the ItemFinder</param>
        /// <returns>ApiResponse of ItemFinderOutputV1</returns>
        public ApiResponse< ItemFinderOutputV1 > UpdateItemFinderWithHttpInfo (string id, ItemFinderInputV1 body)
        {
            var localVarHeaderParams = new Dictionary<String, String>();

            // Passes an empty header set, so only default, Accept and CSRF headers are sent.
            return UpdateItemFinderWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Update an existing ItemFinder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="body">The new values for the ItemFinder</param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of ItemFinderOutputV1</returns>
        public ApiResponse< ItemFinderOutputV1 > UpdateItemFinderWithHeadersAndHttpInfo (string id, ItemFinderInputV1 body, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->UpdateItemFinder");
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->UpdateItemFinder");
            
            // create path and map variables
            var localVarPath = "/items/finders/{id}";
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

              if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // body was null-checked above, so it is always serialized here and the byte-array
            // branch is never taken for this type.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional/overridden header params specified
            foreach (var headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
					Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// The exit rule is shared by every call: retryTimeout zero or exceeded, or any
				// status other than 0 and 504. Each retry posts the same serialized ItemFinder
				// again.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("UpdateItemFinder", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemFinderOutputV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemFinderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemFinderOutputV1)));
				}
			}
        }

        /// <summary>
        /// Update an existing ItemFinder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="body">The new values for the ItemFinder</param>
        /// <returns>Task of ItemFinderOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemFinderOutputV1> UpdateItemFinderAsync (string id, ItemFinderInputV1 body)
        {
             // Returns only Data; use the WithHttpInfo form to see the status code and headers.
             ApiResponse<ItemFinderOutputV1> localVarResponse = await UpdateItemFinderAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Update an existing ItemFinder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the item to modify</param>
        /// <param name="body">The new values for the ItemFinder</param>
        /// <returns>Task of ApiResponse (ItemFinderOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemFinderOutputV1>> UpdateItemFinderAsyncWithHttpInfo (string id, ItemFinderInputV1 body)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->UpdateItemFinder");
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->UpdateItemFinder");
            
            // create path and map variables
            var localVarPath = "/items/finders/{id}";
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

              if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // body is known non-null here, so it is always serialized to JSON.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
			while (true)
			{
				IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
					Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
					localVarPathParams, localVarHttpContentType);

				int localVarStatusCode = (int) localVarResponse.StatusCode;
				// Same exit rule as the synchronous form, with each attempt awaited.
				if (retryTimeout == 0 || watch.ElapsedMilliseconds > retryTimeout || (localVarStatusCode != 0 && localVarStatusCode != 504))
				{
					if  (ExceptionFactory != null)
					{
						Exception exception = ExceptionFactory("UpdateItemFinder", localVarResponse);
						if (exception != null) throw exception;
					}

					return new ApiResponse<ItemFinderOutputV1>(localVarStatusCode,
						localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
						(ItemFinderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemFinderOutputV1)));
				}
			}
        }

    }
}
