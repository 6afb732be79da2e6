/*
 * Represents the REST side of the agent's link as a BaseConnection whose state comes from whether
 * an auth token exists and whether the server answers. Connect only checks that loginAuthManager
 * holds a token, Monitor pings the system API and sets Disconnected on failure, and Disconnect
 * logs out. A handler subscribed in the constructor disconnects whenever the agent key changes
 * unless the connection is disabled, and Destroy removes it before disabling. ApiProvider and
 * IndexingApiProvider are handed out for callers to build API objects.
 */
using System;
using System.Net;
using System.Reflection;
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;

namespace Telneria.Link.Agent
{
    public class TelneriaHttpConnection : BaseConnection, ITelneriaHttpConnection
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly string restURL;
        private readonly ITelneriaApiProvider apiProvider;
        private readonly ITelneriaApiProvider indexingApiProvider;
        /// <summary>
        /// Kept in a field so Destroy can unsubscribe this same delegate instance; a fresh lambda
        /// there would not match, and the subscription would remain.
        /// </summary>
        private readonly EventHandler onAgentKeyChanged;
        private readonly ILoginAuthManager loginAuthManager;

        public TelneriaHttpConnection(string restURL, ILoginAuthManager loginAuthManager, string certPath, ITelneriaApiProvider apiProvider, ITelneriaApiProvider indexingApiProvider)
        {
            // Warns for any limit of 10 or below, such as 2, since that caps concurrent requests
            // per host.
            if (ServicePointManager.DefaultConnectionLimit <= 10)
            {
                log.Warn($"Default HTTP connection limit is {ServicePointManager.DefaultConnectionLimit} which can cause performance problems");
            }

            this.restURL = restURL;

            this.loginAuthManager = loginAuthManager;
            onAgentKeyChanged = (sender, args) => {
                if (State != ConnectionState.Disabled)
                {
                    log.Info("Agent key modified/deleted, disconnecting and then reconnecting");
                    Disconnect();
                }
            };

            this.loginAuthManager.AgentKeyModified += onAgentKeyChanged;

            this.apiProvider = apiProvider;
            this.indexingApiProvider = indexingApiProvider;
        }

        public override void Initialize()
        {
            log.InfoFormat("'{0}' being initialized", restURL);
            MaxReconnectDelay = TimeSpan.FromSeconds(5);
            log.InfoFormat("'{0}' initialized", restURL);
        }

        public override void Destroy()
        {
            log.InfoFormat("'{0}' being destroyed", restURL);
            // Unsubscribing before Disable keeps a key change during teardown from calling
            // Disconnect.
            loginAuthManager.AgentKeyModified -= onAgentKeyChanged;
            Disable();
            log.InfoFormat("'{0}' destroyed", restURL);
        }

        public override string ConnectionId => restURL;

        public string RestURL => restURL;

        protected override void Connect()
        {
            SetState(ConnectionState.Connecting, string.Format(AgentStrings.ConnectingWithDefaultCredentials, restURL));

            // No request is sent here; Connected means only that a token exists, and Monitor later
            // checks that the server answers.
            if (loginAuthManager.AuthToken == null)
            {
                log.Info("Waiting for authentication token, can't connect...");
                SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
                return;
            }

            SetState(ConnectionState.Connected, string.Format(AgentStrings.Connected, restURL));
        }

        protected override void Monitor()
        {
            try
            {
                var systemApi = ApiProvider.CreateSystemApi();
                systemApi.GetPing();
            }
            catch (ApiException e)
            {
                // A 401 means the server rejected the token, so Logout runs before the state drops
                // to Disconnected; any other error keeps the login and only changes state.
                if (e.ErrorCode == 401)
                {
                    log.Info("REST API token invalid, disconnecting so we can re-authorize...");
                    loginAuthManager.Logout();
                }
                else
                {
                    log.Error("Error monitoring REST API connection", e);
                }
                SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
            }
            catch (Exception e)
            {
                log.Error("Error monitoring REST API connection", e);
                SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
            }
        }

        protected override void Disconnect()
        {
            loginAuthManager.Logout();
            SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
        }

        public ITelneriaApiProvider ApiProvider => apiProvider;

        public ITelneriaApiProvider IndexingApiProvider => indexingApiProvider;
    }
}
