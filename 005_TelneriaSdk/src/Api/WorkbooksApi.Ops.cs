using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class WorkbooksApi : IWorkbooksApi, IApiAccessor
    {
        /// <param name="customHeaders">Additional headers to send with the request</param>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> SetRendererWithHeadersAndHttpInfo (Guid? id, Guid? userId, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) this.Configuration.ApiClient.CallApi(localVarPath,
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
        /// Returns the Workbook with the given ID, containing all of its Worksheets and WorkstepsCondition Parameters: 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>WorkbookOutputV1</returns>
        public WorkbookOutputV1 GetWorkbook (string id)
        {
             Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1> localVarResponse = GetWorkbookWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns the Workbook with the given ID, containing all of its Worksheets and WorkstepsCondition Parameters: 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>ApiResponse of WorkbookOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1> GetWorkbookWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetWorkbookWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Returns the Workbook with the given ID, containing all of its Worksheets and WorkstepsCondition Parameters: 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of WorkbookOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<WorkbookOutputV1> GetWorkbookWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            while(true) {

                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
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
    }
}
