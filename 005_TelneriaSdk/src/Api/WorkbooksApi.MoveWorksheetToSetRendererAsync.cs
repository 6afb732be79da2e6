using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class WorkbooksApi : IWorkbooksApi, IApiAccessor
    {

        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorksheetOutputV1>> MoveWorksheetAsyncWithHttpInfo (string workbookId, string worksheetId, string nextWorksheetId = null)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->MoveWorksheet");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->MoveWorksheet");

            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/next";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of the configured default headers, so the per-call Accept and
            // x-sq-csrf entries set below do not change the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null checks at the top already rule out null here, so these guards always add
            // the path values. The names must match the {workbookId} and {worksheetId}
            // placeholders in localVarPath.
            if (workbookId != null) localVarPathParams.Add("workbookId", this.Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", this.Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            // nextWorksheetId is sent as a query parameter, not in the path. Leaving it null sends
            // no parameter at all, and the summary below says the worksheet then moves to the end.
            if (nextWorksheetId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "nextWorksheetId", nextWorksheetId)); // query parameter

            // authentication (csrfAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only when a key is configured. Without it the request is
                // still sent, and the server decides how to answer.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Adds support for automatic retries in the case of a timeout (no response)
            // There may be a problem under very high load correlated with inactivity timeouts (504)
            var sw = new Stopwatch();
            // The stopwatch starts before the first request, so retryTimeout limits the total time
            // spent on all attempts, not the time of each attempt. The final attempt can begin
            // just before the limit and run past it.
            sw.Start();
            // The loop exits only through the return or throw inside the exit condition. There is
            // no delay between attempts, so a server that keeps answering 504 is called again at
            // once until retryTimeout has passed.
            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)response.StatusCode;

                // Retry only when the status is 0 (no response was received) or 504, while the
                // elapsed time is still within retryTimeout. Any other status ends the loop at
                // once, success or error. A retryTimeout of 0 turns retries off, so the first
                // response is used as it is. Once the elapsed time passes retryTimeout, the last 0
                // or 504 response is handed on instead of being retried.
                if ((statusCode != 0 && statusCode != 504) || sw.ElapsedMilliseconds > this.retryTimeout
                    || this.retryTimeout == 0)
                {

                    int localVarStatusCode = (int) response.StatusCode;

                    if (ExceptionFactory != null)
                    {
                        // ExceptionFactory decides whether a status counts as a failure. When it
                        // returns null, or is not set, an error or 0 response is returned as a
                        // normal ApiResponse. Data may then be null or unusable.
                        Exception exception = ExceptionFactory("MoveWorksheet", response);
                        if (exception != null) throw exception;
                    }

                    // Headers are flattened into a dictionary keyed by name. A response that
                    // repeats a header name would make ToDictionary throw.
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorksheetOutputV1>(localVarStatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.WorksheetOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.WorksheetOutputV1)));

                }
            }
        }

        /// <summary>
        /// Moves this worksheet to occur ahead of the worksheet identified by nextWorksheetId.  If nextWorksheetId is omitted, the worksheet is moved to the end of the worksheets.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">Input Workbook ID</param>
        /// <param name="worksheetId">Input Worksheet ID</param>
        /// <param name="nextWorksheetId">Worksheet to move this worksheet in front of (optional)</param>
        /// <returns>WorksheetOutputV1</returns>
        public async System.Threading.Tasks.Task<WorksheetOutputV1> MoveWorksheetAsync(string workbookId, string worksheetId, string nextWorksheetId = null)
        {
             // Only the body is returned. The status code and headers are dropped, so callers that
             // need them should call MoveWorksheetAsyncWithHttpInfo.
             ApiResponse<WorksheetOutputV1> localVarResponse = await MoveWorksheetAsyncWithHttpInfo(workbookId, worksheetId, nextWorksheetId);
             return localVarResponse.Data;

        }



        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1>> SetCurrentWorkstepAsyncWithHttpInfo (string workbookId, string worksheetId, string workstepId)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->SetCurrentWorkstep");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->SetCurrentWorkstep");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new ApiException(400, "Missing required parameter 'workstepId' when calling WorkbooksApi->SetCurrentWorkstep");

            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/worksteps/{workstepId}/current";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (workbookId != null) localVarPathParams.Add("workbookId", this.Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", this.Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            // All three IDs are path segments in localVarPath, and each is already known to be
            // non-null here.
            if (workstepId != null) localVarPathParams.Add("workstepId", this.Configuration.ApiClient.ParameterToString(workstepId)); // path parameter

            // authentication (csrfAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Adds support for automatic retries in the case of a timeout (no response)
            // There may be a problem under very high load correlated with inactivity timeouts (504)
            var sw = new Stopwatch();
            sw.Start();
            // Setting the same current workstep again sends the identical request, so a retry
            // after a lost response asks for the same end state.
            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)response.StatusCode;

                // Same retry rule as MoveWorksheet. A 0 or 504 response repeats the identical POST
                // until retryTimeout has passed, unless retryTimeout is 0.
                if ((statusCode != 0 && statusCode != 504) || sw.ElapsedMilliseconds > this.retryTimeout
                    || this.retryTimeout == 0)
                {

                    int localVarStatusCode = (int) response.StatusCode;

                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetCurrentWorkstep", response);
                        if (exception != null) throw exception;
                    }

                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1>(localVarStatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.WorkstepOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.WorkstepOutputV1)));

                }
            }
        }

        /// <summary>
        /// Sets the worksheet&#39;s current display to the workstep with the given ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">Input Workbook ID</param>
        /// <param name="worksheetId">Input Worksheet ID</param>
        /// <param name="workstepId">Input Workstep ID</param>
        /// <returns>WorkstepOutputV1</returns>
        public async System.Threading.Tasks.Task<WorkstepOutputV1> SetCurrentWorkstepAsync(string workbookId, string worksheetId, string workstepId)
        {
             // Only the body is returned. Use the WithHttpInfo variant to see the status code and
             // headers.
             ApiResponse<WorkstepOutputV1> localVarResponse = await SetCurrentWorkstepAsyncWithHttpInfo(workbookId, worksheetId, workstepId);
             return localVarResponse.Data;

        }




        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> SetRendererAsyncWithHttpInfo (Guid? id, Guid? userId)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling WorkbooksApi->SetRenderer");
            // verify the required parameter 'userId' is set
            if (userId == null)
                throw new ApiException(400, "Missing required parameter 'userId' when calling WorkbooksApi->SetRenderer");

            var localVarPath = "/workbooks/{id}/renderer";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = this.Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The nullable Guid is formatted by ParameterToString for the {id} path segment. The
            // null check above ensures it has a value.
            if (id != null) localVarPathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter
            // userId goes in the query string, not in the path or body. The body stays null for
            // this POST.
            if (userId != null) localVarQueryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "userId", userId)); // query parameter

            // authentication (csrfAuth) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Adds support for automatic retries in the case of a timeout (no response)
            // There may be a problem under very high load correlated with inactivity timeouts (504)
            var sw = new Stopwatch();
            sw.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await this.Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)response.StatusCode;

                // Same retry rule as the other calls. A status of 0 or 504 repeats the POST until
                // retryTimeout has passed, unless retryTimeout is 0.
                if ((statusCode != 0 && statusCode != 504) || sw.ElapsedMilliseconds > this.retryTimeout
                    || this.retryTimeout == 0)
                {

                    int localVarStatusCode = (int) response.StatusCode;

                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetRenderer", response);
                        if (exception != null) throw exception;
                    }

                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.StatusMessageBase)));

                }
            }
        }

        /// <summary>
        /// Set the backend that will render this Workbook.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Workbook ID</param>
        /// <param name="userId">Worker ID that will render this workbook</param>
        /// <returns>StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> SetRendererAsync(Guid? id, Guid? userId)
        {
             // Returns only the status message body from the response.
             ApiResponse<StatusMessageBase> localVarResponse = await SetRendererAsyncWithHttpInfo(id, userId);
             return localVarResponse.Data;

        }
    }
}
