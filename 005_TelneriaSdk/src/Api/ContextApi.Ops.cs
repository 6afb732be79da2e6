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
    public partial class ContextApi : IContextApi, IApiAccessor
    {
        /// <summary>
        /// Remove a label from a category and any assets where it is used 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="labelId"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Object</returns>
        public Telneria.Sdk.Client.ApiResponse<Object> DeleteLabelWithHeadersAndHttpInfo (string labelId, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'labelId' is set
            if (labelId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'labelId' when calling ContextApi->DeleteLabel");

            var path = "/context/labels/{labelId}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            string[] contentTypes = new string[] {
            };
            string contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            string[] accepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams["Accept"] = accept;

            if (labelId != null) pathParams.Add("labelId", Configuration.ApiClient.ParameterToString(labelId)); // path parameter

            // add header 'x-sq-csrf' if it is present in this ApiClient instance
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // check for the timeout policy
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
                // add custom headers
                foreach (KeyValuePair<string, string> item in customHeaders)
                     headerParams[item.Key] = item.Value;

                while (true)
                {
                    
                    // make the HTTP request
                    IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                        Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                        pathParams, contentType);
                    int statusCodeInInt = (int)response.StatusCode;

                    // Same retry rule as DeleteContextOpaque: only status 0 or 504 repeats, and
                    // only while elapsed milliseconds stay within retryTimeout; with retryTimeout
                    // 0 a single attempt is made. For example, with retryTimeout 3000 a 504 at
                    // 2900 ms is retried, but the next 504 after 3000 ms is returned.
                    if(!(statusCodeInInt == 0 || statusCodeInInt == 504) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                    {
                        if (ExceptionFactory != null)
                        {
                            Exception exception = ExceptionFactory("DeleteLabel", response);
                            if (exception != null) throw exception;
                        }

                        return new Telneria.Sdk.Client.ApiResponse<Object>(statusCodeInInt,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            null);
                    }
                }
        }
    }
}
