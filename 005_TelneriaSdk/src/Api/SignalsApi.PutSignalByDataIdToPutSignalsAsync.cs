using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Write signal data and condition data by item ID. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse< SignalOutputV1 >> PutSignalByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignalByDataId");

            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Copying DefaultHeader keeps the Accept and CSRF entries set below out of the shared
            // configuration.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            // The null checks above already reject missing values, so these conditions always
            // hold; each value fills the placeholder of the same name in localVarPath.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter

            // body is typed SignalInputV1, so it can never be a byte array, and this branch always
            // serializes it.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (sq-auth-xsrf-token) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
                        var watch = new Stopwatch();
            // The stopwatch starts before the first call, so the time spent waiting on that call
            // counts against retryTimeout. For example, with retryTimeout 30000 and calls that
            // each take 20 seconds to time out, a second call is made at about 20 s and then the
            // loop stops at about 40 s.
            watch.Start();
	    IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

                  // Each pass re-sends the same serialized body and headers without a pause, so a
                  // POST the server already applied before the gateway timed out may be applied
                  // again.
                  while (true)
                {
			// Retry only when no HTTP response arrived (status 0) or the gateway timed out (504);
			// any other status, including errors, ends the loop. The loop also ends once the
			// elapsed time passes retryTimeout milliseconds, and a retryTimeout of 0 turns
			// retrying off, so the call is made exactly once.
			if ((int) localVarResponse.StatusCode != 0 && (int) localVarResponse.StatusCode != 504 || watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;
                        localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                            Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                            localVarPathParams, localVarHttpContentType);

			}

            // A status of 0 here means no HTTP response was received, even after the retries.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // ExceptionFactory sees only the final response after the retries, so a 504 that
            // outlasts retryTimeout reaches it here as an ordinary response.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is what ExceptionFactory can use in its error
                // message, so it should match the public method name.
                Exception exception = ExceptionFactory("PutSignalByDataId", localVarResponse);
                if (exception != null) throw exception;
            }

            // Header values are flattened with ToString, and ToDictionary throws if the response
            // repeats a header name.
            return new Telneria.Sdk.Client.ApiResponse<SignalOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            
        }

        /// <summary>
        /// Write signal data and condition data by item ID. [BETA] This API is visible and usable, but under development and not guaranteed to be consistent or work under all conditions.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemBatchOutputV1> PutSignalsAsync (PutSignalsInputV1 body)
        {
             // Only the deserialized body is returned; the status code and headers are dropped.
             ApiResponse<ItemBatchOutputV1> localVarResponse = await PutSignalsAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Write signal data and condition data by item ID. [BETA] This API is visible and usable, but under development and not guaranteed to be consistent or work under all conditions.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse< ItemBatchOutputV1 >> PutSignalsAsyncWithHttpInfo (PutSignalsInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignals");

            var localVarPath = "/signals/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The header dictionary is a copy, so the per-call headers added here don't leak into
            // other requests.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            // body is typed PutSignalsInputV1, so only the serialize branch is ever reached.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // authentication (sq-auth-xsrf-token) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
                        var watch = new Stopwatch();
            watch.Start();
	    // Timing starts before the first call, so a slow first attempt uses up part of the retry
	    // window.
	    IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

                  while (true)
                {
			// Same retry rule as PutSignalByDataId: retry only on status 0 or 504 while the
			// elapsed time is within retryTimeout, and make a single call when retryTimeout is 0.
			if ((int) localVarResponse.StatusCode != 0 && (int) localVarResponse.StatusCode != 504 || watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;
                        localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                            Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                            localVarPathParams, localVarHttpContentType);

			}

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Only the last response after any retries is checked, so an earlier 504 that was
                // followed by a success raises nothing.
                Exception exception = ExceptionFactory("PutSignals", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            
        }

    }
}
