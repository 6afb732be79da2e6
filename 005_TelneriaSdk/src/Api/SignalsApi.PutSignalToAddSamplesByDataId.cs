using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
        /// <summary>
        /// Replace Properties of a Signal Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis. To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, to replace the properties of a Signal, call PUT /signals/{id}/properties to replace the entire list of the specified Signal&#39;s properties. To make a property read-only, include the &#x60;isReadOnly&#x60; flag as true. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item identifier is not known or a request is received for a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>SignalOutputV1</returns>
        public ApiResponse< SignalOutputV1 > PutSignalWithHeadersAndHttpInfo (string id, SignalInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSignal");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignal");

            // This is the synchronous form of PutSignal. It accepts extra headers, while the async
            // form below takes none.
            var path = "/signals/{id}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This copies DefaultHeader into a new dictionary, so headers added for this call do
            // not change the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when the client picks a value. A null result leaves whatever
            // DefaultHeader supplied.
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // The key must match the {id} placeholder in path, because the client fills
            // placeholders by name.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is serialized once, before the retry loop, so every attempt sends
                // identical bytes.
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // Custom headers are applied last, so a caller's entry with the same name replaces the
            // default, Accept or x-sq-csrf value set above. Header names are compared with the
            // dictionary's default ordinal comparer, so keys differing only in case become
            // separate entries.
            foreach (KeyValuePair<string, string> customHeader in customHeaders)
            {
                headerParams[customHeader.Key] = customHeader.Value;
            }
            // make the HTTP request
            Stopwatch resetTime = new Stopwatch();
            // The clock starts before the first attempt, so the time the first call takes counts
            // against retryTimeout.
            resetTime.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                                                                                        Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                                                                                        pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // Status 0 means no HTTP response arrived (a connection failure), and 504 is a
                // gateway timeout. Only these two are retried. A retryTimeout of 0 turns retrying
                // off, so the first response is always final. The elapsed time is checked after
                // each attempt, so one more attempt can start just before the limit and run past
                // it. For example, with retryTimeout 5000 a 504 at 4900 ms is retried, while a 504
                // at 5100 ms falls through to the exception check below.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0))
                {
                    // The request is sent again at once with the same path, headers and serialized
                    // body. The stopwatch keeps running, so the limit covers the whole series of
                    // attempts, not each attempt alone.
                    continue;
                }

                // If no ExceptionFactory is set, nothing is thrown here, and an error status or an
                // exhausted retry returns as an ordinary ApiResponse. Callers must then check
                // StatusCode themselves.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignal", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws if the response holds two headers with the same name. The
                // body is deserialized even for non-success statuses when no exception was raised.
                return new ApiResponse<SignalOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1)Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
            }
        }
        /// <summary>
        /// Replace Properties of a Signal Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis. To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, to replace the properties of a Signal, call PUT /signals/{id}/properties to replace the entire list of the specified Signal&#39;s properties. To make a property read-only, include the &#x60;isReadOnly&#x60; flag as true. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item identifier is not known or a request is received for a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>Task of SignalOutputV1</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> PutSignalAsync (string id, SignalInputV1 body)
        {
             // Only Data is returned, so the status code and response headers are dropped. Use the
             // WithHttpInfo form to see them.
             ApiResponse<SignalOutputV1> localVarResponse = await PutSignalAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Replace Properties of a Signal Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis. To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, to replace the properties of a Signal, call PUT /signals/{id}/properties to replace the entire list of the specified Signal&#39;s properties. To make a property read-only, include the &#x60;isReadOnly&#x60; flag as true. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item identifier is not known or a request is received for a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> PutSignalAsyncWithHttpInfo (string id, SignalInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->PutSignal");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignal");

            var path = "/signals/{id}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a private copy of DefaultHeader for this call only.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // The key must equal the {id} placeholder name.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // make the HTTP request
            IRestResponse response = null;
            Stopwatch resetTime = new Stopwatch();
            // Timing starts before the first awaited call, so the limit spans all attempts.
            resetTime.Start();
            while (true)
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // This uses the same retry rule as the synchronous form: status 0 or 504, while
                // elapsed time is at most retryTimeout and retryTimeout is non-zero. Each attempt
                // is awaited, so the time counted includes the full round trip.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) )
                {
                    // The request is sent again without delay, reusing the same header and
                    // parameter dictionaries.
                    continue;
                }

                // With no ExceptionFactory, error responses are returned rather than thrown.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignal", response);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new ApiResponse<SignalOutputV1>((int)response.StatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
            }
        }

        /// <summary>
        /// Replace the Properties of the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>SignalOutputV1</returns>
        public SignalOutputV1 PutSignalByDataId (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
             // Only Data is returned, and the status code and headers are dropped.
             ApiResponse<SignalOutputV1> localVarResponse = PutSignalByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Replace the Properties of the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>SignalOutputV1</returns>
        public ApiResponse< SignalOutputV1 > PutSignalByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
            // This uses an empty header set, so only the default, Accept and CSRF headers are
            // sent.
            var customHeaders = new Dictionary<string, string>();
            return PutSignalByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId,
              dataId, body, customHeaders);
        }

        /// <summary>
        /// Replace the Properties of the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>SignalOutputV1</returns>
        public ApiResponse< SignalOutputV1 > PutSignalByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignalByDataId");

            // Three placeholders are filled by name from pathParams. Each key added below must
            // match its placeholder exactly.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader keeps per-call headers out of the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // The null checks above guarantee all three values are present here, so every
            // placeholder gets a value.
            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // Caller headers are applied last and override same-named defaults, Accept and
            // x-sq-csrf.
            foreach (KeyValuePair<string, string> customHeader in customHeaders)
            {
                headerParams[customHeader.Key] = customHeader.Value;
            }
            // make the HTTP request
            Stopwatch resetTime = new Stopwatch();
            // The clock starts before the first attempt, so retryTimeout bounds the whole
            // sequence.
            resetTime.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                                                                                        Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                                                                                        pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // Only status 0 (no response) and 504 are retried, and only while retryTimeout is
                // non-zero and not yet exceeded. With retryTimeout 2000, a connection failure at
                // 1500 ms is retried, but one at 2500 ms goes on to the exception check.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0))
                {
                    // The request is resent immediately with an unchanged body and headers.
                    continue;
                }

                // Without an ExceptionFactory, failures return as normal responses carrying their
                // status code.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignalByDataId", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws on a repeated response header name.
                return new ApiResponse<SignalOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1)Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
            }
        }
        /// <summary>
        /// Replace the Properties of the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>Task of SignalOutputV1</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> PutSignalByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
             // This returns Data only, without the status or headers.
             ApiResponse<SignalOutputV1> localVarResponse = await PutSignalByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Replace the Properties of the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Replace the Properties of a Signal</param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> PutSignalByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SignalInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->PutSignalByDataId");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignalByDataId");

            // Placeholder names must match the pathParams keys added below.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // make the HTTP request
            IRestResponse response = null;
            // Timing begins before the first awaited attempt.
            Stopwatch resetTime = new Stopwatch();
            resetTime.Start();
            while (true)
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // This follows the same rule: retry on 0 or 504 while elapsed time is at most
                // retryTimeout and retryTimeout is not 0.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) )
                {
                    // The request is resent immediately.
                    continue;
                }

                // Errors are only thrown when an ExceptionFactory is configured.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignalByDataId", response);
                    if (exception != null) throw exception;
                }

                // Repeated header names in the response make ToDictionary throw.
                return new ApiResponse<SignalOutputV1>((int)response.StatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
            }
        }

        /// <summary>
        /// Replace the Properties of Many Signals Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis.  To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, sending PUT /signals/batch with an ID and Properties object will replace the entire list of the specified Signal&#39;s Properties. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item ID is not known or you receive an error about a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">A JSON array of Items with IDs and their replacement values</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ItemBatchOutputV1 PutSignals (PutSignalsInputV1 body)
        {
             // This returns Data only. Per-item results of the batch are inside ItemBatchOutputV1,
             // not in the HTTP status.
             ApiResponse<ItemBatchOutputV1> localVarResponse = PutSignalsWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Replace the Properties of Many Signals Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis.  To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, sending PUT /signals/batch with an ID and Properties object will replace the entire list of the specified Signal&#39;s Properties. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item ID is not known or you receive an error about a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">A JSON array of Items with IDs and their replacement values</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ApiResponse< ItemBatchOutputV1 > PutSignalsWithHttpInfo (PutSignalsInputV1 body)
        {
            // This uses an empty custom header set.
            var customHeaders = new Dictionary<string, string>();
            return PutSignalsWithHeadersAndHttpInfo(body, customHeaders);
        }

        /// <summary>
        /// Replace the Properties of Many Signals Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis.  To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, sending PUT /signals/batch with an ID and Properties object will replace the entire list of the specified Signal&#39;s Properties. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item ID is not known or you receive an error about a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">A JSON array of Items with IDs and their replacement values</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ApiResponse< ItemBatchOutputV1 > PutSignalsWithHeadersAndHttpInfo (PutSignalsInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignals");

            // The batch path has no placeholders, so pathParams stays empty.
            var path = "/signals/batch";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // Caller headers override same-named defaults, Accept and x-sq-csrf.
            foreach (KeyValuePair<string, string> customHeader in customHeaders)
            {
                headerParams[customHeader.Key] = customHeader.Value;
            }
            // make the HTTP request
            Stopwatch resetTime = new Stopwatch();
            // The clock covers the whole batch including retries.
            resetTime.Start();
            while (true)
            {
                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                                                                                        Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                                                                                        pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // Status 0 or 504 is retried while retryTimeout is non-zero and not yet exceeded.
                // The whole batch body is resent each time.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0))
                {
                    continue;
                }

                // Without an ExceptionFactory, error statuses are returned, not thrown.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignals", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws on duplicate response header names.
                return new ApiResponse<ItemBatchOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1)Configuration.ApiClient.Deserialize(response, typeof(ItemBatchOutputV1)));
            }
        }
        /// <summary>
        /// Replace the Properties of Many Signals Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis.  To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, sending PUT /signals/batch with an ID and Properties object will replace the entire list of the specified Signal&#39;s Properties. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item ID is not known or you receive an error about a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">A JSON array of Items with IDs and their replacement values</param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemBatchOutputV1> PutSignalsAsync (PutSignalsInputV1 body)
        {
             // This returns Data only.
             ApiResponse<ItemBatchOutputV1> localVarResponse = await PutSignalsAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Replace the Properties of Many Signals Level properties can only be changed if the Signal is at the top level, i.e., if the Signal is an original item directly owned by its Data Source, and not created by compute analysis.  To discourage top level modification of compute items, properties that are pertinent must be sent to a Properties endpoint as complete replacement sets.  For example, sending PUT /signals/batch with an ID and Properties object will replace the entire list of the specified Signal&#39;s Properties. Please note that most system level properties such as UI configuration CANNOT be changed.  If you are unable to make a particular change because either the item ID is not known or you receive an error about a compute item, contact your Telneria representative to devise a ruleset and an externalization or backup plan.  Please be aware that the ruleset and externalization work is significant, cannot be performed within the scope of Support, and must not be made upgrade-persistent.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">A JSON array of Items with IDs and their replacement values</param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutSignalsAsyncWithHttpInfo (PutSignalsInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->PutSignals");

            var path = "/signals/batch";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // make the HTTP request
            IRestResponse response = null;
            Stopwatch resetTime = new Stopwatch();
            // Timing starts before the first awaited attempt.
            resetTime.Start();
            while (true)
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.PUT, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // Retry on status 0 or 504 within a non-zero retryTimeout.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) )
                {
                    continue;
                }

                // Only a configured ExceptionFactory turns error responses into exceptions.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutSignals", response);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>((int)response.StatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(response, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Add Samples to a Signal 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Signal</param>
        /// <param name="body">Samples to add to a signal</param>
        /// <returns>SamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<SamplesOutputV1> AddSamplesAsync (string id, SamplesInputV1 body)
        {
             // This returns Data only.
             ApiResponse<SamplesOutputV1> localVarResponse = await AddSamplesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Add Samples to a Signal 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Signal</param>
        /// <param name="body">Samples to add to a signal</param>
        /// <returns>Task of ApiResponse (SamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> AddSamplesAsyncWithHttpInfo (string id, SamplesInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->AddSamples");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling SignalsApi->AddSamples");

            // The {id} placeholder is filled from pathParams by name.
            var path = "/signals/{id}/samples";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] contentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accept = new String[] {
                "application/vnd.telneria.v1+json"
            };
            var localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(accept);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // The key must equal the {id} placeholder.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }


            // set "CSRF" header
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");





            // make the HTTP request
            IRestResponse response = null;
            Stopwatch resetTime = new Stopwatch();
            // The clock starts before the first attempt.
            resetTime.Start();
            while (true)
            {
                // This call uses POST, unlike the property replacements above, which use PUT. It
                // is retried under the same rule, with the same serialized samples sent again each
                // time.
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, contentType);
                var statusCode = (int)response.StatusCode;
                // Retry on status 0 or 504 while retryTimeout is non-zero and not exceeded.
                if ((statusCode == 0 || statusCode == 504) && (resetTime.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) )
                {
                    continue;
                }

                // Without an ExceptionFactory, failures come back as ordinary responses.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("AddSamples", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws on duplicate response header names.
                return new ApiResponse<SamplesOutputV1>((int)response.StatusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SamplesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SamplesOutputV1)));
            }
        }

        /// <summary>
        /// Add Samples to the Signal specified by Data Source Class, Data Source ID, and Data ID 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">DataSource Class of the Signal</param>
        /// <param name="datasourceId">DataSource ID of the Signal</param>
        /// <param name="dataId">Data ID of the Signal</param>
        /// <param name="body">Samples to add to a signal</param>
        /// <returns>Task of SamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<SamplesOutputV1> AddSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SamplesInputV1 body)
        {
             // This returns Data only, without the status or headers.
             ApiResponse<SamplesOutputV1> localVarResponse = await AddSamplesByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, body);
             return localVarResponse.Data;

        }

    }
}
