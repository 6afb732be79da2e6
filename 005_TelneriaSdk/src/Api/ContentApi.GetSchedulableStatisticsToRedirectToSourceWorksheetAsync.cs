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
    public partial class ContentApi : IContentApi, IApiAccessor
    {
        /// <summary>
        /// Statistics for schedulable items on this server Required permission: content-maintenance.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (SchedulableAdminListOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<SchedulableAdminListOutputV1>> GetSchedulableStatisticsAsyncWithHttpInfo (List<string> types, int? offset = null, int? limit = null, string sortBy = null, bool? sortAsc = null, bool? isEnabled = null, string nameFilter = null, string ownerFilter = null, string scheduleFilter = null)
        {
            // verify the required parameter 'types' is set
            if (types == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'types' when calling ContentApi->GetSchedulableStatistics");

            var path = "/content/schedulable/metrics";

            var pathParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<String, String>>();
            // Headers start as a copy of the configured defaults, so the Accept and CSRF entries
            // set below override a default of the same name for this call only, without changing
            // the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // query params
            if (types != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            if (offset != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (sortBy != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortBy", sortBy)); // query parameter
            if (sortAsc != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortAsc", sortAsc)); // query parameter
            if (isEnabled != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isEnabled", isEnabled)); // query parameter
            if (nameFilter != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nameFilter", nameFilter)); // query parameter
            if (ownerFilter != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter)); // query parameter
            if (scheduleFilter != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scheduleFilter", scheduleFilter)); // query parameter
            // The CSRF header is added only when the configured key, with its prefix, is
            // non-empty; a null or empty key sends no header instead of an empty one.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // The stopwatch starts before the first request, so the time spent on the initial
            // attempt counts against retryTimeout as well as the retries.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);
            // Status 0 means no HTTP response arrived at all (a transport failure or client-side
            // timeout), and 504 is a gateway timeout; only these two are retried, so any other
            // error status, including 500 or 503, falls straight through to the exception factory
            // on the first attempt.
            while ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
            {
                // The elapsed time is checked before each retry, not after, so one more request
                // can start just under the limit and the total wait may run past retryTimeout by
                // up to a full request's duration. A retryTimeout of zero disables retries
                // entirely and the first response is kept.
                if (watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    break;
                }
                // Each retry reuses the same query list and header dictionary, so the request is
                // identical every time; there is no delay between attempts, so a server returning
                // 504 quickly is called again at once until the limit passes.
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            
            // The factory sees only the final response after retries, so a timeout that outlasts
            // the retry window is reported once here under this operation name, not once per
            // attempt. If no factory is set, a failed call returns normally with its status code
            // and no exception.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSchedulableStatistics", response);
                if (exception != null) throw exception;
            }

            int statusCode = (int)response.StatusCode;

            System.Collections.Generic.IList<Parameter> responseHeaders = response.Headers;

            // ToDictionary throws if the response carries two headers with the same name, since
            // keys must be unique; repeated headers therefore make this call fail after the
            // request itself succeeded.
            return new Telneria.Sdk.Client.ApiResponse<SchedulableAdminListOutputV1>(statusCode,
                responseHeaders.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SchedulableAdminListOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SchedulableAdminListOutputV1)));
            
        }

        /// <summary>
        /// Status info for schedulable items Required permission: content-maintenance.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional, default to N)</param>
        /// <param name="start"> (optional, default to TODAY)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>Task of SchedulableSummaryWeekOutputV1</returns>
        public async System.Threading.Tasks.Task<SchedulableSummaryWeekOutputV1> GetSchedulableSummaryAsync (string stat = null, string start = null, string ownerFilter = null)
        {
             // Only the deserialized body is returned; the status code and headers from the full
             // response are dropped here.
             Telneria.Sdk.Client.ApiResponse<SchedulableSummaryWeekOutputV1> localVarResponse = await GetSchedulableSummaryAsyncWithHttpInfo(stat, start, ownerFilter);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Status info for schedulable items Required permission: content-maintenance.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional, default to N)</param>
        /// <param name="start"> (optional, default to TODAY)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>Task of ApiResponse (SchedulableSummaryWeekOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<SchedulableSummaryWeekOutputV1>> GetSchedulableSummaryAsyncWithHttpInfo (string stat = null, string start = null, string ownerFilter = null)
        {
            var path = "/content/schedulable/metrics/summary";

            var pathParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // query params
            if (stat != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "stat", stat)); // query parameter
            // Because start was already checked for null above, this condition always holds and
            // start is always sent.
            if (start != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (ownerFilter != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);
            // Same retry rule as the statistics call: only a missing response (0) or a gateway
            // timeout (504) is retried, bounded by retryTimeout measured from before the first
            // request.
            while ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
            {
                // A retryTimeout of zero means a single attempt; otherwise a retry may begin just
                // under the limit and finish after it.
                if (watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    break;
                }
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSchedulableSummary", response);
                if (exception != null) throw exception;
            }

            int statusCode = (int)response.StatusCode;

            System.Collections.Generic.IList<Parameter> responseHeaders = response.Headers;

            return new Telneria.Sdk.Client.ApiResponse<SchedulableSummaryWeekOutputV1>(statusCode,
                responseHeaders.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SchedulableSummaryWeekOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SchedulableSummaryWeekOutputV1)));
            
        }

        /// <summary>
        /// Preview content on this server Required permission: content-maintenance.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"></param>
        /// <param name="workstepId"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="scale"> (optional)</param>
        /// <param name="timezone"> (optional)</param>
        /// <param name="selector"> (optional)</param>
        /// <param name="dateRangeId"> (optional)</param>
        /// <param name="dateRangeFormula"> (optional)</param>
        /// <param name="validityDuration"> (optional)</param>
        /// <param name="reportId"> (optional)</param>
        /// <param name="contentId"> (optional)</param>
        /// <param name="summaryType"> (optional)</param>
        /// <param name="summaryValue"> (optional)</param>
        /// <param name="assetSelectionId"> (optional)</param>
        /// <param name="react"> (optional)</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task PreviewContentAsync (string worksheetId, string workstepId, long? height, long? width, double? scale = null, string timezone = null, string selector = null, string dateRangeId = null, string dateRangeFormula = null, string validityDuration = null, string reportId = null, string contentId = null, string summaryType = null, string summaryValue = null, string assetSelectionId = null, bool? react = null)
        {
             // The preview call returns no body to the caller; completing without an exception is
             // the only signal of success, and only when an exception factory is configured.
             await PreviewContentAsyncWithHttpInfo(worksheetId, workstepId, height, width, scale, timezone, selector, dateRangeId, dateRangeFormula, validityDuration, reportId, contentId, summaryType, summaryValue, assetSelectionId, react);

        }

        /// <summary>
        /// Preview content on this server Required permission: content-maintenance.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"></param>
        /// <param name="workstepId"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="scale"> (optional)</param>
        /// <param name="timezone"> (optional)</param>
        /// <param name="selector"> (optional)</param>
        /// <param name="dateRangeId"> (optional)</param>
        /// <param name="dateRangeFormula"> (optional)</param>
        /// <param name="validityDuration"> (optional)</param>
        /// <param name="reportId"> (optional)</param>
        /// <param name="contentId"> (optional)</param>
        /// <param name="summaryType"> (optional)</param>
        /// <param name="summaryValue"> (optional)</param>
        /// <param name="assetSelectionId"> (optional)</param>
        /// <param name="react"> (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> PreviewContentAsyncWithHttpInfo (string worksheetId, string workstepId, long? height, long? width, double? scale = null, string timezone = null, string selector = null, string dateRangeId = null, string dateRangeFormula = null, string validityDuration = null, string reportId = null, string contentId = null, string summaryType = null, string summaryValue = null, string assetSelectionId = null, bool? react = null)
        {
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling ContentApi->PreviewContent");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workstepId' when calling ContentApi->PreviewContent");
            // verify the required parameter 'height' is set
            if (height == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'height' when calling ContentApi->PreviewContent");
            // verify the required parameter 'width' is set
            if (width == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'width' when calling ContentApi->PreviewContent");

            // All preview inputs travel as query parameters on a GET; height and width are
            // required here and rejected locally when null, so the server never sees a request
            // lacking them.
            var path = "/content/preview";

            var pathParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // query params
            if (worksheetId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "worksheetId", worksheetId)); // query parameter
            if (workstepId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "workstepId", workstepId)); // query parameter
            if (height != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "height", height)); // query parameter
            if (width != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "width", width)); // query parameter
            if (scale != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scale", scale)); // query parameter
            if (timezone != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timezone", timezone)); // query parameter
            if (selector != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "selector", selector)); // query parameter
            if (dateRangeId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeId", dateRangeId)); // query parameter
            if (dateRangeFormula != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeFormula", dateRangeFormula)); // query parameter
            if (validityDuration != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "validityDuration", validityDuration)); // query parameter
            if (reportId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "reportId", reportId)); // query parameter
            if (contentId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contentId", contentId)); // query parameter
            if (summaryType != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryType", summaryType)); // query parameter
            if (summaryValue != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryValue", summaryValue)); // query parameter
            if (assetSelectionId != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "assetSelectionId", assetSelectionId)); // query parameter
            if (react != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "react", react)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);
            // Preview requests are retried on 0 or 504 like the others, so a slow render that
            // keeps timing out at a gateway is requested again repeatedly until retryTimeout
            // passes.
            while ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
            {
                if (watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    break;
                }
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PreviewContent", response);
                if (exception != null) throw exception;
            }

            int statusCode = (int)response.StatusCode;

            System.Collections.Generic.IList<Parameter> responseHeaders = response.Headers;

            // The response body is discarded and Data is always null; only the status code and
            // headers reach the caller.
            return new Telneria.Sdk.Client.ApiResponse<Object>(statusCode,
                responseHeaders.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Auto-redirect to the underlying worksheet that was used to create a report, via either the Export Images or Share features Required permission: read.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="noRedirect"> (optional)</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task RedirectToSourceWorksheetAsync (string id, bool? noRedirect = null)
        {
             await RedirectToSourceWorksheetAsyncWithHttpInfo(id, noRedirect);

        }

        /// <summary>
        /// Auto-redirect to the underlying worksheet that was used to create a report, via either the Export Images or Share features Required permission: read.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="noRedirect"> (optional)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> RedirectToSourceWorksheetAsyncWithHttpInfo (string id, bool? noRedirect = null)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->RedirectToSourceWorksheet");

            var path = "/content/{id}/redirect";
            // The id is substituted into the path as text; it is not placed in pathParams, which
            // stays empty, so any characters in id that need escaping are not handled by this
            // replacement.
            path = path.Replace("{" + "id" + "}", Configuration.ApiClient.ParameterToString(id));

            var pathParams = new Dictionary<String, String>();
            var queryParamsList = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // query params
            if (noRedirect != null) queryParamsList.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "noRedirect", noRedirect)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);
            // If the server answers with a redirect status, it is not 0 or 504 and so is never
            // retried here; the loop only repeats on a missing response or a gateway timeout.
            while ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
            {
                if (watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    break;
                }
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParamsList, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("RedirectToSourceWorksheet", response);
                if (exception != null) throw exception;
            }

            int statusCode = (int)response.StatusCode;

            System.Collections.Generic.IList<Parameter> responseHeaders = response.Headers;

            // As with preview, Data is always null, so the redirect target can be read only from
            // the returned headers, if the server sends one there.
            return new Telneria.Sdk.Client.ApiResponse<Object>(statusCode,
                responseHeaders.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }
    }
}
