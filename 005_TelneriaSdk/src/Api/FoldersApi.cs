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
    public class FoldersApi : IFoldersApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Starts as a factory that returns null for every response, so nothing is thrown until a
        /// constructor assigns the default factory.
        /// </summary>
        private ExceptionFactory _exceptionFactory = (name, response) => null;
        /// <summary>
        /// Retry window in milliseconds for unanswered or timed-out calls. Zero turns retrying off,
        /// and the 5000 default allows roughly five seconds of retries.
        /// </summary>
        private int retryTimeout = 5000;

        /// <summary>
        /// Initializes a new instance of the <see cref="FoldersApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath">The base path of the API</param>
        public FoldersApi(String basePath)
        {
            // A new Configuration is created for this base path, so settings made on
            // Configuration.Default do not apply to this instance.
            this.Configuration = new Telneria.Sdk.Client.Configuration { BasePath = basePath };

            ExceptionFactory = Telneria.Sdk.Client.Configuration.DefaultExceptionFactory;
            // The client is linked back to this configuration only when it has none yet. A client
            // already bound to another Configuration keeps that binding.
            if (Configuration.ApiClient.Configuration == null)
            {
                this.Configuration.ApiClient.Configuration = this.Configuration;
            }
                }

        /// <summary>
        /// Initializes a new instance of the <see cref="FoldersApi"/> class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="apiClient">A client object whose base URL is used as the base path</param>
        public FoldersApi(Telneria.Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // Runs after the chained constructor has built a Configuration from the client's base
            // URL, and then replaces that configuration's client with the caller's. The back-link
            // set in the chained constructor applies to the client that was replaced, not to this
            // one.
            this.Configuration.ApiClient = apiClient;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FoldersApi"/> class
        /// </summary>
        public FoldersApi(Telneria.Sdk.Client.Configuration configuration = null)
        {
            // With no argument, the process-wide Configuration.Default is shared, so header or key
            // changes made through this instance affect every other user of the default.
            if (configuration == null) // use the default one in Configuration
                this.Configuration = Telneria.Sdk.Client.Configuration.Default;
            else
                this.Configuration = configuration;

            ExceptionFactory = Telneria.Sdk.Client.Configuration.DefaultExceptionFactory;
            if (Configuration.ApiClient.Configuration == null)
            {
                // Same back-link rule as the string constructor: an existing link is left alone.
                this.Configuration.ApiClient.Configuration = this.Configuration;
            }

                }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            // The base path is read from the live RestClient, so it reflects any client assigned
            // to Configuration after construction.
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
        public Telneria.Sdk.Client.Configuration Configuration {get; set;}

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public Telneria.Sdk.Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // The factory must return a single exception, so a delegate with several targets
                // is rejected here, each time it is read, rather than when it is set.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            // The setter stores any value, including null or a multicast delegate. A null factory
            // means call sites skip the exception check; a multicast one makes the getter above
            // throw.
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Gets the default header.
        /// </summary>
        /// <returns>Dictionary of HTTP header</returns>
        [System.Obsolete("DefaultHeader is deprecated, please use Configuration.DefaultHeader instead.")]
        public IDictionary<String, String> DefaultHeader()
        {
            // The returned dictionary is a read-only wrapper over the live default headers. It
            // reflects later additions and cannot be used to change them.
            return new ReadOnlyDictionary<string, string>(this.Configuration.DefaultHeader);
        }

        /// <summary>
        /// Add default header.
        /// </summary>
        /// <param name="key">Header field name.</param>
        /// <param name="value">Header field value.</param>
        [System.Obsolete("AddDefaultHeader is deprecated, please use Configuration.AddDefaultHeader instead.")]
        public void AddDefaultHeader(string key, string value)
        {
            // Forwards to Configuration, so the header is added to every API object that shares
            // this Configuration.
            this.Configuration.AddDefaultHeader(key, value);
        }

        /// <summary>
        /// Read on every retry check. A change made while a call is in progress therefore affects
        /// that call's remaining retries.
        /// </summary>
        public int RetryTimeout { get{ return this.retryTimeout; }
                                  set{ this.retryTimeout = value;  } }

        /// <summary>
        /// Archive an existing folder Archive an existing folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>ArchiveOutputV1</returns>
        public ArchiveOutputV1 ArchiveFolder (string folderId)
        {
             // Only the body is returned; status code and headers are dropped. Error handling
             // follows the exception-factory rules of the full call.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1> localVarResponse = ArchiveFolderWithHttpInfo(folderId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archive an existing folder Archive an existing folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ArchiveOutputV1 > ArchiveFolderWithHttpInfo (string folderId)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            // A fresh empty header set means only default, Accept and CSRF headers are sent.
            return ArchiveFolderWithHeadersAndHttpInfo(folderId, customHeaders);
        }

        /// <summary>
        /// Archive an existing folder, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< ArchiveOutputV1 > ArchiveFolderWithHeadersAndHttpInfo (string folderId, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // A null folderId is rejected before any request is made. The 400 code is produced
                // on the client side and does not come from the server.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->ArchiveFolder");
            }
            var localVarPath = "/folders/{folderId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // Default headers are copied into a new dictionary so that the Accept, CSRF and custom
            // headers added below never change the shared Configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                };
            // The content-type list is empty because this DELETE has no body. Whatever
            // SelectHeaderContentType returns for an empty list is passed through unchanged.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // The Accept header is set only when SelectHeaderAccept returns a value; otherwise any
            // Accept from the default headers stays in place.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            // The check always passes, since null was rejected above. The value fills the
            // {folderId} placeholder in the path.
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // The CSRF header is sent only when a non-empty key is configured. An empty key sends
            // no header at all, not an empty header.
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers are applied last, so they override default, Accept and CSRF headers
            // of the same name. An empty dictionary leaves the request unchanged.
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Each pass re-sends the identical DELETE with the same headers and path, so the
                // server may receive the archive request more than once.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        // A status of 0 means no HTTP response was received, and 504 is a gateway timeout. Only
        // these two are retried; every other code goes straight to the exception factory.
        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    // Retries continue while elapsed time is at or below the window and the window
                    // is nonzero. With a 5000 window, the loop re-sends immediately, with no
                    // pause, until about 5000 ms have passed since the first attempt. The last
                    // unanswered response then falls through to the factory.
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                // The factory is read through the property, so a multicast delegate assigned after
                // construction throws InvalidOperationException here, on the first response.
                if (ExceptionFactory != null)
                {
                    // The operation name passed here lets the factory tell calls apart. It must
                    // match the name used in the required-parameter messages.
                    Exception exception = ExceptionFactory("ArchiveFolder", localVarResponse);
                    // When the factory returns null, the response is treated as a success and
                    // deserialized, even if the status code is an error code.
                    if (exception != null) throw exception;
                }

                // ToDictionary throws ArgumentException if the response carries two headers with
                // the same name. Only the first header's value would otherwise be kept.
                return new Telneria.Sdk.Client.ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Archive an existing folder Archive an existing folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>Task of ArchiveOutputV1</returns>
        public async System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveFolderAsync (string folderId)
        {
             // Asynchronous form with the same validation, retry window and exception rules as the
             // blocking call.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ArchiveOutputV1> localVarResponse = await ArchiveFolderAsyncWithHttpInfo(folderId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archive an existing folder Archive an existing folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>Task of ApiResponse (ArchiveOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ArchiveOutputV1>> ArchiveFolderAsyncWithHttpInfo (string folderId)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Rejected before any request, exactly like the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->ArchiveFolder");
            }
            var localVarPath = "/folders/{folderId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // The retry loop awaits each attempt, so the stopwatch also counts time spent
                // waiting between continuations.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        // Same retry rule as the blocking form: status 0 or 504 inside a nonzero window leads to
        // another attempt.
        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                // Same single-delegate rule as the blocking form: a multicast factory throws here.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ArchiveFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Same duplicate-header rule: a repeated response header name makes ToDictionary
                // throw.
                return new Telneria.Sdk.Client.ApiResponse<ArchiveOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (ArchiveOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ArchiveOutputV1)));
            }
        }

        /// <summary>
        /// Create a folder Create a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The folder to create</param>
        /// <returns>FolderOutputV1</returns>
        public FolderOutputV1 CreateFolder (FolderInputV1 body)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = CreateFolderWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a folder Create a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The folder to create</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > CreateFolderWithHttpInfo (FolderInputV1 body)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return CreateFolderWithHeadersAndHttpInfo(body, customHeaders);
        }

        /// <summary>
        /// Create a folder, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The folder to create</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > CreateFolderWithHeadersAndHttpInfo (FolderInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null) {
                // A null body is rejected locally with code 400 before any serialization.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling FoldersApi->CreateFolder");
            }
            var localVarPath = "/folders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // POST bodies are declared as the versioned JSON media type, so the serialized body is
            // sent with that content type.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            // The body is serialized by the ApiClient serializer. The else branch passes the
            // object through unchanged.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers still override everything set above, including Content-related and
            // CSRF headers.
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // A retried POST re-sends the same serialized body, so a request that reached the
                // server before its answer was lost can create a second folder.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        // Same retry rule: only status 0 or 504 within the window is retried.
        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The returned model is whatever Deserialize produced, cast to FolderOutputV1. A
                // mismatched payload surfaces here as an invalid cast or a deserialization error.
                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Create a folder Create a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The folder to create</param>
        /// <returns>Task of FolderOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderOutputV1> CreateFolderAsync (FolderInputV1 body)
        {
             // Asynchronous form with the same rules as CreateFolder.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = await CreateFolderAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a folder Create a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">The folder to create</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderOutputV1>> CreateFolderAsyncWithHttpInfo (FolderInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null) {
                // Null body is rejected before any request, as in the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling FoldersApi->CreateFolder");
            }
            var localVarPath = "/folders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            // Same serialization rule as the blocking form.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Each retry re-sends the same serialized body, as in the blocking form.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("CreateFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Get a folder&#x27;s ancestors Get a folder&#x27;s ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>FolderNavigationOutputV1</returns>
        public FolderNavigationOutputV1 GetAncestors (string folderId, string root)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderNavigationOutputV1> localVarResponse = GetAncestorsWithHttpInfo(folderId, root);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder&#x27;s ancestors Get a folder&#x27;s ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderNavigationOutputV1 > GetAncestorsWithHttpInfo (string folderId, string root)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetAncestorsWithHeadersAndHttpInfo(folderId, root, customHeaders);
        }

        /// <summary>
        /// Get a folder&#x27;s ancestors, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderNavigationOutputV1 > GetAncestorsWithHeadersAndHttpInfo (string folderId, string root, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Only folderId is required; root may be null.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetAncestors");
            }
            // The {folderId} placeholder is filled from the path parameters below.
            var localVarPath = "/folders/{folderId}/ancestors";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // A null root adds no query parameter, which per the parameter notes leaves the
            // ancestor search unbounded. Scalars pass an empty collection format.
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Read-only GET, so a retry re-requests the same data.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAncestors", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The navigation result is deserialized from the final response, after retries and
                // the factory check.
                return new Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderNavigationOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderNavigationOutputV1)));
            }
        }

        /// <summary>
        /// Get a folder&#x27;s ancestors Get a folder&#x27;s ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>Task of FolderNavigationOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderNavigationOutputV1> GetAncestorsAsync (string folderId, string root)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderNavigationOutputV1> localVarResponse = await GetAncestorsAsyncWithHttpInfo(folderId, root);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder&#x27;s ancestors Get a folder&#x27;s ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>Task of ApiResponse (FolderNavigationOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>> GetAncestorsAsyncWithHttpInfo (string folderId, string root)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Same folderId requirement as the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetAncestors");
            }
            var localVarPath = "/folders/{folderId}/ancestors";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // As in the blocking form, a null root is simply omitted.
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetAncestors", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderNavigationOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderNavigationOutputV1)));
            }
        }

        /// <summary>
        /// Get a folder Get a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>FolderOutputV1</returns>
        public FolderOutputV1 GetFolder (string folderId)
        {
             // Returns only the folder body of the response.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = GetFolderWithHttpInfo(folderId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder Get a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > GetFolderWithHttpInfo (string folderId)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetFolderWithHeadersAndHttpInfo(folderId, customHeaders);
        }

        /// <summary>
        /// Get a folder, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > GetFolderWithHeadersAndHttpInfo (string folderId, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // A null folderId never reaches the server.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetFolder");
            }
            var localVarPath = "/folders/{folderId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            // Fills the {folderId} placeholder; the value is already known to be non-null.
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // GET with no body. Retries re-request the same folder.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Get a folder Get a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>Task of FolderOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderOutputV1> GetFolderAsync (string folderId)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = await GetFolderAsyncWithHttpInfo(folderId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder Get a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderOutputV1>> GetFolderAsyncWithHttpInfo (string folderId)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Same requirement as the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetFolder");
            }
            var localVarPath = "/folders/{folderId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Awaited attempt; same retry window.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Get folders Get folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Case-insensitive filter. Will search the item name and description for the filter string. * can be used as a wildcard. (optional)</param>
        /// <param name="userId">Looks up Access Control List for given userId. This ID, if supplied, must equal the ID of the logged in user or the logged in user must be an administrator. This parameter is useful for cases other than looking up the content created by the logged in user. (optional)</param>
        /// <param name="isArchived">true or false, used to display archived or unarchived folders only. Leave blank to return both. (optional)</param>
        /// <param name="sortOrder">Attribute to sort command on. . (optional, default to name)</param>
        /// <param name="offset">If used with limit, returns results starting at offset. (optional)</param>
        /// <param name="limit">The maximum number of workbooks to return in the result. When paging through the result, this parameter can be used in conjunction with the offset parameter, to return the results incrementally. (optional)</param>
        /// <param name="onlyPinned">Only items pinned by this user id. Defaults to false. (optional)</param>
        /// <param name="folderId">Returns folders that are contained in the folder specified by this ID (optional)</param>
        /// <param name="ids">A list of IDs. The folders corresponding to the given IDs will be returned. (optional)</param>
        /// <param name="types">Types of workbench objects to return. See *WorkbenchItemOutputV1.type*. E.g., FOLDER, &#x60;WORKBOOK&#x60;, etc. If not specified, then types are ignored and results are returned without regard to type. (optional)</param>
        /// <param name="textSearch"> Auto-complete treatment of filter.</param>
        /// <param name="isExact">Whether the filter must match exactly. (optional)</param>
        /// <param name="root">Treat this item as the root of the tree, affects where truncation occurs if dependencyLevels value is specified.</param>
        /// <param name="searchFields">List of fields where string filtering should be applied. (optional)</param>
        /// <param name="creatorIds">Only items created by these users. (optional)</param>
        /// <param name="ownerIds">Only items owned by these users. (optional)</param>
        /// <param name="locations">Locations of items to return. All items must exist in every location passed through to be returned. (optional)</param>
        /// <param name="accessStatuses">Restricts returned items based on user access. An item's access status refers to the access status of the logged-in user in relation to that item. (optional)</param>
        /// <returns>WorkbenchItemOutputListV1</returns>
        public WorkbenchItemOutputListV1 GetFolders (string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkbenchItemOutputListV1> localVarResponse = GetFoldersWithHttpInfo(filter, userId, isArchived, sortOrder, offset, limit, onlyPinned, folderId, ids, types, textSearch, isExact, root, searchFields, creatorIds, ownerIds, locations, accessStatuses);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get folders Get folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Case-insensitive filter. Will search the item name and description for the filter string. * can be used as a wildcard. (optional)</param>
        /// <param name="userId">Looks up Access Control List for given userId. This ID, if supplied, must equal the ID of the logged in user or the logged in user must be an administrator. This parameter is useful for cases other than looking up the content created by the logged in user. (optional)</param>
        /// <param name="isArchived">true or false, used to display archived or unarchived folders only. Leave blank to return both. (optional)</param>
        /// <param name="sortOrder">Attribute to sort command on. . (optional, default to name)</param>
        /// <param name="offset">If used with limit, returns results starting at offset. (optional)</param>
        /// <param name="limit">The maximum number of workbooks to return in the result. When paging through the result, this parameter can be used in conjunction with the offset parameter, to return the results incrementally. (optional)</param>
        /// <param name="onlyPinned">Only items pinned by this user id. Defaults to false. (optional)</param>
        /// <param name="folderId">Returns folders that are contained in the folder specified by this ID (optional)</param>
        /// <param name="ids">A list of IDs. The folders corresponding to the given IDs will be returned. (optional)</param>
        /// <param name="types">Types of workbench objects to return. See *WorkbenchItemOutputV1.type*. E.g., FOLDER, &#x60;WORKBOOK&#x60;, etc. If not specified, then types are ignored and results are returned without regard to type. (optional)</param>
        /// <param name="textSearch"> Auto-complete treatment of filter.</param>
        /// <param name="isExact">Whether the filter must match exactly. (optional)</param>
        /// <param name="root">Treat this item as the root of the tree, affects where truncation occurs if dependencyLevels value is specified.</param>
        /// <param name="searchFields">List of fields where string filtering should be applied. (optional)</param>
        /// <param name="creatorIds">Only items created by these users. (optional)</param>
        /// <param name="ownerIds">Only items owned by these users. (optional)</param>
        /// <param name="locations">Locations of items to return. All items must exist in every location passed through to be returned. (optional)</param>
        /// <param name="accessStatuses">Restricts returned items based on user access. An item's access status refers to the access status of the logged-in user in relation to that item. (optional)</param>
        /// <returns>ApiResponse of WorkbenchItemOutputListV1</returns>
        public Telneria.Sdk.Client.ApiResponse< WorkbenchItemOutputListV1 > GetFoldersWithHttpInfo (string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetFoldersWithHeadersAndHttpInfo(filter, userId, isArchived, sortOrder, offset, limit, onlyPinned, folderId, ids, types, textSearch, isExact, root, searchFields, creatorIds, ownerIds, locations, accessStatuses, customHeaders);
        }

        /// <summary>
        /// Get folders, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Case-insensitive filter. Will search the item name and description for the filter string. * can be used as a wildcard. (optional)</param>
        /// <param name="userId">Looks up Access Control List for given userId. This ID, if supplied, must equal the ID of the logged in user or the logged in user must be an administrator. This parameter is useful for cases other than looking up the content created by the logged in user. (optional)</param>
        /// <param name="isArchived">true or false, used to display archived or unarchived folders only. Leave blank to return both. (optional)</param>
        /// <param name="sortOrder">Attribute to sort command on. . (optional, default to name)</param>
        /// <param name="offset">If used with limit, returns results starting at offset. (optional)</param>
        /// <param name="limit">The maximum number of workbooks to return in the result. When paging through the result, this parameter can be used in conjunction with the offset parameter, to return the results incrementally. (optional)</param>
        /// <param name="onlyPinned">Only items pinned by this user id. Defaults to false. (optional)</param>
        /// <param name="folderId">Returns folders that are contained in the folder specified by this ID (optional)</param>
        /// <param name="ids">A list of IDs. The folders corresponding to the given IDs will be returned. (optional)</param>
        /// <param name="types">Types of workbench objects to return. See *WorkbenchItemOutputV1.type*. E.g., FOLDER, &#x60;WORKBOOK&#x60;, etc. If not specified, then types are ignored and results are returned without regard to type. (optional)</param>
        /// <param name="textSearch"> Auto-complete treatment of filter.</param>
        /// <param name="isExact">Whether the filter must match exactly. (optional)</param>
        /// <param name="root">Treat this item as the root of the tree, affects where truncation occurs if dependencyLevels value is specified.</param>
        /// <param name="searchFields">List of fields where string filtering should be applied. (optional)</param>
        /// <param name="creatorIds">Only items created by these users. (optional)</param>
        /// <param name="ownerIds">Only items owned by these users. (optional)</param>
        /// <param name="locations">Locations of items to return. All items must exist in every location passed through to be returned. (optional)</param>
        /// <param name="accessStatuses">Restricts returned items based on user access. An item's access status refers to the access status of the logged-in user in relation to that item. (optional)</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of WorkbenchItemOutputListV1</returns>
        public Telneria.Sdk.Client.ApiResponse< WorkbenchItemOutputListV1 > GetFoldersWithHeadersAndHttpInfo (string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses, Dictionary<String, String> customHeaders)
        {
            // Every argument is optional and no parameter is validated, so all-null arguments
            // request /folders with no query string.
            var localVarPath = "/folders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            // Each non-null argument adds its own query pair, and null ones are left out entirely.
            // Parameter order here fixes the order of the query string.
            if (filter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "filter", filter)); // query parameter
            if (userId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "userId", userId)); // query parameter
            // Nullable bools and ints are sent only when they have a value. So false and 0 are
            // sent, while null omits the filter.
            if (isArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter
            if (sortOrder != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortOrder", sortOrder)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (onlyPinned != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "onlyPinned", onlyPinned)); // query parameter
            // Here folderId is a query filter, unlike the path parameter used by the single-folder
            // calls.
            if (folderId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "folderId", folderId)); // query parameter
            // Lists use the "multi" collection format, while scalars use an empty format. An
            // empty, non-null list still goes through the conversion, whereas a null list adds
            // nothing.
            if (ids != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ids", ids)); // query parameter
            if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            if (textSearch != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "textSearch", textSearch)); // query parameter
            if (isExact != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isExact", isExact)); // query parameter
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (searchFields != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "searchFields", searchFields)); // query parameter
            if (creatorIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "creatorIds", creatorIds)); // query parameter
            if (ownerIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ownerIds", ownerIds)); // query parameter
            if (locations != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "locations", locations)); // query parameter
            if (accessStatuses != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "accessStatuses", accessStatuses)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // GET listing; a retry repeats the same query.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFolders", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The list model is deserialized from the final response after the factory check.
                return new Telneria.Sdk.Client.ApiResponse<WorkbenchItemOutputListV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (WorkbenchItemOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkbenchItemOutputListV1)));
            }
        }

        /// <summary>
        /// Get folders Get folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Case-insensitive filter. Will search the item name and description for the filter string. * can be used as a wildcard. (optional)</param>
        /// <param name="userId">Looks up Access Control List for given userId. This ID, if supplied, must equal the ID of the logged in user or the logged in user must be an administrator. This parameter is useful for cases other than looking up the content created by the logged in user. (optional)</param>
        /// <param name="isArchived">true or false, used to display archived or unarchived folders only. Leave blank to return both. (optional)</param>
        /// <param name="sortOrder">Attribute to sort command on. . (optional, default to name)</param>
        /// <param name="offset">If used with limit, returns results starting at offset. (optional)</param>
        /// <param name="limit">The maximum number of workbooks to return in the result. When paging through the result, this parameter can be used in conjunction with the offset parameter, to return the results incrementally. (optional)</param>
        /// <param name="onlyPinned">Only items pinned by this user id. Defaults to false. (optional)</param>
        /// <param name="folderId">Returns folders that are contained in the folder specified by this ID (optional)</param>
        /// <param name="ids">A list of IDs. The folders corresponding to the given IDs will be returned. (optional)</param>
        /// <param name="types">Types of workbench objects to return. See *WorkbenchItemOutputV1.type*. E.g., FOLDER, &#x60;WORKBOOK&#x60;, etc. If not specified, then types are ignored and results are returned without regard to type. (optional)</param>
        /// <param name="textSearch"> Auto-complete treatment of filter.</param>
        /// <param name="isExact">Whether the filter must match exactly. (optional)</param>
        /// <param name="root">Treat this item as the root of the tree, affects where truncation occurs if dependencyLevels value is specified.</param>
        /// <param name="searchFields">List of fields where string filtering should be applied. (optional)</param>
        /// <param name="creatorIds">Only items created by these users. (optional)</param>
        /// <param name="ownerIds">Only items owned by these users. (optional)</param>
        /// <param name="locations">Locations of items to return. All items must exist in every location passed through to be returned. (optional)</param>
        /// <param name="accessStatuses">Restricts returned items based on user access. An item's access status refers to the access status of the logged-in user in relation to that item. (optional)</param>
        /// <returns>Task of WorkbenchItemOutputListV1</returns>
        public async System.Threading.Tasks.Task<WorkbenchItemOutputListV1> GetFoldersAsync (string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.WorkbenchItemOutputListV1> localVarResponse = await GetFoldersAsyncWithHttpInfo(filter, userId, isArchived, sortOrder, offset, limit, onlyPinned, folderId, ids, types, textSearch, isExact, root, searchFields, creatorIds, ownerIds, locations, accessStatuses);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get folders Get folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Case-insensitive filter. Will search the item name and description for the filter string. * can be used as a wildcard. (optional)</param>
        /// <param name="userId">Looks up Access Control List for given userId. This ID, if supplied, must equal the ID of the logged in user or the logged in user must be an administrator. This parameter is useful for cases other than looking up the content created by the logged in user. (optional)</param>
        /// <param name="isArchived">true or false, used to display archived or unarchived folders only. Leave blank to return both. (optional)</param>
        /// <param name="sortOrder">Attribute to sort command on. . (optional, default to name)</param>
        /// <param name="offset">If used with limit, returns results starting at offset. (optional)</param>
        /// <param name="limit">The maximum number of workbooks to return in the result. When paging through the result, this parameter can be used in conjunction with the offset parameter, to return the results incrementally. (optional)</param>
        /// <param name="onlyPinned">Only items pinned by this user id. Defaults to false. (optional)</param>
        /// <param name="folderId">Returns folders that are contained in the folder specified by this ID (optional)</param>
        /// <param name="ids">A list of IDs. The folders corresponding to the given IDs will be returned. (optional)</param>
        /// <param name="types">Types of workbench objects to return. See *WorkbenchItemOutputV1.type*. E.g., FOLDER, &#x60;WORKBOOK&#x60;, etc. If not specified, then types are ignored and results are returned without regard to type. (optional)</param>
        /// <param name="textSearch"> Auto-complete treatment of filter.</param>
        /// <param name="isExact">Whether the filter must match exactly. (optional)</param>
        /// <param name="root">Treat this item as the root of the tree, affects where truncation occurs if dependencyLevels value is specified.</param>
        /// <param name="searchFields">List of fields where string filtering should be applied. (optional)</param>
        /// <param name="creatorIds">Only items created by these users. (optional)</param>
        /// <param name="ownerIds">Only items owned by these users. (optional)</param>
        /// <param name="locations">Locations of items to return. All items must exist in every location passed through to be returned. (optional)</param>
        /// <param name="accessStatuses">Restricts returned items based on user access. An item's access status refers to the access status of the logged-in user in relation to that item. (optional)</param>
        /// <returns>Task of ApiResponse (WorkbenchItemOutputListV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<WorkbenchItemOutputListV1>> GetFoldersAsyncWithHttpInfo (string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses)
        {
            // Async listing with the same rule: no argument is required.
            var localVarPath = "/folders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            // Same null-omission rule as the blocking listing.
            if (filter != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "filter", filter)); // query parameter
            if (userId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "userId", userId)); // query parameter
            if (isArchived != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isArchived", isArchived)); // query parameter
            if (sortOrder != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "sortOrder", sortOrder)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (onlyPinned != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "onlyPinned", onlyPinned)); // query parameter
            if (folderId != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "folderId", folderId)); // query parameter
            // Lists use the "multi" format here too.
            if (ids != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ids", ids)); // query parameter
            if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            if (textSearch != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "textSearch", textSearch)); // query parameter
            if (isExact != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "isExact", isExact)); // query parameter
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (searchFields != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "searchFields", searchFields)); // query parameter
            if (creatorIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "creatorIds", creatorIds)); // query parameter
            if (ownerIds != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "ownerIds", ownerIds)); // query parameter
            if (locations != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "locations", locations)); // query parameter
            if (accessStatuses != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "accessStatuses", accessStatuses)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Awaited attempt, with the same retry window as the blocking form.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFolders", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<WorkbenchItemOutputListV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (WorkbenchItemOutputListV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(WorkbenchItemOutputListV1)));
            }
        }

        /// <summary>
        /// Get a folder&#x27;s subfolders Get a folder&#x27;s subfolders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>FolderNavigationOutputV1</returns>
        public FolderNavigationOutputV1 GetSubfolders (string folderId, string root)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderNavigationOutputV1> localVarResponse = GetSubfoldersWithHttpInfo(folderId, root);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder&#x27;s subfolders Get a folder&#x27;s subfolders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderNavigationOutputV1 > GetSubfoldersWithHttpInfo (string folderId, string root)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return GetSubfoldersWithHeadersAndHttpInfo(folderId, root, customHeaders);
        }

        /// <summary>
        /// Get a folder&#x27;s subfolders, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderNavigationOutputV1 > GetSubfoldersWithHeadersAndHttpInfo (string folderId, string root, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Only folderId is required; root is optional.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetSubfolders");
            }
            // Same {folderId} placeholder as the other single-folder paths.
            var localVarPath = "/folders/{folderId}/subfolders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // A null root adds no query parameter.
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // GET; retries repeat the same request.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSubfolders", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderNavigationOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderNavigationOutputV1)));
            }
        }

        /// <summary>
        /// Get a folder&#x27;s subfolders Get a folder&#x27;s subfolders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>Task of FolderNavigationOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderNavigationOutputV1> GetSubfoldersAsync (string folderId, string root)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderNavigationOutputV1> localVarResponse = await GetSubfoldersAsyncWithHttpInfo(folderId, root);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get a folder&#x27;s subfolders Get a folder&#x27;s subfolders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="root">ID which specifies the folder root. Results are truncated at that level.  If not specified, then the search is infinite. (optional)</param>
        /// <returns>Task of ApiResponse (FolderNavigationOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>> GetSubfoldersAsyncWithHttpInfo (string folderId, string root)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Same requirement as the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->GetSubfolders");
            }
            var localVarPath = "/folders/{folderId}/subfolders";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // Same optional root handling as the blocking form.
            if (root != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Awaited attempt with the same retry rule.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSubfolders", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderNavigationOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderNavigationOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderNavigationOutputV1)));
            }
        }

        /// <summary>
        /// Move an item to a folder Move an item to a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to move</param>
        /// <returns>FolderOutputV1</returns>
        public FolderOutputV1 MoveItemToFolder (string folderId, string itemId)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = MoveItemToFolderWithHttpInfo(folderId, itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Move an item to a folder Move an item to a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to move</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > MoveItemToFolderWithHttpInfo (string folderId, string itemId)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return MoveItemToFolderWithHeadersAndHttpInfo(folderId, itemId, customHeaders);
        }

        /// <summary>
        /// Move an item to a folder, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to move</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > MoveItemToFolderWithHeadersAndHttpInfo (string folderId, string itemId, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Both IDs are required; folderId is checked first, so with both null the message
                // names folderId.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->MoveItemToFolder");
            }
            // verify the required parameter 'itemId' is set
            if (itemId == null) {
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'itemId' when calling FoldersApi->MoveItemToFolder");
            }
            // Both placeholders share one path template with RemoveItemFromFolder; the HTTP method
            // alone selects move or remove.
            var localVarPath = "/folders/{folderId}/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // A content type is declared even though no body is set. The move is carried entirely
            // by the two path IDs.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // The value is already known to be non-null and fills {itemId}.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // A retried POST re-sends the same move request with the same folder and item IDs.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("MoveItemToFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Move an item to a folder Move an item to a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to move</param>
        /// <returns>Task of FolderOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderOutputV1> MoveItemToFolderAsync (string folderId, string itemId)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = await MoveItemToFolderAsyncWithHttpInfo(folderId, itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Move an item to a folder Move an item to a folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to move</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderOutputV1>> MoveItemToFolderAsyncWithHttpInfo (string folderId, string itemId)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Same check order as the blocking form: folderId, then itemId.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->MoveItemToFolder");
            }
            // verify the required parameter 'itemId' is set
            if (itemId == null) {
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'itemId' when calling FoldersApi->MoveItemToFolder");
            }
            // Same template as the blocking move; POST selects the move.
            var localVarPath = "/folders/{folderId}/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Awaited POST; same retry window, so the move may be sent more than once.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("MoveItemToFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Remove an item from its folder Remove an item from its folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to remove</param>
        /// <returns>FolderOutputV1</returns>
        public FolderOutputV1 RemoveItemFromFolder (string folderId, string itemId)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = RemoveItemFromFolderWithHttpInfo(folderId, itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Remove an item from its folder Remove an item from its folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to remove</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > RemoveItemFromFolderWithHttpInfo (string folderId, string itemId)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return RemoveItemFromFolderWithHeadersAndHttpInfo(folderId, itemId, customHeaders);
        }

        /// <summary>
        /// Remove an item from its folder, sending additional headers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to remove</param>
        /// <param name="customHeaders">Headers added to the request, overriding the default ones</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse< FolderOutputV1 > RemoveItemFromFolderWithHeadersAndHttpInfo (string folderId, string itemId, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Both IDs are required, with folderId checked first.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->RemoveItemFromFolder");
            }
            // verify the required parameter 'itemId' is set
            if (itemId == null) {
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'itemId' when calling FoldersApi->RemoveItemFromFolder");
            }
            // Same template as MoveItemToFolder; DELETE selects removal.
            var localVarPath = "/folders/{folderId}/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                };
            // Empty content-type list because the DELETE carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            // Fills {itemId}; the value was already checked for null.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            foreach (KeyValuePair<String, String> customHeader in customHeaders)
                localVarHeaderParams[customHeader.Key] = customHeader.Value;
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // A retried DELETE re-sends the same removal request with the same folder and item
                // IDs.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("RemoveItemFromFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

        /// <summary>
        /// Remove an item from its folder Remove an item from its folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to remove</param>
        /// <returns>Task of FolderOutputV1</returns>
        public async System.Threading.Tasks.Task<FolderOutputV1> RemoveItemFromFolderAsync (string folderId, string itemId)
        {
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FolderOutputV1> localVarResponse = await RemoveItemFromFolderAsyncWithHttpInfo(folderId, itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Remove an item from its folder Remove an item from its folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">ID associated with the folder</param>
        /// <param name="itemId">ID of the item to remove</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FolderOutputV1>> RemoveItemFromFolderAsyncWithHttpInfo (string folderId, string itemId)
        {
            // verify the required parameter 'folderId' is set
            if (folderId == null) {
                // Same check order as the blocking form.
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'folderId' when calling FoldersApi->RemoveItemFromFolder");
            }
            // verify the required parameter 'itemId' is set
            if (itemId == null) {
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'itemId' when calling FoldersApi->RemoveItemFromFolder");
            }
            var localVarPath = "/folders/{folderId}/{itemId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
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
            if (folderId != null) localVarPathParams.Add("folderId", Configuration.ApiClient.ParameterToString(folderId)); // path parameter
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();
            IRestResponse localVarResponse = null;
            while(true)
            {
                // Awaited DELETE; same retry rule, so the removal may be sent more than once.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    RestSharp.Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams,localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

        int localVarStatusCode = (int) localVarResponse.StatusCode;
                if(localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if(operationTimer.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                    {
                        continue;
                    }
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("RemoveItemFromFolder", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Removal still returns a folder model, deserialized from the final response.
                return new Telneria.Sdk.Client.ApiResponse<FolderOutputV1>(localVarStatusCode,
                            localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (FolderOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FolderOutputV1)));
            }
        }

    }
}
