/*
 * Sends three asynchronous requests to the signals endpoints: it posts samples to a signal
 * addressed by datasource class, datasource id and data id, and it deletes a signal addressed
 * either by its id or by that same triple. Each WithHttpInfo method first rejects null arguments,
 * then builds the path, header and body collections and adds the x-sq-csrf header when one is
 * configured. It then calls Configuration.ApiClient inside a loop that repeats while no HTTP
 * status arrives or the status is 504, until retryTimeout milliseconds have passed. The short
 * wrappers await their WithHttpInfo partner and return only its Data. All methods share the
 * class's Configuration, retryTimeout and ExceptionFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
namespace Telneria.Sdk.Api

 {
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
         
        /// <summary>
        /// 
        /// </summary>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="body"></param>
        /// <returns>Task of SamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse< Telneria.Sdk.Model.SamplesOutputV1 >> AddSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, Telneria.Sdk.Model.SamplesInputV1 body = null)
        
        {
            
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->AddSamplesByDataId");
            
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->AddSamplesByDataId");
            
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->AddSamplesByDataId");
            
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->AddSamplesByDataId");
            
            // The placeholders in braces are filled from localVarPathParams, so the keys added
            // below must match these names exactly.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            
            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // The only candidate is the vendor JSON media type, and the request body is sent under
            // whatever type ApiClient picks from this list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies the configured default headers into a new dictionary, so the Accept and
            // x-sq-csrf entries set later apply to this call only and leave
            // Configuration.DefaultHeader unchanged.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // Starts as null and is replaced from body before the request is sent.
            Object localVarPostBody = null;
            
            // Maps each placeholder name in localVarPath to its string value.
            var localVarPathParams = new Dictionary<String, String>();

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // The returned value is used only when it is non-null; otherwise no Accept header is
            // set and any default Accept entry is kept.
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                 localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
                        // path parameters
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            // The checks at the top have already thrown for null, so at this point all three
            // values are added.
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            
            // body has been checked for null and is typed as SamplesInputV1, so this branch
            // serializes it into the request payload.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The serialized text, not the model object, is what CallApiAsync sends as the
                // POST body.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            
            
            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The value is looked up twice, and the header is set only when the configured
                // key, with any prefix, is non-empty. Otherwise the request goes out without a
                // CSRF header.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            
            // make the HTTP request
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Each pass sends the same request again. The watch started just above spans all
            // attempts, so the time limit covers the whole call, not each try.
            do {
                
                // Sends a POST with the serialized samples and the collected path parameters and
                // headers, and awaits the raw RestSharp response.
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            
                // A status of 0 means no HTTP status was received, for example when the connection
                // failed.
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // && binds tighter than ||, so the loop ends on any real status other than 504,
                // when elapsed time exceeds retryTimeout, or at once when retryTimeout is 0.
                // Example with retryTimeout 5000: status 0 at 100 ms sends again, and a 504 at
                // 5200 ms ends the loop and returns that 504.
                if (localVarStatusCode != 0 && localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout || watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    // When no factory is set, or it returns null, the response is returned
                    // whatever its status, so callers must check StatusCode themselves.
                    if (ExceptionFactory != null)
                    {
                        // The operation name passed here lets the factory build a message that
                        // names the failing call.
                        Exception exception = ExceptionFactory("AddSamplesByDataId", localVarResponse);
                        if (exception != null) throw exception;
                    }
    
                    // ToDictionary throws ArgumentException if two response headers share a name.
                    // Each header value is turned into text with ToString.
                    return new ApiResponse<Telneria.Sdk.Model.SamplesOutputV1>(
                        localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.SamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.SamplesOutputV1))
                    );
                }
            } while (true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ArchiveOutputV1>ArchiveSignalAsync (string id)
        
        {
             // Any exception thrown by the WithHttpInfo method, including the 400 ApiException for
             // a null id, reaches the caller unchanged.
             ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1> localVarResponse = await ArchiveSignalAsyncWithHttpInfo(id);
             // Only the deserialized body is returned. The status code and headers are dropped, so
             // a non-success response that the ExceptionFactory lets through arrives here as
             // whatever Deserialize produced.
             return localVarResponse.Data;
        
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse< Telneria.Sdk.Model.ArchiveOutputV1 >> ArchiveSignalAsyncWithHttpInfo (string id)
        
        {
            
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->ArchiveSignal");
            
            // The single id is filled into the {id} placeholder.
            var localVarPath = "/signals/{id}";
            
            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The candidate list is empty because a DELETE here carries no body, and
            // localVarPostBody stays null.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied from the configured defaults for the same reason as in the samples call, so
            // per-call headers do not leak into shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            
            var localVarPathParams = new Dictionary<String, String>();

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // The response is still requested as vendor JSON, because an ArchiveOutputV1 is read
            // back from it.
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                 localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
                        // path parameters
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            
            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The same optional CSRF header is used as for the samples POST.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            
            // make the HTTP request
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Uses the same retry loop as above, with a fresh stopwatch, so the time limit starts
            // again for this call.
            do {
                
                // Sends a DELETE to the resolved /signals/{id} path with a null body.
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Uses the same exit rule: a non-504 status ends the loop, as does a timeout or a
                // zero retryTimeout.
                if (localVarStatusCode != 0 && localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout || watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        // Passes "ArchiveSignal" so that errors can be told apart from those of
                        // the by-data-id variant, which hits a different path.
                        Exception exception = ExceptionFactory("ArchiveSignal", localVarResponse);
                        if (exception != null) throw exception;
                    }
    
                    // Builds the result from the status, the header map and the body read as
                    // ArchiveOutputV1, in the same way as the samples call.
                    return new ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1>(
                        localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ArchiveOutputV1))
                    );
                }
            } while (true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ArchiveOutputV1>ArchiveSignalByDataIdAsync (string datasourceClass, string datasourceId, string dataId)
        
        {
             // Passes the three identifiers through in the same order. Null checks and request
             // building all happen in the WithHttpInfo method.
             ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1> localVarResponse = await ArchiveSignalByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId);
             // As with ArchiveSignalAsync, only Data is returned, and status and headers are
             // discarded.
             return localVarResponse.Data;
        
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse< Telneria.Sdk.Model.ArchiveOutputV1 >> ArchiveSignalByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId)
        
        {
            
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->ArchiveSignalByDataId");
            
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->ArchiveSignalByDataId");
            
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->ArchiveSignalByDataId");
            
            // This is the samples path without its trailing /samples segment, and here it is
            // targeted with DELETE instead of POST.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            
            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // An empty list is passed here too, since no body is sent with this DELETE.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The default headers are copied again, so each call starts from
            // Configuration.DefaultHeader without entries left by earlier calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            
            var localVarPathParams = new Dictionary<String, String>();

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                 localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
                        // path parameters
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            // All three values are non-null after the checks above, so every placeholder in
            // localVarPath gets a value.
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            
            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Set only when a non-empty key is configured, as in the other two operations.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            
            // make the HTTP request
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // The stopwatch was just started, so retrying is bounded by retryTimeout measured from
            // this call's first attempt.
            do {
                
                // Sends a DELETE with a null body to the path resolved from the three identifiers.
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Ends the loop under the same rule: a real non-504 status, elapsed time above
                // retryTimeout, or a zero retryTimeout.
                if (localVarStatusCode != 0 && localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout || watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                {
                    if (ExceptionFactory != null)
                    {
                        // Reports the operation as "ArchiveSignalByDataId", so a factory can tell
                        // it apart from ArchiveSignal.
                        Exception exception = ExceptionFactory("ArchiveSignalByDataId", localVarResponse);
                        if (exception != null) throw exception;
                    }
    
                    // Returns the status, the header map and the deserialized ArchiveOutputV1
                    // together, so callers of the WithHttpInfo form can read all three.
                    return new ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1>(
                        localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ArchiveOutputV1))
                    );
                }
            } while (true);
        }

    }
}
