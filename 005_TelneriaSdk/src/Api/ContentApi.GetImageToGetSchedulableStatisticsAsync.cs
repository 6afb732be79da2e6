using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    public partial class ContentApi : IContentApi
    {
        /// <summary>
        /// Returns an image associated with the content item identified by {id} within the authorized user&#x27;s datalab project.  The id specified by {id} may be one of the following:  * Worksheet * Worksheet display * Topic * App * Journal * Organizer topic  In the case of topics (including organizer and app topics), the image associated to the specified topic is returned. In the case of topics contained in an organizer, the image returned is often the &#x27;itemImage&#x27; property contained within the &#x27;properties&#x27; array. If that property is not defined, then the image returned is the &#x27;defaultItemImage&#x27; within &#x27;configuration&#x27;.  In the case of journals, the first image in the journal (searching by start to end in the journal document) is returned or, if none are present, then the journal&#x27;s image is returned instead.  In the case of a worksheet, the image associated to the worksheet (or some other image-bearing UI node associated with the worksheet) is returned. If {id} is a worksheet and the worksheet is not found or does not contain an image, then the image associated with the &#x27;Workbench&#x27; app is returned instead.  In the case of a worksheet display, the image is the user-provided &#x27;itemImage&#x27; within the &#x27;properties&#x27; array of a JSON block that is defined with kind &#x27;RenderState&#x27;. If such an image is not found, then the image of the parent topic or parent app is returned instead. In the case of live-snapshot images, the returned image is just the raw image that was part of the journal or topic or worksheet; no annotations are included in rendering.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the content item.</param>
        /// <param name="useAsync">If specified and if &#x27;true&#x27;, request will be processed asynchronously in the case of a non-cached live image.  A status of 202 or 504 will be returned when the image is still being processed. Repeated calls with &#x27;useAsync&#x3D;true&#x27; or &#x27;useAsync&#x3D;false&#x27; will return the same image with possibly different annotations. (optional)</param>
        /// <returns>ApiResponse of object(byte[])</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<object>> GetImageAsyncWithHttpInfo (string id, bool? useAsync = null)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetImage");

            // The {id} placeholder is left in the template. The value is supplied under the key
            // "id" in queryParams below.
            var path = "/content/{id}/image";

            var queryParams = new Dictionary<String, String>();
            // The headers are copied into a new dictionary, so the Accept and x-sq-csrf values set
            // below stay with this call and never change Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsOutsideModel = new List<KeyValuePair<String, String>>();

            // query params
            if (id != null) queryParams.Add("id", Configuration.ApiClient.ParameterToString(id));
            // Only a non-null flag is sent. Leaving useAsync null omits the parameter, so the
            // server applies its own default.
            if (useAsync != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "useAsync", useAsync));


            // authentication setting, if any
            String[] authSettings = new String[] {
            };

            // make the HTTP request

            // "produces" in the api
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json", "image/gif", "image/jpg", "image/png", "image/svg+xml", "image/webp"
                };

            // The image formats are listed next to the JSON media type, so the chosen Accept value
            // covers both an image body and a JSON reply. A null choice leaves any Accept from the
            // default headers in place.
            string responseContentType = Configuration.ApiClient.SelectHeaderAccept(httpContentTypes);
            if (responseContentType != null)
                headerParams["Accept"] = responseContentType;

            // for this api, content type is hardcoded
            String requestContentType = Configuration.ApiClient.SelectHeaderContentType(new String[0]);



            // NOTE: to set cookie on the client, use headerParams["Cookie"] = "name=value";


            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only when a non-empty key is configured. Otherwise the
                // request goes out without it.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch starts before the first attempt, so retryTimeout limits the total time
            // spent in the loop, not the time of each call.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            IRestResponse response;
            while (true)
            {
                // This is a GET with no body, and every input is the same on each attempt, so a
                // retry repeats the request exactly.
                response = (IRestResponse)(await Configuration.ApiClient.CallApiAsync(path,
                     Telneria.Sdk.Client.Method.GET, queryParamsOutsideModel, postBody, headerParams, formParams, fileParams,
                     queryParams, requestContentType));
                // The loop retries only on status 0 (no HTTP response received) or 504. Any other
                // status ends it at once. A retryTimeout of 0 allows exactly one attempt. For
                // example, with retryTimeout 30000 the call is repeated with no pause until one of
                // these conditions fails or more than 30000 ms have passed; the last response is
                // kept.
                if (((int)response.StatusCode != 0 && (int)response.StatusCode != 504)
                    || (stopWatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) break;
            }

            // Only the final response reaches the exception factory. Statuses 0 and 504 from
            // earlier attempts are discarded without a check.
            if (ExceptionFactory != null)
            {
                // The operation name is passed so that the factory can include it in the error it
                // builds.
                Exception exception = ExceptionFactory("GetImage", response);
                if (exception != null) throw exception;
            }

            // The body is not deserialized here, so Data is always null. Only the status code and
            // the headers reach the caller.
            return new Telneria.Sdk.Client.ApiResponse<object>((int)response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);

        }
        /// <summary>
        /// Gets a paginated list of notifiable reports. Anonymous users cannot call this endpoint.
        /// </summary>
        /// <remarks>
        /// Required capabilities:
        ///  - list-content
        /// 
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ids of the owners of the reports. Mandatory for non-sysadmin users.</param>
        /// <param name="nameSearch">Filter reports by name. (optional)</param>
        /// <param name="offset">Offset from the start of the page list. (optional)</param>
        /// <param name="limit">Maximum number of pages to return. (optional)</param>
        /// <param name="sortAsc">Sort result &#x27;true&#x27; is ASC, &#x27;false&#x27; is DESC. (optional, default to true)</param>
        /// <returns>NotifiableReportOutputListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.NotifiableReportOutputListV1> GetNotifiableReportsAsync (List<string> ownerIds, string nameSearch = null, int? offset = null, int? limit = null, bool? sortAsc = null)
        {
             // This wrapper returns only Data and drops the status and headers. Errors come
             // through the same exception factory as in the HttpInfo variant.
             ApiResponse<Telneria.Sdk.Model.NotifiableReportOutputListV1> localVarResponse = await GetNotifiableReportsAsyncWithHttpInfo(ownerIds, nameSearch, offset, limit, sortAsc);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets a paginated list of notifiable reports. Anonymous users cannot call this endpoint.
        /// </summary>
        /// <remarks>
        /// Required capabilities:
        ///  - list-content
        /// 
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="ownerIds">The ids of the owners of the reports. Mandatory for non-sysadmin users.</param>
        /// <param name="nameSearch">Filter reports by name. (optional)</param>
        /// <param name="offset">Offset from the start of the page list. (optional)</param>
        /// <param name="limit">Maximum number of pages to return. (optional)</param>
        /// <param name="sortAsc">Sort result &#x27;true&#x27; is ASC, &#x27;false&#x27; is DESC. (optional, default to true)</param>
        /// <returns>ApiResponse of NotifiableReportOutputListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.NotifiableReportOutputListV1>> GetNotifiableReportsAsyncWithHttpInfo (List<string> ownerIds, string nameSearch = null, int? offset = null, int? limit = null, bool? sortAsc = null)
        {

            // The path has no placeholders, so every input is sent in the query string.
            var path = "/content/notifiableReports";

            var queryParams = new Dictionary<String, String>();
            // A per-call copy of the default headers, so this request's additions do not reach
            // other calls.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsOutsideModel = new List<KeyValuePair<String, String>>();

            // query params
            if (ownerIds != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ownerIds", ownerIds));
            // Each optional filter is sent only when it is non-null. An empty string is still sent
            // as an empty value.
            if (nameSearch != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nameSearch", nameSearch));
            // Offset and limit are passed as given. No range is checked on this side.
            if (offset != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset));
            if (limit != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit));
            // If sortAsc is left null the parameter is omitted, and the order follows the server
            // default.
            if (sortAsc != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortAsc", sortAsc));


            // authentication setting, if any
            String[] authSettings = new String[] {
            };

            // make the HTTP request

            // "produces" in the api
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };

            // Only the versioned JSON media type is offered, since the reply is deserialized into
            // a model.
            string responseContentType = Configuration.ApiClient.SelectHeaderAccept(httpContentTypes);
            if (responseContentType != null)
                headerParams["Accept"] = responseContentType;

            // for this api, content type is hardcoded
            String requestContentType = Configuration.ApiClient.SelectHeaderContentType(new String[0]);



            // NOTE: to set cookie on the client, use headerParams["Cookie"] = "name=value";


            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Set only when a non-empty key is configured.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch measures the whole retry window, starting before the first attempt.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            IRestResponse response;
            while (true)
            {
                response = (IRestResponse)(await Configuration.ApiClient.CallApiAsync(path,
                     Telneria.Sdk.Client.Method.GET, queryParamsOutsideModel, postBody, headerParams, formParams, fileParams,
                     queryParams, requestContentType));
                // The loop repeats on status 0 or 504 while the elapsed time is at or below
                // retryTimeout. A retryTimeout of 0 means a single attempt.
                if (((int)response.StatusCode != 0 && (int)response.StatusCode != 504)
                    || (stopWatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) break;
            }

            // Only the last response from the loop is checked for errors.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetNotifiableReports", response);
                if (exception != null) throw exception;
            }

            // The model is built from the final response's body. The status and headers are
            // returned next to it.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.NotifiableReportOutputListV1>((int)response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.NotifiableReportOutputListV1)Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.NotifiableReportOutputListV1)));

        }
        /// <summary>
        /// Return the JSON object that defines the &#x27;blob&#x27; schema for the &#x27;react&#x27; block renderer
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the content item.</param>
        public async System.Threading.Tasks.Task GetReactBlobAsync (string id)
        {
             // The result is awaited only so that errors propagate. The response itself is
             // discarded.
             await GetReactBlobAsyncWithHttpInfo(id);

        }

        /// <summary>
        /// Return the JSON object that defines the &#x27;blob&#x27; schema for the &#x27;react&#x27; block renderer
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The id of the content item.</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<object>> GetReactBlobAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->GetReactBlob");

            // The {id} placeholder is filled from the "id" entry added to queryParams below.
            var path = "/content/{id}/react";

            var queryParams = new Dictionary<String, String>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsOutsideModel = new List<KeyValuePair<String, String>>();

            // Here the id is always non-null, because of the check above.
            if (id != null) queryParams.Add("id", Configuration.ApiClient.ParameterToString(id));

            // authentication setting, if any
            String[] authSettings = new String[] {
            };

            // make the HTTP request

            // "produces" in the api
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };

            // The Accept header asks for JSON even though no body is read from the reply.
            string responseContentType = Configuration.ApiClient.SelectHeaderAccept(httpContentTypes);
            if (responseContentType != null)
                headerParams["Accept"] = responseContentType;

            // for this api, content type is hardcoded
            String requestContentType = Configuration.ApiClient.SelectHeaderContentType(new String[0]);



            // NOTE: to set cookie on the client, use headerParams["Cookie"] = "name=value";


            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Set only when a non-empty key is configured.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch spans all attempts, so retryTimeout bounds the total retry time.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            IRestResponse response;
            while (true)
            {
                response = (IRestResponse)(await Configuration.ApiClient.CallApiAsync(path,
                     Telneria.Sdk.Client.Method.GET, queryParamsOutsideModel, postBody, headerParams, formParams, fileParams,
                     queryParams, requestContentType));
                // The loop repeats on status 0 or 504 until retryTimeout is exceeded. A
                // retryTimeout of 0 means one attempt.
                if (((int)response.StatusCode != 0 && (int)response.StatusCode != 504)
                    || (stopWatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) break;
            }

            // Only the final attempt's response is checked for errors.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetReactBlob", response);
                if (exception != null) throw exception;
            }

            // No body is deserialized, so Data is always null.
            return new Telneria.Sdk.Client.ApiResponse<object>((int)response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);

        }
        /// <summary>
        /// Gets a paginated list of schedulables. Currently only monitor and threshold metrics are supported. These types will probably  be abstracted into more generic names in the future, for example: &#x27;scheduledContent&#x27; and &#x27;contentComparison&#x27;.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">Return only the specified types. Monitor and threshold metric types supported. Mandatory for non-sysadmin users</param>
        /// <param name="offset">Offset from the start of the table. Used for pagination. (optional)</param>
        /// <param name="limit">Maximum number of rows to return, used for pagination. (optional)</param>
        /// <param name="sortBy">Sort result. (optional)</param>
        /// <param name="sortAsc">Sort result &#x27;true&#x27; is ASC, &#x27;false&#x27; is DESC. (optional, default to true)</param>
        /// <param name="isEnabled">Filter schedulables by if they are running or not. (optional)</param>
        /// <param name="nameFilter">Filter by name. Looks for any item matching this. (optional)</param>
        /// <param name="ownerFilter">Filter by owner. Looks for any item matching this. (optional)</param>
        /// <param name="scheduleFilter">Filter by schedule. Looks for any item matching this. (optional)</param>
        /// <returns>SchedulableAdminListOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.SchedulableAdminListOutputV1> GetSchedulableStatisticsAsync (List<string> types, int? offset = null, int? limit = null, string sortBy = null, bool? sortAsc = null, bool? isEnabled = null, string nameFilter = null, string ownerFilter = null, string scheduleFilter = null)
        {
             // This wrapper returns only Data. The status and headers stay in the HttpInfo
             // variant.
             ApiResponse<Telneria.Sdk.Model.SchedulableAdminListOutputV1> localVarResponse = await GetSchedulableStatisticsAsyncWithHttpInfo(types, offset, limit, sortBy, sortAsc, isEnabled, nameFilter, ownerFilter, scheduleFilter);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets a paginated list of schedulables. Currently only monitor and threshold metrics are supported. These types will probably  be abstracted into more generic names in the future, for example: &#x27;scheduledContent&#x27; and &#x27;contentComparison&#x27;.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">Return only the specified types. Monitor and threshold metric types supported. Mandatory for non-sysadmin users</param>
        /// <param name="offset">Offset from the start of the table. Used for pagination. (optional)</param>
        /// <param name="limit">Maximum number of rows to return, used for pagination. (optional)</param>
        /// <param name="sortBy">Sort result. (optional)</param>
        /// <param name="sortAsc">Sort result &#x27;true&#x27; is ASC, &#x27;false&#x27; is DESC. (optional, default to true)</param>
        /// <param name="isEnabled">Filter schedulables by if they are running or not. (optional)</param>
        /// <param name="nameFilter">Filter by name. Looks for any item matching this. (optional)</param>
        /// <param name="ownerFilter">Filter by owner. Looks for any item matching this. (optional)</param>
        /// <param name="scheduleFilter">Filter by schedule. Looks for any item matching this. (optional)</param>
        /// <returns>ApiResponse of SchedulableAdminListOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SchedulableAdminListOutputV1>> GetSchedulableStatisticsAsyncWithHttpInfo (List<string> types, int? offset = null, int? limit = null, string sortBy = null, bool? sortAsc = null, bool? isEnabled = null, string nameFilter = null, string ownerFilter = null, string scheduleFilter = null)
        {

            // There are no path placeholders here, so all filters go in the query string.
            var path = "/content/schedulablesStatistics";

            var queryParams = new Dictionary<String, String>();
            // A per-call copy of the default headers.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;
            var queryParamsOutsideModel = new List<KeyValuePair<String, String>>();

            // query params
            if (types != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types));
            // The paging values are passed unchecked. A null value omits the parameter, so the
            // server default applies.
            if (offset != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset));
            if (limit != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit));
            if (sortBy != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortBy", sortBy));
            // If sortAsc is left null the parameter is omitted, and the server-side order applies.
            if (sortAsc != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortAsc", sortAsc));
            // Three states are possible: null sends no filter, while true or false filters by
            // state.
            if (isEnabled != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isEnabled", isEnabled));
            if (nameFilter != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nameFilter", nameFilter));
            if (ownerFilter != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter));
            // Each text filter is sent only when it is non-null. An empty string is still sent.
            if (scheduleFilter != null) queryParamsOutsideModel.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scheduleFilter", scheduleFilter));


            // authentication setting, if any
            String[] authSettings = new String[] {
            };

            // make the HTTP request

            // "produces" in the api
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };

            // Only the versioned JSON media type is offered, since the body becomes
            // SchedulableAdminListOutputV1.
            string responseContentType = Configuration.ApiClient.SelectHeaderAccept(httpContentTypes);
            if (responseContentType != null)
                headerParams["Accept"] = responseContentType;

            // for this api, content type is hardcoded
            String requestContentType = Configuration.ApiClient.SelectHeaderContentType(new String[0]);



            // NOTE: to set cookie on the client, use headerParams["Cookie"] = "name=value";


            if (!string.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Set only when a non-empty key is configured.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch covers all attempts, starting before the first one.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            IRestResponse response;
            while (true)
            {
                response = (IRestResponse)(await Configuration.ApiClient.CallApiAsync(path,
                     Telneria.Sdk.Client.Method.GET, queryParamsOutsideModel, postBody, headerParams, formParams, fileParams,
                     queryParams, requestContentType));
                // The loop repeats on status 0 or 504 until retryTimeout is exceeded. A
                // retryTimeout of 0 means one attempt. Other statuses end the loop at once.
                if (((int)response.StatusCode != 0 && (int)response.StatusCode != 504)
                    || (stopWatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) break;
            }

            // Only the last response is checked for errors.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSchedulableStatistics", response);
                if (exception != null) throw exception;
            }

            // The model is deserialized from the final response only.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SchedulableAdminListOutputV1>((int)response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.SchedulableAdminListOutputV1)Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.SchedulableAdminListOutputV1)));

        }
    }
}
