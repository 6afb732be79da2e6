using System;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Collections.Generic;

using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ContentApi : IContentApi, IApiAccessor
    {
        /// <summary>
        /// Create metadata about some content (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties of the content</param>
        /// <returns>Task of ContentOutputV1</returns>
        public async System.Threading.Tasks.Task<ContentOutputV1> CreateContentAsync (ContentInputV1 body)
        {
             // Only the deserialized Data is returned; the status code and headers from the
             // ApiResponse are dropped.
             ApiResponse<ContentOutputV1> localVarResponse = await CreateContentAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create metadata about some content (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties of the content</param>
        /// <returns>Task of ApiResponse (ContentOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ContentOutputV1>> CreateContentAsyncWithHttpInfo (ContentInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContentApi->CreateContent");

            var path_ = "/content";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Starting from a copy of DefaultHeader lets this call add Accept and the CSRF key
            // without changing the shared configuration for other calls.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;



            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // The Content-Type is chosen from the one vendor media type listed; the selected value
            // is passed to CallApiAsync rather than placed in headerParams.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The null check never takes effect, because a null body has already thrown. A byte
            // array is sent unchanged; any other model is serialized before the request is built,
            // so serialization errors surface before any network call.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            // Use a retryTimeout to cover the time it takes to upgrade the Telneria Server Software.  This may take
            // several minutes.
            while (((int) localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0)
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            // Status codes and transport failures become exceptions only here, and only after
            // retrying has ended. Without an ExceptionFactory a failed call falls through and
            // returns an ApiResponse built from whatever the last attempt produced.
            if (ExceptionFactory != null)
            {
                // The operation name is passed so the factory can report which call failed; it
                // returns null when the response counts as a success.
                Exception exception = ExceptionFactory("CreateContent", localVarResponse);
                if (exception != null) throw exception;
            }

            // Headers are flattened with ToDictionary, so a response carrying the same header name
            // twice throws an ArgumentException here. Each value is turned into text with
            // ToString.
            return new ApiResponse<ContentOutputV1>((int)localVarResponse.StatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContentOutputV1)));
            
        }

        /// <summary>
        /// Create a new date range or update an existing one (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The DateRange definition.  The id field is optional and should be omitted to create a new DateRange.</param>
        /// <returns>Task of DateRangeOutputV1</returns>
        public async System.Threading.Tasks.Task<DateRangeOutputV1> CreateDateRangeAsync (DateRangeInputV1 body)
        {
             // Only the deserialized body is kept; the status code and headers are dropped.
             ApiResponse<DateRangeOutputV1> localVarResponse = await CreateDateRangeAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a new date range or update an existing one (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The DateRange definition.  The id field is optional and should be omitted to create a new DateRange.</param>
        /// <returns>Task of ApiResponse (DateRangeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DateRangeOutputV1>> CreateDateRangeAsyncWithHttpInfo (DateRangeInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContentApi->CreateDateRange");

            // Create and update share this one POST endpoint; which happens depends on whether the
            // body carries an id.
            var path_ = "/content/date-ranges";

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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            // Use a retryTimeout to cover the time it takes to upgrade the Telneria Server Software.  This may take
            // several minutes.
            while (((int) localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0)
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            if (ExceptionFactory != null)
            {
                // A null result means the factory treats the response as successful.
                Exception exception = ExceptionFactory("CreateDateRange", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<DateRangeOutputV1>((int)localVarResponse.StatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DateRangeOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DateRangeOutputV1)));
            
        }

        /// <summary>
        /// Get an asset selection by its ID (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the AssetSelection</param>
        /// <returns>Task of AssetSelectionOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetSelectionOutputV1> GetAssetSelectionAsync (string id)
        {
             // Only the deserialized body is kept; the status code and headers are dropped.
             ApiResponse<AssetSelectionOutputV1> localVarResponse = await GetAssetSelectionAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get an asset selection by its ID (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the AssetSelection</param>
        /// <returns>Task of ApiResponse (AssetSelectionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetSelectionOutputV1>> GetAssetSelectionAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetAssetSelection");

            var path_ = "/content/asset-selections/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // No Content-Type is listed because a GET sends no body; whatever
            // SelectHeaderContentType returns for an empty list is still passed on.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The id is always added, since null has already thrown. An empty string passes the
            // null check and is substituted into the {id} placeholder as it is.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter


            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            // Use a retryTimeout to cover the time it takes to upgrade the Telneria Server Software.  This may take
            // several minutes.
            while (((int) localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0)
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            if (ExceptionFactory != null)
            {
                // A null result means the factory treats the response as successful.
                Exception exception = ExceptionFactory("GetAssetSelection", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<AssetSelectionOutputV1>((int)localVarResponse.StatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AssetSelectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetSelectionOutputV1)));
            
        }

        /// <summary>
        /// Get the Content metadata by its Id (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the Content.</param>
        /// <returns>Task of ContentOutputV1</returns>
        public async System.Threading.Tasks.Task<ContentOutputV1> GetContentAsync (string id)
        {
             // Only the deserialized body is kept; the status code and headers are dropped.
             ApiResponse<ContentOutputV1> localVarResponse = await GetContentAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get the Content metadata by its Id (asynchronously)  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the Content.</param>
        /// <returns>Task of ApiResponse (ContentOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ContentOutputV1>> GetContentAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetContent");

            var path_ = "/content/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;


            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The value replaces the {id} placeholder in path_; the id check above rejects only
            // null, not an empty string.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter


            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            // Use a retryTimeout to cover the time it takes to upgrade the Telneria Server Software.  This may take
            // several minutes.
            while (((int) localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0)
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_,
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, (String) httpContentType);

            if (ExceptionFactory != null)
            {
                // A null result means the factory treats the response as successful.
                Exception exception = ExceptionFactory("GetContent", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ContentOutputV1>((int)localVarResponse.StatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ContentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContentOutputV1)));
            
        }
    }
}
