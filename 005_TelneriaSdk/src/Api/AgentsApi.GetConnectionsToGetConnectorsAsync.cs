using System;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AgentsApi : IAgentsApi
    {
        /// <summary>
        /// Returns a list of connections offered by this connector API can be invoked
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <returns></returns>
        public async Task<ConnectionsOutputV1> GetConnectionsAsync(string agentName, string connectorName)
        {
            // Returns only the deserialized body; call GetConnectionsAsyncWithHttpInfo for the
            // status code and headers.
            ApiResponse<ConnectionsOutputV1> localVarResponse = await GetConnectionsAsyncWithHttpInfo(agentName, connectorName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Returns a list of connections offered by this connector API can be invoked
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <returns>Task of ApiResponse (ConnectionsOutputV1)</returns>
        public async Task<ApiResponse<ConnectionsOutputV1>> GetConnectionsAsyncWithHttpInfo(string agentName, string connectorName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnections");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnections");

            // Path template with placeholders that are filled in from localVarPathParams.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies the configured default headers so the per-call Accept and x-sq-csrf entries
            // never change the shared configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No content types are listed because a GET sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // The server answers in its versioned v1 media type; the Accept header is set only
            // when a value comes back.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Each key must match a {placeholder} in localVarPath, or that part of the path stays
            // unresolved.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The anti-forgery token is sent only when one is configured; an empty or missing
                // value leaves the header out, and the server then decides whether to reject the
                // call.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            // The stopwatch starts after the request is fully built, so only time spent calling
            // and waiting counts toward retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            do
            {
                // Repeats the identical request while no HTTP response arrived (status 0) or the
                // gateway answered 504, and stops once the stopwatch passes retryTimeout
                // milliseconds. A retryTimeout of 0 turns retrying off, so the call runs exactly
                // once; there is no delay between attempts.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while ((localVarResponse.StatusCode == 0 ||
                 localVarResponse.StatusCode == HttpStatusCode.GatewayTimeout) &&
                (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));
            // After the retries run out this can still be 0 or 504; that value is passed on as the
            // response status, and ExceptionFactory decides whether it becomes an exception.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // With no ExceptionFactory set, every status, including 0 and errors, falls through to
            // deserialization and is returned as a normal ApiResponse.
            if (ExceptionFactory != null)
            {
                // The operation name passed here appears in the resulting exception, so it must
                // stay in step with this method's name.
                Exception exception = ExceptionFactory("GetConnections", localVarResponse);
                if (exception != null) throw exception;
            }


            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<ConnectionsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectionsOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionsOutputV1)));

        }

        /// <summary>
        /// Retrieves connection inputs properties
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <returns></returns>
        public async Task<ConnectorOutputV1> GetConnectorAsync(string agentName, string connectorName)
        {
            // Returns only the body; the status code and headers are dropped.
            ApiResponse<ConnectorOutputV1> localVarResponse = await GetConnectorAsyncWithHttpInfo(agentName, connectorName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves connection inputs properties
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <returns>Task of ApiResponse (ConnectorOutputV1)</returns>
        public async Task<ApiResponse<ConnectorOutputV1>> GetConnectorAsyncWithHttpInfo(string agentName, string connectorName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->GetConnector");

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
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Both placeholders in localVarPath must be filled here; the null checks above
            // guarantee these branches run.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only when a non-empty token is configured.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            do
            {
                // Same retry rule as GetConnections: status 0 or 504 is retried until retryTimeout
                // milliseconds pass, and a retryTimeout of 0 allows one attempt only.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while ((localVarResponse.StatusCode == 0 ||
                 localVarResponse.StatusCode == HttpStatusCode.GatewayTimeout) &&
                (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));
            // May still be 0 or 504 when the retry window has ended.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name shown in the exception is GetConnector.
                Exception exception = ExceptionFactory("GetConnector", localVarResponse);
                if (exception != null) throw exception;
            }


            // Headers are keyed by name, so a repeated header name makes this throw.
            return new ApiResponse<ConnectorOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectorOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectorOutputV1)));

        }

        /// <summary>
        /// Retrieves a connection input properties
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <param name="connectionName">Name of the Connection</param>
        /// <returns></returns>
        public async Task<ConnectionOutputV1> GetConnectionAsync(string agentName, string connectorName, string connectionName)
        {
            // Returns only the body; use GetConnectionAsyncWithHttpInfo for the status code and
            // headers.
            ApiResponse<ConnectionOutputV1> localVarResponse = await GetConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Retrieves a connection input properties
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <param name="connectorName">Name of the Connector Service (must be enabled)</param>
        /// <param name="connectionName">Name of the Connection</param>
        /// <returns>Task of ApiResponse (ConnectionOutputV1)</returns>
        public async Task<ApiResponse<ConnectionOutputV1>> GetConnectionAsyncWithHttpInfo(string agentName, string connectorName, string connectionName)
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

            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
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
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // All three placeholders in localVarPath depend on these entries; connectionName fills
            // the last path segment.
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The anti-forgery header is sent only when a non-empty token is configured.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }


            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            do
            {
                // Same retry loop: only status 0 or 504 is retried, and only within retryTimeout;
                // any other status, even 500, returns after the first attempt.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while ((localVarResponse.StatusCode == 0 ||
                 localVarResponse.StatusCode == HttpStatusCode.GatewayTimeout) &&
                (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));
            // May still hold 0 or 504 when the retry window has ended.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name shown in the exception is GetConnection.
                Exception exception = ExceptionFactory("GetConnection", localVarResponse);
                if (exception != null) throw exception;
            }


            // Repeated response header names make ToDictionary throw.
            return new ApiResponse<ConnectionOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectionOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConnectionOutputV1)));

        }

        /// <summary>
        /// Returns the connectors offered by an agent
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <returns></returns>
        public async Task<ConnectorsOutputV1> GetConnectorsAsync(string agentName)
        {
            // Returns only the body; the status code and headers stay on the ApiResponse.
            ApiResponse<ConnectorsOutputV1> localVarResponse = await GetConnectorsAsyncWithHttpInfo(agentName);
            return localVarResponse.Data;

        }

    }
}
