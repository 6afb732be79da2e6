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
        /// Search for formula Items dependent on other Items 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item being queried for dependents</param>
        /// <param name="offset">Number of Items to skip before beginning to include Items in the result (optional)</param>
        /// <param name="limit">Maximum number of Items to return (optional)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetFormulaDependentsAsyncWithHttpInfo (string id, int? offset, int? limit)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetFormulaDependents");

            // Hold the request setup (Accept, CSRF header, query string) outside the do-while loop
            // below so every retry resends exactly the same request.
            var path_ = "/items/{id}/dependents";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            // A copy of the default headers, so per-call entries such as Accept or the CSRF header
            // never leak into Configuration.DefaultHeader.
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_; the null check above means this branch always
            // runs here.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id));  // path parameter
            // A null offset or limit adds nothing to the query string, so the parameter is left
            // out entirely rather than sent empty.
            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            // The CSRF header is sent only when a non-empty key is configured; otherwise it is
            // omitted.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // Started before the first attempt, so the time of that attempt also counts against
            // retryTimeout.
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // A do-while, so at least one request is always made, even when retryTimeout is 0.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                // A status of 0 means no HTTP response was received at all, which is one of the
                // two cases the loop retries.
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // With no ExceptionFactory set, error statuses are not thrown here and fall through to
            // deserialization with whatever body came back.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetFormulaDependents", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemPreviewListV1)));
        }

        /// <summary>
        /// Get the Interested Users of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="offset">Number of interested users to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of interested users to return (optional)</param>
        /// <returns>ItemPreviewListV1</returns>
        public ItemPreviewListV1 GetInterested (string id, int? offset, int? limit)
        {
             // Only the body is returned; the status code and headers from the full response are
             // dropped.
             ApiResponse<ItemPreviewListV1> localVarResponse = GetInterestedWithHttpInfo(id, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the Interested Users of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="offset">Number of interested users to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of interested users to return (optional)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse< ItemPreviewListV1 > GetInterestedWithHttpInfo (string id, int? offset, int? limit)
        {
            // An empty header set, so this overload follows the same request path as the
            // custom-header overload.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetInterestedWithHeadersAndHttpInfo(id, offset, limit, customHeaders);
        }

        /// <summary>
        /// Get the Interested Users of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="offset">Number of interested users to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of interested users to return (optional)</param>
        /// <param name="customHeaders">Any additional header parameters to be added to this request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetInterestedWithHeadersAndHttpInfo(string id, int? offset, int? limit, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetInterested");
            
            // Same endpoint as GetInterestedAsyncWithHttpInfo; both must be kept in step if the
            // path changes.
            var path_ = "/items/{id}/interested";

            var format_ = "application/vnd.telneria.v1+json";
            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<String, String>();
            var queryParams_ = new List<KeyValuePair<String, String>>();
            // A copy of the default headers, so changes made for this call leave
            // Configuration.DefaultHeader untouched.
            var headerParams_ = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<String, String>();
            var fileParams_ = new Dictionary<String, FileParameter>();
            Object postBody_ = null;

            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new String[] { });
            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new String[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Null offset or limit leaves that parameter out of the query string.
            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            // The CSRF header is added only when a non-empty key is configured.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add additional custom request headers
            foreach (var header in customHeaders)
                headerParams_[header.Key] = header.Value;

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts before the first attempt, so retryTimeout bounds the whole sequence,
            // not each call.
            stopwatch.Start();
            
            IRestResponse response;
            int statusCode;
            // Retries are sent back to back with no delay. The elapsed time is checked only after
            // each call, so the last attempt may start just before retryTimeout and end well after
            // it. For example, with retryTimeout 1000 and calls of 400 ms each, a fourth call can
            // start at 1200? No: it starts only if elapsed <= 1000, so calls at 0, 400 and 800 ms
            // run and the sequence ends near 1200 ms.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Without an ExceptionFactory, non-success responses are returned to the caller
            // instead of thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetInterested", response);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemPreviewListV1)));
            
        }

        /// <summary>
        /// Get the Interested Users of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="offset">Number of interested users to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of interested users to return (optional)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemPreviewListV1> GetInterestedAsync (string id, int? offset, int? limit)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemPreviewListV1> localVarResponse = await GetInterestedAsyncWithHttpInfo(id, offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get the Interested Users of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="offset">Number of interested users to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of interested users to return (optional)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetInterestedAsyncWithHttpInfo (string id, int? offset, int? limit)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetInterested");

            // Same endpoint as the synchronous GetInterested overloads.
            var path_ = "/items/{id}/interested";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id));  // path parameter
            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts before the first attempt, so that attempt counts against retryTimeout.
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // At least one request is always sent; further ones only for status 0 or 504 while
            // retryTimeout is non-zero and not yet exceeded.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetInterested", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemPreviewListV1)));
        }

        /// <summary>
        /// Get an Item and All of its Properties 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to retrieve.</param>
        /// <returns>ItemOutputV1</returns>
        public ItemOutputV1 GetItemAndAllProperties (string id)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemOutputV1> localVarResponse = GetItemAndAllPropertiesWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get an Item and All of its Properties 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to retrieve.</param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public ApiResponse<ItemOutputV1> GetItemAndAllPropertiesWithHttpInfo (string id)
        {
            // An empty header set routes this call through the custom-header overload with no
            // extra headers.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetItemAndAllPropertiesWithHeadersAndHttpInfo(id, customHeaders);
        }

        /// <summary>
        /// Get an Item and All of its Properties 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to retrieve.</param>
        /// <param name="customHeaders">Any additional header parameters to be added to this request</param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public ApiResponse<ItemOutputV1> GetItemAndAllPropertiesWithHeadersAndHttpInfo(string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemAndAllProperties");

            // This path has no query parameters, so no collection format is needed.
            var path_ = "/items/{id}";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id));  // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add additional custom request headers
            foreach (var header in customHeaders)
                headerParams_[header.Key] = header.Value;

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts before the first attempt, so retryTimeout covers the whole sequence.
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 while time
            // remains and retryTimeout is non-zero.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Without an ExceptionFactory, error responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemAndAllProperties", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ItemOutputV1)));
        }

        /// <summary>
        /// Get an Item and All of its Properties 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to retrieve.</param>
        /// <returns>Task of ItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemOutputV1> GetItemAndAllPropertiesAsync (string id)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemOutputV1> localVarResponse = await GetItemAndAllPropertiesAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get an Item and All of its Properties 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to retrieve.</param>
        /// <returns>Task of ApiResponse (ItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemOutputV1>> GetItemAndAllPropertiesAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemAndAllProperties");

            var path_ = "/items/{id}";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id));  // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemAndAllProperties", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ItemOutputV1)));
            
        }

        /// <summary>
        /// Get an Item Finder 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item Finder to retrieve.</param>
        /// <returns>ItemFinderOutputV1</returns>
        public ItemFinderOutputV1 GetItemFinder (string id)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemFinderOutputV1> localVarResponse = GetItemFinderWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get an Item Finder 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item Finder to retrieve.</param>
        /// <returns>ApiResponse of ItemFinderOutputV1</returns>
        public ApiResponse< ItemFinderOutputV1 > GetItemFinderWithHttpInfo (string id)
        {
            // An empty header set routes this call through the custom-header overload with no
            // extra headers.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetItemFinderWithHeadersAndHttpInfo(id, customHeaders);
        }

        /// <summary>
        /// Get an Item Finder 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item Finder to retrieve.</param>
        /// <param name="customHeaders">Any additional header parameters to be added to this request</param>
        /// <returns>ApiResponse of ItemFinderOutputV1</returns>
        public ApiResponse<ItemFinderOutputV1> GetItemFinderWithHeadersAndHttpInfo(string id, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemFinder");
            
            // The literal "finders" segment sits where an item id would go under /items, so an
            // item id equal to "finders" could not be reached through the /items/{id} form of the
            // path.
            var path_ = "/items/finders/{id}";

            var format_ = "application/vnd.telneria.v1+json";
            var pathParams_ = new Dictionary<String, String>();
            var queryParams_ = new List<KeyValuePair<String, String>>();
            var headerParams_ = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<String, String>();
            var fileParams_ = new Dictionary<String, FileParameter>();
            Object postBody_ = null;

            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new String[] { });
            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new String[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add additional custom request headers
            foreach (var header in customHeaders)
                headerParams_[header.Key] = header.Value;

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            
            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Without an ExceptionFactory, error responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemFinder", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemFinderOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ItemFinderOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ItemFinderOutputV1)));
            
        }

        /// <summary>
        /// Get an Item Finder 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item Finder to retrieve.</param>
        /// <returns>Task of ItemFinderOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemFinderOutputV1> GetItemFinderAsync (string id)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemFinderOutputV1> localVarResponse = await GetItemFinderAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get an Item Finder 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item Finder to retrieve.</param>
        /// <returns>Task of ApiResponse (ItemFinderOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemFinderOutputV1>> GetItemFinderAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemFinder");

            var path_ = "/items/finders/{id}";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id));  // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemFinder", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemFinderOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemFinderOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ItemFinderOutputV1)));
        }

        /// <summary>
        /// Get Item Finders 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of result to skip before beginning to include results (optional)</param>
        /// <param name="limit">Maximum number of results to return (optional)</param>
        /// <returns>ItemFinderOutputListV1</returns>
        public ItemFinderOutputListV1 GetItemFinders (int? offset, int? limit)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemFinderOutputListV1> localVarResponse = GetItemFindersWithHttpInfo(offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get Item Finders 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of result to skip before beginning to include results (optional)</param>
        /// <param name="limit">Maximum number of results to return (optional)</param>
        /// <returns>ApiResponse of ItemFinderOutputListV1</returns>
        public ApiResponse< ItemFinderOutputListV1 > GetItemFindersWithHttpInfo (int? offset, int? limit)
        {
            // An empty header set routes this call through the custom-header overload with no
            // extra headers.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetItemFindersWithHeadersAndHttpInfo(offset, limit, customHeaders);
        }

        /// <summary>
        /// Get Item Finders 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of result to skip before beginning to include results (optional)</param>
        /// <param name="limit">Maximum number of results to return (optional)</param>
        /// <param name="customHeaders">Any additional header parameters to be added to this request</param>
        /// <returns>ApiResponse of ItemFinderOutputListV1</returns>
        public ApiResponse<ItemFinderOutputListV1> GetItemFindersWithHeadersAndHttpInfo(int? offset, int? limit, Dictionary<String, String> customHeaders)
        {
            
            // No id is needed here, so no required-parameter check precedes the path and
            // pathParams_ stays empty.
            var path_ = "/items/finders";

            var format_ = "application/vnd.telneria.v1+json";
            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<String, String>();
            var queryParams_ = new List<KeyValuePair<String, String>>();
            var headerParams_ = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<String, String>();
            var fileParams_ = new Dictionary<String, FileParameter>();
            Object postBody_ = null;

            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new String[] { });
            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new String[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Null offset or limit leaves that parameter out of the query string.
            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add additional custom request headers
            foreach (var header in customHeaders)
                headerParams_[header.Key] = header.Value;

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            
            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Without an ExceptionFactory, error responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemFinders", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemFinderOutputListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ItemFinderOutputListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemFinderOutputListV1)));
            
        }

        /// <summary>
        /// Get Item Finders 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of result to skip before beginning to include results (optional)</param>
        /// <param name="limit">Maximum number of results to return (optional)</param>
        /// <returns>Task of ItemFinderOutputListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemFinderOutputListV1> GetItemFindersAsync (int? offset, int? limit)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemFinderOutputListV1> localVarResponse = await GetItemFindersAsyncWithHttpInfo(offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get Item Finders 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of result to skip before beginning to include results (optional)</param>
        /// <param name="limit">Maximum number of results to return (optional)</param>
        /// <returns>Task of ApiResponse (ItemFinderOutputListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemFinderOutputListV1>> GetItemFindersAsyncWithHttpInfo (int? offset, int? limit)
        {
            var path_ = "/items/finders";

            var format_ = "application/vnd.telneria.v1+json";
            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new string[] { });

            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<string, string>();
            var queryParams_ = new List<KeyValuePair<string, string>>();
            var headerParams_ = new Dictionary<string, string>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<string, string>();
            var fileParams_ = new Dictionary<string, FileParameter>();
            Object postBody_ = null;

            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new string[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemFinders", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemFinderOutputListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemFinderOutputListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemFinderOutputListV1)));
        }

        /// <summary>
        /// Get the Usages of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="scope">A list of IDs which limits the search of usages to those that are either a top-level scope object or nested in one of the provided top-level scope objects. Each Item matching one of these scope IDs will always have at least one usage display and never display paginated. (optional)</param>
        /// <param name="offset">Number of usages to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of usages to return (optional)</param>
        /// <returns>ItemPreviewListV1</returns>
        public ItemPreviewListV1 GetItemUsages (string id, List<string> scope, int? offset, int? limit)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemPreviewListV1> localVarResponse = GetItemUsagesWithHttpInfo(id, scope, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the Usages of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="scope">A list of IDs which limits the search of usages to those that are either a top-level scope object or nested in one of the provided top-level scope objects. Each Item matching one of these scope IDs will always have at least one usage display and never display paginated. (optional)</param>
        /// <param name="offset">Number of usages to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of usages to return (optional)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse< ItemPreviewListV1 > GetItemUsagesWithHttpInfo (string id, List<string> scope, int? offset, int? limit)
        {
            // An empty header set routes this call through the custom-header overload with no
            // extra headers.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetItemUsagesWithHeadersAndHttpInfo(id, scope, offset, limit, customHeaders);
        }

        /// <summary>
        /// Get the Usages of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="scope">A list of IDs which limits the search of usages to those that are either a top-level scope object or nested in one of the provided top-level scope objects. Each Item matching one of these scope IDs will always have at least one usage display and never display paginated. (optional)</param>
        /// <param name="offset">Number of usages to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of usages to return (optional)</param>
        /// <param name="customHeaders">Any additional header parameters to be added to this request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetItemUsagesWithHeadersAndHttpInfo(string id, List<string> scope, int? offset, int? limit, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetItemUsages");
            
            var path_ = "/items/{id}/usages";

            var format_ = "application/vnd.telneria.v1+json";
            var collectionFormat_ = "";
            var pathParams_ = new Dictionary<String, String>();
            var queryParams_ = new List<KeyValuePair<String, String>>();
            var headerParams_ = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<String, String>();
            var fileParams_ = new Dictionary<String, FileParameter>();
            Object postBody_ = null;

            var contentType_ = Configuration.ApiClient.SelectHeaderContentType(new String[] { });
            var accept_ = Configuration.ApiClient.SelectHeaderAccept(new String[] { format_ });
            if (accept_ != null)
                headerParams_["Accept"] = accept_;

            // Fills the {id} placeholder in path_.
            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The scope list is passed with the "multi" format rather than collectionFormat_; a
            // null list adds nothing to the query.
            if (scope != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            if (offset != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "offset", offset)); // query parameter
            if (limit != null) queryParams_.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs(collectionFormat_, "limit", limit)); // query parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams_["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add additional custom request headers
            foreach (var header in customHeaders)
                headerParams_[header.Key] = header.Value;

            // make the HTTP request
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts before the first attempt, so retryTimeout covers the whole sequence.
            stopwatch.Start();
            
            IRestResponse response;
            int statusCode;
            // At least one request is always made; retries only follow status 0 or 504 within a
            // non-zero retryTimeout.
            do
            {
                response = (IRestResponse) Configuration.ApiClient.CallApi(path_, 
                    Method.GET, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, contentType_);
                statusCode = (int)response.StatusCode;
            }
            // use retry if status code is 0 or 504 (Gateway Timeout) while the retry timeout is set and not exceeded
            while((statusCode == 0 || statusCode == (int) System.Net.HttpStatusCode.GatewayTimeout) 
				&& stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Without an ExceptionFactory, error responses are returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetItemUsages", response);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemPreviewListV1)));
            
        }

        /// <summary>
        /// Get the Usages of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item identifier</param>
        /// <param name="scope">A list of IDs which limits the search of usages to those that are either a top-level scope object or nested in one of the provided top-level scope objects. Each Item matching one of these scope IDs will always have at least one usage display and never display paginated. (optional)</param>
        /// <param name="offset">Number of usages to skip before beginning to include entries in the result (optional)</param>
        /// <param name="limit">Maximum number of usages to return (optional)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemPreviewListV1> GetItemUsagesAsync (string id, List<string> scope, int? offset, int? limit)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<ItemPreviewListV1> localVarResponse = await GetItemUsagesAsyncWithHttpInfo(id, scope, offset, limit);
             return localVarResponse.Data;

        }
    }
}
