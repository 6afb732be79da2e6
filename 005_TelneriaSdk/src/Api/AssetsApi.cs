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
    public partial class AssetsApi : IAssetsApi, IApiAccessor
    {
        /// <summary>
        /// The initial factory returns null for every response, so no call would throw from it.
        /// Each constructor replaces it with Configuration.DefaultExceptionFactory.
        /// </summary>
        private Sdk.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public AssetsApi(String basePath)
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
        /// Initializes a new instance of the <see cref="AssetsApi"/> class
        /// using a Configuration object. This is used to use other parameters
        /// in the configuration, beyond just the basepath. One use case is
        /// to use an instance of a RestClient that was already created. 
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        /// <returns></returns>
        public AssetsApi(Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // The base constructor runs first and builds a fresh Configuration from the client's
            // base URL. The supplied ApiClient then replaces the one that Configuration created.
            // The supplied client's own Configuration property is not changed here.
            this.Configuration.ApiClient = apiClient;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsApi"/> class
        /// using a Configuration object.
        /// </summary>
        /// <param name="configuration"> an instance of Configuration (optional)</param>
        /// <returns></returns>
        public AssetsApi(Sdk.Client.Configuration configuration = null)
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
        /// Archive an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to archive</param>
        /// <returns>ArchiveOutputV1</returns>
        public ArchiveOutputV1 ArchiveAsset (string id)
        {
             ApiResponse<ArchiveOutputV1> localVarResponse = ArchiveAssetWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to archive</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse<ArchiveOutputV1> ArchiveAssetWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return ArchiveAssetWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Archive an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to archive</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public ApiResponse<ArchiveOutputV1> ArchiveAssetWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling AssetsApi->ArchiveAsset");

            var localVarPath = "/assets/{id}";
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
                    Exception exception = ExceptionFactory("ArchiveAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Archive an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to archive</param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveAssetAsync (string id)
        {
             ApiResponse<ArchiveOutputV1> localVarResponse = await ArchiveAssetAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Archive an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to archive</param>
        /// <returns>Task of ApiResponse (ArchiveOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ArchiveOutputV1>> ArchiveAssetAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling AssetsApi->ArchiveAsset");

            var localVarPath = "/assets/{id}";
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
                    Exception exception = ExceptionFactory("ArchiveAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Create or update multiple assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Assets to create or update</param>
        /// <returns>ItemBatchOutputV1</returns>
        public ItemBatchOutputV1 BatchCreateAssets (AssetBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = BatchCreateAssetsWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create or update multiple assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Assets to create or update</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> BatchCreateAssetsWithHttpInfo (AssetBatchInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return BatchCreateAssetsWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create or update multiple assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Assets to create or update</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        public ApiResponse<ItemBatchOutputV1> BatchCreateAssetsWithHeadersAndHttpInfo (AssetBatchInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AssetsApi->BatchCreateAssets");

            var localVarPath = "/assets/batch";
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
                    Exception exception = ExceptionFactory("BatchCreateAssets", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Create or update multiple assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Assets to create or update</param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemBatchOutputV1> BatchCreateAssetsAsync (AssetBatchInputV1 body)
        {
             ApiResponse<ItemBatchOutputV1> localVarResponse = await BatchCreateAssetsAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create or update multiple assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Assets to create or update</param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> BatchCreateAssetsAsyncWithHttpInfo (AssetBatchInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AssetsApi->BatchCreateAssets");

            var localVarPath = "/assets/batch";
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
                    Exception exception = ExceptionFactory("BatchCreateAssets", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemBatchOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemBatchOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemBatchOutputV1)));
            }
        }

        /// <summary>
        /// Create an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Asset information</param>
        /// <returns>AssetOutputV1</returns>
        public AssetOutputV1 CreateAsset (AssetInputV1 body)
        {
             ApiResponse<AssetOutputV1> localVarResponse = CreateAssetWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Asset information</param>
        /// <returns>ApiResponse of AssetOutputV1</returns>
        public ApiResponse<AssetOutputV1> CreateAssetWithHttpInfo (AssetInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CreateAssetWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Asset information</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AssetOutputV1</returns>
        public ApiResponse<AssetOutputV1> CreateAssetWithHeadersAndHttpInfo (AssetInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AssetsApi->CreateAsset");

            var localVarPath = "/assets";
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
                    Exception exception = ExceptionFactory("CreateAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AssetOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AssetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetOutputV1)));
            }
        }

        /// <summary>
        /// Create an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Asset information</param>
        /// <returns>Task of AssetOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetOutputV1> CreateAssetAsync (AssetInputV1 body)
        {
             ApiResponse<AssetOutputV1> localVarResponse = await CreateAssetAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Asset information</param>
        /// <returns>Task of ApiResponse (AssetOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetOutputV1>> CreateAssetAsyncWithHttpInfo (AssetInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling AssetsApi->CreateAsset");

            var localVarPath = "/assets";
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
                    Exception exception = ExceptionFactory("CreateAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AssetOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AssetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetOutputV1)));
            }
        }

        /// <summary>
        /// Get an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to retrieve</param>
        /// <returns>AssetOutputV1</returns>
        public AssetOutputV1 GetAsset (string id)
        {
             ApiResponse<AssetOutputV1> localVarResponse = GetAssetWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to retrieve</param>
        /// <returns>ApiResponse of AssetOutputV1</returns>
        public ApiResponse<AssetOutputV1> GetAssetWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetAssetWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Get an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to retrieve</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AssetOutputV1</returns>
        public ApiResponse<AssetOutputV1> GetAssetWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling AssetsApi->GetAsset");

            var localVarPath = "/assets/{id}";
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
                    Exception exception = ExceptionFactory("GetAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AssetOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AssetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetOutputV1)));
            }
        }

        /// <summary>
        /// Get an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to retrieve</param>
        /// <returns>Task of AssetOutputV1</returns>
        public async System.Threading.Tasks.Task<AssetOutputV1> GetAssetAsync (string id)
        {
             ApiResponse<AssetOutputV1> localVarResponse = await GetAssetAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get an asset
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the asset to retrieve</param>
        /// <returns>Task of ApiResponse (AssetOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AssetOutputV1>> GetAssetAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling AssetsApi->GetAsset");

            var localVarPath = "/assets/{id}";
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
                    Exception exception = ExceptionFactory("GetAsset", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AssetOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AssetOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(AssetOutputV1)));
            }
        }

        /// <summary>
        /// Get a collection of assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scopedTo">ID of the workbook the assets are scoped to</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <returns>ItemPreviewListV1</returns>
        public ItemPreviewListV1 GetAssets (string scopedTo, int? offset, int? limit)
        {
             ApiResponse<ItemPreviewListV1> localVarResponse = GetAssetsWithHttpInfo(scopedTo, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scopedTo">ID of the workbook the assets are scoped to</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetAssetsWithHttpInfo (string scopedTo, int? offset, int? limit)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetAssetsWithHeadersAndHttpInfo(scopedTo, offset, limit, localVarHeaderParams);
        }

        /// <summary>
        /// Get a collection of assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scopedTo">ID of the workbook the assets are scoped to</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public ApiResponse<ItemPreviewListV1> GetAssetsWithHeadersAndHttpInfo (string scopedTo, int? offset, int? limit, Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/assets";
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

            if (scopedTo != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scopedTo", scopedTo)); // query parameter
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
                    Exception exception = ExceptionFactory("GetAssets", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewListV1)));
            }
        }

        /// <summary>
        /// Get a collection of assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scopedTo">ID of the workbook the assets are scoped to</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<ItemPreviewListV1> GetAssetsAsync (string scopedTo, int? offset, int? limit)
        {
             ApiResponse<ItemPreviewListV1> localVarResponse = await GetAssetsAsyncWithHttpInfo(scopedTo, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get a collection of assets
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="scopedTo">ID of the workbook the assets are scoped to</param>
        /// <param name="offset">Pagination start index</param>
        /// <param name="limit">Pagination page size</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetAssetsAsyncWithHttpInfo (string scopedTo, int? offset, int? limit)
        {

            var localVarPath = "/assets";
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

            if (scopedTo != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "scopedTo", scopedTo)); // query parameter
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
                    Exception exception = ExceptionFactory("GetAssets", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewListV1)));
            }
        }
    }
}
