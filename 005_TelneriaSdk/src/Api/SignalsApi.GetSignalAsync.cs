/*
 * Fetches one signal by its ID with an HTTP GET to the signals endpoint and returns the status
 * code, response headers and a deserialized SignalOutputV1. The method builds path and header
 * parameters, adds a CSRF header when an API key for it is configured, then sends the request
 * through the configured ApiClient. Responses with status 0 or 504 are retried until retryTimeout
 * elapses. Any other response, or a timed-out retry, goes to ExceptionFactory, which may throw;
 * otherwise the body is deserialized.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi
    {
        /// <summary>
        /// Gets signal properties Gets information about the signal with the specified Item ID.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the signal item</param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> GetSignalAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSignal");


            // The {id} placeholder is filled from localVarPathParams when the client builds the
            // request.
            var localVarPath = "/signals/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The default headers are copied into a new dictionary, so the Accept and CSRF entries
            // set below stay local to this call.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };

            // The list is empty because a GET here sends no body.
            var localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };

            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // id was already checked for null above, so this entry is always added.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            int localVarStatusCode = 0;


            // The stopwatch runs across all attempts, so retryTimeout bounds the total retry time,
            // not each single call.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            do {
                IRestResponse localVarResponse = (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // Example: with retryTimeout 5000, a 504 at 1200 ms elapsed is retried, while a
                // 504 at 6000 ms falls through. A retryTimeout of 0 turns retries off.
                if (localVarStatusCode == 0 || localVarStatusCode == 504) {
                    if (!(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)) {
                        // In a do-while loop, continue jumps to the while(true) test, so the
                        // request is re-sent at once with no delay.
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    // A null result means the factory accepts the response, and it is returned as
                    // a success.
                    Exception exception = ExceptionFactory("GetSignal", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            } while(true);
        }

    }
}
