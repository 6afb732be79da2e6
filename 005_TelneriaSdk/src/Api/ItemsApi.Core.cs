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
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// The initial factory returns null for every response, so no call would throw from it.
        /// Each constructor replaces it with Configuration.DefaultExceptionFactory.
        /// </summary>
        private Sdk.Client.ExceptionFactory _exceptionFactory = (name, response) => null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public ItemsApi(String basePath)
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
        /// Initializes a new instance of the <see cref="ItemsApi"/> class
        /// using a Configuration object. This is used to use other parameters
        /// in the configuration, beyond just the basepath. One use case is
        /// to use an instance of a RestClient that was already created. 
        /// </summary>
        /// <param name="apiClient"> an instance of ApiClient (optional)</param>
        /// <returns></returns>
        public ItemsApi(Sdk.Client.ApiClient apiClient) : this(apiClient.RestClient.BaseUrl.ToString())
        {
            // The base constructor runs first and builds a fresh Configuration from the client's
            // base URL. The supplied ApiClient then replaces the one that Configuration created.
            // The supplied client's own Configuration property is not changed here.
            this.Configuration.ApiClient = apiClient;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemsApi"/> class
        /// using a Configuration object.
        /// </summary>
        /// <param name="configuration"> an instance of Configuration (optional)</param>
        /// <returns></returns>
        public ItemsApi(Sdk.Client.Configuration configuration = null)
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
    }
}
