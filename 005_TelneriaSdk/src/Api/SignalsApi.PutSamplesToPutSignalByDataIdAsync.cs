/*
 * Sends signal and sample writes to a REST service through the shared Configuration.ApiClient and
 * turns each reply into a typed ApiResponse. Every WithHttpInfo method follows one path: it
 * rejects null arguments with a 400 ApiException, fills path placeholders, picks headers,
 * serializes the body and adds the x-sq-csrf key when one is configured. It then sends in a loop
 * that resends on status 0 or 504 until the retryTimeout window passes. The reply goes to
 * ExceptionFactory, which may throw, and is otherwise deserialized. The shorter Async methods
 * await their WithHttpInfo counterpart and return only its Data.
 */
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
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
        /// <summary>
        /// Sends a PUT to /signals/{id}/samples with a SamplesOverwriteInputV1 body and returns the
        /// status, headers and deserialized SamplesOutputV1. A null id or body fails before any
        /// request is built, with a 400 ApiException raised locally rather than by the server.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> PutSamplesAsyncWithHttpInfo(string id, SamplesOverwriteInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null) throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSamples");
            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamples");

            // The {id} placeholder matches the pathParams key added below. Query, form and file
            // collections stay empty for this call but are still passed, because CallApiAsync
            // takes all of them.
            var path = "/signals/{id}/samples";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying Configuration.DefaultHeader into a new dictionary keeps the Accept and
            // x-sq-csrf entries added below local to this request, so the shared defaults are not
            // changed.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Only one media type is offered, so the Content-Type is whatever
            // SelectHeaderContentType returns for that single vendor JSON type.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // When SelectHeaderAccept returns null, no Accept header is set here, and any Accept
            // entry copied from the default headers stays in place.
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The checks at the top guarantee id is non-null, so the path always gets its id
            // value.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model object becomes the payload that CallApiAsync receives as postBody.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The prefixed key is looked up twice. The header is added only when that key is
                // non-empty, so with no key configured the request goes out without a CSRF header.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // The stopwatch starts once, before the loop, so retryTimeout bounds the total time
            // across all attempts rather than any single attempt.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

// Each pass sends the same prepared request again. The loop ends only by returning or by an
// exception.
while (true)
{
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // RestSharp reports a status of 0 when no HTTP response was received, such as after a
            // connection failure.
            int statusCode = (int) response.StatusCode;
            // Resend only for status 0 or 504, only when retryTimeout is non-zero, and only while
            // elapsed milliseconds have not passed it. For example, with retryTimeout 30000, a 504
            // at 12000 ms loops again, while a 504 at 31000 ms, or any 504 with retryTimeout 0,
            // falls through to error handling.
            if ((statusCode == 0 || statusCode == 504) && !(stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0))
            {
                // No delay is taken before the next attempt, so retries follow one another as fast
                // as the server or network answers.
                continue;
            }

            if (ExceptionFactory != null)
            {
                // The operation name tells the factory which call produced the response. A null
                // result means the response is accepted and returned.
                var exception = ExceptionFactory("PutSamples", response);
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys, so two headers with the same name make
            // ToDictionary throw an ArgumentException. The body is deserialized into
            // SamplesOutputV1 for any status that ExceptionFactory lets through.
            return new ApiResponse<SamplesOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SamplesOutputV1)));
}
        }

 
        /// <summary>
        /// Follows the same flow as PutSamplesAsyncWithHttpInfo, but the signal is addressed by
        /// datasource class, datasource id and data id instead of a single id. The four arguments
        /// are checked for null in order, so the error names the first missing one.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> PutSamplesByDataIdAsyncWithHttpInfo(string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null) throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null) throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null) throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSamplesByDataId");
            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSamplesByDataId");

            // Each of the three placeholders must match a key added to pathParams below.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            // After the null checks at the top, all three keys are always present.
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // SamplesOverwriteInputV1 is a model object, so it is serialized here before
                // sending.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            // The stopwatch starts once, so all attempts share one retryTimeout window.
            stopwatch.Start();

