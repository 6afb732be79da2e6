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
    public partial class ConditionsApi : IConditionsApi, IApiAccessor
    {
        /// <summary>
        /// The initial factory returns null for every response, so no call would throw from it.
        /// Each constructor replaces it with Configuration.DefaultExceptionFactory.
        /// </summary>
        private Sdk.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public ConditionsApi(String basePath)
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
        /// Initializes a new instance of the <see cref="ConditionsApi"/> class
        /// using a Configuration object. This is used to use other parameters
        /// in the configuration, beyond just the basepath. One use case is
        /// to use an instance of a RestClient that was already created. 
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        /// <returns></returns>
        public ConditionsApi(Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // The base constructor runs first and builds a fresh Configuration from the client's
            // base URL. The supplied ApiClient then replaces the one that Configuration created.
            // The supplied client's own Configuration property is not changed here.
            this.Configuration.ApiClient = apiClient;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionsApi"/> class
        /// using a Configuration object.
        /// </summary>
        /// <param name="configuration"> an instance of Configuration (optional)</param>
        /// <returns></returns>
        public ConditionsApi(Sdk.Client.Configuration configuration = null)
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
        /// Add capsules to a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules to add</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase AddCapsules (string id, CapsulesInputV1 body)
        {
             ApiResponse<StatusMessageBase> localVarResponse = AddCapsulesWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Add capsules to a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules to add</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> AddCapsulesWithHttpInfo (string id, CapsulesInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return AddCapsulesWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Add capsules to a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules to add</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> AddCapsulesWithHeadersAndHttpInfo (string id, CapsulesInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->AddCapsules");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->AddCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("AddCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Add capsules to a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules to add</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> AddCapsulesAsync (string id, CapsulesInputV1 body)
        {
             ApiResponse<StatusMessageBase> localVarResponse = await AddCapsulesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Add capsules to a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules to add</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> AddCapsulesAsyncWithHttpInfo (string id, CapsulesInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->AddCapsules");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->AddCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("AddCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Archive a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition to archive</param>
        /// <returns>ArchiveOutputV1</returns>
        public ArchiveOutputV1 ArchiveCondition (string id)
        {
             ApiResponse<ArchiveOutputV1> localVarResponse = ArchiveConditionWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition to archive</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse<ArchiveOutputV1> ArchiveConditionWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return ArchiveConditionWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Archive a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition to archive</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse<ArchiveOutputV1> ArchiveConditionWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->ArchiveCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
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
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Archive a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition to archive</param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveConditionAsync (string id)
        {
             ApiResponse<ArchiveOutputV1> localVarResponse = await ArchiveConditionAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition to archive</param>
        /// <returns>Task of ApiResponse (ArchiveOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ArchiveOutputV1>> ArchiveConditionAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->ArchiveCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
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
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Create a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition information</param>
        /// <returns>ConditionOutputV1</returns>
        public ConditionOutputV1 CreateCondition (ConditionInputV1 body)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = CreateConditionWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition information</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> CreateConditionWithHttpInfo (ConditionInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CreateConditionWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition information</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> CreateConditionWithHeadersAndHttpInfo (ConditionInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->CreateCondition");

            var localVarPath = "/conditions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }

        /// <summary>
        /// Create a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition information</param>
        /// <returns>Task of ConditionOutputV1</returns>
        public async System.Threading.Tasks.Task<ConditionOutputV1> CreateConditionAsync (ConditionInputV1 body)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = await CreateConditionAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition information</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> CreateConditionAsyncWithHttpInfo (ConditionInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->CreateCondition");

            var localVarPath = "/conditions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }

        /// <summary>
        /// Delete all capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="clearCapsuleProperties">Whether the capsule properties are cleared too</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase DeleteCapsules (string id, bool? clearCapsuleProperties)
        {
             ApiResponse<StatusMessageBase> localVarResponse = DeleteCapsulesWithHttpInfo(id, clearCapsuleProperties);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Delete all capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="clearCapsuleProperties">Whether the capsule properties are cleared too</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> DeleteCapsulesWithHttpInfo (string id, bool? clearCapsuleProperties)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return DeleteCapsulesWithHeadersAndHttpInfo(id, clearCapsuleProperties, localVarHeaderParams);
        }

        /// <summary>
        /// Delete all capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="clearCapsuleProperties">Whether the capsule properties are cleared too</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> DeleteCapsulesWithHeadersAndHttpInfo (string id, bool? clearCapsuleProperties, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->DeleteCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (clearCapsuleProperties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "clearCapsuleProperties", clearCapsuleProperties)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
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
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Delete all capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="clearCapsuleProperties">Whether the capsule properties are cleared too</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> DeleteCapsulesAsync (string id, bool? clearCapsuleProperties)
        {
             ApiResponse<StatusMessageBase> localVarResponse = await DeleteCapsulesAsyncWithHttpInfo(id, clearCapsuleProperties);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Delete all capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="clearCapsuleProperties">Whether the capsule properties are cleared too</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeleteCapsulesAsyncWithHttpInfo (string id, bool? clearCapsuleProperties)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->DeleteCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (clearCapsuleProperties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "clearCapsuleProperties", clearCapsuleProperties)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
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
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Get capsules of a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        /// <param name="unitOfMeasure">(optional)</param>
        /// <param name="timeFormat">(optional)</param>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>CapsulesOutputV1</returns>
        public CapsulesOutputV1 GetCapsules (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit)
        {
             ApiResponse<CapsulesOutputV1> localVarResponse = GetCapsulesWithHttpInfo(id, start, end, unitOfMeasure, timeFormat, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get capsules of a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        /// <param name="unitOfMeasure">(optional)</param>
        /// <param name="timeFormat">(optional)</param>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>ApiResponse of CapsulesOutputV1</returns>
        public ApiResponse<CapsulesOutputV1> GetCapsulesWithHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetCapsulesWithHeadersAndHttpInfo(id, start, end, unitOfMeasure, timeFormat, offset, limit, localVarHeaderParams);
        }

        /// <summary>
        /// Get capsules of a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        /// <param name="unitOfMeasure">(optional)</param>
        /// <param name="timeFormat">(optional)</param>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CapsulesOutputV1</returns>
        public ApiResponse<CapsulesOutputV1> GetCapsulesWithHeadersAndHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->GetCapsules");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new ApiException(400, "Missing required parameter 'start' when calling ConditionsApi->GetCapsules");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new ApiException(400, "Missing required parameter 'end' when calling ConditionsApi->GetCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (unitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "unitOfMeasure", unitOfMeasure)); // query parameter
            if (timeFormat != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timeFormat", timeFormat)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<CapsulesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (CapsulesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(CapsulesOutputV1)));
            }
        }

        /// <summary>
        /// Get capsules of a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        /// <param name="unitOfMeasure">(optional)</param>
        /// <param name="timeFormat">(optional)</param>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>Task of CapsulesOutputV1</returns>
        public async System.Threading.Tasks.Task<CapsulesOutputV1> GetCapsulesAsync (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit)
        {
             ApiResponse<CapsulesOutputV1> localVarResponse = await GetCapsulesAsyncWithHttpInfo(id, start, end, unitOfMeasure, timeFormat, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get capsules of a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start of the range</param>
        /// <param name="end">End of the range</param>
        /// <param name="unitOfMeasure">(optional)</param>
        /// <param name="timeFormat">(optional)</param>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>Task of ApiResponse (CapsulesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<CapsulesOutputV1>> GetCapsulesAsyncWithHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->GetCapsules");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new ApiException(400, "Missing required parameter 'start' when calling ConditionsApi->GetCapsules");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new ApiException(400, "Missing required parameter 'end' when calling ConditionsApi->GetCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (unitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "unitOfMeasure", unitOfMeasure)); // query parameter
            if (timeFormat != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timeFormat", timeFormat)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<CapsulesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (CapsulesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(CapsulesOutputV1)));
            }
        }

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ConditionOutputV1</returns>
        public ConditionOutputV1 GetCondition (string id)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = GetConditionWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> GetConditionWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetConditionWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> GetConditionWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->GetCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ConditionOutputV1</returns>
        public async System.Threading.Tasks.Task<ConditionOutputV1> GetConditionAsync (string id)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = await GetConditionAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> GetConditionAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->GetCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }

        /// <summary>
        /// Get a collection of conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>ItemPreviewListV1</returns>
        public ItemPreviewListV1 GetConditions (int? offset, int? limit)
        {
             ApiResponse<ItemPreviewListV1> localVarResponse = GetConditionsWithHttpInfo(offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetConditionsWithHttpInfo (int? offset, int? limit)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetConditionsWithHeadersAndHttpInfo(offset, limit, localVarHeaderParams);
        }

        /// <summary>
        /// Get a collection of conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetConditionsWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/conditions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetConditions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewListV1)));
            }
        }

        /// <summary>
        /// Get a collection of conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<ItemPreviewListV1> GetConditionsAsync (int? offset, int? limit)
        {
             ApiResponse<ItemPreviewListV1> localVarResponse = await GetConditionsAsyncWithHttpInfo(offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">(optional)</param>
        /// <param name="limit">(optional)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetConditionsAsyncWithHttpInfo (int? offset, int? limit)
        {

            var localVarPath = "/conditions";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetConditions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewListV1)));
            }
        }

        /// <summary>
        /// Replace capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules that replace those in their range</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase PutCapsules (string id, CapsulesOverwriteInputV1 body)
        {
             ApiResponse<StatusMessageBase> localVarResponse = PutCapsulesWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Replace capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules that replace those in their range</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> PutCapsulesWithHttpInfo (string id, CapsulesOverwriteInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return PutCapsulesWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Replace capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules that replace those in their range</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> PutCapsulesWithHeadersAndHttpInfo (string id, CapsulesOverwriteInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->PutCapsules");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->PutCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Replace capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules that replace those in their range</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> PutCapsulesAsync (string id, CapsulesOverwriteInputV1 body)
        {
             ApiResponse<StatusMessageBase> localVarResponse = await PutCapsulesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Replace capsules of a stored condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the stored condition</param>
        /// <param name="body">Capsules that replace those in their range</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PutCapsulesAsyncWithHttpInfo (string id, CapsulesOverwriteInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->PutCapsules");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->PutCapsules");

            var localVarPath = "/conditions/{id}/capsules";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutCapsules", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Create or update multiple conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Conditions to create or update</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ItemBatchOutputV1 PutConditions (ConditionBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = PutConditionsWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create or update multiple conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Conditions to create or update</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> PutConditionsWithHttpInfo (ConditionBatchInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return PutConditionsWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create or update multiple conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Conditions to create or update</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> PutConditionsWithHeadersAndHttpInfo (ConditionBatchInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->PutConditions");

            var localVarPath = "/conditions/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutConditions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Create or update multiple conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Conditions to create or update</param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemBatchOutputV1> PutConditionsAsync (ConditionBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = await PutConditionsAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create or update multiple conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Conditions to create or update</param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutConditionsAsyncWithHttpInfo (ConditionBatchInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->PutConditions");

            var localVarPath = "/conditions/batch";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("PutConditions", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Update a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition information</param>
        /// <returns>ConditionOutputV1</returns>
        public ConditionOutputV1 UpdateExistingCondition (string id, ConditionUpdateInputV1 body)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = UpdateExistingConditionWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Update a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition information</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> UpdateExistingConditionWithHttpInfo (string id, ConditionUpdateInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return UpdateExistingConditionWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Update a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition information</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        public ApiResponse<ConditionOutputV1> UpdateExistingConditionWithHeadersAndHttpInfo (string id, ConditionUpdateInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->UpdateExistingCondition");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->UpdateExistingCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateExistingCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }

        /// <summary>
        /// Update a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition information</param>
        /// <returns>Task of ConditionOutputV1</returns>
        public async System.Threading.Tasks.Task<ConditionOutputV1> UpdateExistingConditionAsync (string id, ConditionUpdateInputV1 body)
        {
             ApiResponse<ConditionOutputV1> localVarResponse = await UpdateExistingConditionAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Update a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition information</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> UpdateExistingConditionAsyncWithHttpInfo (string id, ConditionUpdateInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ConditionsApi->UpdateExistingCondition");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ConditionsApi->UpdateExistingCondition");

            var localVarPath = "/conditions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("UpdateExistingCondition", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ConditionOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ConditionOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ConditionOutputV1)));
            }
        }
    }
}
