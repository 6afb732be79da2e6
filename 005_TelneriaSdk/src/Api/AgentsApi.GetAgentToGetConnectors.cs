/*
 * Sends GET requests for one agent, the agent status list, and an agent's connectors and
 * connections, and wraps each reply as an ApiResponse holding the status code, the response
 * headers and the deserialized model. Most operations come in layers: a plain method returns only
 * Data, a WithHttpInfo method supplies an empty custom-header dictionary, and a
 * WithHeadersAndHttpInfo method checks required arguments, builds the path, header and auth values
 * and sends the request. The synchronous senders resend while the reply has status 0 or 504 until
 * the elapsed time passes retryTimeout, while the async senders make one attempt and take no
 * custom headers. Every sender passes the final response to ExceptionFactory, when one is set,
 * before deserializing, and all of them read Configuration, its ApiClient and its default headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AgentsApi : IAgentsApi
    {
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="customHeaders">Custom headers to be added to the request</param>
        /// <returns>ApiResponse of AgentOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<AgentOutputV1> GetAgentWithHeadersAndHttpInfo(string agentName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetAgent");

            // The path keeps its {agentName} placeholder; the value travels separately in
            // localVarPathParams under the same name, so the key added below must match the
            // placeholder text exactly.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            // Query, form and file collections stay empty for this operation but are still handed
            // to CallApi, whose signature takes every collection.
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copying Configuration.DefaultHeader into a new dictionary lets this request add
            // Accept, the csrf header and custom headers without changing the shared defaults seen
            // by later calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            // The GET sends no body, so the post body stays null.
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No content types are listed because no body is sent; whatever
            // SelectHeaderContentType returns for the empty list is passed to CallApi unchanged.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Only the versioned JSON media type is offered. The Accept entry is written only when
            // the selection is not null, so otherwise any Accept value copied from DefaultHeader
            // is left as it was.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // agentName has already passed the null check above, so this entry is always added;
            // ParameterToString turns it into the text sent for the placeholder.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is set only when the configured key, with any prefix, is non-empty,
                // so a missing key sends the request without it instead of failing here. Custom
                // headers are applied afterwards and overwrite any entry of the same name,
                // including this one and Accept.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // The stopwatch starts before the first attempt and counts each request's own
            // duration, so the time spent waiting on slow replies also uses up the retry budget.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            // Resends the same request at once, with no pause, while the status is 0 or 504 and
            // retryTimeout is non-zero and not yet exceeded. Example: with retryTimeout 3000, a
            // 504 at 800 ms and another at 2100 ms each cause a resend, and a 504 at 3400 ms ends
            // the loop with that 504 as the result.
            while(true) {
              localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
              int statusCode = (int) localVarResponse.StatusCode;
              if (statusCode == 0 || statusCode == 504) {//No response or Gateway timeout
                // A retryTimeout of 0 means exactly one attempt, and a negative value also stops
                // after one attempt because ElapsedMilliseconds is never below zero. The check
                // runs only after a response has returned, so the loop can run past the limit by
                // up to one request's duration.
                if(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                  break;
              } else {
                // Any status other than 0 or 504, such as 200, 404 or 500, ends the loop on the
                // first response that carries it.
                break;
              }
            }


            // Only the last attempt's status is kept; earlier timed-out attempts are discarded.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, no status is turned into an exception here, and error
            // replies still reach Deserialize.
            if (ExceptionFactory != null)
            {
                // The factory receives the operation name and the final response and decides
                // whether it is a failure; a null result lets execution continue to
                // deserialization whatever the status code.
                Exception exception = ExceptionFactory("GetAgent", localVarResponse);
                if (exception != null) throw exception;
            }

            // Response headers become a name-to-text dictionary, and ToDictionary raises
            // ArgumentException if two headers share a name. The body is deserialized as
            // AgentOutputV1 and cast, so Data holds whatever Deserialize produced for that type.
            return new ApiResponse<AgentOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AgentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AgentOutputV1)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <returns>Task of AgentOutputV1</returns>
        public async System.Threading.Tasks.Task<AgentOutputV1> GetAgentAsync(string agentName)
        {
             // Awaits the full response, then returns only the body, dropping the status code and
             // headers.
             ApiResponse<AgentOutputV1> localVarResponse = await GetAgentAsyncWithHttpInfo(agentName);
             return localVarResponse.Data;

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <returns>Task of ApiResponse (AgentOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<AgentOutputV1>> GetAgentAsyncWithHttpInfo(string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetAgent");

            // Builds the same request as the synchronous agent lookup, but with no custom headers
            // and no retry loop.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy of the default headers per call keeps the Accept and csrf entries from
            // leaking into the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No body is sent, so the empty list is passed and the selected value goes to
            // CallApiAsync unchanged.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is overwritten only when the selection is not null.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Always added, because a null agentName was rejected before any request state was
            // built.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter

            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Without a non-empty key the request goes out with no csrf header; no custom
                // headers follow in this variant, so nothing can replace the value set here.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // A status of 0 or 504 is not resent here: the single response from CallApiAsync is
            // what reaches ExceptionFactory and Deserialize.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Uses the same operation name as the synchronous sender, so the factory handles
                // both variants alike.
                Exception exception = ExceptionFactory("GetAgent", localVarResponse);
                if (exception != null) throw exception;
            }

            // Same wrapping as the synchronous sender; duplicate header names make ToDictionary
            // throw.
            return new ApiResponse<AgentOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AgentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AgentOutputV1)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;AgentStatusV1&gt;</returns>
        public List<AgentStatusV1> GetAgentStatus()
        {
            // Returns only the deserialized list; the status code and headers of the wrapped
            // response are dropped.
            ApiResponse<List<AgentStatusV1>> localVarResponse = GetAgentStatusWithHttpInfo();
            return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;AgentStatusV1&gt;</returns>
        public Telneria.Sdk.Client.ApiResponse<List<AgentStatusV1>> GetAgentStatusWithHttpInfo()
        {
            // An empty dictionary is passed rather than null because the sender walks
            // customHeaders with foreach, which throws NullReferenceException on null.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetAgentStatusWithHeadersAndHttpInfo(customHeaders);
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Custom headers to be added to the request</param>
        /// <returns>ApiResponse of List&lt;AgentStatusV1&gt;</returns>
        public Telneria.Sdk.Client.ApiResponse<List<AgentStatusV1>> GetAgentStatusWithHeadersAndHttpInfo(Dictionary<string, string> customHeaders)
        {

            // The status endpoint takes no arguments, so there is no validation and no path
            // parameter; the empty path parameter dictionary is still passed to CallApi.
            var localVarPath = "/agents/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied so that header changes made for this request stay local to it.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No body is sent, so no content type is offered.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when the selection is not null.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Added only when the key with its prefix is non-empty; a custom header named
                // x-sq-csrf applied next would replace it.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Same bounded resend loop as the agent lookup: only statuses 0 and 504 are resent,
            // back to back, until retryTimeout milliseconds have passed, and a retryTimeout of 0
            // allows one attempt.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {
              localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
              int statusCode = (int) localVarResponse.StatusCode;
              if (statusCode == 0 || statusCode == 504) {//No response or Gateway timeout
                if(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                  break;
              } else {
                break;
              }
            }


            // Taken from the last attempt, which after a timed-out loop may still be 0 or 504.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name GetAgentStatus lets the factory tell this endpoint apart from
                // the others.
                Exception exception = ExceptionFactory("GetAgentStatus", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized as List<AgentStatusV1> and cast, and the headers must have
            // distinct names for ToDictionary.
            return new ApiResponse<List<AgentStatusV1>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (List<AgentStatusV1>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<AgentStatusV1>)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;AgentStatusV1&gt;</returns>
        public async System.Threading.Tasks.Task<List<AgentStatusV1>> GetAgentStatusAsync()
        {
             // Awaits the async sender and returns only the deserialized list.
             ApiResponse<List<AgentStatusV1>> localVarResponse = await GetAgentStatusAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;AgentStatusV1&gt;)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<List<AgentStatusV1>>> GetAgentStatusAsyncWithHttpInfo()
        {

            // Same request as the synchronous status call, but sent once, with no custom headers.
            var localVarPath = "/agents/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // Empty list, since a GET carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Only the versioned JSON type is requested.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Added only when a non-empty key is configured; nothing later in this method can
                // replace it.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // Whatever CallApiAsync returned, 0 and 504 included, is used directly with no resend.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // A non-null exception from the factory is thrown before any deserialization.
                Exception exception = ExceptionFactory("GetAgentStatus", localVarResponse);
                if (exception != null) throw exception;
            }

            // Same wrapping as the synchronous status sender.
            return new ApiResponse<List<AgentStatusV1>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (List<AgentStatusV1>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<AgentStatusV1>)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <param name="connectionName">Name of Connection</param>
        /// <returns>ConnectionOutputV1</returns>
        public ConnectionOutputV1 GetConnection(string agentName, string connectorName, string connectionName)
        {
            // Returns only the deserialized connection, discarding the status code and headers.
            ApiResponse<ConnectionOutputV1> localVarResponse = GetConnectionWithHttpInfo(agentName, connectorName, connectionName);
            return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <param name="connectionName">Name of Connection</param>
        /// <returns>ApiResponse of ConnectionOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectionOutputV1> GetConnectionWithHttpInfo(string agentName, string connectorName, string connectionName)
        {
            // An empty dictionary keeps the foreach in the sender from hitting null while adding
            // no headers.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetConnectionWithHeadersAndHttpInfo(agentName, connectorName, connectionName, customHeaders);
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <param name="connectionName">Name of Connection</param>
        /// <param name="customHeaders">Custom headers to be added to the request</param>
        /// <returns>ApiResponse of ConnectionOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectionOutputV1> GetConnectionWithHeadersAndHttpInfo(string agentName, string connectorName, string connectionName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->GetConnection");

            // The three null checks above run in argument order before any request state is built,
            // so with several nulls the exception names agentName; empty strings pass the checks
            // and are sent as they are.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // A copy of the default headers, so additions stay local to this request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No body, so no content type is offered.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is replaced only when the selection is not null.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Each of the three names fills its own placeholder in the path above; the keys must
            // match the placeholder texts exactly.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Sent only when a non-empty key is configured; a custom header of the same name
                // overwrites it in the next step.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Same resend loop as the other synchronous senders, bounded by retryTimeout in
            // milliseconds and limited to statuses 0 and 504.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {
              localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
              int statusCode = (int) localVarResponse.StatusCode;
              if (statusCode == 0 || statusCode == 504) {//No response or Gateway timeout
                if(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                  break;
              } else {
                break;
              }
            }


            // Status of the final attempt only.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The factory decides from the final response whether GetConnection failed; a null
                // result continues to deserialization.
                Exception exception = ExceptionFactory("GetConnection", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is cast to ConnectionOutputV1, and duplicate header names make ToDictionary
            // throw.
            return new ApiResponse<ConnectionOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionOutputV1)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <returns>ConnectionsOutputV1</returns>
        public ConnectionsOutputV1 GetConnections(string agentName, string connectorName)
        {
            // Returns only the deserialized body of the connections list call.
            ApiResponse<ConnectionsOutputV1> localVarResponse = GetConnectionsWithHttpInfo(agentName, connectorName);
            return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <returns>ApiResponse of ConnectionsOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectionsOutputV1> GetConnectionsWithHttpInfo(string agentName, string connectorName)
        {
            // Passes an empty header dictionary so the sender adds nothing beyond defaults, Accept
            // and the csrf header.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetConnectionsWithHeadersAndHttpInfo(agentName, connectorName, customHeaders);
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <param name="customHeaders">Custom headers to be added to the request</param>
        /// <returns>ApiResponse of ConnectionsOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectionsOutputV1> GetConnectionsWithHeadersAndHttpInfo(string agentName, string connectorName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnections");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnections");

            // The two null checks above run before any request is built, agentName first; the path
            // has two placeholders, filled below under matching keys.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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
            // Only the versioned JSON type is accepted.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Both values are non-null here because of the earlier checks, so both entries are
            // always added.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Omitted when the key with its prefix is empty; custom headers can still replace
                // it afterwards.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Resends only on 0 or 504, immediately, until more than retryTimeout milliseconds
            // have passed; a limit of 0 gives one attempt.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {
              localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
              int statusCode = (int) localVarResponse.StatusCode;
              if (statusCode == 0 || statusCode == 504) {//No response or Gateway timeout
                if(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                  break;
              } else {
                break;
              }
            }


            // Status of the last attempt, kept even when the loop ended on a timeout.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // With a factory set, its non-null result is thrown for GetConnections before
                // anything is deserialized.
                Exception exception = ExceptionFactory("GetConnections", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is cast to ConnectionsOutputV1, and the headers must have distinct names
            // for ToDictionary.
            return new ApiResponse<ConnectionsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectionsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionsOutputV1)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <returns>ConnectorOutputV1</returns>
        public ConnectorOutputV1 GetConnector(string agentName, string connectorName)
        {
            // Returns only the deserialized connector, discarding the status code and headers.
            ApiResponse<ConnectorOutputV1> localVarResponse = GetConnectorWithHttpInfo(agentName, connectorName);
            return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <returns>ApiResponse of ConnectorOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectorOutputV1> GetConnectorWithHttpInfo(string agentName, string connectorName)
        {
            // An empty, non-null dictionary, because the sender iterates customHeaders directly.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetConnectorWithHeadersAndHttpInfo(agentName, connectorName, customHeaders);
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <param name="connectorName">Name of Connector</param>
        /// <param name="customHeaders">Custom headers to be added to the request</param>
        /// <returns>ApiResponse of ConnectorOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectorOutputV1> GetConnectorWithHeadersAndHttpInfo(string agentName, string connectorName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnector");

            // agentName and connectorName were checked for null above, in that order, before any
            // request state was built.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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
            // Accept is written only when the selection is not null.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Both keys match the placeholders in the path and are always added after the null
            // checks.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // authentication (csrfToken) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Sent only with a non-empty key; a custom header of the same name replaces it in
                // the next step.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
                localVarHeaderParams[item.Key] = item.Value;

            // Same bounded resend loop: statuses 0 and 504 are resent back to back until
            // retryTimeout milliseconds have passed.
            var timer = new System.Diagnostics.Stopwatch();
            timer.Start();
            IRestResponse localVarResponse;
            while(true) {
              localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
              int statusCode = (int) localVarResponse.StatusCode;
              if (statusCode == 0 || statusCode == 504) {//No response or Gateway timeout
                if(timer.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)
                  break;
              } else {
                break;
              }
            }


            // Only the final attempt's status reaches the factory and the result.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // Named GetConnector, so the factory can tell this call apart from the connections
                // calls.
                Exception exception = ExceptionFactory("GetConnector", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is cast to ConnectorOutputV1, and duplicate header names make ToDictionary
            // throw.
            return new ApiResponse<ConnectorOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectorOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectorOutputV1)));

        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <returns>ConnectorsOutputV1</returns>
        public ConnectorsOutputV1 GetConnectors(string agentName)
        {
            // Returns only the deserialized connector list, discarding the status code and
            // headers.
            ApiResponse<ConnectorsOutputV1> localVarResponse = GetConnectorsWithHttpInfo(agentName);
            return localVarResponse.Data;
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of Agent</param>
        /// <returns>ApiResponse of ConnectorsOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<ConnectorsOutputV1> GetConnectorsWithHttpInfo(string agentName)
        {
            // Supplies an empty header dictionary, so only default, Accept and csrf headers are
            // sent.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetConnectorsWithHeadersAndHttpInfo(agentName, customHeaders);
        }

    }
}
