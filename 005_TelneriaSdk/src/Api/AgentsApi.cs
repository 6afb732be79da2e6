using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
        /// The initial factory returns null for every response, so no call would throw from it.
        /// Each constructor replaces it with Configuration.DefaultExceptionFactory.
        /// </summary>
        private Sdk.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public AgentsApi(String basePath)
        {
            this.Configuration = new Configuration() { BasePath = basePath };
            // The exception factory is set after Configuration exists, because the default factory
            // comes from the Configuration type.
            this.ExceptionFactory = Configuration.DefaultExceptionFactory;
    
            // The ApiClient is linked back to this Configuration only when it has none yet. An
            // ApiClient already bound elsewhere keeps its own Configuration.
            if (this.Configuration.ApiClient.Configuration == null)
            {
                this.Configuration.ApiClient.Configuration = this.Configuration;
            }
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentsApi"/> class
        /// using a Configuration object. This is used to use other parameters
        /// in the configuration, beyond just the basepath. One use case is
        /// to use an instance of a RestClient that was already created. 
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        /// <returns></returns>
        public AgentsApi(Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // The base constructor runs first and builds a fresh Configuration from the client's
            // base URL. The supplied ApiClient then replaces the one that Configuration created.
            // The supplied client's own Configuration property is not changed here.
            this.Configuration.ApiClient = apiClient;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentsApi"/> class
        /// using a Configuration object.
        /// </summary>
        /// <param name="configuration"> an instance of Configuration (optional)</param>
        /// <returns></returns>
        public AgentsApi(Sdk.Client.Configuration configuration = null)
        {
            // A null argument selects the shared Configuration.Default. Headers, keys or clients
            // changed through this instance then affect every other user of that shared object.
            if (configuration == null) // use the default one in Configuration
                this.Configuration = Configuration.Default; 
            else this.Configuration = configuration;
    
            this.ExceptionFactory = Configuration.DefaultExceptionFactory;
                
            // This has the same rule as the string-path constructor: the back-link is set only
            // when the client has none.
            if (this.Configuration.ApiClient.Configuration == null)
            {
                this.Configuration.ApiClient.Configuration = this.Configuration;
            }
        }
    
        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            // The base path is read from the RestClient's BaseUrl, so it reflects whichever
            // ApiClient is currently assigned rather than the BasePath given at construction.
            return this.Configuration.ApiClient.RestClient.BaseUrl.ToString();
        }
    
        /// <summary>
        /// Sets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        [System.Obsolete("SetBasePath is deprecated, please do 'Configuration.ApiClient = new ApiClient(\"http://new-path\")' instead.")]
        public void SetBasePath(String basePath)
        {
            // do nothing
        }
    
        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public Configuration Configuration {get; set;}

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public Sdk.Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // The getter refuses a delegate with more than one target, because only a single
                // returned exception can be thrown. The check runs on every read, so a multicast
                // value can be assigned but fails on first use.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }
        /// <summary>
        /// Gets the default header.
        /// </summary>
        /// <returns>Dictionary of HTTP header</returns>
        [System.Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
        public IDictionary<String, String> DefaultHeader() 
        {
            // The returned wrapper is a read-only view over the live configuration dictionary.
            // Later header additions show through it, but it cannot be used to change them.
            return new ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
        }
    
        /// <summary>
        /// Add default header.
        /// </summary>
        /// <param name="key"> Header field name.
        /// <param name="value"> Header field value.
        /// <returns></returns>
        [System.Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
        public void AddDefaultHeader(string key, string value)
        {
            // The header is stored on the shared Configuration, so it reaches every API object
            // that uses that Configuration, not just this one.
            this.Configuration.AddDefaultHeader(key, value);
        }
    
        /// <summary>
        /// Gets the retry timeout.
        /// </summary>
        /// <returns>The retry timeout</returns>
        public int RetryTimeout
        {
          get
          {
            return retryTimeout;
          }
    
          set
          {
               retryTimeout = value;
          }
        }

        /// <summary>
        /// This value is in milliseconds and is read on every retry check. A change takes effect on
        /// the next loop iteration of any call in progress.
        /// </summary>
        private int retryTimeout = 5000; // Timeout in milleseconds for gateway timeout retries
        /// <summary>
        /// Archive an Agent Archives the specified Agent, which will cause all of its Connectors and Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to archive</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase ArchiveAgent(string agentName)
        {
             // Only the deserialized body is returned. The status code and headers are discarded,
             // and error handling relies on the exception factory inside the lower call.
             ApiResponse<StatusMessageBase> localVarResponse = ArchiveAgentWithHttpInfo(agentName);
             return localVarResponse.Data;
        }
    
        /// <summary>
        /// Archive an Agent Archives the specified Agent, which will cause all of its Connectors and Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveAgentWithHttpInfo(string agentName)
        {
    
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
    
            // An empty header set means the request carries only defaults, Accept and the CSRF
            // token.
            return ArchiveAgentWithHeadersAndHttpInfo(agentName, localVarHeaderParams);
        }
    
        /// <summary>
        /// Archive an Agent Archives the specified Agent, which will cause all of its Connectors and Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveAgentWithHeadersAndHttpInfo(string agentName, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveAgent");
    
            // The braces in the path are filled from the path parameters by name, so each key
            // added below must match its placeholder exactly.
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The default headers are copied so that per-call headers such as Accept, CSRF and
            // custom entries never write back into the Configuration.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpContentTypes = new string[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            var localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is set only when the client selects a value. Otherwise any Accept from the
            // default headers stays.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
    
            // path parameter
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only for a non-empty key. A missing or empty key leaves
                // the header absent rather than sending an empty value.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
    
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders) 
                 localVarHeaderParams[item.Key] = item.Value;

            // The stopwatch starts once, before the first attempt, so the retry limit bounds the
            // time across all attempts together rather than each one. Custom headers were merged
            // just above, after Accept and the CSRF token, so a caller's entry with the same key
            // replaces those values.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                 localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                // The cast exposes 0 when no HTTP status was received, which the retry test below
                // relies on.
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // Status 0, meaning no HTTP response arrived, and 504 send the same request again
                // at once, with no pause. This repeats while the total time since the first
                // attempt is at most retryTimeout. Setting RetryTimeout to 0 turns retries off
                // entirely. With the default of 5000, a 504 seen at 4900 ms triggers another
                // attempt. A 504 seen at 5100 ms falls through to the exception factory.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;
    
                // Only the final response reaches the exception factory. Responses that triggered
                // a retry are never passed to it.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveAgent", localVarResponse);
                    if (exception != null) throw exception;
                }
                // ToDictionary throws if the response carries two headers with the same name.
                // Header values are flattened to strings here.
                ApiResponse < StatusMessageBase > localVarAPIResponse = new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                // The return is inside the loop. The loop exits either here or by a thrown
                // exception.
                return localVarAPIResponse;
            }
        }
        /// <summary>
        /// Archive an Agent Archives the specified Agent, which will cause all of its Connectors and Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to archive</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveAgentAsync (string agentName)
        {
             // Only the body is returned, and failures surface as exceptions from the awaited
             // call.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveAgentAsyncWithHttpInfo(agentName);
             return localVarResponse.Data;
    
        }
    
        /// <summary>
        /// Archive an Agent Archives the specified Agent, which will cause all of its Connectors and Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the Agent to archive</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveAgentAsyncWithHttpInfo (string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveAgent");
    
            var localVarPath = "/agents/{agentName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of the default headers, isolated from the shared
            // Configuration as in the synchronous path.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpContentTypes = new string[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            var localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
    
            // path parameter
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
    
            // The clock covers all asynchronous attempts together, matching the synchronous limit.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                // Each retry awaits a fresh request with identical parameters, so the DELETE may
                // reach the server more than once.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // The same rule applies as in the synchronous variant: a status of 0 or 504 is
                // retried until the elapsed time exceeds retryTimeout, and a timeout of 0 disables
                // retries.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;
    
                // Only the last response is checked by the exception factory.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveAgent", localVarResponse);
                    if (exception != null) throw exception;
                }

                // This is the same header flattening as in the synchronous path, and duplicate
                // header names throw.
                ApiResponse <StatusMessageBase > localVarAPIResponse = new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                return localVarAPIResponse;
            }
        }
        /// <summary>
        /// Archive a Connection Archives the specified Connection
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the parent Connector</param>
        /// <param name="connectionName">The name of the Connection to archive</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase ArchiveConnection(string agentName, string connectorName, string connectionName)
        {
             // Only the body is returned. Status and headers are dropped.
             ApiResponse<StatusMessageBase> localVarResponse = ArchiveConnectionWithHttpInfo(agentName, connectorName, connectionName);
             return localVarResponse.Data;
        }
    
        /// <summary>
        /// Archive a Connection Archives the specified Connection
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the parent Connector</param>
        /// <param name="connectionName">The name of the Connection to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveConnectionWithHttpInfo(string agentName, string connectorName, string connectionName)
        {
    
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
    
            // An empty custom header set is used, so only defaults, Accept and CSRF are sent.
            return ArchiveConnectionWithHeadersAndHttpInfo(agentName, connectorName, connectionName, localVarHeaderParams);
        }
    
        /// <summary>
        /// Archive a Connection Archives the specified Connection
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the parent Connector</param>
        /// <param name="connectionName">The name of the Connection to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveConnectionWithHeadersAndHttpInfo(string agentName, string connectorName, string connectionName, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->ArchiveConnection");
    
            // All three names are required because the Connection is addressed under its parent
            // Agent and Connector.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpContentTypes = new string[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            var localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
    
            // path parameter
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is sent only when a non-empty CSRF key is configured.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
    
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders) 
                 localVarHeaderParams[item.Key] = item.Value;

            // The retry window spans all attempts from this point.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                 // A retried DELETE is sent unchanged, so the server may receive it more than
                 // once.
                 localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // A status of 0 or 504 is retried within retryTimeout milliseconds, and a value of
                // 0 turns retrying off.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;
    
                // Only the final response is offered to the exception factory.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveConnection", localVarResponse);
                    if (exception != null) throw exception;
                }
                // Duplicate response header names make ToDictionary throw.
                ApiResponse < StatusMessageBase > localVarAPIResponse = new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                return localVarAPIResponse;
            }
        }
        /// <summary>
        /// Archive a Connection Archives the specified Connection
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the parent Connector</param>
        /// <param name="connectionName">The name of the Connection to archive</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveConnectionAsync (string agentName, string connectorName, string connectionName)
        {
             // Only the body is returned.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveConnectionAsyncWithHttpInfo(agentName, connectorName, connectionName);
             return localVarResponse.Data;
    
        }
    
        /// <summary>
        /// Archive a Connection Archives the specified Connection
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the parent Connector</param>
        /// <param name="connectionName">The name of the Connection to archive</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveConnectionAsyncWithHttpInfo (string agentName, string connectorName, string connectionName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnection");
            // verify the required parameter 'connectionName' is set
            if (connectionName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectionName' when calling AgentsApi->ArchiveConnection");
    
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}/connections/{connectionName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpContentTypes = new string[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            var localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
    
            // path parameter
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // path parameter
            if (connectionName != null) localVarPathParams.Add("connectionName", Configuration.ApiClient.ParameterToString(connectionName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only for a non-empty CSRF key.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
    
            // A single clock spans every attempt.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // Status 0 or 504 is retried while within retryTimeout, and 0 disables retrying.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;
    
                if (ExceptionFactory != null)
                {
                    // Only the final response is checked.
                    Exception exception = ExceptionFactory("ArchiveConnection", localVarResponse);
                    if (exception != null) throw exception;
                }

                ApiResponse <StatusMessageBase > localVarAPIResponse = new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                return localVarAPIResponse;
            }
        }
        /// <summary>
        /// Archive a Connector Archives the specified Connector, which will cause all of its Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the Connector to archive</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase ArchiveConnector(string agentName, string connectorName)
        {
             // Only the body is returned. Status and headers are dropped.
             ApiResponse<StatusMessageBase> localVarResponse = ArchiveConnectorWithHttpInfo(agentName, connectorName);
             return localVarResponse.Data;
        }
    
        /// <summary>
        /// Archive a Connector Archives the specified Connector, which will cause all of its Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the Connector to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveConnectorWithHttpInfo(string agentName, string connectorName)
        {
    
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();
    
            // An empty custom header set is used.
            return ArchiveConnectorWithHeadersAndHttpInfo(agentName, connectorName, localVarHeaderParams);
        }
    
        /// <summary>
        /// Archive a Connector Archives the specified Connector, which will cause all of its Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the Connector to archive</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse< StatusMessageBase > ArchiveConnectorWithHeadersAndHttpInfo(string agentName, string connectorName, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->ArchiveConnector");
            // verify the required parameter 'connectorName' is set
            if (connectorName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'connectorName' when calling AgentsApi->ArchiveConnector");
    
            // Both names are needed because a Connector is addressed under its parent Agent.
            var localVarPath = "/agents/{agentName}/connectors/{connectorName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of the default headers.
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
            var localVarHttpContentTypes = new string[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            var localVarHttpHeaderAccepts = new string[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
    
            // path parameter
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // path parameter
            if (connectorName != null) localVarPathParams.Add("connectorName", Configuration.ApiClient.ParameterToString(connectorName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only for a non-empty CSRF key.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
    
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders) 
                 localVarHeaderParams[item.Key] = item.Value;

            // A single clock spans every attempt.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                 localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                // Status 0 or 504 is retried while within retryTimeout, and 0 disables retrying.
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;
    
                if (ExceptionFactory != null)
                {
                    // Only the final response reaches the exception factory.
                    Exception exception = ExceptionFactory("ArchiveConnector", localVarResponse);
                    if (exception != null) throw exception;
                }
                // Duplicate response header names make ToDictionary throw.
                ApiResponse < StatusMessageBase > localVarAPIResponse = new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
                return localVarAPIResponse;
            }
        }
        /// <summary>
        /// Archive a Connector Archives the specified Connector, which will cause all of its Connections to subsequently be unavailable
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">The name of the parent Agent</param>
        /// <param name="connectorName">The name of the Connector to archive</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ArchiveConnectorAsync (string agentName, string connectorName)
        {
             // Only the body is returned, and failures surface as exceptions from the awaited
             // call.
             ApiResponse<StatusMessageBase> localVarResponse = await ArchiveConnectorAsyncWithHttpInfo(agentName, connectorName);
             return localVarResponse.Data;
    
        }
    }
}
