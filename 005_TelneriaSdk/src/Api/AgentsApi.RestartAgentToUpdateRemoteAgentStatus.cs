using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using System.Diagnostics;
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
        /// Restart the Agent Allows an Agent to Restart itself 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent to Update</param>
        /// <returns>StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> RestartAgentWithHeadersAndHttpInfo (string agentName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->RestartAgent");

            // This is a POST with no body, no query string and no form data. The only inputs are
            // the path parameter and the headers.
            var localVarPath = "/agents/{agentName}/restart";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The configured default headers are copied into a new dictionary, so the per-call
            // header writes below do not change Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"            };
            // Both the Content-Type and Accept candidates contain only the vendor JSON media type.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };
            // If no Accept value is selected, the Accept header from the defaults, if any, is left
            // in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The {agentName} placeholder in the path is filled from this entry. The earlier null
            // check has already thrown for a null agentName.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 // The CSRF value is added only when the configured key with its prefix is neither
                 // null nor empty. It goes in after Accept, so only a custom header can replace
                 // it.
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers if specified, overriding same-named header if previously specified:
            foreach (var customHeader in customHeaders)
            {
              // Custom headers are applied last, so they override the defaults, Accept and
              // x-sq-csrf when the names match. The dictionary indexer is used instead of Add, so
              // a clash replaces the value and does not throw. customHeaders must not be null,
              // because the foreach would throw NullReferenceException; the wrappers without
              // headers pass an empty dictionary.
              localVarHeaderParams[customHeader.Key] = customHeader.Value;
            }

            // The stopwatch starts once, before the first attempt, so the retry window covers the
            // total time across all attempts rather than each attempt on its own.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            // The loop exits only by returning or throwing. A timeout status inside the retry
            // window restarts the loop with the same path, headers and body, so each attempt sends
            // an identical request.
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              // Status 0 means RestSharp got no HTTP response at all, for instance a connection
              // failure or a client-side timeout. 504 is a gateway timeout. Only these two
              // outcomes are retried. Every other status, including other 5xx codes, goes straight
              // on to the exception check.
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // A retry happens only while retryTimeout is non-zero and the elapsed time since
                // the first attempt is at most retryTimeout milliseconds, so a retryTimeout of
                // zero means a single attempt. For example, with retryTimeout at 30000, a 504
                // arriving after 12000 ms sends the same request again, while a 504 after 31000 ms
                // falls through to the exception handling below. The request is resent straight
                // away with no pause between attempts.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              // With no ExceptionFactory set, no status code is treated as an error here, and even
              // a timeout that falls outside the retry window is returned as an ordinary response.
              if (ExceptionFactory != null)
              {
                // The operation name passed here lets the factory report which call failed. A null
                // result means the factory accepted the response, and the raw response is returned
                // to the caller whatever its status code.
                Exception exception = ExceptionFactory("RestartAgent", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // Building the header map with ToDictionary throws ArgumentException if the response
              // carries two headers with the same name. Each header value is flattened to a string
              // with ToString.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            }
        }

        /// <summary>
        /// Restart the Agent Allows an Agent to Restart itself 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent to Update</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.StatusMessageBase> RestartAgentAsync (string agentName)
        {
             // Returns only the deserialized body. The status code and headers from the HTTP-info
             // variant are dropped.
             ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = await RestartAgentAsyncWithHttpInfo(agentName);
             // Data may be null if the response body does not deserialize to StatusMessageBase.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Restart the Agent Allows an Agent to Restart itself 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent to Update</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> RestartAgentAsyncWithHttpInfo (string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->RestartAgent");

            var localVarPath = "/agents/{agentName}/restart";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The async variant takes no custom headers. The request carries only the copied
            // defaults, Accept and the optional x-sq-csrf header.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The same retry window applies to the async path. Because each attempt is awaited, no
            // thread is blocked while the call is in flight.
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // A retryTimeout of zero disables retrying, as in the synchronous variant.
                // Otherwise, timeouts and connection failures are retried until the elapsed time
                // exceeds retryTimeout milliseconds.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                Exception exception = ExceptionFactory("RestartAgent", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // Throws ArgumentException if the response repeats a header name, because
              // ToDictionary requires unique keys.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            }
        }

        /// <summary>
        /// Restart a connector of a particular name Allows an Agent to Restart a particular Connector (e.g. OPC-UA, OSIsoft PI, etc.) The connectorName used for connecting the agent to the core should be used here to restart the connector. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent associated with that connector</param>
        /// <param name="connectorName">Name of a connector (or connectors) configured on an agent (or agents) to be restarted. Currently, on names are supported. Names are configured in Telneria Data Lab with the telneria.connectorName setting. See Cluster Config Property Names. </param>
        /// <returns>StatusMessageBase</returns>
        public Telneria.Sdk.Model.StatusMessageBase RestartConnector (string agentName, string connectorName)
        {
             ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = RestartConnectorWithHttpInfo(agentName, connectorName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Restart a connector of a particular name Allows an Agent to Restart a particular Connector (e.g. OPC-UA, OSIsoft PI, etc.) The connectorName used for connecting the agent to the core should be used here to restart the connector. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent associated with that connector</param>
        /// <param name="connectorName">Name of a connector (or connectors) configured on an agent (or agents) to be restarted. Currently, on names are supported. Names are configured in Telneria Data Lab with the telneria.connectorName setting. See Cluster Config Property Names. </param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> RestartConnectorWithHttpInfo (string agentName, string connectorName)
        {
            // An empty dictionary, not null, is passed so the custom-header loop in the callee
            // runs zero times.
            var customHeaders = new Dictionary<string, string>();
            // Delegates to the header-taking overload, so validation, the retry behaviour and the
            // exception factory are shared with it.
            return RestartConnectorWithHeadersAndHttpInfo(agentName, connectorName, customHeaders);
        }

        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> RestartConnectorWithHeadersAndHttpInfo (string agentName, string connectorName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->RestartConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->RestartConnector");

            // Both placeholders are filled from the path parameter dictionary. The two null checks
            // above guarantee both entries are present.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/restart";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // connectorName is sent as given, so the server decides how a name that matches
            // several connectors or agents is handled.
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers if specified, overriding same-named header if previously specified:
            foreach (var customHeader in customHeaders)
            {
              // Applied after x-sq-csrf, so a caller can override or blank that header for this
              // call only.
              localVarHeaderParams[customHeader.Key] = customHeader.Value;
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // Same rule as the other operations: retries stop once the total elapsed time
                // exceeds retryTimeout, or never start when it is zero.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                // The operation name reported to the factory is RestartConnector, for both the
                // synchronous and the async variant.
                Exception exception = ExceptionFactory("RestartConnector", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // Duplicate response header names make ToDictionary throw before the body is
              // deserialized.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            }
        }

        /// <summary>
        /// Restart a connector of a particular name Allows an Agent to Restart a particular Connector (e.g. OPC-UA, OSIsoft PI, etc.) The connectorName used for connecting the agent to the core should be used here to restart the connector. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent associated with that connector</param>
        /// <param name="connectorName">Name of a connector (or connectors) configured on an agent (or agents) to be restarted. Currently, on names are supported. Names are configured in Telneria Data Lab with the telneria.connectorName setting. See Cluster Config Property Names. </param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.StatusMessageBase> RestartConnectorAsync (string agentName, string connectorName)
        {
             // Only Data is returned. Callers who need the status code should use the HTTP-info
             // variant.
             ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = await RestartConnectorAsyncWithHttpInfo(agentName, connectorName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Restart a connector of a particular name Allows an Agent to Restart a particular Connector (e.g. OPC-UA, OSIsoft PI, etc.) The connectorName used for connecting the agent to the core should be used here to restart the connector. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent associated with that connector</param>
        /// <param name="connectorName">Name of a connector (or connectors) configured on an agent (or agents) to be restarted. Currently, on names are supported. Names are configured in Telneria Data Lab with the telneria.connectorName setting. See Cluster Config Property Names. </param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> RestartConnectorAsyncWithHttpInfo (string agentName, string connectorName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->RestartConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->RestartConnector");

            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/restart";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The copied defaults mean headers changed during this call stay local to it. No
            // custom headers are accepted on the async path.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // When the elapsed time is above the window, a timeout or connection failure falls
                // through to the exception factory like any other status.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                Exception exception = ExceptionFactory("RestartConnector", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // The response is deserialized as StatusMessageBase whatever status code came back,
              // once the exception factory has let it through.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            }
        }

        /// <summary>
        /// A remote Agent sent a directive. &lt;p&gt;This has no actual effect.&lt;p&gt; Once the Agent responds to the directive, it will send its status message which will update the database, which telneria-admin.py uses to track progress.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Details of the Directive the Agent is responding to</param>
        /// <returns></returns>
        public void UpdateDirective (DirectiveInputV1 body)
        {
             // The void wrapper discards the status code and headers. A failure reaches the caller
             // only as an exception from the exception factory.
             UpdateDirectiveWithHttpInfo(body);
        }

        /// <summary>
        /// A remote Agent sent a directive. &lt;p&gt;This has no actual effect.&lt;p&gt; Once the Agent responds to the directive, it will send its status message which will update the database, which telneria-admin.py uses to track progress.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Details of the Directive the Agent is responding to</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public Telneria.Sdk.Client.ApiResponse<Object> UpdateDirectiveWithHttpInfo (DirectiveInputV1 body)
        {
            // An empty header map keeps the shared overload's foreach from throwing on null.
            var customHeaders = new Dictionary<string, string>();
            return UpdateDirectiveWithHeadersAndHttpInfo(body, customHeaders);
        }

        public Telneria.Sdk.Client.ApiResponse<Object> UpdateDirectiveWithHeadersAndHttpInfo (DirectiveInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->UpdateDirective");

            // The path has no placeholders, so the path parameter dictionary stays empty and all
            // content travels in the body.
            var localVarPath = "/agents/remote-updates/updateDirective";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The model is serialized before sending. The null check above means the body is never
            // null when it gets here.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers if specified, overriding same-named header if previously specified:
            foreach (var customHeader in customHeaders)
            {
              // Custom headers may replace Accept or x-sq-csrf as well as the defaults, because
              // they are written last.
              localVarHeaderParams[customHeader.Key] = customHeader.Value;
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              // A POST that times out is sent again with the same serialized body, so the server
              // may receive the directive more than once if an earlier attempt reached it.
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                // UpdateDirective is the name reported to the exception factory for this
                // operation.
                Exception exception = ExceptionFactory("UpdateDirective", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // No deserialization is done. Data is always null, and only the status code and
              // headers are returned.
              return new Telneria.Sdk.Client.ApiResponse<Object>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            }
        }

        /// <summary>
        /// A remote Agent sent a directive. &lt;p&gt;This has no actual effect.&lt;p&gt; Once the Agent responds to the directive, it will send its status message which will update the database, which telneria-admin.py uses to track progress.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Details of the Directive the Agent is responding to</param>
        /// <returns>Task of void</returns>
        public async System.Threading.Tasks.Task UpdateDirectiveAsync (DirectiveInputV1 body)
        {
             // Awaits the HTTP-info variant only so that exceptions surface; the response itself
             // is discarded.
             await UpdateDirectiveAsyncWithHttpInfo(body);

        }

        /// <summary>
        /// A remote Agent sent a directive. &lt;p&gt;This has no actual effect.&lt;p&gt; Once the Agent responds to the directive, it will send its status message which will update the database, which telneria-admin.py uses to track progress.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Details of the Directive the Agent is responding to</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Object>> UpdateDirectiveAsyncWithHttpInfo (DirectiveInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->UpdateDirective");

            var localVarPath = "/agents/remote-updates/updateDirective";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Serialized once, before the retry loop, so every attempt sends the same payload.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // Same window as elsewhere: an immediate retry while the elapsed time is at most
                // retryTimeout, and none when retryTimeout is zero.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                Exception exception = ExceptionFactory("UpdateDirective", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // Data is always null for this operation. Callers should read the status code.
              return new Telneria.Sdk.Client.ApiResponse<Object>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), null);
            }
        }

        /// <summary>
        /// A remote agent is updating, provide the latest status. Look at the response code to know if the Agent should proceed with its planned action or stop. Remote agents are agents are that are deployed remotely from telneria core and that download installation files for telneria server - e.g. develop versions, test versions etc. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineName">Name of the Machine deploying the updates</param>
        /// <param name="body">Details of how the update is going</param>
        /// <returns>RemoteAgentStatusOutputV1</returns>
        public Telneria.Sdk.Model.RemoteAgentStatusOutputV1 UpdateRemoteAgentStatus (string machineName, RemoteAgentStatusInputV1 body)
        {
             // Only the deserialized status output is returned. The class summary says the
             // response code tells the agent whether to proceed, and that code is only available
             // from the HTTP-info variant.
             ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1> localVarResponse = UpdateRemoteAgentStatusWithHttpInfo(machineName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// A remote agent is updating, provide the latest status. Look at the response code to know if the Agent should proceed with its planned action or stop. Remote agents are agents are that are deployed remotely from telneria core and that download installation files for telneria server - e.g. develop versions, test versions etc. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineName">Name of the Machine deploying the updates</param>
        /// <param name="body">Details of how the update is going</param>
        /// <returns>ApiResponse of RemoteAgentStatusOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1> UpdateRemoteAgentStatusWithHttpInfo (string machineName, RemoteAgentStatusInputV1 body)
        {
            var customHeaders = new Dictionary<string, string>();
            // Passing an empty dictionary keeps this overload's behaviour the same as calling it
            // without custom headers.
            return UpdateRemoteAgentStatusWithHeadersAndHttpInfo(machineName, body, customHeaders);
        }

        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1> UpdateRemoteAgentStatusWithHeadersAndHttpInfo (string machineName, RemoteAgentStatusInputV1 body, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'machineName' is set
            if (machineName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'machineName' when calling AgentsApi->UpdateRemoteAgentStatus");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->UpdateRemoteAgentStatus");

            // The machine name fills the path placeholder, and the status details go in the body.
            var localVarPath = "/agents/remote-updates/{machineName}/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // machineName is guaranteed non-null by the check above, so this entry is always
            // added.
            if (machineName != null) localVarPathParams.Add("machineName", Configuration.ApiClient.ParameterToString(machineName)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized once, outside the loop, and reused by every retry.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers if specified, overriding same-named header if previously specified:
            foreach (var customHeader in customHeaders)
            {
              localVarHeaderParams[customHeader.Key] = customHeader.Value;
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              // Status updates are resent on a timeout inside the window, so the server can
              // receive the same status report more than once.
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                // UpdateRemoteAgentStatus is the operation name the exception factory receives.
                Exception exception = ExceptionFactory("UpdateRemoteAgentStatus", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // The body is deserialized as RemoteAgentStatusOutputV1 for any status the exception
              // factory lets through. The header map throws on duplicate names.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.RemoteAgentStatusOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.RemoteAgentStatusOutputV1)));
            }
        }

        /// <summary>
        /// A remote agent is updating, provide the latest status. Look at the response code to know if the Agent should proceed with its planned action or stop. Remote agents are agents are that are deployed remotely from telneria core and that download installation files for telneria server - e.g. develop versions, test versions etc. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineName">Name of the Machine deploying the updates</param>
        /// <param name="body">Details of how the update is going</param>
        /// <returns>Task of RemoteAgentStatusOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.RemoteAgentStatusOutputV1> UpdateRemoteAgentStatusAsync (string machineName, RemoteAgentStatusInputV1 body)
        {
             // Returns only Data. The status code that signals whether to proceed is dropped.
             ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1> localVarResponse = await UpdateRemoteAgentStatusAsyncWithHttpInfo(machineName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// A remote agent is updating, provide the latest status. Look at the response code to know if the Agent should proceed with its planned action or stop. Remote agents are agents are that are deployed remotely from telneria core and that download installation files for telneria server - e.g. develop versions, test versions etc. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="machineName">Name of the Machine deploying the updates</param>
        /// <param name="body">Details of how the update is going</param>
        /// <returns>Task of ApiResponse (RemoteAgentStatusOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1>> UpdateRemoteAgentStatusAsyncWithHttpInfo (string machineName, RemoteAgentStatusInputV1 body)
        {
            // verify the required parameter 'machineName' is set
            if (machineName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'machineName' when calling AgentsApi->UpdateRemoteAgentStatus");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->UpdateRemoteAgentStatus");

            var localVarPath = "/agents/remote-updates/{machineName}/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The async variant has no custom-header parameter. Only the defaults, Accept and
            // x-sq-csrf are sent.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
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

            if (machineName != null) localVarPathParams.Add("machineName", Configuration.ApiClient.ParameterToString(machineName)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // add x-sq-csrf header if set
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                 localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            while (true)
            {
              // make the HTTP request
              IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                  Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                  localVarPathParams, localVarHttpContentType);

              int localVarStatusCode = (int)localVarResponse.StatusCode;
              if (localVarStatusCode == 0 || localVarStatusCode == 504)
              {
                // Zero disables retries. Otherwise, attempts repeat with no delay until the
                // elapsed time since the first attempt exceeds retryTimeout milliseconds.
                if (stopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                {
                  continue;
                }
              }
              if (ExceptionFactory != null)
              {
                Exception exception = ExceptionFactory("UpdateRemoteAgentStatus", localVarResponse);
                if (exception != null)
                {
                  throw exception;
                }
              }

              // Same deserialization as the synchronous variant, done only after the exception
              // factory has returned null or is unset.
              return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentStatusOutputV1>(localVarStatusCode, localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (Telneria.Sdk.Model.RemoteAgentStatusOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.RemoteAgentStatusOutputV1)));
            }
        }

    }
}
