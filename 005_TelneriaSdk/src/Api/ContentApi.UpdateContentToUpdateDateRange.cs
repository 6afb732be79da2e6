using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ContentApi : IContentApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Update an inventory item Specify the ID of the inventory item in the URI path. Specify the new item definition in the request body as well as clear cache flag. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="clearCache">If true (the default), clear the server-side item cache.</param>
        /// <returns>ApiResponse of ContentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ContentOutputV1 > UpdateContentWithHttpInfo (string id, ContentInputV1 body, bool? clearCache)
        {
            // An empty header set is passed so that this path shares the checks and retry loop of
            // the header-taking overload.
            var headers = new Dictionary<string, string>();
            // The clearCache value is passed through unchanged. Null sends no query parameter,
            // which leaves the choice to the server.
            return UpdateContentWithHeadersAndHttpInfo( id, body, clearCache, headers);}

/// <summary>
        /// Update an inventory item Specify the ID of the inventory item in the URI path. Specify the new item definition in the request body as well as clear cache flag. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="clearCache">If true (the default), clear the server-side item cache.</param>
        /// <returns>ApiResponse of ContentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ContentOutputV1 > UpdateContentWithHeadersAndHttpInfo (string id, ContentInputV1 body, bool? clearCache, Dictionary<string,string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateContent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateContent");
            
            var localVarPath = "/content/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The defaults are copied into a new dictionary, so setting Accept, the CSRF key or
            // custom headers for this call never changes Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Only one vendor media type is offered, so both the Content-Type and Accept
            // selections always choose from this single v1 type.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            
            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            
            // query parameter
            if (clearCache != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "clearCache", clearCache)); // query parameter
            
            
            
            
            
            // A ContentInputV1 body is serialized to a JSON string here. Only a raw byte[] would
            // bypass serialization.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKeyCookieAuth) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // This runs before the custom headers are applied, so a custom "x-sq-csrf" entry
                // replaces the configured key. When no key is configured, the header is left out
                // rather than sent empty.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add custom headers to localVarHeaderParams
            foreach (var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;
            
            // Retries in the case of transient errors
            var watch = new Stopwatch();
            // The clock starts before the first attempt, so retryTimeout limits the total time of
            // all attempts. It does not limit each attempt separately.
            watch.Start();
                        IRestResponse localVarResponse = null;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // RestSharp reports a status of 0 when no HTTP response arrived, for example on a
                // connection failure or a client-side timeout, so this value also covers transport
                // failures.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Adjust retry behavior based on response status code or exception type:
                if ((localVarStatusCode == (int) WebExceptionStatus.Success ||localVarStatusCode == (int) HttpStatusCode.GatewayTimeout )  // Transient HTTP/network issue
                    && watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    // The request is sent again straight away, with no delay or backoff. The same
                    // header, query and body objects are reused, so each attempt is identical. A
                    // retryTimeout of 0 turns retries off completely. Otherwise attempts continue
                    // until the elapsed time passes retryTimeout milliseconds. For example, with
                    // retryTimeout = 5000 a request that keeps returning 504 is re-sent until
                    // about 5 s have passed, and the last 504 then goes to the exception check
                    // below.
                    continue;
                }

                // When no ExceptionFactory is set, every response is returned as data, whatever
                // its status, including 0 and 504 once retries have run out.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateContent", localVarResponse);
                    if (exception != null) throw exception;
                }
                // ToDictionary throws if the response contains the same header name twice. The
                // body is deserialized even for error statuses when the factory is null or returns
                // no exception.
                return new Telneria.Sdk.Client.ApiResponse<ContentOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ContentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContentOutputV1)));
            }
        }

        /// <summary>
        /// Update an inventory item Specify the ID of the inventory item in the URI path. Specify the new item definition in the request body as well as clear cache flag. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="clearCache">If true (the default), clear the server-side item cache.</param>
        /// <returns>Task of ContentOutputV1</returns>
        public async System.Threading.Tasks.Task<ContentOutputV1> UpdateContentAsync (string id, ContentInputV1 body, bool? clearCache)
        {
             // Only the deserialized data is returned. The status code and headers are dropped,
             // and any exception from the retry loop or ExceptionFactory passes through to the
             // caller.
             ApiResponse<ContentOutputV1> localVarResponse = await UpdateContentAsyncWithHttpInfo(id, body, clearCache);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Update an inventory item Specify the ID of the inventory item in the URI path. Specify the new item definition in the request body as well as clear cache flag. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <param name="clearCache">If true (the default), clear the server-side item cache.</param>
        /// <returns>Task of ApiResponse (ContentOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ContentOutputV1>> UpdateContentAsyncWithHttpInfo (string id, ContentInputV1 body, bool? clearCache)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateContent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateContent");
            
            var localVarPath = "/content/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            
            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // query parameter
            if (clearCache != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "clearCache", clearCache)); // query parameter
            











            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKeyCookieAuth) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // Retries in the case of transient errors
            var watch = new Stopwatch();
            watch.Start();
                        // The async path has no custom-header parameter. It sends only the
                        // defaults, Accept and the CSRF key.
                        IRestResponse localVarResponse = null;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Adjust retry behavior based on response status code or exception type:
                if ((localVarStatusCode == (int) WebExceptionStatus.Success ||localVarStatusCode == (int) HttpStatusCode.GatewayTimeout )    // Transient HTTP/network issue
                    && watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    // As in the blocking form, the call is retried at once, with no delay, while
                    // the status is 0 or 504 and retryTimeout has not run out.
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateContent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The response's headers and deserialized body are wrapped with the final status.
                // ToDictionary throws if a header name is repeated.
                return new Telneria.Sdk.Client.ApiResponse<ContentOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ContentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ContentOutputV1)));
            }
        }

        /// <summary>
        /// Modify a date range Specify the ID of the date range in the request path. Specify the new description in the request body. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns>DateRangeOutputV1</returns>
        public DateRangeOutputV1 UpdateDateRange (string id, DateRangeInputV1 body)
        {
             // This is a blocking call. It returns only the body of the response after any retries
             // have finished.
             ApiResponse<DateRangeOutputV1> localVarResponse = UpdateDateRangeWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Modify a date range Specify the ID of the date range in the request path. Specify the new description in the request body. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of DateRangeOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< DateRangeOutputV1 > UpdateDateRangeWithHttpInfo (string id, DateRangeInputV1 body)
        {
            // No extra headers are given, so only the defaults, Accept and the CSRF key are sent.
            var headers = new Dictionary<string, string>();
            return UpdateDateRangeWithHeadersAndHttpInfo( id, body, headers);}

/// <summary>
        /// Modify a date range Specify the ID of the date range in the request path. Specify the new description in the request body. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of DateRangeOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< DateRangeOutputV1 > UpdateDateRangeWithHeadersAndHttpInfo (string id, DateRangeInputV1 body, Dictionary<string,string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateDateRange");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateDateRange");
            
            // Date ranges are under the content path, but they use their own id segment and take
            // no query parameters.
            var localVarPath = "/content/date-ranges/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            
            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            
            
            
            
            
            
            // A DateRangeInputV1 body is serialized to JSON before it is sent.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKeyCookieAuth) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Custom headers applied after this line can replace the CSRF key and the Accept
                // header.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // add custom headers to localVarHeaderParams
            foreach (var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;
            
            // Retries in the case of transient errors
            var watch = new Stopwatch();
            watch.Start();
                        IRestResponse localVarResponse = null;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // A status of 0 means no HTTP response was received. The check below retries both
                // 0 and 504.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Adjust retry behavior based on response status code or exception type:
                if ((localVarStatusCode == (int) WebExceptionStatus.Success ||localVarStatusCode == (int) HttpStatusCode.GatewayTimeout )  // Transient HTTP/network issue
                    && watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    // The request is re-sent at once while elapsed time is within retryTimeout and
                    // retryTimeout is not 0.
                    continue;
                }

                // Without a factory, error responses are returned as ordinary results.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateDateRange", localVarResponse);
                    if (exception != null) throw exception;
                }
                // The response body is deserialized even when the status shows an error, if no
                // exception was thrown.
                return new Telneria.Sdk.Client.ApiResponse<DateRangeOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DateRangeOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DateRangeOutputV1)));
            }
        }

        /// <summary>
        /// Modify a date range Specify the ID of the date range in the request path. Specify the new description in the request body. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns>Task of DateRangeOutputV1</returns>
        public async System.Threading.Tasks.Task<DateRangeOutputV1> UpdateDateRangeAsync (string id, DateRangeInputV1 body)
        {
             // Exceptions from the async call reach the caller when this await completes.
             ApiResponse<DateRangeOutputV1> localVarResponse = await UpdateDateRangeAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Modify a date range Specify the ID of the date range in the request path. Specify the new description in the request body. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (DateRangeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DateRangeOutputV1>> UpdateDateRangeAsyncWithHttpInfo (string id, DateRangeInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateDateRange");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateDateRange");
            
            // This builds the same request as the blocking UpdateDateRange, except that no custom
            // headers are added.
            var localVarPath = "/content/date-ranges/{id}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            object localVarPostBody = null;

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

            
            // path parameter
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            




            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKeyCookieAuth) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a non-empty key is configured.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            
            // Retries in the case of transient errors
            var watch = new Stopwatch();
            watch.Start();
                        IRestResponse localVarResponse = null;
            while (true)
            {
                // make the HTTP request
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Adjust retry behavior based on response status code or exception type:
                if ((localVarStatusCode == (int) WebExceptionStatus.Success ||localVarStatusCode == (int) HttpStatusCode.GatewayTimeout )    // Transient HTTP/network issue
                    && watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    // An immediate retry happens only for status 0 or 504, and only inside a
                    // non-zero retryTimeout.
                    continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateDateRange", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The call returns the final status and headers together with the deserialized
                // date range.
                return new Telneria.Sdk.Client.ApiResponse<DateRangeOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DateRangeOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DateRangeOutputV1)));
            }
        }
    }
}
