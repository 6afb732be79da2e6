using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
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
        /// Gets the directives that should be configured on Telneria Agents. This endpoint is analogous to &#x60;libraryVersions&#x60; for Telneria software updates: it will eventually give every Agent instructions on how to update itself to a new version in a coordinated fashion. Permissions: This endpoint can be invoked by any authenticated user or anonymously. The output depends on whether the user has certain Feature Flags enabled. This endpoint may return different things at different times; for example a new version number for Telneria software. Best practice is to query it every 10 minutes or so.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (ConfiguredDirectivesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConfiguredDirectivesOutputV1>> ConfiguredDirectivesAsyncWithHttpInfo()
        {
            var localVarPath = "/agents/remote-updates/configuredDirectives";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a copy of the default headers, so setting Accept or the CSRF key below
            // affects this request only and never the shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The list is empty because a GET sends no body. The chosen Content-Type then depends
            // only on what SelectHeaderContentType returns for an empty list.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // Accept is set only when a value comes back. On null, any Accept in the default
            // headers stays in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The key is read twice and added only when non-empty. Without a configured key
                // the request goes out with no CSRF header, which this endpoint allows for
                // anonymous callers.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch localVarStopWatch = new Stopwatch();
            // The stopwatch starts before the first call, so retryTimeout bounds the whole
            // sequence of attempts, not each one. For example, with retryTimeout = 30000, a new
            // attempt starts only while total elapsed time is at most 30 s. Since the check runs
            // after an attempt, the last one can finish well past that bound.
            localVarStopWatch.Start();
            
            IRestResponse localVarRestResponse;
            int localVarStatusCode;
            do
            {
                // Every pass sends the identical request, so a retried GET repeats the same read.
                // Attempts follow one another with no pause between them.
                localVarRestResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // A status of 0 means no HTTP status was received, for example when the connection
                // failed or timed out. The loop condition below treats this the same as a 504.
                localVarStatusCode = (int) localVarRestResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // The exception check runs only after the retry loop has ended, so it sees the last
            // response. A 0 or 504 that outlasted the retry window reaches the factory like any
            // other status. With no factory set, nothing is thrown here and the caller gets the
            // raw status code.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ConfiguredDirectives", localVarRestResponse);
                if (exception != null) throw exception;
            }

            // Header names become dictionary keys, so a response with the same header name twice
            // makes ToDictionary throw. Deserialization uses the body of the last attempt only.
            return new ApiResponse<ConfiguredDirectivesOutputV1>(localVarStatusCode,
                localVarRestResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConfiguredDirectivesOutputV1) Configuration.ApiClient.Deserialize(localVarRestResponse, typeof(ConfiguredDirectivesOutputV1)));
            
        }

        /// <summary>
        /// Create an Agent with the given Agent name. If an Agent with the given name already exists, it will be updated. This end point will also create Telneria Connectors as necessary. Note that new Agents start off in an inactive state which means that Telneria Server will not use them until the Agent is activated by setting &#x60;isDisabled: false&#x60; in the update request. This API requires sysadmin privileges. If the &#x60;connectorProperties&#x60; field is specified, then those connectors will be owned, and executed by this agent.  This means that Telneria will only send requests to the Agent to, for instance, provide time series data for signals from that connector. If the &#x60;connectorProperties&#x60; field is not specified, then the connectors that Telneria creates for the agent will be OwnedByNone, so Telneria is free to assume that any idle Agent can service any request, meaning that a pool of Agents can be setup for high availability.   &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;p&gt;This API endpoint contains &lt;b&gt;experimental parameters&lt;/b&gt;, listed below. Experimental parameters may change or be removed without notice.&lt;/p&gt;&lt;/div&gt; &lt;div class&#x3D;experimental&gt;ownedBySpecificAgentProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.name&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.retrievalQueriesPartitioning&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties.ownershipClassification&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties.agentsThatOwnTheConnector&lt;/div&gt; &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;b&gt;---&lt;/b&gt;&lt;/div&gt; &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;p&gt;The &lt;code&gt;connectorProperties&lt;/code&gt; and &lt;code&gt;ownedBySpecificAgentProperties&lt;/code&gt; parameters are experimental and may change or be removed without notice.&lt;/p&gt;&lt;p&gt;Instead, the &lt;code&gt;connectorNames&lt;/code&gt; parameter of this API is the equivalent of&lt;/p&gt;&lt;pre&gt;\&quot;connectorProperties\&quot;: [{&lt;br&gt;  \&quot;name\&quot;: \&quot;AF\&quot;,&lt;br&gt;  \&quot;ownershipProperties\&quot;: {&lt;br&gt;    \&quot;ownershipClassification\&quot;: \&quot;OwnedBySpecificAgent\&quot;,&lt;br&gt;    \&quot;agentsThatOwnTheConnector\&quot;: []&lt;br&gt;    }&lt;br&gt;  },{&lt;br&gt;  \&quot;name\&quot;: \&quot;CSV\&quot;,&lt;br&gt;  \&quot;ownershipProperties\&quot;: {&lt;br&gt;    \&quot;ownershipClassification\&quot;: \&quot;OwnedBySpecificAgent\&quot;,&lt;br&gt;    \&quot;agentsThatOwnTheConnector\&quot;: []&lt;br&gt;    }&lt;br&gt;  }]&lt;/pre&gt;&lt;p&gt;which sets the default behavior of the Agent to be to own all executions related to the given connectors in the &lt;code&gt;connectorNames&lt;/code&gt; parameter.  If an Agent has &lt;i&gt;any&lt;/i&gt; specific properties set in its definition, it will override the default ownership behavior.&lt;/p&gt;&lt;/div&gt;
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to create or update. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys. (optional)</param>
        /// <param name="body">Modifications to the Agent. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of AgentOutputV1</returns>
        public async System.Threading.Tasks.Task<AgentOutputV1> CreateOrUpdateAgentAsync(string agentName = null, AgentInputV1 body = null)
        {
             // The status and headers are discarded here, and only the deserialized body is
             // returned. Exceptions from the inner call propagate unchanged.
             ApiResponse<AgentOutputV1> localVarResponse = await CreateOrUpdateAgentAsyncWithHttpInfo(agentName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create an Agent with the given Agent name. If an Agent with the given name already exists, it will be updated. This end point will also create Telneria Connectors as necessary. Note that new Agents start off in an inactive state which means that Telneria Server will not use them until the Agent is activated by setting &#x60;isDisabled: false&#x60; in the update request. This API requires sysadmin privileges. If the &#x60;connectorProperties&#x60; field is specified, then those connectors will be owned, and executed by this agent.  This means that Telneria will only send requests to the Agent to, for instance, provide time series data for signals from that connector. If the &#x60;connectorProperties&#x60; field is not specified, then the connectors that Telneria creates for the agent will be OwnedByNone, so Telneria is free to assume that any idle Agent can service any request, meaning that a pool of Agents can be setup for high availability.   &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;p&gt;This API endpoint contains &lt;b&gt;experimental parameters&lt;/b&gt;, listed below. Experimental parameters may change or be removed without notice.&lt;/p&gt;&lt;/div&gt; &lt;div class&#x3D;experimental&gt;ownedBySpecificAgentProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.name&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.retrievalQueriesPartitioning&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties.ownershipClassification&lt;/div&gt; &lt;div class&#x3D;experimental&gt;connectorProperties.ownershipProperties.agentsThatOwnTheConnector&lt;/div&gt; &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;b&gt;---&lt;/b&gt;&lt;/div&gt; &lt;div class&#x3D;&#x27;experimental&#x27;&gt;&lt;p&gt;The &lt;code&gt;connectorProperties&lt;/code&gt; and &lt;code&gt;ownedBySpecificAgentProperties&lt;/code&gt; parameters are experimental and may change or be removed without notice.&lt;/p&gt;&lt;p&gt;Instead, the &lt;code&gt;connectorNames&lt;/code&gt; parameter of this API is the equivalent of&lt;/p&gt;&lt;pre&gt;\&quot;connectorProperties\&quot;: [{&lt;br&gt;  \&quot;name\&quot;: \&quot;AF\&quot;,&lt;br&gt;  \&quot;ownershipProperties\&quot;: {&lt;br&gt;    \&quot;ownershipClassification\&quot;: \&quot;OwnedBySpecificAgent\&quot;,&lt;br&gt;    \&quot;agentsThatOwnTheConnector\&quot;: []&lt;br&gt;    }&lt;br&gt;  },{&lt;br&gt;  \&quot;name\&quot;: \&quot;CSV\&quot;,&lt;br&gt;  \&quot;ownershipProperties\&quot;: {&lt;br&gt;    \&quot;ownershipClassification\&quot;: \&quot;OwnedBySpecificAgent\&quot;,&lt;br&gt;    \&quot;agentsThatOwnTheConnector\&quot;: []&lt;br&gt;    }&lt;br&gt;  }]&lt;/pre&gt;&lt;p&gt;which sets the default behavior of the Agent to be to own all executions related to the given connectors in the &lt;code&gt;connectorNames&lt;/code&gt; parameter.  If an Agent has &lt;i&gt;any&lt;/i&gt; specific properties set in its definition, it will override the default ownership behavior.&lt;/p&gt;&lt;/div&gt;
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to create or update. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys. (optional)</param>
        /// <param name="body">Modifications to the Agent. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of ApiResponse (AgentOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AgentOutputV1>> CreateOrUpdateAgentAsyncWithHttpInfo(string agentName = null, AgentInputV1 body = null)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateAgent");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateAgent");

            // The {agentName} placeholder is filled from the "agentName" entry added to the path
            // parameters below. The two names must match exactly.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied so per-request header changes never leak into Configuration.DefaultHeader.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            // Content-Type is chosen from the single vendor JSON type the server accepts for this
            // body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null test cannot fail here because a null agentName has already thrown. Add
            // would throw if the key were already present, but the dictionary is new for each
            // call.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized once, before the loop, so every retry sends the same
                // bytes.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // With an empty or missing key the header is left out entirely rather than sent
                // empty.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            
            IRestResponse localVarRestResponse;
            int localVarStatusCode;
            do
            {
                // This POST is sent again on a 0 or 504 while the retry window is open. The
                // endpoint creates or updates by name, so a repeated send targets the same Agent
                // rather than adding a second one. A request that reached the server before the
                // status was lost can still be applied more than once.
                localVarRestResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // The loop condition reads this value. When retryTimeout is 0 the condition is
                // false after the first pass, so exactly one attempt is made.
                localVarStatusCode = (int) localVarRestResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // This check runs after the retries are exhausted, so a failure seen only on an
            // earlier attempt is never reported.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CreateOrUpdateAgent", localVarRestResponse);
                if (exception != null) throw exception;
            }

            // Data comes from the final response. With no ExceptionFactory set, an error response
            // yields whatever Deserialize makes of its body.
            return new ApiResponse<AgentOutputV1>(localVarStatusCode,
                localVarRestResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AgentOutputV1) Configuration.ApiClient.Deserialize(localVarRestResponse, typeof(AgentOutputV1)));
            
        }

        /// <summary>
        /// Create a Connection with the given Connection name on the Connector with the given Connector name, owned by the Agent with the given Agent name. If a Connection with the given name already exists, it will be updated. This end point will also create the Agent and Connector as necessary. The &#x27;CSV&#x27; Connector is the only connector that uses this API.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent that the connection is owned by. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys.</param>
        /// <param name="connectorName">The name of the Connector that the Connection is for. See note about non-ASCII characters above. </param>
        /// <param name="connectionName">The name of the Connection to create or update. This must be unique per Connector per Agent. See note about non-ASCII characters above. </param>
        /// <param name="body">Modifications to the Connection. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of ConnectionOutputV1</returns>
        public async System.Threading.Tasks.Task<ConnectionOutputV1> CreateOrUpdateConnectionAsync(string agentName, string connectorName, string connectionName, ConnectionInputV1 body = null)
        {
             // This returns only Data. Use the WithHttpInfo variant to see the status code and
             // headers.
             ApiResponse<ConnectionOutputV1> localVarResponse = await CreateOrUpdateConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a Connection with the given Connection name on the Connector with the given Connector name, owned by the Agent with the given Agent name. If a Connection with the given name already exists, it will be updated. This end point will also create the Agent and Connector as necessary. The &#x27;CSV&#x27; Connector is the only connector that uses this API.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent that the connection is owned by. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys.</param>
        /// <param name="connectorName">The name of the Connector that the Connection is for. See note about non-ASCII characters above. </param>
        /// <param name="connectionName">The name of the Connection to create or update. This must be unique per Connector per Agent. See note about non-ASCII characters above. </param>
        /// <param name="body">Modifications to the Connection. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of ApiResponse (ConnectionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConnectionOutputV1>> CreateOrUpdateConnectionAsyncWithHttpInfo(string agentName, string connectorName, string connectionName, ConnectionInputV1 body = null)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->CreateOrUpdateConnection");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AgentsApi->CreateOrUpdateConnection");

            // Each placeholder must match a key added to the path parameters below. A placeholder
            // with no entry would stay unreplaced in the URL.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied so that headers set for this call stay local to it.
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

            // All three names have already been null-checked above, so each of these guarded adds
            // always runs.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized once, so a retried request carries an identical payload.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The same key lookup is used by every call in this class, so changing the key in
                // Configuration affects all of them.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            
            IRestResponse localVarRestResponse;
            int localVarStatusCode;
            do
            {
                // The connection is addressed entirely by the three path names. A resend after 0
                // or 504 updates the same Connection rather than making another one.
                localVarRestResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // Status 0 (no response received) and 504 keep the loop running until retryTimeout
                // has elapsed. A retryTimeout of 0 turns retries off.
                localVarStatusCode = (int) localVarRestResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // The factory receives only the last response of the loop, tagged with the operation
            // name used in its messages.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CreateOrUpdateConnection", localVarRestResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ConnectionOutputV1>(localVarStatusCode,
                localVarRestResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectionOutputV1) Configuration.ApiClient.Deserialize(localVarRestResponse, typeof(ConnectionOutputV1)));
            
        }

        /// <summary>
        /// Create a Connector with the given Connector name, owned by the Agent with the given Agent name. If a Connector with the given name already exists, it will be updated. This end point will also create the owning Agent as necessary.  It is possible for more than Agent to own Connectors with the same name. This allows the user to operate multiple Agents servicing the same Connector for high availability. To create such an Agent pool, just create that many Agents and start them up, making sure that every Agent only differs by their Agent name and/or hostname.  Telneria Server will download the same connection configuration to all Agents in the pool, and spread the load amongst them.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent that the connection is owned by. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys.</param>
        /// <param name="connectorName">The name of the Connector to create or update. See note about non-ASCII characters above.</param>
        /// <param name="body">Modifications to the Connector. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of ConnectorOutputV1</returns>
        public async System.Threading.Tasks.Task<ConnectorOutputV1> CreateOrUpdateConnectorAsync(string agentName, string connectorName, ConnectorInputV1 body = null)
        {
             // This returns only Data from the full response. Errors from the inner call surface
             // as thrown exceptions.
             ApiResponse<ConnectorOutputV1> localVarResponse = await CreateOrUpdateConnectorAsyncWithHttpInfo(agentName, connectorName, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a Connector with the given Connector name, owned by the Agent with the given Agent name. If a Connector with the given name already exists, it will be updated. This end point will also create the owning Agent as necessary.  It is possible for more than Agent to own Connectors with the same name. This allows the user to operate multiple Agents servicing the same Connector for high availability. To create such an Agent pool, just create that many Agents and start them up, making sure that every Agent only differs by their Agent name and/or hostname.  Telneria Server will download the same connection configuration to all Agents in the pool, and spread the load amongst them.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent that the connection is owned by. Note that it is possible to provide non-ASCII characters to the name of the Agent, but that the API endpoint is subject to certain limitations. For instance, names containing very rare characters, too many special characters or too much variety in the length of the characters used might run afoul of Cassandra DB requirements for partition keys.</param>
        /// <param name="connectorName">The name of the Connector to create or update. See note about non-ASCII characters above.</param>
        /// <param name="body">Modifications to the Connector. See the endpoint description about object in listings.  (optional)</param>
        /// <returns>Task of ApiResponse (ConnectorOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConnectorOutputV1>> CreateOrUpdateConnectorAsyncWithHttpInfo(string agentName, string connectorName, ConnectorInputV1 body = null)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->CreateOrUpdateConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->CreateOrUpdateConnector");

            // Placeholders are matched by name to the path parameters added below.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied so the defaults stay unchanged by this call.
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

            // Both names have already been null-checked above, so both entries are always added.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized before the retry loop and reused unchanged on each
                // attempt.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is only added when a key is configured.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch localVarStopWatch = new Stopwatch();
            localVarStopWatch.Start();
            
            IRestResponse localVarRestResponse;
            int localVarStatusCode;
            do
            {
                // As with the other create-or-update calls, a repeated POST lands on the same
                // Agent and Connector names, so repeating it targets the same Connector.
                localVarRestResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // The loop stops on any status other than 0 or 504, including other 5xx codes,
                // which are therefore not retried.
                localVarStatusCode = (int) localVarRestResponse.StatusCode;
            } while ((localVarStatusCode == 0 || localVarStatusCode == 504)
                && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Only the final response reaches this check.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CreateOrUpdateConnector", localVarRestResponse);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw.
            return new ApiResponse<ConnectorOutputV1>(localVarStatusCode,
                localVarRestResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ConnectorOutputV1) Configuration.ApiClient.Deserialize(localVarRestResponse, typeof(ConnectorOutputV1)));
            
        }
    }
}
