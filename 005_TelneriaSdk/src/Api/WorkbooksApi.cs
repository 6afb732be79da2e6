using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class WorkbooksApi :  IWorkbooksApi, IApiAccessor
    {
        /// <summary>
        /// Retrieves the status of all Worksheets in a Workbook. This endpoint is paginated. Worksheets are listed in the same order they appear in the UI. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="offset">Paginated queries are typically sorted by creation time. This number indicates the item within the list of queries that should be the first shown in the page returned by this API call. </param>
        /// <param name="limit">Limits the number of results in this API call. </param>
        /// <param name="isArchived">Whether the Item has been archived. Default is null, which will show both archived and unarchived items. </param>
        /// <returns>WorksheetOutputListV1</returns>
        public Telneria.Sdk.Client.ApiResponse<WorksheetOutputListV1> GetWorksheetsWithHeadersAndHttpInfo (string workbookId, int? offset, int? limit, bool? isArchived, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheets");

            var localVarPath = "/workbooks/{workbookId}/worksheets";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so setting Accept, x-sq-csrf or a custom header on this
            // request does not change the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The Content-Type list is empty for GET requests, so whatever SelectHeaderContentType
            // returns for an empty list is used.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when a value is selected; otherwise any Accept from DefaultHeader
            // stays in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null check cannot fail here because workbookId was rejected above when null; the
            // path template needs this key to fill {workbookId}.
            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            // offset, limit and isArchived are sent only when given. Leaving isArchived null lists
            // both archived and unarchived worksheets; offset and limit then fall back to server
            // defaults.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (isArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF key is added only when the configured value with its prefix is
                // non-empty, so with no key set the request goes without this header.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Custom headers are applied last, so they overwrite the default headers, Accept and
            // x-sq-csrf when a key matches. customHeaders must not be null; the foreach throws on
            // null. The WithHttpInfo wrappers always pass an empty dictionary.
            foreach (var headerParamsItem in customHeaders)
            {
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;
            }
            
            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();

            // The loop exits only by returning a response or throwing; every pass re-sends the
            // same path, query, header and body collections, so nothing in them may be changed by
            // a failed attempt.
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)localVarResponse.StatusCode;

                // Retries only a status of 0 (no HTTP response received, e.g. a network failure or
                // client-side timeout) or 504, and only while the elapsed time is within
                // retryTimeout milliseconds. A retryTimeout of 0 turns retrying off entirely, so
                // the first failure falls through to ExceptionFactory. The elapsed-time check
                // happens after each attempt, so a call that starts just before the limit can
                // still run its full length; with retryTimeout = 5000 and attempts taking 3000 ms
                // each, a second attempt starts at 3000 ms and the loop gives up after it ends at
                // 6000 ms. There is no delay between attempts, so retries follow each other
                // immediately.
                if ((statusCode == 0 || statusCode == 504) && stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // do the retry
                    continue;
                }

                // ExceptionFactory decides which statuses become exceptions; when it is null, or
                // it returns null, even an error response is returned as an ApiResponse whose data
                // may not deserialize to a usable object.
                if (ExceptionFactory != null)
                {
                    var exception = ExceptionFactory("GetWorksheets", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Response headers are turned into a dictionary keyed by name, so a header name
                // repeated in the response would make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<WorksheetOutputListV1>(statusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (WorksheetOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorksheetOutputListV1)));
            }
        }

        /// <summary>
        /// Retrieves the status of all Worksheets in a Workbook. This endpoint is paginated. Worksheets are listed in the same order they appear in the UI. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="offset">Paginated queries are typically sorted by creation time. This number indicates the item within the list of queries that should be the first shown in the page returned by this API call. </param>
        /// <param name="limit">Limits the number of results in this API call. </param>
        /// <param name="isArchived">Whether the Item has been archived. Default is null, which will show both archived and unarchived items. </param>
        /// <returns>Task of WorksheetOutputListV1</returns>
        public async System.Threading.Tasks.Task<WorksheetOutputListV1> GetWorksheetsAsync (string workbookId, int? offset, int? limit, bool? isArchived)
        {
             // Returns only Data, so the status code and headers of the response are dropped; use
             // the WithHttpInfo variant to see them.
             ApiResponse<WorksheetOutputListV1> localVarResponse = await GetWorksheetsAsyncWithHttpInfo(workbookId, offset, limit, isArchived);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves the status of all Worksheets in a Workbook. This endpoint is paginated. Worksheets are listed in the same order they appear in the UI. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="offset">Paginated queries are typically sorted by creation time. This number indicates the item within the list of queries that should be the first shown in the page returned by this API call. </param>
        /// <param name="limit">Limits the number of results in this API call. </param>
        /// <param name="isArchived">Whether the Item has been archived. Default is null, which will show both archived and unarchived items. </param>
        /// <returns>Task of ApiResponse (WorksheetOutputListV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorksheetOutputListV1>> GetWorksheetsAsyncWithHttpInfo (string workbookId, int? offset, int? limit, bool? isArchived)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorksheets");

            var localVarPath = "/workbooks/{workbookId}/worksheets";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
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

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (isArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The async variant makes one attempt with no retry loop, so a status-0 or 504
            // response goes straight to ExceptionFactory, unlike the synchronous method.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorksheets", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<WorksheetOutputListV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (WorksheetOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorksheetOutputListV1)));
            
        }

        /// <summary>
        /// Retrieve all of the information about a specified Workstep.   The returned saved property on the Workstep will be false if the Workstep exists only to allow the user to revert to the last known, saved state. In this \&quot;preview\&quot; state, the client should prevent the user from editing this workstep. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>WorkstepOutputV1</returns>
        public Telneria.Sdk.Model.WorkstepOutputV1 GetWorkstep (string workbookId, string worksheetId, string workstepId)
        {
             // Data may be null when ExceptionFactory lets an error response through without
             // throwing.
             ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> localVarResponse = GetWorkstepWithHttpInfo(workbookId, worksheetId, workstepId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Retrieve all of the information about a specified Workstep.   The returned saved property on the Workstep will be false if the Workstep exists only to allow the user to revert to the last known, saved state. In this \&quot;preview\&quot; state, the client should prevent the user from editing this workstep. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>ApiResponse of WorkstepOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> GetWorkstepWithHttpInfo (string workbookId, string worksheetId, string workstepId)
        {
             Dictionary<string, string> customHeaders = new Dictionary<string, string>();
             // Sends an empty custom header set, so only the default, Accept and CSRF headers go
             // out.
             return GetWorkstepWithHeadersAndHttpInfo(workbookId, worksheetId, workstepId, customHeaders);
        }

        /// <summary>
        /// Retrieve all of the information about a specified Workstep.   The returned saved property on the Workstep will be false if the Workstep exists only to allow the user to revert to the last known, saved state. In this \&quot;preview\&quot; state, the client should prevent the user from editing this workstep. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>ApiResponse of WorkstepOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> GetWorkstepWithHeadersAndHttpInfo (string workbookId, string worksheetId, string workstepId, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workstepId' when calling WorkbooksApi->GetWorkstep");

            // Every id is a path segment, so all three are required and were null-checked above.
            // Each is inserted through ParameterToString.
            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/worksteps/{workstepId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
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
            if (workstepId != null) localVarPathParams.Add("workstepId", Configuration.ApiClient.ParameterToString(workstepId)); // path parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Caller headers are copied after authentication, so a caller-supplied x-sq-csrf or
            // Accept replaces the computed one.
            foreach (var headerParamsItem in customHeaders)
            {
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;
            }
            
            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)localVarResponse.StatusCode;

                // Same retry rule as the worksheet listing: only status 0 or 504, only while
                // elapsed milliseconds stay within a nonzero retryTimeout, with no pause between
                // attempts.
                if ((statusCode == 0 || statusCode == 504) && stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // do the retry
                    continue;
                }

                // When retries stop, ExceptionFactory sees only the last response, so an error
                // raised here reflects the final attempt, not the first one.
                if (ExceptionFactory != null)
                {
                    var exception = ExceptionFactory("GetWorkstep", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Response headers become a dictionary here, and a header name that appears twice
                // would throw.
                return new Telneria.Sdk.Client.ApiResponse<WorkstepOutputV1>(statusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (WorkstepOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkstepOutputV1)));
            }
        }

        /// <summary>
        /// Retrieve all of the information about a specified Workstep.   The returned saved property on the Workstep will be false if the Workstep exists only to allow the user to revert to the last known, saved state. In this \&quot;preview\&quot; state, the client should prevent the user from editing this workstep. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>Task of WorkstepOutputV1</returns>
        public async System.Threading.Tasks.Task<WorkstepOutputV1> GetWorkstepAsync (string workbookId, string worksheetId, string workstepId)
        {
             ApiResponse<WorkstepOutputV1> localVarResponse = await GetWorkstepAsyncWithHttpInfo(workbookId, worksheetId, workstepId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieve all of the information about a specified Workstep.   The returned saved property on the Workstep will be false if the Workstep exists only to allow the user to revert to the last known, saved state. In this \&quot;preview\&quot; state, the client should prevent the user from editing this workstep. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>Task of ApiResponse (WorkstepOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorkstepOutputV1>> GetWorkstepAsyncWithHttpInfo (string workbookId, string worksheetId, string workstepId)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->GetWorkstep");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workstepId' when calling WorkbooksApi->GetWorkstep");

            // The same template as the sync variant, but without the caller headers or the retry
            // loop.
            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/worksteps/{workstepId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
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

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");
            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            if (workstepId != null) localVarPathParams.Add("workstepId", Configuration.ApiClient.ParameterToString(workstepId)); // path parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");


            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // No retry on the async path: a single attempt decides the outcome even when
            // retryTimeout is set.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetWorkstep", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<WorkstepOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (WorkstepOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkstepOutputV1)));
            
        }

        /// <summary>
        /// Reorder the Worksheets in the Workbook, displayed from left to right. This moves the Worksheet to be immediately left of the Worksheet identified by the nextWorksheetId. The nextWorksheetId can also be a reserved value to indicate that the Worksheet should be moved to the last or first position in the list:  - &#x60;__begin__&#x60; - Move to the &#x60;begin&#x60; position in the list. - &#x60;__end__&#x60; - Move to the &#x60;end&#x60; position in the list. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="nextWorksheetId">The ID of the next Worksheet</param>
        /// <returns>WorksheetOutputV1</returns>
        public Telneria.Sdk.Model.WorksheetOutputV1 MoveWorksheet (string workbookId, string worksheetId, string nextWorksheetId)
        {
             ApiResponse<Telneria.Sdk.Model.WorksheetOutputV1> localVarResponse = MoveWorksheetWithHttpInfo(workbookId, worksheetId, nextWorksheetId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Reorder the Worksheets in the Workbook, displayed from left to right. This moves the Worksheet to be immediately left of the Worksheet identified by the nextWorksheetId. The nextWorksheetId can also be a reserved value to indicate that the Worksheet should be moved to the last or first position in the list:  - &#x60;__begin__&#x60; - Move to the &#x60;begin&#x60; position in the list. - &#x60;__end__&#x60; - Move to the &#x60;end&#x60; position in the list. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="nextWorksheetId">The ID of the next Worksheet</param>
        /// <returns>ApiResponse of WorksheetOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorksheetOutputV1> MoveWorksheetWithHttpInfo (string workbookId, string worksheetId, string nextWorksheetId)
        {
             Dictionary<string, string> customHeaders = new Dictionary<string, string>();
             // Passes an empty header dictionary, which keeps the later foreach from seeing null.
             return MoveWorksheetWithHeadersAndHttpInfo(workbookId, worksheetId, nextWorksheetId, customHeaders);
        }

        /// <summary>
        /// Reorder the Worksheets in the Workbook, displayed from left to right. This moves the Worksheet to be immediately left of the Worksheet identified by the nextWorksheetId. The nextWorksheetId can also be a reserved value to indicate that the Worksheet should be moved to the last or first position in the list:  - &#x60;__begin__&#x60; - Move to the &#x60;begin&#x60; position in the list. - &#x60;__end__&#x60; - Move to the &#x60;end&#x60; position in the list. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="nextWorksheetId">The ID of the next Worksheet</param>
        /// <returns>ApiResponse of WorksheetOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorksheetOutputV1> MoveWorksheetWithHeadersAndHttpInfo (string workbookId, string worksheetId, string nextWorksheetId, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->MoveWorksheet");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->MoveWorksheet");

            // The request body stays null; the move is expressed entirely by the path and the
            // nextWorksheetId query parameter, even though a JSON content type is declared.
            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/next";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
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

            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            // nextWorksheetId is optional and travels in the query string, not the path. Leaving
            // it null sends no target, so the server decides what happens. The reserved values
            // __begin__ and __end__ go through unchanged.
            if (nextWorksheetId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "nextWorksheetId", nextWorksheetId)); // query parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Caller headers win over every header set above because they are copied last; a null
            // dictionary throws here before any request is sent.
            foreach (var headerParamsItem in customHeaders)
            {
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;
            }
            
            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)localVarResponse.StatusCode;

                // This call is a POST that moves a worksheet, yet it is retried on 0 or 504 just
                // like the reads. A 504 or a dropped connection can arrive after the server has
                // already applied the move, so a retry may repeat it; moving to the same neighbour
                // again should give the same final order, but the response shows only the last
                // attempt.
                if ((statusCode == 0 || statusCode == 504) && stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // do the retry
                    continue;
                }

                // If the retry budget runs out on a 0 or 504, that last failing response goes to
                // ExceptionFactory, just as it would with retrying turned off.
                if (ExceptionFactory != null)
                {
                    var exception = ExceptionFactory("MoveWorksheet", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The result is built from the final attempt; duplicate response header names
                // would make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<WorksheetOutputV1>(statusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (WorksheetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorksheetOutputV1)));
            }
        }

        /// <summary>
        /// Sets the Worksheet to a Workstep. Changes the current displayed Workstep for a Worksheet. This action affords different behavior depending upon whether the Workstep is the latest in the Worksheet. - **When the Workstep is the latest**, the Worksheet displays normally and the Workstep becomes the latest saved state of the Worksheet.  - **When the Workstep is not the latest**, the Worksheet returns the following properties: `\&quot;preview\&quot;: true, \&quot;saved\&quot;: false`. In this preview state, the client should prevent the user from editing the Worksheet. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>WorkstepOutputV1</returns>
        public Telneria.Sdk.Model.WorkstepOutputV1 SetCurrentWorkstep (string workbookId, string worksheetId, string workstepId)
        {
             ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> localVarResponse = SetCurrentWorkstepWithHttpInfo(workbookId, worksheetId, workstepId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Sets the Worksheet to a Workstep. Changes the current displayed Workstep for a Worksheet. This action affords different behavior depending upon whether the Workstep is the latest in the Worksheet. - **When the Workstep is the latest**, the Worksheet displays normally and the Workstep becomes the latest saved state of the Worksheet.  - **When the Workstep is not the latest**, the Worksheet returns the following properties: `\&quot;preview\&quot;: true, \&quot;saved\&quot;: false`. In this preview state, the client should prevent the user from editing the Worksheet. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>ApiResponse of WorkstepOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> SetCurrentWorkstepWithHttpInfo (string workbookId, string worksheetId, string workstepId)
        {
             Dictionary<string, string> customHeaders = new Dictionary<string, string>();
             // An empty dictionary stands in for custom headers so the shared implementation can
             // iterate it safely.
             return SetCurrentWorkstepWithHeadersAndHttpInfo(workbookId, worksheetId, workstepId, customHeaders);
        }

        /// <summary>
        /// Sets the Worksheet to a Workstep. Changes the current displayed Workstep for a Worksheet. This action affords different behavior depending upon whether the Workstep is the latest in the Worksheet. - **When the Workstep is the latest**, the Worksheet displays normally and the Workstep becomes the latest saved state of the Worksheet.  - **When the Workstep is not the latest**, the Worksheet returns the following properties: `\&quot;preview\&quot;: true, \&quot;saved\&quot;: false`. In this preview state, the client should prevent the user from editing the Worksheet. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="workbookId">ID of the Workbook</param>
        /// <param name="worksheetId">ID of the Worksheet</param>
        /// <param name="workstepId">ID of the Workstep</param>
        /// <returns>ApiResponse of WorkstepOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkstepOutputV1> SetCurrentWorkstepWithHeadersAndHttpInfo (string workbookId, string worksheetId, string workstepId, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'workbookId' is set
            if (workbookId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workbookId' when calling WorkbooksApi->SetCurrentWorkstep");
            // verify the required parameter 'worksheetId' is set
            if (worksheetId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'worksheetId' when calling WorkbooksApi->SetCurrentWorkstep");
            // verify the required parameter 'workstepId' is set
            if (workstepId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'workstepId' when calling WorkbooksApi->SetCurrentWorkstep");

            // The current workstep is chosen purely by path parameters and the POST carries no
            // body. Picking a workstep that is not the latest puts the worksheet into preview
            // state rather than saving it.
            var localVarPath = "/workbooks/{workbookId}/worksheets/{worksheetId}/worksteps/{workstepId}/current";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, RestSharp.FileParameter>();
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

            if (workbookId != null) localVarPathParams.Add("workbookId", Configuration.ApiClient.ParameterToString(workbookId)); // path parameter
            if (worksheetId != null) localVarPathParams.Add("worksheetId", Configuration.ApiClient.ParameterToString(worksheetId)); // path parameter
            if (workstepId != null) localVarPathParams.Add("workstepId", Configuration.ApiClient.ParameterToString(workstepId)); // path parameter

            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Custom headers override defaults and the x-sq-csrf value when keys collide; this is
            // also the only place caller headers reach the request.
            foreach (var headerParamsItem in customHeaders)
            {
                localVarHeaderParams[headerParamsItem.Key] = headerParamsItem.Value;
            }
            
            // R# code contracts block
            Debug.Assert(localVarPath != null, "localVarPath != null");
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                var statusCode = (int)localVarResponse.StatusCode;

                // This POST changes the current workstep and is retried on status 0 or 504 while
                // within a nonzero retryTimeout. If the first attempt reached the server before
                // the failure, the retry sends the same workstep again and only the last response
                // is returned.
                if ((statusCode == 0 || statusCode == 504) && stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0) {
                    // do the retry
                    continue;
                }

                // Error mapping sees only the final attempt's response; earlier 0 or 504 responses
                // are dropped without a trace.
                if (ExceptionFactory != null)
                {
                    var exception = ExceptionFactory("SetCurrentWorkstep", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Deserializes into WorkstepOutputV1 from the last attempt's response; repeated
                // header names would throw while the dictionary is built.
                return new Telneria.Sdk.Client.ApiResponse<WorkstepOutputV1>(statusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                    (WorkstepOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkstepOutputV1)));
            }
        }

        /// <summary>
        /// Update a render context in use by a user.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Renderer size to switch to (optional)</param>
        /// <param name="userId">The id of the user of interest (optional)</param>
        /// <returns>StatusMessageBase</returns>
        public Telneria.Sdk.Model.StatusMessageBase SetRenderer (Guid? id, Guid? userId)
        {
             // Returns only the status message body; the HTTP status is available only through the
             // WithHttpInfo variant.
             ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = SetRendererWithHttpInfo(id, userId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Update a render context in use by a user.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Renderer size to switch to (optional)</param>
        /// <param name="userId">The id of the user of interest (optional)</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> SetRendererWithHttpInfo (Guid? id, Guid? userId)
        {
             Dictionary<string, string> customHeaders = new Dictionary<string, string>();
             // Both ids are optional and are passed through as given; null values are handled in
             // the WithHeaders implementation.
             return SetRendererWithHeadersAndHttpInfo(id, userId, customHeaders);
        }
    }
}
