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
