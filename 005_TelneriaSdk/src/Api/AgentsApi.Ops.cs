/*
 * Adds to AgentsApi a call that lists the connectors of one agent and returns the status, headers
 * and body together. It builds the request from the instance's Configuration: the default headers,
 * an Accept type, the path parameter, an optional CSRF token and the caller's headers. It then
 * sends the request through Configuration.ApiClient, retrying while no response or a 504 comes
 * back. The final response goes to ExceptionFactory before it is deserialised.
 */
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
    public partial class AgentsApi : IAgentsApi, IApiAccessor
    {
        /// <summary>
        /// Sends GET /agents/{agentName}/connectors and returns the status code, response headers
        /// and deserialized connectors. A null agentName throws ApiException 400 before any request
        /// is made. An empty string is not rejected here.
        /// </summary>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ConnectorsOutputV1> GetConnectorsWithHeadersAndHttpInfo (string agentName, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnectors");

            // The {agentName} placeholder pairs with the "agentName" key added to
            // localVarPathParams below.
            var localVarPath = "/agents/{agentName}/connectors";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader into a new dictionary keeps the per-call Accept, token and
            // custom headers out of the shared configuration.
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
            // Accept is set only when SelectHeaderAccept returns a value.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // The token header is added only when the prefixed key is non-empty; null or "" leaves
            // it out.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) // token authentication
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            // Custom headers are applied after the built-in ones, so a custom key such as "Accept"
            // overwrites them. A null customHeaders makes the foreach throw
            // NullReferenceException.
            localVarStopWatch.Start();
            IRestResponse localVarResponse = default(IRestResponse);
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // There is always at least one attempt. The request repeats with no delay while the
            // status is 0 or 504, elapsed time is at most retryTimeout and retryTimeout is not 0.
            // For example, with retryTimeout 5000, a 504 at 4900 ms is retried but one at 5100 ms
            // is returned. A value of 0 or a negative value disables retries.
            do 
            {
                localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }
            while ((localVarResponse.StatusCode == 0 || localVarResponse.StatusCode == (System.Net.HttpStatusCode)504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Status 0 means no HTTP response arrived; it reaches the factory and the result like
            // any other code.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory receives the operation name and the last response; a non-null result
                // is thrown, otherwise the response is returned normally.
                Exception exception = ExceptionFactory("GetConnectors", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if the response repeats a header name. The
            // body is deserialised by ApiClient and cast to ConnectorsOutputV1.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ConnectorsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (Telneria.Sdk.Model.ConnectorsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ConnectorsOutputV1)));
            
        }
    }
}
