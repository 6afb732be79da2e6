using System;
using System.Collections.Generic;
using RestSharp;
using Telneria.Sdk.Client;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ContentApi : IContentApi, IApiAccessor
    {
        /// <summary>
        /// Get a paged list of the user&#39;s saved date ranges
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <returns>ApiResponse of GetDateRangesOutputV1</returns>
        public ApiResponse< GetDateRangesOutputV1 > GetDateRangesWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/content/date-ranges";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Headers start as a copy of the configured defaults, so the per-call Accept, csrf and
            // custom headers below can overwrite them without changing the shared configuration.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            // With no declared content types, the selected Content-Type comes from the client's
            // own fallback; these GET calls send no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // query parameters
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            // Null paging values are left out of the query entirely, so the server applies its own
            // defaults rather than receiving an explicit zero.
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The csrf header is sent only when the configured key with its prefix is
                // non-empty; otherwise the request goes out without it.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(KeyValuePair<String, String> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;


            // The stopwatch starts after all parameters are built, so the retry budget covers only
            // the time spent in the request loop, including every attempt, not the setup work.
            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            // The loop re-sends the identical request until a non-retryable status arrives or the
            // time budget runs out; there is no delay between attempts, so a fast-failing server
            // is polled as quickly as calls return.
            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Status 0 means no HTTP response was received (for example a dropped connection),
                // and 504 is a gateway timeout; only these two are retried. A retryTimeout of 0
                // turns retries off entirely, and once the stopwatch passes retryTimeout the last
                // response falls through to the error handling below. For example, with
                // retryTimeout 5000, a 504 at 4900 ms is retried but one at 5100 ms is returned or
                // thrown.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                // Errors are only raised when an ExceptionFactory is set; without one, a failing
                // status (including a final 0 or 504) is returned to the caller as an ordinary
                // ApiResponse.
                if (ExceptionFactory != null)
                {
                    // The operation name passed here identifies the call in any exception the
                    // factory builds, so it stays the public operation name rather than this
                    // method's name.
                    Exception exception = ExceptionFactory("GetDateRanges", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header values are flattened with ToString, and ToDictionary throws if the
                // response repeats a header name, so duplicate headers make this return fail.
                return new ApiResponse<GetDateRangesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (GetDateRangesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetDateRangesOutputV1)));

            }
            
        }

        /// <summary>
        /// Get a paged list of the user&#39;s saved date ranges
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <returns>Task of GetDateRangesOutputV1</returns>
        public async System.Threading.Tasks.Task<GetDateRangesOutputV1> GetDateRangesAsync (int? offset, int? limit)
        {
             // Returns only the deserialized body; status code and headers are dropped, so callers
             // needing them use the WithHttpInfo variant.
             ApiResponse<GetDateRangesOutputV1> localVarResponse = await GetDateRangesAsyncWithHttpInfo(offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a paged list of the user&#39;s saved date ranges
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <returns>Task of ApiResponse (GetDateRangesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetDateRangesOutputV1>> GetDateRangesAsyncWithHttpInfo (int? offset, int? limit)
        {

            // The async path reuses the synchronous call with an empty custom-header set, so
            // despite the Task return type the request, including every retry, blocks the calling
            // thread before the task is returned.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            // An empty dictionary is passed because the header loop iterates customHeaders and
            // would throw on null.
            return GetDateRangesWithHeadersAndHttpInfo(offset, limit, localVarHeaderParams);   
        }

        /// <summary>
        /// Returns the image associated with this object, as PNG or SVG
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the image to return</param>
        /// <param name="useAsync">Create an image instead of using a stored image (optional)</param>
        /// <returns></returns>
        public void GetImage (string id, bool? useAsync)
        {
             // The response, including the image body, is discarded; only a thrown exception tells
             // the caller the call failed.
             GetImageWithHttpInfo(id, useAsync);
        }

        /// <summary>
        /// Returns the image associated with this object, as PNG or SVG
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the image to return</param>
        /// <param name="useAsync">Create an image instead of using a stored image (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> GetImageWithHttpInfo (string id, bool? useAsync)
        {
            // Custom headers are required by the full overload, so an empty set stands in when the
            // caller supplies none.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            return GetImageWithHeadersAndHttpInfo(id, useAsync, localVarHeaderParams);   
        }

        /// <summary>
        /// Returns the image associated with this object, as PNG or SVG
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the image to return</param>
        /// <param name="useAsync">Create an image instead of using a stored image (optional)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> GetImageWithHeadersAndHttpInfo (string id, bool? useAsync,Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetImage");

            var localVarPath = "/content/{id}/image";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json",
                    "image/gif",
                    "image/jpg",
                    "image/png",
                    "image/svg+xml",
                    "image/webp",
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The id is always set at this point because null was rejected above; it replaces the
            // {id} placeholder in the path.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // useAsync is sent only when given, so the server's default decides between a stored
            // and a newly created image when it is null.
            if (useAsync != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "useAsync", useAsync)); // query parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(KeyValuePair<String, String> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;


            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Same retry rule as the other calls: only status 0 or 504, only while the elapsed
                // time is within retryTimeout, and never when retryTimeout is 0.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetImage", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The image body is not deserialized; the response data is always null, so this
                // call yields only status and headers.
                return new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    null);

            }
            
        }

        /// <summary>
        /// Returns the image associated with this object, as PNG or SVG
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the image to return</param>
        /// <param name="useAsync">Create an image instead of using a stored image (optional)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task GetImageAsync (string id, bool? useAsync)
        {
             await GetImageAsyncWithHttpInfo(id, useAsync);

        }

        /// <summary>
        /// Returns the image associated with this object, as PNG or SVG
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the image to return</param>
        /// <param name="useAsync">Create an image instead of using a stored image (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> GetImageAsyncWithHttpInfo (string id, bool? useAsync)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetImage");

            var localVarPath = "/content/{id}/image";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json",
                    "image/gif",
                    "image/jpg",
                    "image/png",
                    "image/svg+xml",
                    "image/webp",
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add is used here instead of the indexer, so if the configured default headers
            // already contain Accept this throws ArgumentException rather than overwriting it.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (useAsync != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "useAsync", useAsync)); // query parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // This async variant takes no custom headers, so only defaults, Accept and the csrf
            // key reach the request.
            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule matches the sync path: status 0 or 504, within retryTimeout, and
                // retryTimeout not 0.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetImage", localVarResponse);
                    if (exception != null) throw exception;
                }

                // As in the sync variant, the returned data is always null.
                return new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    null);

            }
            
        }

        /// <summary>
        /// Get a paged list of notifiable content
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ID&amp;#39;s of the user&amp;#39;s to filter on (optional)</param>
        /// <param name="nameSearch">Name filter search string (optional)</param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <returns>NotifiableReportOutputListV1</returns>
        public NotifiableReportOutputListV1 GetNotifiableReports (List<string> ownerIds, string nameSearch, int? offset, int? limit, bool? sortAsc)
        {
             // Returns only the body; a failing status without an ExceptionFactory yields whatever
             // deserialization produces for that response.
             ApiResponse<NotifiableReportOutputListV1> localVarResponse = GetNotifiableReportsWithHttpInfo(ownerIds, nameSearch, offset, limit, sortAsc);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a paged list of notifiable content
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ID&amp;#39;s of the user&amp;#39;s to filter on (optional)</param>
        /// <param name="nameSearch">Name filter search string (optional)</param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <returns>ApiResponse of NotifiableReportOutputListV1</returns>
        public ApiResponse< NotifiableReportOutputListV1 > GetNotifiableReportsWithHttpInfo (List<string> ownerIds, string nameSearch, int? offset, int? limit, bool? sortAsc)
        {

            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            // Passing an empty header set keeps the custom-header loop from iterating a null
            // dictionary.
            return GetNotifiableReportsWithHeadersAndHttpInfo(ownerIds, nameSearch, offset, limit, sortAsc, localVarHeaderParams);   
        }


        /// <summary>
        /// Get a paged list of notifiable content
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ID&amp;#39;s of the user&amp;#39;s to filter on (optional)</param>
        /// <param name="nameSearch">Name filter search string (optional)</param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <returns>ApiResponse of NotifiableReportOutputListV1</returns>
        public ApiResponse< NotifiableReportOutputListV1 > GetNotifiableReportsWithHeadersAndHttpInfo (List<string> ownerIds, string nameSearch, int? offset, int? limit, bool? sortAsc,Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/content/notifiableReports";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // query parameters
            if (ownerIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ownerIds", ownerIds)); // query parameter
            // Each filter is sent only when non-null, so an empty string is still sent as an
            // explicit value while null omits the filter.
            if (nameSearch != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nameSearch", nameSearch)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // Omitting sortAsc leaves the sort direction to the server rather than defaulting to
            // descending here.
            if (sortAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortAsc", sortAsc)); // query parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(KeyValuePair<String, String> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;


            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Status 0 and 504 are retried until retryTimeout elapses; a retryTimeout of 0
                // disables retrying.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetNotifiableReports", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The body is deserialized into the list type on every non-thrown return,
                // including error statuses when no ExceptionFactory is set.
                return new ApiResponse<NotifiableReportOutputListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (NotifiableReportOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(NotifiableReportOutputListV1)));

            }
            
        }

        /// <summary>
        /// Get a paged list of notifiable content
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ID&amp;#39;s of the user&amp;#39;s to filter on (optional)</param>
        /// <param name="nameSearch">Name filter search string (optional)</param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <returns>Task of NotifiableReportOutputListV1</returns>
        public async System.Threading.Tasks.Task<NotifiableReportOutputListV1> GetNotifiableReportsAsync (List<string> ownerIds, string nameSearch, int? offset, int? limit, bool? sortAsc)
        {
             // Only the body is returned; status and headers are dropped.
             ApiResponse<NotifiableReportOutputListV1> localVarResponse = await GetNotifiableReportsAsyncWithHttpInfo(ownerIds, nameSearch, offset, limit, sortAsc);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a paged list of notifiable content
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ID&amp;#39;s of the user&amp;#39;s to filter on (optional)</param>
        /// <param name="nameSearch">Name filter search string (optional)</param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <returns>Task of ApiResponse (NotifiableReportOutputListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<NotifiableReportOutputListV1>> GetNotifiableReportsAsyncWithHttpInfo (List<string> ownerIds, string nameSearch, int? offset, int? limit, bool? sortAsc)
        {

            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            // The async path calls the synchronous implementation directly, so it blocks during
            // the request and its retries.
            return GetNotifiableReportsWithHeadersAndHttpInfo(ownerIds, nameSearch, offset, limit, sortAsc, localVarHeaderParams);   
        }

        /// <summary>
        /// Returns JSON blob associated with React editors, e.g. Key Properties, Workbooks
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the JSON blob to retrieve</param>
        /// <returns></returns>
        public void GetReactBlob (string id)
        {
             // The blob is not returned; the call is useful only for its status or for the
             // exceptions it raises.
             GetReactBlobWithHttpInfo(id);
        }

        /// <summary>
        /// Returns JSON blob associated with React editors, e.g. Key Properties, Workbooks
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the JSON blob to retrieve</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> GetReactBlobWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            // An empty header set is passed because the full overload enumerates customHeaders
            // unconditionally.
            return GetReactBlobWithHeadersAndHttpInfo(id, localVarHeaderParams);   
        }

        /// <summary>
        /// Returns JSON blob associated with React editors, e.g. Key Properties, Workbooks
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the JSON blob to retrieve</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse<Object> GetReactBlobWithHeadersAndHttpInfo (string id,Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetReactBlob");

            var localVarPath = "/content/{id}/react";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // id is non-null here because the check above throws on null.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(KeyValuePair<String, String> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;


            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retries only on status 0 or 504 while within a non-zero retryTimeout.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetReactBlob", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The JSON blob is never deserialized; the data slot is always null.
                return new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    null);

            }
            
        }

        /// <summary>
        /// Returns JSON blob associated with React editors, e.g. Key Properties, Workbooks
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the JSON blob to retrieve</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task GetReactBlobAsync (string id)
        {
             // Awaiting discards the response, so success is signalled only by the absence of an
             // exception.
             await GetReactBlobAsyncWithHttpInfo(id);

        }

        /// <summary>
        /// Returns JSON blob associated with React editors, e.g. Key Properties, Workbooks
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the object containing the JSON blob to retrieve</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> GetReactBlobAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetReactBlob");

            var localVarPath = "/content/{id}/react";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Add throws ArgumentException if the default headers already hold Accept, unlike the
            // sync variant's indexer assignment.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // This variant accepts no custom headers, so none are merged before the retry loop
            // starts.
            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule matches the other calls: status 0 or 504, within a non-zero
                // retryTimeout.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetReactBlob", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Data is always null; only status and headers are returned.
                return new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    null);

            }
            
        }

        /// <summary>
        /// Get a paged list of schedulable metric statistics
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">type of scheduled content, \&quot;scheduledNotifications\&quot; or \&quot;scheduledExports\&quot; or \&quot;scheduledProjections\&quot;&#39; -enum:&#39;{&quot;scheduledNotifications&quot;, &quot;scheduledExports&quot;, &quot;scheduledProjections&quot;}&#39; </param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortBy">parameter to sort by (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <param name="isEnabled">filter for only enabled schedulers if true or only disabled if false (optional)</param>
        /// <param name="nameFilter">search filter on scheduler names (optional)</param>
        /// <param name="ownerFilter">search filter on scheduler owner name (optional)</param>
        /// <param name="scheduleFilter">search filter on scheduler schedule (optional)</param>
        /// <returns>SchedulableAdminListOutputV1</returns>
        public SchedulableAdminListOutputV1 GetSchedulableStatistics (List<string> types, int? offset, int? limit, string sortBy, bool? sortAsc, bool? isEnabled, string nameFilter, string ownerFilter, string scheduleFilter)
        {
             // Returns only the deserialized list; types must be non-null or the call throws a 400
             // ApiException before any request.
             ApiResponse<SchedulableAdminListOutputV1> localVarResponse = GetSchedulableStatisticsWithHttpInfo(types, offset, limit, sortBy, sortAsc, isEnabled, nameFilter, ownerFilter, scheduleFilter);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a paged list of schedulable metric statistics
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">type of scheduled content, \&quot;scheduledNotifications\&quot; or \&quot;scheduledExports\&quot; or \&quot;scheduledProjections\&quot;&#39; -enum:&#39;{&quot;scheduledNotifications&quot;, &quot;scheduledExports&quot;, &quot;scheduledProjections&quot;}&#39; </param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortBy">parameter to sort by (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <param name="isEnabled">filter for only enabled schedulers if true or only disabled if false (optional)</param>
        /// <param name="nameFilter">search filter on scheduler names (optional)</param>
        /// <param name="ownerFilter">search filter on scheduler owner name (optional)</param>
        /// <param name="scheduleFilter">search filter on scheduler schedule (optional)</param>
        /// <returns>ApiResponse of SchedulableAdminListOutputV1</returns>
        public ApiResponse< SchedulableAdminListOutputV1 > GetSchedulableStatisticsWithHttpInfo (List<string> types, int? offset, int? limit, string sortBy, bool? sortAsc, bool? isEnabled, string nameFilter, string ownerFilter, string scheduleFilter)
        {

            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            // An empty header set stands in for custom headers, which the full overload requires
            // to be non-null.
            return GetSchedulableStatisticsWithHeadersAndHttpInfo(types, offset, limit, sortBy, sortAsc, isEnabled, nameFilter, ownerFilter, scheduleFilter, localVarHeaderParams);   
        }


        /// <summary>
        /// Get a paged list of schedulable metric statistics
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">type of scheduled content, \&quot;scheduledNotifications\&quot; or \&quot;scheduledExports\&quot; or \&quot;scheduledProjections\&quot;&#39; -enum:&#39;{&quot;scheduledNotifications&quot;, &quot;scheduledExports&quot;, &quot;scheduledProjections&quot;}&#39; </param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortBy">parameter to sort by (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <param name="isEnabled">filter for only enabled schedulers if true or only disabled if false (optional)</param>
        /// <param name="nameFilter">search filter on scheduler names (optional)</param>
        /// <param name="ownerFilter">search filter on scheduler owner name (optional)</param>
        /// <param name="scheduleFilter">search filter on scheduler schedule (optional)</param>
        /// <returns>ApiResponse of SchedulableAdminListOutputV1</returns>
        public ApiResponse< SchedulableAdminListOutputV1 > GetSchedulableStatisticsWithHeadersAndHttpInfo (List<string> types, int? offset, int? limit, string sortBy, bool? sortAsc, bool? isEnabled, string nameFilter, string ownerFilter, string scheduleFilter,Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'types' is set
            if (types == null)
                throw new ApiException(400, "Missing required parameter 'types' when calling ContentApi->GetSchedulableStatistics");

            var localVarPath = "/content/schedulable/metrics";

            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            List<KeyValuePair<String, String>> localVarQueryParams = new List<KeyValuePair<String, String>>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // query parameters
            if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            // Each optional filter below is sent only when non-null, so null leaves the server
            // default in place while an empty string is sent as given.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (sortBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortBy", sortBy)); // query parameter
            if (sortAsc != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortAsc", sortAsc)); // query parameter
            if (isEnabled != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isEnabled", isEnabled)); // query parameter
            if (nameFilter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nameFilter", nameFilter)); // query parameter
            if (ownerFilter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter)); // query parameter
            if (scheduleFilter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scheduleFilter", scheduleFilter)); // query parameter
            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(KeyValuePair<String, String> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;


            var localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();

            while(true) {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Status 0 and 504 are retried until retryTimeout elapses; once past it, or with
                // retryTimeout 0, the last response goes to error handling.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // retry
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSchedulableStatistics", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The list is deserialized on every non-thrown return, including error statuses
                // when no ExceptionFactory is set.
                return new ApiResponse<SchedulableAdminListOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (SchedulableAdminListOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SchedulableAdminListOutputV1)));

            }
            
        }

        /// <summary>
        /// Get a paged list of schedulable metric statistics
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">type of scheduled content, \&quot;scheduledNotifications\&quot; or \&quot;scheduledExports\&quot; or \&quot;scheduledProjections\&quot;&#39; -enum:&#39;{&quot;scheduledNotifications&quot;, &quot;scheduledExports&quot;, &quot;scheduledProjections&quot;}&#39; </param>
        /// <param name="offset">Number of items to skip. Useful for paging. (optional)</param>
        /// <param name="limit">Number of items to return. Useful for paging. (optional)</param>
        /// <param name="sortBy">parameter to sort by (optional)</param>
        /// <param name="sortAsc">Sort ascending. If true, sort ascending, else sort descending (optional)</param>
        /// <param name="isEnabled">filter for only enabled schedulers if true or only disabled if false (optional)</param>
        /// <param name="nameFilter">search filter on scheduler names (optional)</param>
        /// <param name="ownerFilter">search filter on scheduler owner name (optional)</param>
        /// <param name="scheduleFilter">search filter on scheduler schedule (optional)</param>
        /// <returns>Task of SchedulableAdminListOutputV1</returns>
        public async System.Threading.Tasks.Task<SchedulableAdminListOutputV1> GetSchedulableStatisticsAsync (List<string> types, int? offset, int? limit, string sortBy, bool? sortAsc, bool? isEnabled, string nameFilter, string ownerFilter, string scheduleFilter)
        {
             // The awaited call supplies only the body; status and headers are dropped.
             ApiResponse<SchedulableAdminListOutputV1> localVarResponse = await GetSchedulableStatisticsAsyncWithHttpInfo(types, offset, limit, sortBy, sortAsc, isEnabled, nameFilter, ownerFilter, scheduleFilter);
             return localVarResponse.Data;

        }

    }
}
