using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Newtonsoft.Json;
using System.Diagnostics;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ContentApi : IContentApi, Telneria.Sdk.Client.IApiAccessor
    {
                /// <summary>
        /// Gets schedulable statistics 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="types">Filters schedulable objects by item type. Multiple parameters are allowed.  (optional)</param>
        /// <param name="offset">The offset to begin the result list. (optional)</param>
        /// <param name="limit">The maximum number of results to return in each page. (optional)</param>
        /// <param name="sortBy">The schedulable item property to sort results by. (optional)</param>
        /// <param name="sortAsc">Indicates whether to sort in ascending order. (optional)</param>
        /// <param name="isEnabled">Filters schedulable objects by enabled status. (optional)</param>
        /// <param name="nameFilter">Filters schedulable objects by item name.  (optional)</param>
        /// <param name="ownerFilter">Filters schedulables by owner (if user is not an admin, this will only return the user&#39;s schedulables).  (optional)</param>
        /// <param name="scheduleFilter">Filters schedulable content by schedule. (optional)</param>
        /// <returns>Task of ApiResponse (SchedulableAdminListOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SchedulableAdminListOutputV1>> GetSchedulableStatisticsAsyncWithHttpInfo (List<string> types, int? offset, int? limit, string sortBy, bool? sortAsc, bool? isEnabled, string nameFilter, string ownerFilter, string scheduleFilter)
        {
              // This runs the synchronous call on a thread-pool thread, so that thread stays
              // blocked for the whole request, including every retry within the retry limit.
              var response = await System.Threading.Tasks.Task.Run(() => GetSchedulableStatisticsWithHttpInfo(types, offset, limit, sortBy, sortAsc, isEnabled, nameFilter, ownerFilter, scheduleFilter));
            
              return response;
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional)</param>
        /// <param name="start"> (optional)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>SchedulableSummaryWeekOutputV1</returns>
        public Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1 GetSchedulableSummary (string stat, string start, string ownerFilter)
        {
             // This returns only the deserialized body. Use the WithHttpInfo variant to get the
             // status code and headers.
             ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1> localVarResponse = GetSchedulableSummaryWithHttpInfo(stat, start, ownerFilter);
             return localVarResponse.Data;
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional)</param>
        /// <param name="start"> (optional)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>ApiResponse of SchedulableSummaryWeekOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1 > GetSchedulableSummaryWithHttpInfo (string stat, string start, string ownerFilter)
        {
            // An empty dictionary means no extra headers, so the request carries only the
            // defaults, Accept and the CSRF key.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            return GetSchedulableSummaryWithHeadersAndHttpInfo(stat, start, ownerFilter, localVarHeaderParams);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional)</param>
        /// <param name="start"> (optional)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of SchedulableSummaryWeekOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1 > GetSchedulableSummaryWithHeadersAndHttpInfo (string stat, string start, string ownerFilter, Dictionary<String, String> customHeaders)
        {
            var localVarPath = "/content/schedulable/metrics/summary";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied into a new dictionary, so headers set for this call do not
            // change Configuration.DefaultHeader.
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

            // A null optional argument is left out of the query string rather than sent empty.
            if (stat != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "stat", stat)); // query parameter
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (ownerFilter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter)); // query parameter
            // The CSRF header is only sent when a non-empty key is configured. Custom headers
            // applied afterwards can still replace it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add additional/override headers, if any
            foreach (KeyValuePair<string, string> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // The stopwatch starts once, before the first attempt, so the retry limit covers all
            // attempts together, not each one separately.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            // The loop only exits through the return at its end or an exception. Every retry is
            // sent at once, with no delay between attempts.
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 means no HTTP status was received, for example when the connection
                // failed. It is retried the same way as a 504 gateway timeout.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // retryTimeout is compared against elapsed milliseconds, and zero turns
                    // retries off. For example, with 30000 a 504 at 29 s is retried, but a 504 at
                    // 31 s falls through to the exception check below. Any other status is never
                    // retried.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
    
                // A factory that returns null for this response lets the call return normally,
                // even for an error status.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSchedulableSummary", localVarResponse);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws ArgumentException if the response has two headers with the
                // same name.
                ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1> localVarApiResponse = new ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1)));
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional)</param>
        /// <param name="start"> (optional)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>Task of SchedulableSummaryWeekOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1> GetSchedulableSummaryAsync (string stat, string start, string ownerFilter)
        {
             // Failures surface as the exception thrown by the awaited call. No partial result is
             // returned.
             ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1> localVarResponse = await GetSchedulableSummaryAsyncWithHttpInfo(stat, start, ownerFilter);
             return localVarResponse.Data;

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="stat"> (optional)</param>
        /// <param name="start"> (optional)</param>
        /// <param name="ownerFilter"> (optional)</param>
        /// <returns>Task of ApiResponse (SchedulableSummaryWeekOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1>> GetSchedulableSummaryAsyncWithHttpInfo (string stat, string start, string ownerFilter)
        {
            var localVarPath = "/content/schedulable/metrics/summary";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied for this call only. This async variant takes no custom
            // headers, so the headers it sends are the defaults, Accept and the CSRF key.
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

            if (stat != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "stat", stat)); // query parameter
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (ownerFilter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "ownerFilter", ownerFilter)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The retry window is measured across all attempts, starting before the first await.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 means no HTTP status arrived. It is retried like a 504 until
                // retryTimeout milliseconds have passed since the first attempt, and zero disables
                // retrying.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    // Retries are issued back to back with no delay. Once the window has passed,
                    // the last 0 or 504 response is handed to the exception factory.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
            
                // If the factory returns null, the response is returned as a success regardless of
                // status.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSchedulableSummary", localVarResponse);
                    if (exception != null) throw exception;
                }

                // A response with a repeated header name makes ToDictionary throw
                // ArgumentException.
                ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1> localVarApiResponse = new ApiResponse<Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.SchedulableSummaryWeekOutputV1)));
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"> (optional)</param>
        /// <param name="workstepId"> (optional)</param>
        /// <param name="height"> (optional)</param>
        /// <param name="width"> (optional)</param>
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
        public void PreviewContent (string worksheetId, string workstepId, long? height, long? width, double? scale, string timezone, string selector, string dateRangeId, string dateRangeFormula, string validityDuration, string reportId, string contentId, string summaryType, string summaryValue, string assetSelectionId, bool? react)
        {
             // The response is discarded. Errors still surface as exceptions from the exception
             // factory.
             PreviewContentWithHttpInfo(worksheetId, workstepId, height, width, scale, timezone, selector, dateRangeId, dateRangeFormula, validityDuration, reportId, contentId, summaryType, summaryValue, assetSelectionId, react);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"> (optional)</param>
        /// <param name="workstepId"> (optional)</param>
        /// <param name="height"> (optional)</param>
        /// <param name="width"> (optional)</param>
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
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< Object > PreviewContentWithHttpInfo (string worksheetId, string workstepId, long? height, long? width, double? scale, string timezone, string selector, string dateRangeId, string dateRangeFormula, string validityDuration, string reportId, string contentId, string summaryType, string summaryValue, string assetSelectionId, bool? react)
        {
            // No extra headers are added. The headers that apply are Configuration.DefaultHeader,
            // Accept and the CSRF key.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            return PreviewContentWithHeadersAndHttpInfo(worksheetId, workstepId, height, width, scale, timezone, selector, dateRangeId, dateRangeFormula, validityDuration, reportId, contentId, summaryType, summaryValue, assetSelectionId, react, localVarHeaderParams);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"> (optional)</param>
        /// <param name="workstepId"> (optional)</param>
        /// <param name="height"> (optional)</param>
        /// <param name="width"> (optional)</param>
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
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< Object > PreviewContentWithHeadersAndHttpInfo (string worksheetId, string workstepId, long? height, long? width, double? scale, string timezone, string selector, string dateRangeId, string dateRangeFormula, string validityDuration, string reportId, string contentId, string summaryType, string summaryValue, string assetSelectionId, bool? react, Dictionary<String, String> customHeaders)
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
            
            // The four required values were checked above and throw ApiException with code 400
            // before any request is made.
            var localVarPath = "/content/preview";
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

            // The null checks on worksheetId, workstepId, height and width always pass here,
            // because the checks above already rejected null.
            if (worksheetId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "worksheetId", worksheetId)); // query parameter
            if (workstepId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "workstepId", workstepId)); // query parameter
            if (height != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "height", height)); // query parameter
            if (width != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "width", width)); // query parameter
            if (scale != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scale", scale)); // query parameter
            if (timezone != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timezone", timezone)); // query parameter
            if (selector != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "selector", selector)); // query parameter
            if (dateRangeId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeId", dateRangeId)); // query parameter
            if (dateRangeFormula != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeFormula", dateRangeFormula)); // query parameter
            if (validityDuration != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "validityDuration", validityDuration)); // query parameter
            if (reportId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "reportId", reportId)); // query parameter
            if (contentId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contentId", contentId)); // query parameter
            if (summaryType != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryType", summaryType)); // query parameter
            if (summaryValue != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryValue", summaryValue)); // query parameter
            if (assetSelectionId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "assetSelectionId", assetSelectionId)); // query parameter
            if (react != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "react", react)); // query parameter
            // The CSRF header is added only for a non-empty configured key. Custom headers below
            // can override it, and Accept as well.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add additional/override headers, if any
            foreach (KeyValuePair<string, string> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // One stopwatch bounds all retries of this call.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Statuses 0 and 504 are retried at once while elapsed time is within retryTimeout
                // milliseconds. A retryTimeout of zero sends exactly one request.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
    
                // With no factory, or a factory that returns null, every status, including errors,
                // is returned as a response.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PreviewContent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // This endpoint has no modelled body, so Data is always null and only the status
                // and headers are kept.
                ApiResponse<Object> localVarApiResponse = new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"> (optional)</param>
        /// <param name="workstepId"> (optional)</param>
        /// <param name="height"> (optional)</param>
        /// <param name="width"> (optional)</param>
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
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task PreviewContentAsync (string worksheetId, string workstepId, long? height, long? width, double? scale, string timezone, string selector, string dateRangeId, string dateRangeFormula, string validityDuration, string reportId, string contentId, string summaryType, string summaryValue, string assetSelectionId, bool? react)
        {
             // The awaited response is dropped, so callers see only completion or an exception.
             await PreviewContentAsyncWithHttpInfo(worksheetId, workstepId, height, width, scale, timezone, selector, dateRangeId, dateRangeFormula, validityDuration, reportId, contentId, summaryType, summaryValue, assetSelectionId, react);

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="worksheetId"> (optional)</param>
        /// <param name="workstepId"> (optional)</param>
        /// <param name="height"> (optional)</param>
        /// <param name="width"> (optional)</param>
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
        public async System.Threading.Tasks.Task<ApiResponse<Object>> PreviewContentAsyncWithHttpInfo (string worksheetId, string workstepId, long? height, long? width, double? scale, string timezone, string selector, string dateRangeId, string dateRangeFormula, string validityDuration, string reportId, string contentId, string summaryType, string summaryValue, string assetSelectionId, bool? react)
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
            
            var localVarPath = "/content/preview";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied for this call. This async variant has no custom-header step.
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

            if (worksheetId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "worksheetId", worksheetId)); // query parameter
            if (workstepId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "workstepId", workstepId)); // query parameter
            if (height != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "height", height)); // query parameter
            if (width != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "width", width)); // query parameter
            if (scale != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scale", scale)); // query parameter
            if (timezone != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timezone", timezone)); // query parameter
            if (selector != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "selector", selector)); // query parameter
            if (dateRangeId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeId", dateRangeId)); // query parameter
            if (dateRangeFormula != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "dateRangeFormula", dateRangeFormula)); // query parameter
            if (validityDuration != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "validityDuration", validityDuration)); // query parameter
            if (reportId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "reportId", reportId)); // query parameter
            if (contentId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "contentId", contentId)); // query parameter
            if (summaryType != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryType", summaryType)); // query parameter
            if (summaryValue != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "summaryValue", summaryValue)); // query parameter
            if (assetSelectionId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "assetSelectionId", assetSelectionId)); // query parameter
            if (react != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "react", react)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Retry time is measured from before the first attempt.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 (no HTTP status) or 504 is resent immediately until retryTimeout
                // milliseconds have passed. Zero means a single attempt.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
            
                // Without a factory that throws, error responses come back as ordinary results.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PreviewContent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Data is always null here, and the status and headers are the only output.
                ApiResponse<Object> localVarApiResponse = new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="noRedirect">Request that no redirection occur, only HTTP 200 should be returned. (optional, default to false)</param>
        /// <returns></returns>
        public void RedirectToSourceWorksheet (string id, bool? noRedirect)
        {
             // With noRedirect left null, the parameter is omitted and the server applies its own
             // default. Only the status and headers would be meaningful, and they are discarded
             // here.
             RedirectToSourceWorksheetWithHttpInfo(id, noRedirect);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="noRedirect">Request that no redirection occur, only HTTP 200 should be returned. (optional, default to false)</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< Object > RedirectToSourceWorksheetWithHttpInfo (string id, bool? noRedirect)
        {
            // An empty set of custom headers leaves only the defaults, Accept and the CSRF key.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            return RedirectToSourceWorksheetWithHeadersAndHttpInfo(id, noRedirect, localVarHeaderParams);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="noRedirect">Request that no redirection occur, only HTTP 200 should be returned. (optional, default to false)</param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of Object(void)</returns>
        public ApiResponse< Object > RedirectToSourceWorksheetWithHeadersAndHttpInfo (string id, bool? noRedirect, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->RedirectToSourceWorksheet");
            
            // {id} is filled from the path parameters added below, so id must be non-null. That is
            // enforced above with ApiException code 400.
            var localVarPath = "/content/{id}/sourceUrl";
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

            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // noRedirect is sent only when set. The documented default of false applies when it is
            // omitted.
            if (noRedirect != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "noRedirect", noRedirect)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add additional/override headers, if any
            foreach (KeyValuePair<string, string> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // The retry window spans every attempt of this call.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 or 504 is retried immediately while within retryTimeout
                // milliseconds, and a retryTimeout of zero disables retrying. Any redirect status
                // is not retried and goes on to the exception check.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
    
                // A null result from the factory lets the response through unchanged.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("RedirectToSourceWorksheet", localVarResponse);
                    if (exception != null) throw exception;
                }

                // No body is deserialized, so Data is always null.
                ApiResponse<Object> localVarApiResponse = new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="noRedirect">Request that no redirection occur, only HTTP 200 should be returned. (optional, default to false)</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task RedirectToSourceWorksheetAsync (string id, bool? noRedirect)
        {
             // The response is dropped, and only exceptions reach the caller.
             await RedirectToSourceWorksheetAsyncWithHttpInfo(id, noRedirect);

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="noRedirect">Request that no redirection occur, only HTTP 200 should be returned. (optional, default to false)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> RedirectToSourceWorksheetAsyncWithHttpInfo (string id, bool? noRedirect)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->RedirectToSourceWorksheet");
            
            var localVarPath = "/content/{id}/sourceUrl";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied so this call's Accept and CSRF entries stay local. This
            // async variant applies no custom headers.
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

            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (noRedirect != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "noRedirect", noRedirect)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Retry time is measured from before the first attempt.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 or 504 is resent back to back until retryTimeout milliseconds have
                // elapsed. Zero means one attempt only.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
            
                // If no exception is produced, every status is returned as a result.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("RedirectToSourceWorksheet", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Data is always null, because this endpoint's response body is not read.
                ApiResponse<Object> localVarApiResponse = new ApiResponse<Object>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <returns>AssetSelectionOutputV1</returns>
        public Telneria.Sdk.Model.AssetSelectionOutputV1 UpdateAssetSelection (string id, Telneria.Sdk.Model.AssetSelectionInputV1 body)
        {
             // This returns only the deserialized selection. The status and headers are dropped.
             ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1> localVarResponse = UpdateAssetSelectionWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of AssetSelectionOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.AssetSelectionOutputV1 > UpdateAssetSelectionWithHttpInfo (string id, Telneria.Sdk.Model.AssetSelectionInputV1 body)
        {
            // An empty header set means only the defaults, Accept and the CSRF key are sent.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
            return UpdateAssetSelectionWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of AssetSelectionOutputV1</returns>
        public ApiResponse< Telneria.Sdk.Model.AssetSelectionOutputV1 > UpdateAssetSelectionWithHeadersAndHttpInfo (string id, Telneria.Sdk.Model.AssetSelectionInputV1 body, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateAssetSelection");
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateAssetSelection");
            
            // {id} is substituted from the path parameters. id and body were checked as non-null
            // above, and a null value throws ApiException with code 400.
            var localVarPath = "/content/asset-selections/{id}";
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
            // This is the only request in this part that declares a body content type, because it
            // posts a serialized model.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The model is serialized once, before the loop, so every retry posts the same
            // payload.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // add additional/override headers, if any
            foreach (KeyValuePair<string, string> headerParamsItem in customHeaders)
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;

            // The POST is sent again on a 0 or 504 within the window. The server may therefore
            // receive the same update more than once.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A retryTimeout of zero sends exactly one POST. Otherwise, a status of 0 or 504
                // is retried immediately until the elapsed milliseconds exceed retryTimeout.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
    
                // Returning null from the factory makes even an error status come back as a normal
                // response.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateAssetSelection", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Data is deserialized as AssetSelectionOutputV1. What Deserialize yields for an
                // empty or non-matching body depends on ApiClient.
                ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1> localVarApiResponse = new ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AssetSelectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.AssetSelectionOutputV1)));
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <returns>Task of AssetSelectionOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.AssetSelectionOutputV1> UpdateAssetSelectionAsync (string id, Telneria.Sdk.Model.AssetSelectionInputV1 body)
        {
             // Only Data is returned. The status and headers are discarded.
             ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1> localVarResponse = await UpdateAssetSelectionAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (AssetSelectionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1>> UpdateAssetSelectionAsyncWithHttpInfo (string id, Telneria.Sdk.Model.AssetSelectionInputV1 body)
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateAssetSelection");
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateAssetSelection");
            
            var localVarPath = "/content/asset-selections/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The defaults are copied for this call. This async variant takes no custom headers.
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

            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Serialization happens once, before any attempt, so retries resend an identical body.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The retry window covers all POST attempts together, so a retried update may reach
            // the server more than once.
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 or 504 is reposted immediately while within retryTimeout
                // milliseconds. Zero disables reposting.
                localVarStatusCode = (int)localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
            
                // If the factory is missing or returns null, the response is returned whatever its
                // status.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateAssetSelection", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Repeated response header names make ToDictionary throw ArgumentException.
                ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1> localVarApiResponse = new ApiResponse<Telneria.Sdk.Model.AssetSelectionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.AssetSelectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.AssetSelectionOutputV1)));
            
                return localVarApiResponse;
            }
        }
        /// <summary>
        ///  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> </param>
        /// <param name="body"></param>
        /// <param name="clearCache"> (optional, default to false)</param>
        /// <returns>ContentOutputV1</returns>
        public Telneria.Sdk.Model.ContentOutputV1 UpdateContent (string id, Telneria.Sdk.Model.ContentInputV1 body, bool? clearCache)
        {
             // clearCache is passed through unchanged. When it is null, the server default of
             // false applies. Only Data is returned.
             ApiResponse<Telneria.Sdk.Model.ContentOutputV1> localVarResponse = UpdateContentWithHttpInfo(id, body, clearCache);
             return localVarResponse.Data;
        }
    }
}
