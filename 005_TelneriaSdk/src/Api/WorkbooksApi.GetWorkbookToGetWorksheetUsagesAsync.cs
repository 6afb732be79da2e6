using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using System.Threading.Tasks;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class WorkbooksApi : IWorkbooksApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Returns the Workbook with the given ID, containing all of its Worksheets and WorkstepsCondition Parameters: 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>Task of WorkbookOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1>> GetWorkbookAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling WorkbooksApi->GetWorkbook");

            var localVarPath = "/workbooks/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This copies DefaultHeader, so the Accept and CSRF entries set below stay with this
            // request and never touch the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                };
            // No content types are listed because a GET has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The path parameter is never null here, because null was already rejected above with
            // status 400. So the {id} placeholder is always filled.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // Cross-site Request Forgery prevention.
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is sent only when a non-empty x-sq-csrf key is configured, so
                // sessions without one send no CSRF header.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // The stopwatch starts before the first attempt, so retryTimeout bounds the total time
            // spent retrying, not the length of a single request. retryTimeout is in milliseconds
            // because ElapsedMilliseconds is compared to it.
            var timer = new Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {

                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Only a status of 0 (the request got no HTTP response at all) or 504 (gateway
                // timeout) leads to another attempt. Any real server answer, including 4xx and
                // other 5xx errors, ends the loop at once and goes to ExceptionFactory. Adding a
                // code here makes it retryable for every caller of GetWorkbook.
                if ((int)localVarResponse.StatusCode != 0 && (int)localVarResponse.StatusCode != 504) break;
                // A retryTimeout of 0 turns retrying off, so exactly one attempt is made.
                // Otherwise the check runs only after an attempt, so the last attempt can start
                // just before the limit and run past it. There is no delay between attempts, so a
                // fast-failing connection is hit repeatedly until the limit.
                if (timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;

            }

            // After the loop this may still be 0 or 504 when the time limit ran out. In that case
            // the last failed response is what gets reported.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // If ExceptionFactory is null, no status is turned into an exception, and an error
            // response is returned as a normal ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorkbook", localVarResponse);
                if (exception != null) throw exception;
            }

            // A duplicate header name in the response makes ToDictionary throw ArgumentException,
            // so repeated headers would fail here rather than be merged.
            return new Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (WorkbookOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkbookOutputV1)));
            
        }

        /// <summary>
        /// Returns the Workbook with the given ID, containing all of its Worksheets and WorkstepsCondition Parameters: 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>Task of WorkbookOutputV1</returns>
        public async System.Threading.Tasks.Task<WorkbookOutputV1> GetWorkbookAsync (string id)
        {
            // This gives only the deserialized body and drops the status code and headers. Errors
            // still surface as exceptions from the call.
            ApiResponse<WorkbookOutputV1> localVarResponse = await GetWorkbookAsyncWithHttpInfo(id);
            return localVarResponse.Data;

        }
        /// <summary>
        /// Returns an array of Workbook items sorted by Name in ascending order. Parameters:   
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">If specified, only Items owned by this user are returned</param>
        /// <param name="isArchived">If specified, only Items with the specified archived state are returned</param>
        /// <param name="sortOrder">Determines the order that Items will appear in the list (optional, default to Name)</param>
        /// <param name="offset">The index of the first instance to return (optional, default to 0)</param>
        /// <param name="limit">The maximum number of instances to return (optional, default to 20)</param>
        /// <returns>Task of WorkbookOutputListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorkbookOutputListV1>> GetWorkbooksAsyncWithHttpInfo (string userId = null, bool? isArchived = null, string sortOrder = null, int? offset = null, int? limit = null)
        {

            var localVarPath = "/workbooks";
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

            // Filters that are null are left out of the query string entirely, so the server's own
            // defaults apply. For example, a sort order of Name, an offset of 0 and a limit of 20.
            if (userId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "userId", userId)); // query parameter
            if (isArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter
            if (sortOrder != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortOrder", sortOrder)); // query parameter
            // Paging example: an offset of 40 with a limit of 20 asks for items 40 to 59.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Cross-site Request Forgery prevention.
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            var timer = new Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {

                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Same retry rule as in GetWorkbook: only status 0 or 504 is retried. Every other
                // status, including errors, is final.
                if ((int)localVarResponse.StatusCode != 0 && (int)localVarResponse.StatusCode != 504) break;
                // A retryTimeout of 0 means a single attempt. Otherwise attempts repeat with no
                // delay until the elapsed time passes retryTimeout.
                if (timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;

            }

            // This can still be 0 or 504 if retrying stopped because the time ran out.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorkbooks", localVarResponse);
                if (exception != null) throw exception;
            }

            // Repeated response header names make ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<WorkbookOutputListV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (WorkbookOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkbookOutputListV1)));
            
        }

        /// <summary>
        /// Returns an array of Workbook items sorted by Name in ascending order. Parameters:   
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="userId">If specified, only Items owned by this user are returned</param>
        /// <param name="isArchived">If specified, only Items with the specified archived state are returned</param>
        /// <param name="sortOrder">Determines the order that Items will appear in the list (optional, default to Name)</param>
        /// <param name="offset">The index of the first instance to return (optional, default to 0)</param>
        /// <param name="limit">The maximum number of instances to return (optional, default to 20)</param>
        /// <returns>Task of WorkbookOutputListV1</returns>
        public async System.Threading.Tasks.Task<WorkbookOutputListV1> GetWorkbooksAsync (string userId = null, bool? isArchived = null, string sortOrder = null, int? offset = null, int? limit = null)
        {
            // Null arguments are passed through unchanged, so leaving them out keeps the server
            // defaults.
            ApiResponse<WorkbookOutputListV1> localVarResponse = await GetWorkbooksAsyncWithHttpInfo(userId, isArchived, sortOrder, offset, limit);
            return localVarResponse.Data;

        }
        /// <summary>
        /// Returns the Worksheet of the Workbook with the given ID Parameters:  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId"></param>
        /// <param name="worksheetId"></param>
        /// <returns>Task of WorksheetOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorksheetOutputV1>> GetWorksheetAsyncWithHttpInfo (string workbookId, string worksheetId)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheet");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorksheet");

            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}";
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

            // Both IDs were already checked for null above, so both placeholders in the path are
            // always filled.
            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter

            // Cross-site Request Forgery prevention.
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            var timer = new Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {

                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Only status 0 (no response) and 504 are retried. Any other status is final.
                if ((int)localVarResponse.StatusCode != 0 && (int)localVarResponse.StatusCode != 504) break;
                // A retryTimeout of 0 means a single attempt. Otherwise attempts repeat with no
                // pause until the elapsed time exceeds the limit.
                if (timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;

            }

            // This may still be 0 or 504 when the limit was reached.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorksheet", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated response header name makes ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<WorksheetOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (WorksheetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorksheetOutputV1)));
            
        }

        /// <summary>
        /// Returns the Worksheet of the Workbook with the given ID Parameters:  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId"></param>
        /// <param name="worksheetId"></param>
        /// <returns>Task of WorksheetOutputV1</returns>
        public async System.Threading.Tasks.Task<WorksheetOutputV1> GetWorksheetAsync (string workbookId, string worksheetId)
        {
            ApiResponse<WorksheetOutputV1> localVarResponse = await GetWorksheetAsyncWithHttpInfo(workbookId, worksheetId);
            return localVarResponse.Data;

        }
        /// <summary>
        /// Returns an array of UltraBubbles referencing this Worksheet Parameters:  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId"></param>
        /// <param name="worksheetId"></param>
        /// <param name="offset">The index of the first instance to return (optional, default to 0)</param>
        /// <param name="limit">The maximum number of instances to return (optional, default to 20)</param>
        /// <returns>Task of AnnotationListOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<AnnotationListOutputV1>> GetWorksheetUsagesAsyncWithHttpInfo (string workbookId, string worksheetId, int? offset = null, int? limit = null)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheetUsages");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorksheetUsages");

            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/usages";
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

            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            // Paging is optional. When offset or limit is null it is not sent, and the server
            // defaults of 0 and 20 apply.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Cross-site Request Forgery prevention.
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            var timer = new Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {

                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // The same retry rule as the other calls: only status 0 and 504 repeat the
                // request.
                if ((int)localVarResponse.StatusCode != 0 && (int)localVarResponse.StatusCode != 504) break;
                // A retryTimeout of 0 means one attempt only. The time check happens after each
                // attempt, so the total time can overrun the limit by one request.
                if (timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;

            }

            // This may still hold 0 or 504 if the time limit ended the retries.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorksheetUsages", localVarResponse);
                if (exception != null) throw exception;
            }

            // A repeated response header name makes ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<AnnotationListOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AnnotationListOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AnnotationListOutputV1)));
            
        }

        /// <summary>
        /// Returns an array of UltraBubbles referencing this Worksheet Parameters:  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId"></param>
        /// <param name="worksheetId"></param>
        /// <param name="offset">The index of the first instance to return (optional, default to 0)</param>
        /// <param name="limit">The maximum number of instances to return (optional, default to 20)</param>
        /// <returns>Task of AnnotationListOutputV1</returns>
        public async System.Threading.Tasks.Task<AnnotationListOutputV1> GetWorksheetUsagesAsync (string workbookId, string worksheetId, int? offset = null, int? limit = null)
        {
            // Only the body is returned. To read the status or headers, call the WithHttpInfo
            // variant.
            ApiResponse<AnnotationListOutputV1> localVarResponse = await GetWorksheetUsagesAsyncWithHttpInfo(workbookId, worksheetId, offset, limit);
            return localVarResponse.Data;

        }
    }
}
