using System;
using System.Diagnostics;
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
        /// Archive an Agent and all of its Connectors and Connections
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveAgentAsync (string agentName)
        {
             // Returns only the deserialized body. Status and headers are discarded, so use the
             // WithHttpInfo variant to see them. When no ExceptionFactory is set, a failed call
             // may yield null data here.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveAgentAsyncWithHttpInfo(agentName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archive an Agent and all of its Connectors and Connections
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveAgentAsyncWithHttpInfo (string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveAgent");

            // The placeholder is replaced from localVarPathParams with the key "agentName".
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Starting from a copy of DefaultHeader lets the Accept and CSRF values set below
            // override the defaults for this request only.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No content types are listed because DELETE sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The key must match the {agentName} placeholder in localVarPath. The null test always
            // passes here because null was already rejected above.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter


            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF key header is added only when a non-empty value is configured.
                // Otherwise the request goes out without it, and any value already in
                // DefaultHeader under this name is kept.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch measures time from before the first attempt, so retryTimeout bounds
            // the total time spent retrying, not each attempt. A slow final attempt can still run
            // past retryTimeout, because the check happens only after each response.
            var StopWatch = new Stopwatch();
            RestSharp.IRestResponse localVarResponse;

            StopWatch.Start();
            do
            {
                // make the HTTP request
                localVarResponse = (RestSharp.IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && StopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A non-null exception from ExceptionFactory aborts the call before any
            // deserialization. Without a factory, every status, including 0 or 504 left over after
            // retries, reaches the caller as an ApiResponse.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ArchiveAgent", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));

        }

        /// <summary>
        /// Archive Connection with specified Connector and Agent
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <param name="connectorName">The unique name for this Connector</param>
        /// <param name="connectionName">The unique name for this Connection</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveConnectionAsync (string agentName, string connectorName, string connectionName)
        {
             // Returns only the body. Null parameters surface as ApiException 400 from the
             // WithHttpInfo call.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archive Connection with specified Connector and Agent
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <param name="connectorName">The unique name for this Connector</param>
        /// <param name="connectionName">The unique name for this Connection</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveConnectionAsyncWithHttpInfo (string agentName, string connectorName, string connectionName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->ArchiveConnection");

            // The placeholders are filled from localVarPathParams using the same three names.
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
            // No content types are listed because DELETE sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Each key must match its placeholder in localVarPath. All three values are known to
            // be non-null at this point.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter


            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Added only when a non-empty key is configured, as in ArchiveAgent.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Same retry budget as ArchiveAgent: elapsed time counts from before the first DELETE,
            // and the check happens only after each response.
            var StopWatch = new Stopwatch();
            RestSharp.IRestResponse localVarResponse;

            StopWatch.Start();
            do
            {
                // make the HTTP request
                localVarResponse = (RestSharp.IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && StopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A non-null exception from ExceptionFactory aborts the call before deserialization.
            // Without a factory, a failed status is returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ArchiveConnection", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));

        }

        /// <summary>
        /// Archive Connector and all of its Connections
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <param name="connectorName">The unique name for this Connector</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveConnectorAsync (string agentName, string connectorName)
        {
             // Returns only the body. Null parameters surface as ApiException 400 from the
             // WithHttpInfo call.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveConnectorAsyncWithHttpInfo(agentName, connectorName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archive Connector and all of its Connections
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The unique name for this Agent</param>
        /// <param name="connectorName">The unique name for this Connector</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveConnectorAsyncWithHttpInfo (string agentName, string connectorName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnector");

            // The placeholders are filled from localVarPathParams with "agentName" and
            // "connectorName".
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
            // No content types are listed because DELETE sends no body.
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


            // authentication (sq-api-key) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Added only when a non-empty key is configured, as in ArchiveAgent.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Same retry budget as the other archive calls: elapsed time counts from before the
            // first DELETE.
            var StopWatch = new Stopwatch();
            RestSharp.IRestResponse localVarResponse;

            StopWatch.Start();
            do
            {
                // make the HTTP request
                localVarResponse = (RestSharp.IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && StopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A non-null exception from ExceptionFactory aborts the call before deserialization.
            // Without a factory, a failed status is returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ArchiveConnector", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));

        }

        /// <summary>
        /// Returns configured directives from Configuration Service for all agents
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>

        /// <returns>Task of ConfiguredDirectivesOutputV1</returns>
        public async System.Threading.Tasks.Task<ConfiguredDirectivesOutputV1> ConfiguredDirectivesAsync ()
        {
             // Returns only the body, discarding status and headers.
             ApiResponse<ConfiguredDirectivesOutputV1> localVarResponse = await ConfiguredDirectivesAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns configured directives from Configuration Service for all agents
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>

        /// <returns>Task of ApiResponse (ConfiguredDirectivesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConfiguredDirectivesOutputV1>> ConfiguredDirectivesAsyncWithHttpInfo ()
        {

            // This path has no placeholders, so the "format" entry added below is not used in this
            // path.
            var localVarPath = "/agents/configuredDirectives";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No content types are listed because GET sends no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // set "format" to json by default
            // e.g. /pet/{petId}.{format} becomes /pet/{petId}.json
            localVarPathParams.Add("format", "json");

            // Same retry budget as the archive calls, measured from before the first GET.
            var StopWatch = new Stopwatch();
            RestSharp.IRestResponse localVarResponse;

            StopWatch.Start();
            do
            {
                // make the HTTP request
                localVarResponse = (RestSharp.IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            } while ((int)localVarResponse.StatusCode == 504 && StopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // A non-null exception from ExceptionFactory aborts the call before deserialization.
            // Without a factory, a failed status is returned rather than thrown.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ConfiguredDirectives", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name.
            return new ApiResponse<ConfiguredDirectivesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConfiguredDirectivesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConfiguredDirectivesOutputV1)));

        }

    }
  
}
