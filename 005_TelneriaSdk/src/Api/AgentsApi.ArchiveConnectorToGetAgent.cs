using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using System.Threading.Tasks;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AgentsApi : IAgentsApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Archives the remote Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<StatusMessageBase>> ArchiveConnectorAsyncWithHttpInfo (string agentName, string connectorName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnector");

            // Archiving is a DELETE to the connector path with no body. The placeholders must match
            // the keys added to localVarPathParams exactly.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copying DefaultHeader keeps the per-request Accept and CSRF values from changing the
            // shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // Archive sends no body, so this stays null even though a Content-Type is chosen
            // below.
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // The chosen Content-Type is passed to CallApiAsync. How an unsupported list is
            // handled is up to SelectHeaderContentType.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when the selection is non-null. Otherwise any Accept in
            // DefaultHeader stays in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // This null check cannot fail, because null was rejected at the top. It only keeps the
            // placeholder {agentName} in the path filled.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch is started before the loop, so ElapsedMilliseconds measures the whole
            // retry span, not a single attempt.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // Casting the HttpStatusCode enum to int gives the numeric status. No response at
                // all gives 0.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // A status of 0 is what RestSharp reports when no HTTP response arrived at all,
                // such as a connection failure or client-side timeout, and 504 is a gateway
                // timeout. Only these two are retried, and only while the stopwatch has not passed
                // retryTimeout. With retryTimeout at 30000, a 504 seen at 12000 ms sends the
                // request again, while a 504 seen at 31000 ms falls through to error handling. A
                // retryTimeout of 0 turns retrying off, so the first response is always final.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    // The request is sent again at once with the same path, headers and body. Any
                    // status other than 0 or 504, including other 5xx codes, is never retried.
                    continue;
                }
                // Errors are reported only through ExceptionFactory. When it is null, or it
                // returns null for this response, the method goes on to build an ApiResponse even
                // for a failing status, and the caller must inspect StatusCode.
                if (ExceptionFactory != null)
                {
                    // The name passed to ExceptionFactory is the operation name, not the method
                    // name, so the sync and async variants report failures under the same label.
                    Exception exception = ExceptionFactory("ArchiveConnector", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header names become dictionary keys here. ToDictionary throws if the response
                // has two headers with the same name.
                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }
        /// <summary>
        /// Gets a detailed description of available Connectors as determined by directives supplied to the server These are configured in a Connector Directive file, typically "connector_directives.cfg" See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ConfiguredDirectivesOutputV1</returns>
        public ConfiguredDirectivesOutputV1 ConfiguredDirectives ()
        {
             // Returns only Data. The status code and headers are dropped, and failures reach the
             // caller only as exceptions from ExceptionFactory.
             ApiResponse<ConfiguredDirectivesOutputV1> localVarResponse = ConfiguredDirectivesWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets a detailed description of available Connectors as determined by directives supplied to the server These are configured in a Connector Directive file, typically &quot;connector_directives.cfg&quot; See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of ConfiguredDirectivesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConfiguredDirectivesOutputV1 > ConfiguredDirectivesWithHttpInfo ()
        {
            // Extract Custom Headers
            var customHeaders = new Dictionary<string,string>();
            // Call
            return ConfiguredDirectivesWithHeadersAndHttpInfo(customHeaders);
        }
        /// <summary>
        /// Gets a detailed description of available Connectors as determined by directives supplied to the server These are configured in a Connector Directive file, typically &quot;connector_directives.cfg&quot; See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of ConfiguredDirectivesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConfiguredDirectivesOutputV1 > ConfiguredDirectivesWithHeadersAndHttpInfo ( Dictionary<string, string> customHeaders)
        {
            // A fixed path with no placeholders, so localVarPathParams stays empty for this call.
            var localVarPath = "/agents/remote-updates/configuredDirectives";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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
            // A null result keeps whatever Accept came from DefaultHeader.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(var customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;

            // Started before the first request, so retryTimeout bounds the total time spent
            // retrying.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // The numeric status drives both the retry test and the returned ApiResponse.
                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Same retry rule as every call in this class: only status 0 or 504, only while
                // elapsed time is at most retryTimeout, and never when retryTimeout is 0. The
                // stopwatch starts before the first attempt, so the limit covers all attempts
                // together, not each one.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                // The factory is consulted only after retrying stops, so it sees the last
                // response, never an intermediate 0 or 504 that was retried.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ConfiguredDirectives", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Header values are flattened with ToString. A duplicate header name makes
                // ToDictionary throw before Data is deserialized.
                return new ApiResponse<ConfiguredDirectivesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConfiguredDirectivesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConfiguredDirectivesOutputV1)));
            }
        }

        /// <summary>
        /// Gets a detailed description of available Connectors as determined by directives supplied to the server These are configured in a Connector Directive file, typically "connector_directives.cfg" See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ConfiguredDirectivesOutputV1</returns>
        public async System.Threading.Tasks.Task<ConfiguredDirectivesOutputV1> ConfiguredDirectivesAsync ()
        {
             // Unwraps Data after awaiting. An exception from the factory propagates through the
             // await.
             Telneria.Sdk.Client.ApiResponse<ConfiguredDirectivesOutputV1> localVarResponse = await ConfiguredDirectivesAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets a detailed description of available Connectors as determined by directives supplied to the server These are configured in a Connector Directive file, typically &quot;connector_directives.cfg&quot; See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (ConfiguredDirectivesOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ConfiguredDirectivesOutputV1>> ConfiguredDirectivesAsyncWithHttpInfo ()
        {
            // The same request as ConfiguredDirectivesWithHeadersAndHttpInfo, but with no custom
            // header step.
            var localVarPath = "/agents/remote-updates/configuredDirectives";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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

            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Started before the first awaited request, so the time spent awaiting counts against
            // retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above, for the async directives call.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ConfiguredDirectives", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConfiguredDirectivesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConfiguredDirectivesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConfiguredDirectivesOutputV1)));
            }
        }

        /// <summary>
        /// Create an Agent or update an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="body"></param>
        /// <returns>AgentOutputV1</returns>
        public AgentOutputV1 CreateOrUpdateAgent (string agentName, AgentInputV1 body)
        {
             // Returns Data only. If the factory lets a failing status through, Data is whatever
             // deserializing that body produced.
             ApiResponse<AgentOutputV1> localVarResponse = CreateOrUpdateAgentWithHttpInfo(agentName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create an Agent or update an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of AgentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< AgentOutputV1 > CreateOrUpdateAgentWithHttpInfo (string agentName, AgentInputV1 body)
        {
            // Extract Custom Headers
            var customHeaders = new Dictionary<string,string>();
            // Call
            return CreateOrUpdateAgentWithHeadersAndHttpInfo(agentName, body,customHeaders);
        }
        /// <summary>
        /// Create an Agent or update an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of AgentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< AgentOutputV1 > CreateOrUpdateAgentWithHeadersAndHttpInfo (string agentName, AgentInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateAgent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateAgent");

            // Create and update share one POST path. The server decides which happens from whether
            // agentName already exists.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // The body is non-null here because null was rejected earlier, so the else branch is
            // reached only if body's runtime type is byte[].
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The model is serialized to a string once, before the loop, and every retry
                // reuses it.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                // A byte array is sent without serializing it.
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(var customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retrying re-posts the create-or-update body. A POST the server applied but whose
                // reply was lost (status 0) or timed out at a gateway (504) is sent again with the
                // same content.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                // When no exception is thrown, the status code is returned as-is in the
                // ApiResponse, and Data is whatever deserializing the body produces.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateAgent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Data comes from deserializing the last response, so a response that was not
                // turned into an exception still yields an ApiResponse whose Data may not hold an
                // AgentOutputV1.
                return new ApiResponse<AgentOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AgentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AgentOutputV1)));
            }
        }

        /// <summary>
        /// Create an Agent or update an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="body"></param>
        /// <returns>Task of AgentOutputV1</returns>
        public async System.Threading.Tasks.Task<AgentOutputV1> CreateOrUpdateAgentAsync (string agentName, AgentInputV1 body)
        {
             // Async wrapper that returns only Data.
             Telneria.Sdk.Client.ApiResponse<AgentOutputV1> localVarResponse = await CreateOrUpdateAgentAsyncWithHttpInfo(agentName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create an Agent or update an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (AgentOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<AgentOutputV1>> CreateOrUpdateAgentAsyncWithHttpInfo (string agentName, AgentInputV1 body)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateAgent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateAgent");

            // The async variant of the agent upsert. Unlike the sync path, it takes no custom
            // headers.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // The same body branch as the sync variant. The body is serialized once, before any
            // retry.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The time budget includes every awaited attempt.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above, with an await on each attempt. A slow series of timeouts
                // can keep this task pending for roughly retryTimeout plus the length of the final
                // attempt.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateAgent", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AgentOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AgentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AgentOutputV1)));
            }
        }

        /// <summary>
        /// Create a Connection or update an existing Connection See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="connectionName"></param>
        /// <param name="body"></param>
        /// <returns>ConnectionOutputV1</returns>
        public ConnectionOutputV1 CreateOrUpdateConnection (string agentName, string connectorName, string connectionName, ConnectionInputV1 body)
        {
             // Returns Data only.
             ApiResponse<ConnectionOutputV1> localVarResponse = CreateOrUpdateConnectionWithHttpInfo(agentName, connectorName, connectionName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a Connection or update an existing Connection See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="connectionName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ConnectionOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConnectionOutputV1 > CreateOrUpdateConnectionWithHttpInfo (string agentName, string connectorName, string connectionName, ConnectionInputV1 body)
        {
            // Extract Custom Headers
            var customHeaders = new Dictionary<string,string>();
            // Call
            return CreateOrUpdateConnectionWithHeadersAndHttpInfo(agentName, connectorName, connectionName, body,customHeaders);
        }
        /// <summary>
        /// Create a Connection or update an existing Connection See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="connectionName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ConnectionOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConnectionOutputV1 > CreateOrUpdateConnectionWithHeadersAndHttpInfo (string agentName, string connectorName, string connectionName, ConnectionInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnection");

            // All three names are required placeholders. Each one must get a matching key in
            // localVarPathParams below.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            // These three adds run after the null checks, so every placeholder is always filled.
            // Adding the same key twice would throw.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // Non-null is already guaranteed, so this is chosen by runtime type alone.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(var customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above. A retried POST carries the same serialized body, because
                // localVarPostBody is built once before the loop.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateConnection", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConnectionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConnectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionOutputV1)));
            }
        }

        /// <summary>
        /// Create a Connection or update an existing Connection See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="connectionName"></param>
        /// <param name="body"></param>
        /// <returns>Task of ConnectionOutputV1</returns>
        public async System.Threading.Tasks.Task<ConnectionOutputV1> CreateOrUpdateConnectionAsync (string agentName, string connectorName, string connectionName, ConnectionInputV1 body)
        {
             // Async wrapper that returns only Data.
             Telneria.Sdk.Client.ApiResponse<ConnectionOutputV1> localVarResponse = await CreateOrUpdateConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a Connection or update an existing Connection See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="connectionName"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ConnectionOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ConnectionOutputV1>> CreateOrUpdateConnectionAsyncWithHttpInfo (string agentName, string connectorName, string connectionName, ConnectionInputV1 body)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnection");

            // The same path as the sync variant. This async method has no custom headers
            // parameter.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // Serialized once, outside the retry loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The time budget includes every awaited attempt.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above, for the async connection call.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateConnection", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConnectionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConnectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionOutputV1)));
            }
        }

        /// <summary>
        /// Create a Connector or update an existing Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="body"></param>
        /// <returns>ConnectorOutputV1</returns>
        public ConnectorOutputV1 CreateOrUpdateConnector (string agentName, string connectorName, ConnectorInputV1 body)
        {
             // Returns Data only.
             ApiResponse<ConnectorOutputV1> localVarResponse = CreateOrUpdateConnectorWithHttpInfo(agentName, connectorName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a Connector or update an existing Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ConnectorOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConnectorOutputV1 > CreateOrUpdateConnectorWithHttpInfo (string agentName, string connectorName, ConnectorInputV1 body)
        {
            // Extract Custom Headers
            var customHeaders = new Dictionary<string,string>();
            // Call
            return CreateOrUpdateConnectorWithHeadersAndHttpInfo(agentName, connectorName, body,customHeaders);
        }
        /// <summary>
        /// Create a Connector or update an existing Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ConnectorOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ConnectorOutputV1 > CreateOrUpdateConnectorWithHeadersAndHttpInfo (string agentName, string connectorName, ConnectorInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnector");

            // The same path that ArchiveConnector sends a DELETE to. Create or update differs by
            // using POST and carrying a ConnectorInputV1 body.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // Serialized once, outside the retry loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add header parameter, if any
            foreach(var customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above. Once the time budget runs out, a 0 or 504 is passed to
                // ExceptionFactory like any other status.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateConnector", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConnectorOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConnectorOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectorOutputV1)));
            }
        }

        /// <summary>
        /// Create a Connector or update an existing Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="body"></param>
        /// <returns>Task of ConnectorOutputV1</returns>
        public async System.Threading.Tasks.Task<ConnectorOutputV1> CreateOrUpdateConnectorAsync (string agentName, string connectorName, ConnectorInputV1 body)
        {
             // Async wrapper that returns only Data.
             Telneria.Sdk.Client.ApiResponse<ConnectorOutputV1> localVarResponse = await CreateOrUpdateConnectorAsyncWithHttpInfo(agentName, connectorName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a Connector or update an existing Connector See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <param name="connectorName"></param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ConnectorOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ConnectorOutputV1>> CreateOrUpdateConnectorAsyncWithHttpInfo (string agentName, string connectorName, ConnectorInputV1 body)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnector");

            // The same path and method as the sync variant.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Merge in overriding headers
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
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

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // Serialized once, outside the retry loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // set "x-sq-csrf" api key that the request requires
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The time budget includes every awaited attempt.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int) localVarResponse.StatusCode;

                // Retry rule as above, for the async connector call.
                if ((localVarStatusCode == 0 || localVarStatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                    continue;
                }
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateOrUpdateConnector", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConnectorOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConnectorOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectorOutputV1)));
            }
        }

        /// <summary>
        /// Gets an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <returns>AgentOutputV1</returns>
        public AgentOutputV1 GetAgent (string agentName)
        {
             // Returns Data only. The request itself is built in GetAgentWithHeadersAndHttpInfo.
             ApiResponse<AgentOutputV1> localVarResponse = GetAgentWithHttpInfo(agentName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets an existing Agent See Remote Update Manager for further details.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName"></param>
        /// <returns>ApiResponse of AgentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< AgentOutputV1 > GetAgentWithHttpInfo (string agentName)
        {
            // Extract Custom Headers
            var customHeaders = new Dictionary<string,string>();
            // Call
            return GetAgentWithHeadersAndHttpInfo(agentName,customHeaders);
        }
    }
}
