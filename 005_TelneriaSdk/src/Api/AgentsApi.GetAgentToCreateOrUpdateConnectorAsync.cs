using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    public partial class AgentsApi : IAgentsApi, IApiAccessor
    {
        /// <summary>
        /// Get the Agent with the specified name, optionally filtering Connectors and Connections.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <returns>AgentOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.AgentOutputV1> GetAgentAsync (string agentName)
        {
            // Only the payload is returned. Status and headers are dropped, so callers that need
            // them should use the WithHttpInfo form.
            ApiResponse<Telneria.Sdk.Model.AgentOutputV1> localVarResponse = await GetAgentAsyncWithHttpInfo(agentName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Get the Agent with the specified name, optionally filtering Connectors and Connections.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <returns>ApiResponse of AgentOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.AgentOutputV1>> GetAgentAsyncWithHttpInfo (string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetAgent");


            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The header dictionary is a fresh copy of the default headers, so setting Accept or
            // x-sq-csrf below changes only this request and never Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // authentication (apiKey) required

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
        };
            // No Content-Type is offered for a GET with no body, so the choice is left entirely to
            // SelectHeaderContentType.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
            "application/vnd.telneria.v1+json"
        };
            // A null result leaves any Accept value that came from the default headers in place. A
            // non-null result overwrites it.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null check always passes because of the guard above. Only a null is rejected, so
            // an empty agentName still fills the {agentName} placeholder with an empty string.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter

            // The x-sq-csrf key is read through the configuration and sent only when it is
            // non-empty. A null or empty key simply leaves the header off, and that is not an
            // error here.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request, retrying while there is no answer or a gateway timeout
            IRestResponse localVarResponse;
            int localVarStatusCode;
            // The stopwatch starts before the first attempt, so the retry window covers every
            // call, including the first.
            Stopwatch localVarStopwatch = new Stopwatch();
            localVarStopwatch.Start();
            // The do-while always makes at least one call. A retryTimeout of 0 turns retrying off.
            // Otherwise it is read in milliseconds against the stopwatch. The elapsed time is
            // checked only after a call returns, so the total can overrun retryTimeout by up to
            // one call. For example, with retryTimeout 5000 and calls that each take 2000 ms
            // before a 504, attempts end at 2000, 4000 and 6000 ms, and the third 504 is what gets
            // returned.
            do
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // RestSharp reports status 0 when no HTTP answer arrived at all, such as a refused
                // connection or a transport timeout, so 0 and 504 are the only codes that trigger
                // another attempt; any other code, errors included, leaves the loop at once.
                localVarStatusCode = (int) localVarResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);



            // With no ExceptionFactory set, every status code, including 0 and 504 left after the
            // retry window, is deserialized and returned to the caller. A factory that returns
            // null accepts the response.
            if (ExceptionFactory != null)
            {
                // The operation name passed here tells the factory which call failed, so it must
                // stay in step with the method name.
                Exception exception = ExceptionFactory("GetAgent", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name, so
            // repeated headers surface here as an ArgumentException rather than as an
            // ApiException.
            return new ApiResponse<Telneria.Sdk.Model.AgentOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.AgentOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.AgentOutputV1)));

        }

        /// <summary>
        /// Get status of Agents. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;AgentStatusV1&gt;</returns>
        public async System.Threading.Tasks.Task<List<Telneria.Sdk.Model.AgentStatusV1>> GetAgentStatusAsync ()
        {
            // Only the payload is returned. Status and headers are dropped, so callers that need
            // them should use the WithHttpInfo form.
            ApiResponse<List<Telneria.Sdk.Model.AgentStatusV1>> localVarResponse = await GetAgentStatusAsyncWithHttpInfo();
            return localVarResponse.Data;

        }

        /// <summary>
        /// Get status of Agents. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;AgentStatusV1&gt;</returns>
        public async System.Threading.Tasks.Task<ApiResponse<List<Telneria.Sdk.Model.AgentStatusV1>>> GetAgentStatusAsyncWithHttpInfo ()
        {

            // This path has no placeholders, so localVarPathParams stays empty and the request
            // needs no arguments.
            var localVarPath = "/agents/status";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // authentication (apiKey) required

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

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request, retrying while there is no answer or a gateway timeout
            IRestResponse localVarResponse;
            int localVarStatusCode;
            Stopwatch localVarStopwatch = new Stopwatch();
            localVarStopwatch.Start();
            do
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                localVarStatusCode = (int) localVarResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);



            if (ExceptionFactory != null)
            {
                // The operation name passed here tells the factory which call failed, so it must
                // stay in step with the method name.
                Exception exception = ExceptionFactory("GetAgentStatus", localVarResponse);
                if (exception != null) throw exception;
            }

            // The result is cast straight to List<AgentStatusV1>, so an empty JSON array gives an
            // empty list. Whether a missing body gives null depends on Deserialize.
            return new ApiResponse<List<Telneria.Sdk.Model.AgentStatusV1>>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (List<Telneria.Sdk.Model.AgentStatusV1>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<Telneria.Sdk.Model.AgentStatusV1>)));

        }

        /// <summary>
        /// Get the Connection with the specified name.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <param name="connectorName">The name of a Connector</param>
        /// <param name="connectionName">The name of a Connection</param>
        /// <returns>ConnectionOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ConnectionOutputV1> GetConnectionAsync (string agentName, string connectorName, string connectionName)
        {
            // Only the payload is returned. Status and headers are dropped, so callers that need
            // them should use the WithHttpInfo form.
            ApiResponse<Telneria.Sdk.Model.ConnectionOutputV1> localVarResponse = await GetConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Get the Connection with the specified name.  
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <param name="connectorName">The name of a Connector</param>
        /// <param name="connectionName">The name of a Connection</param>
        /// <returns>ApiResponse of ConnectionOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ConnectionOutputV1>> GetConnectionAsyncWithHttpInfo (string agentName, string connectorName, string connectionName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->GetConnection");


            // The path template holds three placeholders that are filled from localVarPathParams
            // by name. Renaming one here means renaming the matching key below.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // authentication (apiKey) required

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

            // All three names were checked for null above, so each placeholder in the path
            // template always has a matching entry. The keys must match the braces in localVarPath
            // exactly.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request, retrying while there is no answer or a gateway timeout
            IRestResponse localVarResponse;
            int localVarStatusCode;
            Stopwatch localVarStopwatch = new Stopwatch();
            localVarStopwatch.Start();
            do
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                localVarStatusCode = (int) localVarResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);



            if (ExceptionFactory != null)
            {
                // The operation name passed here tells the factory which call failed, so it must
                // stay in step with the method name.
                Exception exception = ExceptionFactory("GetConnection", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<Telneria.Sdk.Model.ConnectionOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.ConnectionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ConnectionOutputV1)));

        }

        /// <summary>
        /// Create a Connector or update an existing one.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <param name="connectorName">The name of a Connector</param>
        /// <param name="body"></param>
        /// <returns>ConnectorOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ConnectorOutputV1> CreateOrUpdateConnectorAsync (string agentName, string connectorName, Telneria.Sdk.Model.ConnectorInputV1 body)
        {
            // Only the payload is returned. Status and headers are dropped, so callers that need
            // them should use the WithHttpInfo form.
            ApiResponse<Telneria.Sdk.Model.ConnectorOutputV1> localVarResponse = await CreateOrUpdateConnectorAsyncWithHttpInfo(agentName, connectorName, body);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Create a Connector or update an existing one.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of an Agent.</param>
        /// <param name="connectorName">The name of a Connector</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ConnectorOutputV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ConnectorOutputV1>> CreateOrUpdateConnectorAsyncWithHttpInfo (string agentName, string connectorName, Telneria.Sdk.Model.ConnectorInputV1 body)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnector");


            // The same agent and connector names address both creation and update. The server, not
            // this client, decides which of the two happens.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // authentication (apiKey) required

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            "application/vnd.telneria.v1+json"
        };
            // Unlike the GET calls, this one declares the vendor JSON media type for the body, so
            // the serialized connector goes out with that Content-Type.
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
            // The body has already been checked for null, so a model instance is always serialized
            // to JSON here before the retry loop. Every attempt then sends the same serialized
            // text.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // make the HTTP request, retrying while there is no answer or a gateway timeout
            IRestResponse localVarResponse;
            int localVarStatusCode;
            Stopwatch localVarStopwatch = new Stopwatch();
            localVarStopwatch.Start();
            // Retrying a POST can deliver the same create-or-update body to the server more than
            // once, for example when a gateway timed out after the server had already applied it.
            do
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                // The status is kept from the last attempt only. Earlier 0 or 504 answers inside
                // the window are discarded without trace.
                localVarStatusCode = (int) localVarResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);



            if (ExceptionFactory != null)
            {
                // The operation name passed here tells the factory which call failed, so it must
                // stay in step with the method name.
                Exception exception = ExceptionFactory("CreateOrUpdateConnector", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<Telneria.Sdk.Model.ConnectorOutputV1>(localVarStatusCode,
            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.ConnectorOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ConnectorOutputV1)));

        }
    }
}
