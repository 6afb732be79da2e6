using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    ///  
    /// </summary>
    public partial class WorkbooksApi : IWorkbooksApi, IApiAccessor
    {
        /// <summary>
        /// AnnotationListOutputV1 Fetch all of the annotations that are contained within a worksheet
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch, or <code>0</code> to create a new workbook.</param>
        /// <param name="worksheetId">The ID of the worksheet to fetch.</param>
        /// <param name="offset">The pagination offset, defaults to 0 (optional)</param>
        /// <param name="limit">The pagination limit, defaults to 1000 (optional)</param>
        /// <returns>AnnotationListOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<AnnotationListOutputV1>> GetWorksheetUsagesAsyncWithHttpInfo (string workbookId, string worksheetId, int? offset = null, int? limit = null)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheetUsages");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorksheetUsages");
            

            // The placeholders are filled from pathParams by the client, so each key must match
            // its name in braces.
            var path = "/workbooks/{workbookId}/worksheets/{worksheetId}/usages";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader keeps per-call headers such as Accept and x-sq-csrf out of the
            // shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {  };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameters
            if (workbookId != null) pathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); 
            // path parameters
            if (worksheetId != null) pathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); 
            // query params
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            // Offset and limit are sent only when given, which leaves any paging defaults to the
            // server.
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter


            // authentication (httpCookieOrElseApiKey) required

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is sent only when a key with a prefix is configured; otherwise
                // the request depends on whatever credentials Configuration.DefaultHeader or the
                // client already carries.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch
            var sw = new Stopwatch();
            // The stopwatch starts once, before the first attempt, so retryTimeout bounds the
            // total time spent retrying, not the time of each call.
            sw.Start();

            // The loop has no delay between attempts, so a failing gateway is called again at
            // once. The only exit is the return or throw inside the if, which keeps the loop from
            // running forever.
            do
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync (path, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // A missing HTTP response shows up as status 0, not as an exception, and that is
                // what lets it be retried.
                int statusCode = (int) response.StatusCode;

                // The request is repeated only while the status is 0 (no HTTP response was
                // received) or 504 (gateway timeout), and only while retryTimeout is non-zero and
                // the elapsed time is still at or under it. Any other status, or a retryTimeout of
                // 0, ends the loop on the first attempt.
                if ((statusCode != 0 && statusCode != 504) ||
                    (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) == false)
                {
                    // The exception factory sees only the final response, never the retried ones.
                    // A status of 0 or 504 that outlasts the time limit therefore reaches it just
                    // like any other error.
                    if (ExceptionFactory != null)
                    {
                        // If the factory returns null, the response is still deserialized and
                        // returned, even when the status code reports an error.
                        Exception exception = ExceptionFactory("GetWorksheetUsages", response);
                        if (exception != null) throw exception;
                    }

                    // Response headers are turned into a dictionary keyed by name, so a header
                    // name that appears twice makes ToDictionary throw.
                    return new ApiResponse<AnnotationListOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (AnnotationListOutputV1) Configuration.ApiClient.Deserialize(response,
                            typeof(AnnotationListOutputV1)));
                }

            } while (true);
        }
        /// <summary>
        /// WorksheetOutputList Gets a list of all worksheets and analyses in the specified
        /// workbook, excluding archived workbooks by default.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch, or <code>0</code> to create a new workbook.</param>
        /// <param name="offset">The pagination offset, defaults to 0 (optional)</param>
        /// <param name="limit">The pagination limit, defaults to 1000 (optional)</param>
        /// <param name="isArchived">Set to true to fetch the archived Journal only (optional)</param>
        /// <returns>WorksheetOutputListV1</returns>
        public async System.Threading.Tasks.Task<WorksheetOutputListV1> GetWorksheetsAsync (string workbookId, int? offset = null, int? limit = null, bool? isArchived = null)
        {
             // This wrapper drops the status code and headers and returns only the deserialized
             // body.
             ApiResponse<WorksheetOutputListV1> localVarResponse = await GetWorksheetsAsyncWithHttpInfo(workbookId, offset, limit, isArchived);
             return localVarResponse.Data;

        }
        /// <summary>
        /// WorksheetOutputList Gets a list of all worksheets and analyses in the specified
        /// workbook, excluding archived workbooks by default.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch, or <code>0</code> to create a new workbook.</param>
        /// <param name="offset">The pagination offset, defaults to 0 (optional)</param>
        /// <param name="limit">The pagination limit, defaults to 1000 (optional)</param>
        /// <param name="isArchived">Set to true to fetch the archived Journal only (optional)</param>
        /// <returns>WorksheetOutputListV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<WorksheetOutputListV1>> GetWorksheetsAsyncWithHttpInfo (string workbookId, int? offset = null, int? limit = null, bool? isArchived = null)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheets");
            

            var path = "/workbooks/{workbookId}/worksheets";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a copy, so headers added for this call do not leak into DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {  };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameters
            if (workbookId != null) pathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); 
            // query params
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            // Offset and limit are sent only when given, which leaves any paging defaults to the
            // server.
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // When isArchived is left null, no filter is sent and the server's default applies.
            if (isArchived != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter


            // authentication (httpCookieOrElseApiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch
            var sw = new Stopwatch();
            // The timer covers all attempts together rather than each one separately.
            sw.Start();

            // There is no pause between attempts; the loop ends only through the return or throw
            // below once the status or the time limit stops the retry.
            do
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync (path, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;

                // Retry rule: a status of 0 or 504 sends the request again until retryTimeout
                // milliseconds have passed; with retryTimeout 0 there is no retry at all. Example:
                // with retryTimeout 30000, a 504 received 12000 ms in is retried, and a 504
                // received 31000 ms in is returned.
                if ((statusCode != 0 && statusCode != 504) ||
                    (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) == false)
                {
                    if (ExceptionFactory != null)
                    {
                        // The factory sees only the response that ended the loop; a null result
                        // lets even an error status be returned as data.
                        Exception exception = ExceptionFactory("GetWorksheets", response);
                        if (exception != null) throw exception;
                    }

                    // Header names must be unique, because ToDictionary throws on a repeated key.
                    return new ApiResponse<WorksheetOutputListV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (WorksheetOutputListV1) Configuration.ApiClient.Deserialize(response,
                            typeof(WorksheetOutputListV1)));
                }

            } while (true);
        }
        /// <summary>
        /// WorkstepOutput Returns information about the specified workstep, specified by
        ///  the workbook, worksheet and workstep IDs.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch</param>
        /// <param name="worksheetId">The ID of the worksheet to fetch</param>
        /// <param name="workstepId">The ID of the workstep to fetch</param>
        /// <returns>WorkstepOutputV1</returns>
        public async System.Threading.Tasks.Task<WorkstepOutputV1> GetWorkstepAsync (string workbookId, string worksheetId, string workstepId)
        {
             // This wrapper drops the status code and headers and returns only the deserialized
             // body.
             ApiResponse<WorkstepOutputV1> localVarResponse = await GetWorkstepAsyncWithHttpInfo(workbookId, worksheetId, workstepId);
             return localVarResponse.Data;

        }
        /// <summary>
        /// WorkstepOutput Returns information about the specified workstep, specified by
        ///  the workbook, worksheet and workstep IDs.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch</param>
        /// <param name="worksheetId">The ID of the worksheet to fetch</param>
        /// <param name="workstepId">The ID of the workstep to fetch</param>
        /// <returns>WorkstepOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<WorkstepOutputV1>> GetWorkstepAsyncWithHttpInfo (string workbookId, string worksheetId, string workstepId)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new ApiException(400, "Missing required parameter 'workstepId' when calling WorkbooksApi->GetWorkstep");
            

            var path = "/workbooks/{workbookId}/worksheets/{worksheetId}/worksteps/{workstepId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a copy, so headers added for this call do not leak into DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {  };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            
            String[] httpHeaderAccepts = new String[] { "application/vnd.telneria.v1+json" };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameters
            if (workbookId != null) pathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); 
            // path parameters
            if (worksheetId != null) pathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); 
            // path parameters
            if (workstepId != null) pathParams.Add("workstepId", Configuration.ApiClient.ParameterToString(workstepId)); 

            // authentication (httpCookieOrElseApiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch
            var sw = new Stopwatch();
            // The timer covers all attempts together rather than each one separately.
            sw.Start();

            do
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync (path, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;

                // The same retry rule applies here: only a status of 0 or 504 is retried, and only
                // until retryTimeout milliseconds have passed; a retryTimeout of 0 disables
                // retrying.
                if ((statusCode != 0 && statusCode != 504) ||
                    (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) == false)
                {
                    if (ExceptionFactory != null)
                    {
                        // The factory sees only the response that ended the loop; a null result
                        // lets even an error status be returned as data.
                        Exception exception = ExceptionFactory("GetWorkstep", response);
                        if (exception != null) throw exception;
                    }

                    // Header names must be unique, because ToDictionary throws on a repeated key.
                    return new ApiResponse<WorkstepOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (WorkstepOutputV1) Configuration.ApiClient.Deserialize(response,
                            typeof(WorkstepOutputV1)));
                }

            } while (true);
        }
        /// <summary>
        /// WorksheetOutput Change the position of a Worksheet in Analysis tabs bar
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch, or <code>0</code> to create a new workbook.</param>
        /// <param name="worksheetId">The ID of the Worksheet that will be placed before/after another Worksheet in the Analysis tabs bar</param>
        /// <param name="nextWorksheetId">The ID of the Worksheet that will hold the new location of the Worksheet being moved</param>
        /// <returns>WorksheetOutputV1</returns>
        public async System.Threading.Tasks.Task<WorksheetOutputV1> MoveWorksheetAsync (string workbookId, string worksheetId, string nextWorksheetId)
        {
             // This wrapper drops the status code and headers and returns only the deserialized
             // body.
             ApiResponse<WorksheetOutputV1> localVarResponse = await MoveWorksheetAsyncWithHttpInfo(workbookId, worksheetId, nextWorksheetId);
             return localVarResponse.Data;

        }
        /// <summary>
        /// Change the position of a Worksheet in Analysis tabs bar
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>          
        /// <param name="workbookId">The ID of the workbook to fetch, or <code>0</code> to create a new workbook.</param>
        /// <param name="worksheetId">The ID of the Worksheet that will be placed before/after another Worksheet in the Analysis tabs bar</param>
        /// <param name="nextWorksheetId">The ID of the Worksheet that will hold the new location of the Worksheet being moved</param>
        /// <returns>WorksheetOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<WorksheetOutputV1>> MoveWorksheetAsyncWithHttpInfo (string workbookId, string worksheetId, string nextWorksheetId)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->MoveWorksheet");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->MoveWorksheet");
            // verify the required parameter 'nextWorksheetId' is set
            if (nextWorksheetId == null)
                throw new ApiException(400, "Missing required parameter 'nextWorksheetId' when calling WorkbooksApi->MoveWorksheet");
            

            // Only workbookId is a path placeholder; the two worksheet IDs travel as query
            // parameters.
            var path = "/workbooks/{workbookId}/worksheets/move";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a copy, so headers added for this call do not leak into DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {  };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            
            String[] httpHeaderAccepts = new String[] {  };
            // No media type is listed here, unlike the GET calls; the Accept header is set only if
            // SelectHeaderAccept returns a value for an empty list.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameters
            if (workbookId != null) pathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); 
            // query params
            if (worksheetId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "worksheetId", worksheetId)); // query parameter
            // Both IDs have already been checked for null above, so both query parameters are
            // always sent.
            if (nextWorksheetId != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nextWorksheetId", nextWorksheetId)); // query parameter


            // authentication (httpCookieOrElseApiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch
            var sw = new Stopwatch();
            // The timer covers all attempts together rather than each one separately.
            sw.Start();

            do
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync (path, 
                    Method.PATCH, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int) response.StatusCode;

                // This PATCH is retried under the same rule as the GETs, so a move whose response
                // was lost (status 0) or timed out at the gateway (504) is sent again with the
                // same parameters until retryTimeout runs out.
                if ((statusCode != 0 && statusCode != 504) ||
                    (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) == false)
                {
                    if (ExceptionFactory != null)
                    {
                        // The factory sees only the response that ended the loop; a null result
                        // lets even an error status be returned as data.
                        Exception exception = ExceptionFactory("MoveWorksheet", response);
                        if (exception != null) throw exception;
                    }

                    // Header names must be unique, because ToDictionary throws on a repeated key.
                    return new ApiResponse<WorksheetOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (WorksheetOutputV1) Configuration.ApiClient.Deserialize(response,
                            typeof(WorksheetOutputV1)));
                }

            } while (true);
        }
    }
}