while (true)
{
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;
            // The retry window matches the first method. With retryTimeout 0, a 504 or status 0
            // goes straight to error handling.
            if ((statusCode == 0 || statusCode == 504) && !(stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0))
            {
                continue;
            }

            if (ExceptionFactory != null)
            {
                // The name "PutSamplesByDataId" lets the factory tell this operation apart from
                // the others in the class.
                var exception = ExceptionFactory("PutSamplesByDataId", response);
                if (exception != null) throw exception;
            }

            return new ApiResponse<SamplesOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SamplesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SamplesOutputV1)));
}
        }

        /// <summary>
        /// Awaits the full response and returns only its Data, so the status code and headers are
        /// dropped. Errors still arrive as exceptions thrown by the inner call.
        /// </summary>
        public async System.Threading.Tasks.Task<SamplesOutputV1> PutSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body)
        {
             ApiResponse<SamplesOutputV1> localVarResponse = await PutSamplesByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;
        }

 
        /// <summary>
        /// Sends a SignalInputV1 body to /signals/{id} and returns the status, headers and
        /// resulting SignalOutputV1. A null id or body throws a 400 ApiException before any request
        /// is built.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> PutSignalAsyncWithHttpInfo(string id, SignalInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null) throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSignal");
            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignal");

            var path = "/signals/{id}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The null check at the top guarantees id is set, so {id} always has a value.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // As in the samples methods, the CSRF header is added only when a non-empty
                // prefixed key is configured.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

// Unlike the samples methods, each attempt here is sent with Method.POST. The retry rules on
// status 0 and 504 are the same.
while (true)
{
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;
            if ((statusCode == 0 || statusCode == 504) && !(stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0))
            {
                continue;
            }

            if (ExceptionFactory != null)
            {
                // The factory receives "PutSignal" as the operation name for this call.
                var exception = ExceptionFactory("PutSignal", response);
                if (exception != null) throw exception;
            }

            // The reply is deserialized as SignalOutputV1. Duplicate header names again make
            // ToDictionary throw.
            return new ApiResponse<SignalOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignalOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
}
        }

        /// <summary>
        /// Returns only Data from PutSignalAsyncWithHttpInfo. Callers that need the status or
        /// headers should call that method directly.
        /// </summary>
        public async System.Threading.Tasks.Task<SignalOutputV1> PutSignalAsync (string id, SignalInputV1 body)
        {
             ApiResponse<SignalOutputV1> localVarResponse = await PutSignalAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

 
        /// <summary>
        /// Addresses the signal by datasource class, datasource id and data id and sends a POST to
        /// the path without the samples suffix. Returns a SignalOutputV1, and each of the four
        /// arguments must be non-null.
        /// </summary>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> PutSignalByDataIdAsyncWithHttpInfo(string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null) throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null) throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null) throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignalByDataId");

            // All three placeholders are filled from the pathParams keys added below.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // The null checks at the top make these three keys always present.
            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The SignalInputV1 model is serialized into the payload passed to CallApiAsync.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            // authentication (csrf) required
            // API key authentication
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

// The stopwatch is shared across attempts, and the loop resends on status 0 or 504 while inside
// the retryTimeout window.
while (true)
{
            // make the HTTP request
            IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            int statusCode = (int) response.StatusCode;
            if ((statusCode == 0 || statusCode == 504) && !(stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0))
            {
                continue;
            }

            if (ExceptionFactory != null)
            {
                // The factory receives "PutSignalByDataId", so its error can name this operation.
                var exception = ExceptionFactory("PutSignalByDataId", response);
                if (exception != null) throw exception;
            }

            // Status, a header dictionary keyed by name and the deserialized SignalOutputV1 are
            // returned together.
            return new ApiResponse<SignalOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (SignalOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
}
        }

        /// <summary>
        /// Awaits PutSignalByDataIdAsyncWithHttpInfo and returns only the deserialized
        /// SignalOutputV1, dropping the status and headers.
        /// </summary>
        public async System.Threading.Tasks.Task<SignalOutputV1> PutSignalByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
             ApiResponse<SignalOutputV1> localVarResponse = await PutSignalByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;
        }
    }
}
