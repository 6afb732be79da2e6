using System;
using System.Collections.Generic;
using System.Linq;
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
		/// **ADMIN-ONLY** Returns Items from projects and other workbooks the given user is an Owner (and hence allowed to edit)
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the user whose Items will be returned. User must have Owner permission for each returned workbook (including globals).</param>
		/// <param name="scope">A list of operational scopes placed on the search query. &#39;items&#39; allows searching only the asset hierarchy (so literally Item IDs present there). Cannot be used in conjunction with&#39;scopedTo&#39; query parameter. (default to allEnum)</param>
		/// <param name="offset">Start of pagination offset (0-based); this is the index of the first result to return. (optional, default to 0)</param>
		/// <param name="limit">Size of requested pagination page. (optional, default to 1000)</param>
		/// <returns>ItemPreviewListV1</returns>
		public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>> GetItemUsagesAsyncWithHttpInfo (string id, List<string> scope, int? offset, int? limit)
		{
		
		    var localVarPath = "/users/{id}/usages";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			// The request headers start as a copy of Configuration.DefaultHeader, so the Accept
			// and CSRF entries set below override same-named defaults only for this call and leave
			// the shared configuration unchanged.
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			// The stopwatch starts before the request is built, so time spent preparing headers
			// and parameters also counts against retryTimeout.
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
	        // to determine the Content-Type header
	        String[] localVarHttpContentTypes = new String[] {
	        };
	        // The list of content types is empty because a GET request here carries no body.
	        String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

		    // verify the required parameter 'id' is set
		    if (id == null)
		        throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemUsages");
	        // to determine the Accept header
	        String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
	        };
	        // When no Accept value is selected, the header is left as whatever DefaultHeader
	        // provided, or is absent if DefaultHeader has none.
	        String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
	        if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

	        // The placeholder in localVarPath is replaced from this dictionary by the key "id", so
	        // the key must match the path template exactly or the literal text "{id}" is sent.
	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // "multi" sends one scope=value pair for each list element rather than a single
            // comma-joined value, so a scope of ["items","x"] becomes scope=items&scope=x. An
            // empty list adds no pairs, and a null list leaves the parameter out entirely.
            if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            // Null offset and limit are left off the query, so the server applies its own defaults
            // of 0 and 1000 rather than any value supplied by the client.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a non-empty key is configured. Otherwise no
                // x-sq-csrf header is sent at all, not even an empty one.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The response is declared outside the loop so each retry overwrites it, and only the
            // last attempt is ever examined or returned.
            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // A status of 0 means no HTTP response arrived at all, such as a connection
                // failure or a client-side timeout; 504 is a gateway timeout. Only these two are
                // retried, and every other status, including other 5xx codes, falls through to the
                // exception factory on the first attempt.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // The retry budget is measured from the start of the whole call rather than
                    // per attempt, so with retryTimeout = 30000 and attempts that each fail after
                    // 12 s, the loop sends at 0 s, 12 s and 24 s and gives up after the failure at
                    // 36 s. A retryTimeout of 0 disables retrying entirely. There is no delay
                    // between attempts, so a fast-failing connection is retried in a tight loop
                    // until the budget runs out.
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                // This check runs only after the retry decision, so a retried 0 or 504 response
                // never reaches the exception factory. Once the budget is spent, that last failing
                // response is handed to the factory like any other. If no factory is set, or it
                // returns null, an error response is still wrapped and returned instead of thrown.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetItemUsages", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header names must be unique for ToDictionary, so a response that repeats a
                // header name makes this line throw instead of returning.
                return new ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemPreviewListV1)));
            }
        }

		/// <summary>
		/// Returns information about this Item useful for an end-user and not necessarily present on every Item's API representation
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item. (workstep items not supported)</param>
		/// <returns>ItemUserAttributesOutputV1</returns>
		public Telneria.Sdk.Model.ItemUserAttributesOutputV1 GetItemUserAttributes (string id)
		{
			 // Data is the deserialized body and can be null when the exception factory lets an
			 // error response through, so callers that need the status code should use the
			 // WithHttpInfo variant.
			 ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> localVarResponse = GetItemUserAttributesWithHttpInfo(id);
			 return localVarResponse.Data;
		}

		/// <summary>
		/// Returns information about this Item useful for an end-user and not necessarily present on every Item's API representation
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item. (workstep items not supported)</param>
		/// <returns>ApiResponse of ItemUserAttributesOutputV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> GetItemUserAttributesWithHttpInfo (string id)
		{
		    // An empty dictionary is passed so that the with-headers overload has a non-null
		    // collection to enumerate; passing null there would throw during the foreach.
		    var localVarHeaderParams = new Dictionary<String, String>();
		    return GetItemUserAttributesWithHeadersAndHttpInfo(id, localVarHeaderParams);
		}

		/// <summary>
		/// Returns information about this Item useful for an end-user and not necessarily present on every Item's API representation
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item. (workstep items not supported)</param>
	    /// <param name="customHeaders">Headers to add to the API call</param>
		/// <returns>ApiResponse of ItemUserAttributesOutputV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> GetItemUserAttributesWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemUserAttributes");
    
    
            // The id null check above runs before anything is built, so a missing id fails locally
            // with a 400 ApiException and no request is ever sent.
            var localVarPath = "/items/{id}/userAttributes";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Custom headers are applied after this step, so a caller-supplied x-sq-csrf or
                // Accept entry replaces the values set here.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add custom headers to the request.
            // These headers will override any matching default headers
            foreach (KeyValuePair<string, string> header in customHeaders) {
                // The indexer is used instead of Add so that a custom header with the same name
                // overwrites the existing value rather than throwing on a duplicate key.
                localVarHeaderParams[header.Key] = header.Value;
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetItemUserAttributes", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
            }
        }

		/// <summary>
		/// Returns information about this Item useful for an end-user and not necessarily present on every Item's API representation
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item. (workstep items not supported)</param>
		/// <returns>Task of ItemUserAttributesOutputV1</returns>
		public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemUserAttributesOutputV1> GetItemUserAttributesAsync (string id)
		{
			 // Awaiting the response means that ApiExceptions thrown by the HttpInfo method
			 // surface here, at the await, rather than being wrapped in the returned Task.
			 ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> localVarResponse = await GetItemUserAttributesAsyncWithHttpInfo(id);
			 return localVarResponse.Data;

		}

		/// <summary>
		/// Returns information about this Item useful for an end-user and not necessarily present on every Item's API representation
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item. (workstep items not supported)</param>
		/// <returns>Task of ApiResponse (ItemUserAttributesOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>> GetItemUserAttributesAsyncWithHttpInfo (string id)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemUserAttributes");
    
    
            // This async variant takes no custom headers, so only DefaultHeader, Accept and CSRF
            // are sent.
            var localVarPath = "/items/{id}/userAttributes";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetItemUserAttributes", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
            }
        }

		/// <summary>
		/// Returns pinned Items for this Source.
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source from which to pin Items. (optional)</param>
		/// <returns>ItemSearchPreviewListV1</returns>
		public Telneria.Sdk.Model.ItemSearchPreviewListV1 GetPinnedItems (string sourceId)
		{
			 ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> localVarResponse = GetPinnedItemsWithHttpInfo(sourceId);
			 return localVarResponse.Data;
		}

		/// <summary>
		/// Returns pinned Items for this Source.
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source from which to pin Items. (optional)</param>
		/// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> GetPinnedItemsWithHttpInfo (string sourceId)
		{
		    // An empty header map keeps GetPinnedItemsWithHeadersAndHttpInfo from enumerating a
		    // null collection.
		    var localVarHeaderParams = new Dictionary<String, String>();
		    return GetPinnedItemsWithHeadersAndHttpInfo(sourceId, localVarHeaderParams);
		}

		/// <summary>
		/// Returns pinned Items for this Source.
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source from which to pin Items. (optional)</param>
	    /// <param name="customHeaders">Headers to add to the API call</param>
		/// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> GetPinnedItemsWithHeadersAndHttpInfo (string sourceId, Dictionary<String, String> customHeaders)
		{
		    // No parameter check is made here because sourceId is optional. A null sourceId simply
		    // omits the query parameter and asks for pinned items without a source filter.
		    var localVarPath = "/items/pinned";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

            // The empty collection format sends sourceId as a single key=value pair.
            if (sourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add custom headers to the request.
            // These headers will override any matching default headers
            foreach (KeyValuePair<string, string> header in customHeaders) {
                localVarHeaderParams[header.Key] = header.Value;
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetPinnedItems", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemSearchPreviewListV1)));
            }
        }

		/// <summary>
		/// Returns pinned Items for this Source.
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source from which to pin Items. (optional)</param>
		/// <returns>Task of ItemSearchPreviewListV1</returns>
		public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemSearchPreviewListV1> GetPinnedItemsAsync (string sourceId)
		{
			 ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> localVarResponse = await GetPinnedItemsAsyncWithHttpInfo(sourceId);
			 return localVarResponse.Data;

		}

		/// <summary>
		/// Returns pinned Items for this Source.
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source from which to pin Items. (optional)</param>
		/// <returns>Task of ApiResponse (ItemSearchPreviewListV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1>> GetPinnedItemsAsyncWithHttpInfo (string sourceId)
		{
		    // This method mirrors the synchronous version but has no custom-header step.
		    var localVarPath = "/items/pinned";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

            if (sourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetPinnedItems", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemSearchPreviewListV1)));
            }
        }

		/// <summary>
		/// DEPRECATED! Use query parameters on /items/search. Returns the given property for the Item or workstep Item to which it belongs
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item</param>
		/// <param name="propertyName"></param>
		/// <returns>PropertyOutputV1</returns>
		public Telneria.Sdk.Model.PropertyOutputV1 GetProperty (string id, string propertyName)
		{
			 ApiResponse<Telneria.Sdk.Model.PropertyOutputV1> localVarResponse = GetPropertyWithHttpInfo(id, propertyName);
			 return localVarResponse.Data;
		}

		/// <summary>
		/// DEPRECATED! Use query parameters on /items/search. Returns the given property for the Item or workstep Item to which it belongs
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item</param>
		/// <param name="propertyName"></param>
		/// <returns>ApiResponse of PropertyOutputV1</returns>
		public ApiResponse<Telneria.Sdk.Model.PropertyOutputV1> GetPropertyWithHttpInfo (string id, string propertyName)
		{
		    // An empty header map keeps GetPropertyWithHeadersAndHttpInfo from enumerating a null
		    // collection.
		    var localVarHeaderParams = new Dictionary<String, String>();
		    return GetPropertyWithHeadersAndHttpInfo(id, propertyName, localVarHeaderParams);
		}

		/// <summary>
		/// DEPRECATED! Use query parameters on /items/search. Returns the given property for the Item or workstep Item to which it belongs
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item</param>
		/// <param name="propertyName"></param>
	    /// <param name="customHeaders">Headers to add to the API call</param>
		/// <returns>ApiResponse of PropertyOutputV1</returns>
		public ApiResponse<Telneria.Sdk.Model.PropertyOutputV1> GetPropertyWithHeadersAndHttpInfo (string id, string propertyName, Dictionary<String, String> customHeaders)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->GetProperty");
    
    
            // Both placeholders are filled from localVarPathParams. id and propertyName are
            // checked for null above, so both are always present by the time the request is sent.
            var localVarPath = "/items/{id}/properties/{propertyName}";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
	        // The property name is placed in the URL path, so any escaping of characters such as
	        // '/' or spaces depends on ParameterToString and the REST client.
	        if (propertyName != null) localVarPathParams.Add("propertyName", Configuration.ApiClient.ParameterToString(propertyName)); // path parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add custom headers to the request.
            // These headers will override any matching default headers
            foreach (KeyValuePair<string, string> header in customHeaders) {
                localVarHeaderParams[header.Key] = header.Value;
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetProperty", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.PropertyOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.PropertyOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.PropertyOutputV1)));
            }
        }

		/// <summary>
		/// DEPRECATED! Use query parameters on /items/search. Returns the given property for the Item or workstep Item to which it belongs
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item</param>
		/// <param name="propertyName"></param>
		/// <returns>Task of PropertyOutputV1</returns>
		public async System.Threading.Tasks.Task<Telneria.Sdk.Model.PropertyOutputV1> GetPropertyAsync (string id, string propertyName)
		{
			 ApiResponse<Telneria.Sdk.Model.PropertyOutputV1> localVarResponse = await GetPropertyAsyncWithHttpInfo(id, propertyName);
			 return localVarResponse.Data;

		}

		/// <summary>
		/// DEPRECATED! Use query parameters on /items/search. Returns the given property for the Item or workstep Item to which it belongs
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">ID of the Item</param>
		/// <param name="propertyName"></param>
		/// <returns>Task of ApiResponse (PropertyOutputV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.PropertyOutputV1>> GetPropertyAsyncWithHttpInfo (string id, string propertyName)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->GetProperty");
    
    
            // The same rules apply as in the synchronous GetProperty: both parameters are
            // required, and no custom headers are sent.
            var localVarPath = "/items/{id}/properties/{propertyName}";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
	        if (propertyName != null) localVarPathParams.Add("propertyName", Configuration.ApiClient.ParameterToString(propertyName)); // path parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetProperty", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.PropertyOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.PropertyOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.PropertyOutputV1)));
            }
        }

		/// <summary>
		/// Retrieve allowable types of swaps for the given Display Item
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">Display Item ID</param>
		/// <param name="swapOutItemIds">IDs of Item to swap out</param>
		/// <returns>SwapOptionListV1</returns>
		public Telneria.Sdk.Model.SwapOptionListV1 GetSwapOptions (string id, List<string> swapOutItemIds)
		{
			 ApiResponse<Telneria.Sdk.Model.SwapOptionListV1> localVarResponse = GetSwapOptionsWithHttpInfo(id, swapOutItemIds);
			 return localVarResponse.Data;
		}

		/// <summary>
		/// Retrieve allowable types of swaps for the given Display Item
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">Display Item ID</param>
		/// <param name="swapOutItemIds">IDs of Item to swap out</param>
		/// <returns>ApiResponse of SwapOptionListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.SwapOptionListV1> GetSwapOptionsWithHttpInfo (string id, List<string> swapOutItemIds)
		{
		    // An empty header map keeps GetSwapOptionsWithHeadersAndHttpInfo from enumerating a
		    // null collection.
		    var localVarHeaderParams = new Dictionary<String, String>();
		    return GetSwapOptionsWithHeadersAndHttpInfo(id, swapOutItemIds, localVarHeaderParams);
		}

		/// <summary>
		/// Retrieve allowable types of swaps for the given Display Item
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">Display Item ID</param>
		/// <param name="swapOutItemIds">IDs of Item to swap out</param>
	    /// <param name="customHeaders">Headers to add to the API call</param>
		/// <returns>ApiResponse of SwapOptionListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.SwapOptionListV1> GetSwapOptionsWithHeadersAndHttpInfo (string id, List<string> swapOutItemIds, Dictionary<String, String> customHeaders)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetSwapOptions");
            // verify the required parameter 'swapOutItemIds' is set
            if (swapOutItemIds == null)
                throw new ApiException(400, "Missing required parameter 'swapOutItemIds' when calling ItemsApi->GetSwapOptions");
    
    
            // swapOutItemIds is required to be non-null, but an empty list passes the check above
            // and the request is then sent with no swapOutItemIds pairs.
            var localVarPath = "/items/{id}/swapOptions";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Each ID becomes its own swapOutItemIds=value pair in the query, and duplicate IDs
            // are sent as repeated pairs.
            if (swapOutItemIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "swapOutItemIds", swapOutItemIds)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add custom headers to the request.
            // These headers will override any matching default headers
            foreach (KeyValuePair<string, string> header in customHeaders) {
                localVarHeaderParams[header.Key] = header.Value;
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetSwapOptions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.SwapOptionListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.SwapOptionListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.SwapOptionListV1)));
            }
        }

		/// <summary>
		/// Retrieve allowable types of swaps for the given Display Item
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">Display Item ID</param>
		/// <param name="swapOutItemIds">IDs of Item to swap out</param>
		/// <returns>Task of SwapOptionListV1</returns>
		public async System.Threading.Tasks.Task<Telneria.Sdk.Model.SwapOptionListV1> GetSwapOptionsAsync (string id, List<string> swapOutItemIds)
		{
			 ApiResponse<Telneria.Sdk.Model.SwapOptionListV1> localVarResponse = await GetSwapOptionsAsyncWithHttpInfo(id, swapOutItemIds);
			 return localVarResponse.Data;

		}

		/// <summary>
		/// Retrieve allowable types of swaps for the given Display Item
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="id">Display Item ID</param>
		/// <param name="swapOutItemIds">IDs of Item to swap out</param>
		/// <returns>Task of ApiResponse (SwapOptionListV1)</returns>
		public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.SwapOptionListV1>> GetSwapOptionsAsyncWithHttpInfo (string id, List<string> swapOutItemIds)
		{
		    // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetSwapOptions");
            // verify the required parameter 'swapOutItemIds' is set
            if (swapOutItemIds == null)
                throw new ApiException(400, "Missing required parameter 'swapOutItemIds' when calling ItemsApi->GetSwapOptions");
    
    
            // This method mirrors the synchronous GetSwapOptions without custom headers.
            var localVarPath = "/items/{id}/swapOptions";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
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

	        if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (swapOutItemIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "swapOutItemIds", swapOutItemIds)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, 
    				Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetSwapOptions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.SwapOptionListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.SwapOptionListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.SwapOptionListV1)));
            }
        }

		/// <summary>
		/// Returns pinned Item for this User
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source in which to pin an Item</param>
		/// <param name="itemId">The ID of the Item to pin</param>
		/// <returns>ItemSearchPreviewListV1</returns>
		public Telneria.Sdk.Model.ItemSearchPreviewListV1 PinItem (string sourceId, string itemId)
		{
			 // The result is the deserialized list that the server returns after pinning, which
			 // can be null if the exception factory lets an error through.
			 ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> localVarResponse = PinItemWithHttpInfo(sourceId, itemId);
			 return localVarResponse.Data;
		}

		/// <summary>
		/// Returns pinned Item for this User
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source in which to pin an Item</param>
		/// <param name="itemId">The ID of the Item to pin</param>
		/// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> PinItemWithHttpInfo (string sourceId, string itemId)
		{
		    // An empty header map keeps PinItemWithHeadersAndHttpInfo from enumerating a null
		    // collection.
		    var localVarHeaderParams = new Dictionary<String, String>();
		    return PinItemWithHeadersAndHttpInfo(sourceId, itemId, localVarHeaderParams);
		}

		/// <summary>
		/// Returns pinned Item for this User
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source in which to pin an Item</param>
		/// <param name="itemId">The ID of the Item to pin</param>
	    /// <param name="customHeaders">Headers to add to the API call</param>
		/// <returns>ApiResponse of ItemSearchPreviewListV1</returns>
		public ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> PinItemWithHeadersAndHttpInfo (string sourceId, string itemId, Dictionary<String, String> customHeaders)
		{
		    // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->PinItem");
    
    
            // Only itemId is required; sourceId is optional and goes into the query string, not
            // the path.
            var localVarPath = "/items/pinned/{itemId}";
			var localVarPathParams = new Dictionary<String, String>();
			var localVarQueryParams = new List<KeyValuePair<String, String>>();
			var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
			var localVarFormParams = new Dictionary<String, String>();
			var localVarFileParams = new Dictionary<String, FileParameter>();
			Object localVarPostBody = null;
			var localVarStopwatch = new System.Diagnostics.Stopwatch ();
            localVarStopwatch.Start ();


	
	        // to determine the Content-Type header
	        String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
	        };
	        // A JSON content type is declared even though localVarPostBody stays null, so this
	        // POST is sent without a body.
	        String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

	        // to determine the Accept header
	        String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
	        };
	        String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
	        if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

	        if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            // When sourceId is null, the pin request is sent without a source.
            if (sourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sourceId", sourceId)); // query parameter

            // add CSRF token header
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add custom headers to the request.
            // These headers will override any matching default headers
            foreach (KeyValuePair<string, string> header in customHeaders) {
                localVarHeaderParams[header.Key] = header.Value;
            }

            IRestResponse localVarResponse;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, 
    				Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, 
    				localVarPathParams, localVarHttpContentType);

                // This POST is retried on 0 and 504 just like the GET calls. If the server applied
                // the pin but the response was lost, the same pin request is sent again.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        // Try again.
                        continue;
                }

                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("PinItem", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.ItemSearchPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemSearchPreviewListV1)));
            }
        }

		/// <summary>
		/// Returns pinned Item for this User
		/// </summary>
		/// <exception cref="ApiException">Thrown when fails to make API call</exception>
		/// <param name="sourceId">The Source in which to pin an Item</param>
		/// <param name="itemId">The ID of the Item to pin</param>
		/// <returns>Task of ItemSearchPreviewListV1</returns>
		public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemSearchPreviewListV1> PinItemAsync (string sourceId, string itemId)
		{
			 // PinItemAsyncWithHttpInfo is called here, but its body is not defined in this file.
			 ApiResponse<Telneria.Sdk.Model.ItemSearchPreviewListV1> localVarResponse = await PinItemAsyncWithHttpInfo(sourceId, itemId);
			 return localVarResponse.Data;
		}
	}
}
