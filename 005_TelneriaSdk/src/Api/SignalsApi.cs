using System;
using System.Collections.Generic;
using System.Linq;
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
        #region Synchronous Operations
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="datasourceId">The datasource ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="dataId">The data ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <returns>ArchiveOutputV1</returns>
        public ArchiveOutputV1 ArchiveSignalByDataId (string datasourceClass, string datasourceId, string dataId)
        {
             // Only the deserialized body is returned; the status code and headers are dropped.
             // Use the WithHttpInfo overload to see them.
             ApiResponse<ArchiveOutputV1> localVarResponse = ArchiveSignalByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId);
             return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="datasourceId">The datasource ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="dataId">The data ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse< ArchiveOutputV1 > ArchiveSignalByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId)
        {
            // An empty header dictionary means only the default, Accept and x-sq-csrf headers are
            // sent.
            var  customHeaders = new Dictionary<string, string>();
            return ArchiveSignalByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId, dataId, customHeaders);
        }
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="datasourceId">The datasource ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="dataId">The data ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="customHeaders">Custom headers</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse< ArchiveOutputV1 > ArchiveSignalByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, Dictionary<string, string> customHeaders)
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

            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The default headers are copied into a new dictionary, so the Accept, auth and custom
            // headers set below stay with this call and are not added to
            // Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list of content types is empty because this DELETE sends no body. The ApiClient
            // picks whatever Content-Type it uses for an empty list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // If the ApiClient returns null for Accept, the request keeps any Accept value that
            // came from the default headers.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // All three parts are required path segments. The null checks above make sure that
            // none of them is null when converted here.
            localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            // authentication (APIKeyHeader) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The x-sq-csrf header is added only when a key with its prefix is configured and
                // non-empty; otherwise the request goes out without it.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string,string> kvp in customHeaders)
            {
                // Custom headers are applied last, so a caller's entry with the same name replaces
                // the default, Accept or x-sq-csrf value set above. A null customHeaders
                // dictionary throws NullReferenceException here, after the request has been built
                // but before anything is sent.
                localVarHeaderParams[kvp.Key] = kvp.Value;
            }

            // The stopwatch starts once, before the first attempt, so the retry budget covers
            // every attempt together rather than each attempt separately.
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            // Each pass sends the request again with the same path, headers and body. This DELETE
            // is therefore sent once per attempt, and a request the server handled but whose reply
            // was lost is sent again.
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Only these two statuses cause a retry. A status of 0 means no HTTP response
                // arrived, and 504 means a gateway gave up waiting. Every other status, including
                // other 5xx codes, is returned or thrown on the first attempt.
                if (localVarStatusCode == 0 || // Unable to connect to the remote server
                    localVarStatusCode == 504)  // Gateway timeout
                {
                    // Retrying goes on only while the elapsed time is at most retryTimeout,
                    // compared in milliseconds, and a retryTimeout of zero turns retrying off.
                    // With retryTimeout at 30000, a server that stays unreachable is called again
                    // and again until just past 30 seconds. The last status 0 or 504 then falls
                    // through to the exception factory like any other status.
                    if (timer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
                // Errors are raised only through ExceptionFactory. If it is null, or it returns
                // null for this response, any status is returned to the caller as an ApiResponse.
                // In that case Data may be whatever Deserialize produces for an error body.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveSignalByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }
                // Header names become dictionary keys, and each value is flattened with ToString.
                // ToDictionary throws ArgumentException if the response repeats a header name.
                return new ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
                
            }
            
        }


        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>SignalOutputV1</returns>
        public SignalOutputV1 CreateSignal (SignalInputV1 body)
        {
             // Only the created signal's data is returned; use CreateSignalWithHttpInfo for the
             // status and headers.
             ApiResponse<SignalOutputV1> localVarResponse = CreateSignalWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public ApiResponse< SignalOutputV1 > CreateSignalWithHttpInfo (SignalInputV1 body)
        {
            var  customHeaders = new Dictionary<string, string>();
            // No custom headers are passed, so the request uses only the default and auth headers.
            return CreateSignalWithHeadersAndHttpInfo(body, customHeaders);
        }
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="customHeaders">Custom headers</param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public ApiResponse< SignalOutputV1 > CreateSignalWithHeadersAndHttpInfo (SignalInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->CreateSignal");

            var localVarPath = "/signals";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // This request declares the vendor JSON media type because it carries a serialized
            // body, unlike the bodiless calls.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The body is checked for null above, so only the model branch can run in practice:
            // the body is serialized to JSON before the loop, and the same string is sent on every
            // retry.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (APIKeyHeader) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string,string> kvp in customHeaders)
            {
                // Caller headers are applied last and can replace Accept or x-sq-csrf for this
                // request.
                localVarHeaderParams[kvp.Key] = kvp.Value;
            }

            // The retry budget is measured from here, after serialization, so the time spent
            // serializing does not count against retryTimeout.
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while (true)
            {
                // Each retry posts the same body again. A create that the server completed but
                // whose reply was lost can therefore be sent more than once.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || // Unable to connect to the remote server
                    localVarStatusCode == 504)  // Gateway timeout
                {
                    if (timer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
                // Errors for this create are raised only when ExceptionFactory is set and returns
                // an exception. Otherwise even a failed status comes back as an ApiResponse.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateSignal", localVarResponse);
                    if (exception != null) throw exception;
                }
                return new ApiResponse<SignalOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
                
            }
            
        }


        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase DeleteSamples (string id)
        {
             // Only the status message body is returned.
             ApiResponse<StatusMessageBase> localVarResponse = DeleteSamplesWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > DeleteSamplesWithHttpInfo (string id)
        {
            var  customHeaders = new Dictionary<string, string>();
            // No custom headers are passed for this delete.
            return DeleteSamplesWithHeadersAndHttpInfo(id, customHeaders);
        }
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="customHeaders">Custom headers</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > DeleteSamplesWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->DeleteSamples");

            var localVarPath = "/signals/{id}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The id fills the single path segment; a null id is rejected above with a 400
            // ApiException before any request is made.
            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // authentication (APIKeyHeader) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string,string> kvp in customHeaders)
            {
                localVarHeaderParams[kvp.Key] = kvp.Value;
            }

            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while (true)
            {
                // Every attempt sends the same DELETE for this signal's samples, so a deletion the
                // server already carried out may be requested again.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || // Unable to connect to the remote server
                    localVarStatusCode == 504)  // Gateway timeout
                {
                    // A retryTimeout of zero means a failed connection or a 504 is reported at
                    // once. Otherwise the DELETE is sent again until the budget is used up.
                    if (timer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
                // With no exception factory, or one that returns null, error statuses come back as
                // a StatusMessageBase response instead of being thrown.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteSamples", localVarResponse);
                    if (exception != null) throw exception;
                }
                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                
            }
            
        }


        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="key">The timestamp in ISO8601 format</param>
        /// <param name="lookup">The algorithm to perform the lookup, one of nearest, previous, or next (optional, default: exact)</param>
        /// <param name="keyUnitOfMeasure">The unit of measure to apply to the key parameter when it is numeric</param>
        /// <param name="valueUnitOfMeasure">The unit of measure to interpret the resulting value in</param>
        /// <returns>GetSampleOutputV1</returns>
        public GetSampleOutputV1 GetSample (string id, string key, string lookup, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null)
        {
             // Only the sample body is returned; status and headers are dropped.
             ApiResponse<GetSampleOutputV1> localVarResponse = GetSampleWithHttpInfo(id, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure);
             return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="key">The timestamp in ISO8601 format</param>
        /// <param name="lookup">The algorithm to perform the lookup, one of nearest, previous, or next (optional, default: exact)</param>
        /// <param name="keyUnitOfMeasure">The unit of measure to apply to the key parameter when it is numeric</param>
        /// <param name="valueUnitOfMeasure">The unit of measure to interpret the resulting value in</param>
        /// <returns>ApiResponse of GetSampleOutputV1</returns>
        public ApiResponse< GetSampleOutputV1 > GetSampleWithHttpInfo (string id, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure)
        {
            var  customHeaders = new Dictionary<string, string>();
            // No custom headers are passed for this read.
            return GetSampleWithHeadersAndHttpInfo(id, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure, customHeaders);
        }
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="key">The timestamp in ISO8601 format</param>
        /// <param name="lookup">The algorithm to perform the lookup, one of nearest, previous, or next (optional, default: exact)</param>
        /// <param name="keyUnitOfMeasure">The unit of measure to apply to the key parameter when it is numeric</param>
        /// <param name="valueUnitOfMeasure">The unit of measure to interpret the resulting value in</param>
        /// <param name="customHeaders">Custom headers</param>
        /// <returns>ApiResponse of GetSampleOutputV1</returns>
        public ApiResponse< GetSampleOutputV1 > GetSampleWithHeadersAndHttpInfo (string id, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSample");
            // verify the required parameter 'key' is set
            if (key == null)
                throw new ApiException(400, "Missing required parameter 'key' when calling SignalsApi->GetSample");

            var localVarPath = "/signals/{id}/sample/{key}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The key is placed in the path, not the query, so it is required, and the null check
            // above rejects a missing key before any call is made.
            localVarPathParams.Add("key", Configuration.ApiClient.ParameterToString(key)); // path parameter
            // Optional query parameters are added only when they are non-null. Leaving out lookup
            // lets the server apply its own default lookup.
            if (lookup != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lookup", lookup)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            // Query pairs are added in a fixed order: lookup, then keyUnitOfMeasure, then
            // valueUnitOfMeasure.
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // authentication (APIKeyHeader) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string,string> kvp in customHeaders)
            {
                localVarHeaderParams[kvp.Key] = kvp.Value;
            }

            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                if (localVarStatusCode == 0 || // Unable to connect to the remote server
                    localVarStatusCode == 504)  // Gateway timeout
                {
                    // Retries are handled the same way for this read. Repeating a GET does not
                    // change the server, but the number of attempts is still bounded only by
                    // retryTimeout.
                    if (timer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }
                // If no exception is raised, a lookup the server did not satisfy comes back as a
                // response with its status code, not as a throw.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSample", localVarResponse);
                    if (exception != null) throw exception;
                }
                // Data is whatever Deserialize returns for the response body given as a
                // GetSampleOutputV1.
                return new ApiResponse<GetSampleOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSampleOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSampleOutputV1)));
                
            }
            
        }


        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="datasourceId">The datasource ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="dataId">The data ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="key">The timestamp in ISO8601 format</param>
        /// <param name="lookup">The algorithm to perform the lookup, one of nearest, previous, or next (optional, default: exact)</param>
        /// <param name="keyUnitOfMeasure">The unit of measure to apply to the key parameter when it is numeric</param>
        /// <param name="valueUnitOfMeasure">The unit of measure to interpret the resulting value in</param>
        /// <returns>GetSampleOutputV1</returns>
        public GetSampleOutputV1 GetSampleByDataId (string datasourceClass, string datasourceId, string dataId, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure)
        {
             // Only the sample body is returned. The call goes through the WithHttpInfo overload
             // with no custom headers.
             ApiResponse<GetSampleOutputV1> localVarResponse = GetSampleByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure);
             return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="datasourceId">The datasource ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="dataId">The data ID.  If the ID is an asset tree-path, the trailing [tt] may be optionally included.</param>
        /// <param name="key">The timestamp in ISO8601 format</param>
        /// <param name="lookup">The algorithm to perform the lookup, one of nearest, previous, or next (optional, default: exact)</param>
        /// <param name="keyUnitOfMeasure">The unit of measure to apply to the key parameter when it is numeric</param>
        /// <param name="valueUnitOfMeasure">The unit of measure to interpret the resulting value in</param>
        /// <returns>ApiResponse of GetSampleOutputV1</returns>
        public ApiResponse< GetSampleOutputV1 > GetSampleByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure)
        {
            // An empty header set means only the default, Accept and x-sq-csrf headers are sent.
            var  customHeaders = new Dictionary<string, string>();
            return GetSampleByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId, dataId, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure, customHeaders);
        }
        #endregion Synchronous Operations
    }
}
