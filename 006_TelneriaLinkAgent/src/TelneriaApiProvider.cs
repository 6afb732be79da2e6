/*
 * Builds the REST API objects the agent uses to talk to the server, all resting on one ApiClient
 * made from the REST URL. The public constructor sets a 30-minute read timeout and an origin
 * header on that client, and WithApiClientOf wraps the same client in a second provider. Each
 * Create method builds a fresh API object over the shared client, applies the optional retry
 * timeout, and stamps the origin header on that object's configuration. Logout goes through the
 * shared client too, so it affects every provider built over it.
 */
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using System;
using System.Net.Cache;

namespace Telneria.Link.Agent
{
    public class TelneriaApiProvider : ITelneriaApiProvider
    {
        /// <summary>
        /// Value of the "x-sq-origin" header sent on the client and on every API object created
        /// here.
        /// </summary>
        private const string AGENT_REQUEST_ORIGIN = "net-link";
        
        /// <summary>
        /// Shared with any provider made by WithApiClientOf, so timeout, header and login state set
        /// through one are seen through the others.
        /// </summary>
        private readonly ApiClient                  apiClient;
        /// <summary>
        /// Stays null until SetRetryTimeout is called; while null the Create methods leave each API
        /// object's own retry timeout untouched.
        /// </summary>
        private          TimeSpan?                  retryTimeout;


        public TelneriaApiProvider(string restURL)
        {
            this.apiClient = new ApiClient(restURL);
            // 30 minutes gives 1,800,000 ms on the client's Timeout.
            SetReadTimeout(TimeSpan.FromMinutes(30));
            // Only the public constructor adds this header to the client, which keeps a wrapped
            // client from receiving it twice.
            apiClient.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
        }

        /// <summary>
        /// Sets neither timeout nor header, since the client it is given already carries what its
        /// first provider set.
        /// </summary>
        private TelneriaApiProvider(ApiClient apiClient)
        {
            this.apiClient = apiClient;
        }

        /// <summary>
        /// WorkstationApiProvider maintains cookies that are needed for API requests to work correctly, as well as
        /// maintaining the state of the Api Object (login, logout, etc.) You need to use the same ApiProvider as you used
        /// before when trying to Logout so the MarkAsLoggedOut can work correctly.
        ///
        /// We offer a factory method to create a TelneriaApiProvider that is nearly identical but have different ApiObjects
        /// for when we need non-blocking 'HTTPConnection' and blocking 'WebSocketConnectionPool' API Providers. Keep in mind,
        /// when this method is used there technically become 2 separate ApiObjects associated with that ApiProvider, and
        /// you need to keep in mind which one you used to login that's associated w/ that API Object.
        /// </summary>
        public static TelneriaApiProvider WithApiClientOf(TelneriaApiProvider apiProvider)
        {
            // The new provider shares the ApiClient object but not retryTimeout, so it starts with
            // no retry timeout until SetRetryTimeout is called on it.
            return new TelneriaApiProvider(apiProvider.apiClient);
        }

        public void SetReadTimeout(TimeSpan readTimeout)
        {
            // Timeout is held as whole milliseconds, so any fraction is dropped and the span must
            // fit in an int, about 24.8 days at most.
            apiClient.Configuration.Timeout = (int)readTimeout.TotalMilliseconds;
        }

        public void SetRetryTimeout(TimeSpan retryTimeout)
        {
            // Read only when a Create method runs, so API objects made before this call keep their
            // earlier retry setting.
            this.retryTimeout = retryTimeout;
        }

        /// <summary>
        /// Each read returns a new wrapper, but every wrapper sits on the same underlying client.
        /// </summary>
        public IApiClient ApiClient => new TelneriaApiClient(apiClient);

        public ISignalsApi CreateSignalsApi()
        {
            var signalsApi = new SignalsApi(apiClient);
            // Same millisecond conversion as SetReadTimeout, for example a 2-minute retry timeout
            // becomes 120000.
            if (retryTimeout.HasValue)
                signalsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            // The same pattern repeats in every Create method below: new object over the shared
            // client, optional retry timeout, then the origin header.
            signalsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return signalsApi;
        }

        public IConditionsApi CreateConditionsApi()
        {
            var conditionsApi = new ConditionsApi(apiClient);
            if (retryTimeout.HasValue)
                conditionsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            conditionsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return conditionsApi;
        }

        public IItemsApi CreateItemsApi()
        {
            var itemsApi = new ItemsApi(apiClient);
            if (retryTimeout.HasValue)
                itemsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            itemsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return itemsApi;
        }

        public IDatasourcesApi CreateDatasourcesApi()
        {
            var datasourcesApi = new DatasourcesApi(apiClient);
            if (retryTimeout.HasValue)
                datasourcesApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            datasourcesApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return datasourcesApi;
        }

        public IAssetsApi CreateAssetsApi()
        {
            var assetsApi = new AssetsApi(apiClient);
            if (retryTimeout.HasValue)
                assetsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            assetsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return assetsApi;
        }

        public ITreesApi CreateTreesApi()
        {
            var treesApi = new TreesApi(apiClient);
            if (retryTimeout.HasValue)
                treesApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            treesApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return treesApi;
        }

        public ISystemApi CreateSystemApi()
        {
            var systemApi = new SystemApi(apiClient);
            if (retryTimeout.HasValue)
                systemApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            systemApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return systemApi;
        }

        public IAgentsApi CreateAgentsApi()
        {
            var agentsApi = new AgentsApi(apiClient);
            if (retryTimeout.HasValue)
                agentsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            agentsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return agentsApi;
        }

        public IAuthApi CreateAuthApi()
        {
            var authApi = new AuthApi(apiClient);
            if (retryTimeout.HasValue)
                authApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            authApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return authApi;
        }

        public IJobsApi CreateJobsApi()
        {
            var jobsApi = new JobsApi(apiClient);
            if (retryTimeout.HasValue)
                jobsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            jobsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return jobsApi;
        }

        public IRequestsApi CreateRequestsApi()
        {
            var requestsApi = new RequestsApi(apiClient);
            if (retryTimeout.HasValue)
                requestsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            requestsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return requestsApi;
        }

        public IScalarsApi CreateScalarsApi()
        {
            var scalarsApi = new ScalarsApi(apiClient);
            if (retryTimeout.HasValue)
                scalarsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            scalarsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return scalarsApi;
        }

        public IUserGroupsApi CreateUserGroupsApi()
        {
            var userGroupsApi = new UserGroupsApi(apiClient);
            if (retryTimeout.HasValue)
                userGroupsApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            userGroupsApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return userGroupsApi;
        }

        public IUsersApi CreateUsersApi()
        {
            var usersApi = new UsersApi(apiClient);
            if (retryTimeout.HasValue)
                usersApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            usersApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return usersApi;
        }

        public IFormulasApi CreateFormulasApi()
        {
            var formulasApi = new FormulasApi(apiClient);
            if (retryTimeout.HasValue)
                formulasApi.RetryTimeout = (int)retryTimeout.Value.TotalMilliseconds;
            formulasApi.Configuration.AddDefaultHeader("x-sq-origin", AGENT_REQUEST_ORIGIN);
            return formulasApi;
        }

        public void Logout()
        {
            // Acts on the shared client, so a provider made by WithApiClientOf is logged out along
            // with the one it came from.
            apiClient.Logout();
        }
    }
}
