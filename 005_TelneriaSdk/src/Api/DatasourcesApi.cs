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
    public partial class DatasourcesApi : IDatasourcesApi, IApiAccessor
    {
        /// <summary>
        /// The initial factory returns null for every response, so no call would throw from it.
        /// Each constructor replaces it with Configuration.DefaultExceptionFactory.
        /// </summary>
        private Sdk.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourcesApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public DatasourcesApi(String basePath)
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
        /// Initializes a new instance of the <see cref="DatasourcesApi"/> class
        /// using a Configuration object. This is used to use other parameters
        /// in the configuration, beyond just the basepath. One use case is
        /// to use an instance of a RestClient that was already created. 
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        /// <returns></returns>
        public DatasourcesApi(Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // The base constructor runs first and builds a fresh Configuration from the client's
            // base URL. The supplied ApiClient then replaces the one that Configuration created.
            // The supplied client's own Configuration property is not changed here.
            this.Configuration.ApiClient = apiClient;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourcesApi"/> class
        /// using a Configuration object.
        /// </summary>
        /// <param name="configuration"> an instance of Configuration (optional)</param>
        /// <returns></returns>
        public DatasourcesApi(Sdk.Client.Configuration configuration = null)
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
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="body">Sync token and filters of the items to keep</param>
        /// <returns>DatasourceCleanUpOutputV1</returns>
        public DatasourceCleanUpOutputV1 CleanUp (string id, DatasourceCleanUpInputV1 body)
        {
             ApiResponse<DatasourceCleanUpOutputV1> localVarResponse = CleanUpWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="body">Sync token and filters of the items to keep</param>
        /// <returns>ApiResponse of DatasourceCleanUpOutputV1</returns>
        public ApiResponse<DatasourceCleanUpOutputV1> CleanUpWithHttpInfo (string id, DatasourceCleanUpInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CleanUpWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="body">Sync token and filters of the items to keep</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of DatasourceCleanUpOutputV1</returns>
        public ApiResponse<DatasourceCleanUpOutputV1> CleanUpWithHeadersAndHttpInfo (string id, DatasourceCleanUpInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling DatasourcesApi->CleanUp");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DatasourcesApi->CleanUp");

            var localVarPath = "/datasources/{id}/cleanup";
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
                    Exception exception = ExceptionFactory("CleanUp", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceCleanUpOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceCleanUpOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceCleanUpOutputV1)));
            }
        }

        /// <summary>
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="body">Sync token and filters of the items to keep</param>
        /// <returns>Task of DatasourceCleanUpOutputV1</returns>
        public async System.Threading.Tasks.Task<DatasourceCleanUpOutputV1> CleanUpAsync (string id, DatasourceCleanUpInputV1 body)
        {
             ApiResponse<DatasourceCleanUpOutputV1> localVarResponse = await CleanUpAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive the items of a datasource that the last sync did not touch
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="body">Sync token and filters of the items to keep</param>
        /// <returns>Task of ApiResponse (DatasourceCleanUpOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DatasourceCleanUpOutputV1>> CleanUpAsyncWithHttpInfo (string id, DatasourceCleanUpInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling DatasourcesApi->CleanUp");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DatasourcesApi->CleanUp");

            var localVarPath = "/datasources/{id}/cleanup";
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
                    Exception exception = ExceptionFactory("CleanUp", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceCleanUpOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceCleanUpOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceCleanUpOutputV1)));
            }
        }

        /// <summary>
        /// Create a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Datasource information</param>
        /// <returns>DatasourceOutputV1</returns>
        public DatasourceOutputV1 CreateDatasource (DatasourceInputV1 body)
        {
             ApiResponse<DatasourceOutputV1> localVarResponse = CreateDatasourceWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Datasource information</param>
        /// <returns>ApiResponse of DatasourceOutputV1</returns>
        public ApiResponse<DatasourceOutputV1> CreateDatasourceWithHttpInfo (DatasourceInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CreateDatasourceWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Datasource information</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of DatasourceOutputV1</returns>
        public ApiResponse<DatasourceOutputV1> CreateDatasourceWithHeadersAndHttpInfo (DatasourceInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DatasourcesApi->CreateDatasource");

            var localVarPath = "/datasources";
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
                    Exception exception = ExceptionFactory("CreateDatasource", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputV1)));
            }
        }

        /// <summary>
        /// Create a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Datasource information</param>
        /// <returns>Task of DatasourceOutputV1</returns>
        public async System.Threading.Tasks.Task<DatasourceOutputV1> CreateDatasourceAsync (DatasourceInputV1 body)
        {
             ApiResponse<DatasourceOutputV1> localVarResponse = await CreateDatasourceAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Datasource information</param>
        /// <returns>Task of ApiResponse (DatasourceOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DatasourceOutputV1>> CreateDatasourceAsyncWithHttpInfo (DatasourceInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling DatasourcesApi->CreateDatasource");

            var localVarPath = "/datasources";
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
                    Exception exception = ExceptionFactory("CreateDatasource", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputV1)));
            }
        }

        /// <summary>
        /// Get a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <returns>DatasourceOutputV1</returns>
        public DatasourceOutputV1 GetDatasource (string id)
        {
             ApiResponse<DatasourceOutputV1> localVarResponse = GetDatasourceWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <returns>ApiResponse of DatasourceOutputV1</returns>
        public ApiResponse<DatasourceOutputV1> GetDatasourceWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetDatasourceWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Get a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of DatasourceOutputV1</returns>
        public ApiResponse<DatasourceOutputV1> GetDatasourceWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling DatasourcesApi->GetDatasource");

            var localVarPath = "/datasources/{id}";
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
                    Exception exception = ExceptionFactory("GetDatasource", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputV1)));
            }
        }

        /// <summary>
        /// Get a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <returns>Task of DatasourceOutputV1</returns>
        public async System.Threading.Tasks.Task<DatasourceOutputV1> GetDatasourceAsync (string id)
        {
             ApiResponse<DatasourceOutputV1> localVarResponse = await GetDatasourceAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a datasource
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the datasource</param>
        /// <returns>Task of ApiResponse (DatasourceOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DatasourceOutputV1>> GetDatasourceAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling DatasourcesApi->GetDatasource");

            var localVarPath = "/datasources/{id}";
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
                    Exception exception = ExceptionFactory("GetDatasource", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputV1)));
            }
        }

        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">Datasource class to match</param>
        /// <param name="datasourceId">Datasource ID to match</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="includeArchived">Whether archived datasources are included</param>
        /// <returns>DatasourceOutputListV1</returns>
        public DatasourceOutputListV1 GetDatasources (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived)
        {
             ApiResponse<DatasourceOutputListV1> localVarResponse = GetDatasourcesWithHttpInfo(datasourceClass, datasourceId, offset, limit, includeArchived);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">Datasource class to match</param>
        /// <param name="datasourceId">Datasource ID to match</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="includeArchived">Whether archived datasources are included</param>
        /// <returns>ApiResponse of DatasourceOutputListV1</returns>
        public ApiResponse<DatasourceOutputListV1> GetDatasourcesWithHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetDatasourcesWithHeadersAndHttpInfo(datasourceClass, datasourceId, offset, limit, includeArchived, localVarHeaderParams);
        }

        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">Datasource class to match</param>
        /// <param name="datasourceId">Datasource ID to match</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="includeArchived">Whether archived datasources are included</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of DatasourceOutputListV1</returns>
        public ApiResponse<DatasourceOutputListV1> GetDatasourcesWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/datasources";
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

            if (datasourceClass != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "datasourceClass", datasourceClass)); // query parameter
            if (datasourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "datasourceId", datasourceId)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (includeArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeArchived", includeArchived)); // query parameter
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
                    Exception exception = ExceptionFactory("GetDatasources", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputListV1)));
            }
        }

        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">Datasource class to match</param>
        /// <param name="datasourceId">Datasource ID to match</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="includeArchived">Whether archived datasources are included</param>
        /// <returns>Task of DatasourceOutputListV1</returns>
        public async System.Threading.Tasks.Task<DatasourceOutputListV1> GetDatasourcesAsync (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived)
        {
             ApiResponse<DatasourceOutputListV1> localVarResponse = await GetDatasourcesAsyncWithHttpInfo(datasourceClass, datasourceId, offset, limit, includeArchived);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of datasources
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">Datasource class to match</param>
        /// <param name="datasourceId">Datasource ID to match</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="includeArchived">Whether archived datasources are included</param>
        /// <returns>Task of ApiResponse (DatasourceOutputListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DatasourceOutputListV1>> GetDatasourcesAsyncWithHttpInfo (string datasourceClass, string datasourceId, int? offset, int? limit, bool? includeArchived)
        {

            var localVarPath = "/datasources";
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

            if (datasourceClass != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "datasourceClass", datasourceClass)); // query parameter
            if (datasourceId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "datasourceId", datasourceId)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (includeArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "includeArchived", includeArchived)); // query parameter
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
                    Exception exception = ExceptionFactory("GetDatasources", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<DatasourceOutputListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (DatasourceOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(DatasourceOutputListV1)));
            }
        }
    }
}
