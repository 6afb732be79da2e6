using System;
using System.Reflection;
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Link.Agent
{
    /// <summary>
    /// Logs in to Telneria Server with the agent key and hands the resulting token to the REST and websocket
    /// connections. The token is fetched lazily on the first request for it, and dropped when the key file changes or
    /// a connection logs out, so the next request logs in again.
    /// </summary>
    public class LoginAuthManager : ILoginAuthManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // The local authentication provider that agent keys belong to.
        private const string AUTH_PROVIDER_CLASS = "Auth";
        private const string AUTH_PROVIDER_ID = "Telneria";

        private readonly IAgentKeyReader agentKeyReader;
        private readonly TelneriaApiProvider apiProvider;
        private readonly object loginLock = new object();
        private string authToken;

        public LoginAuthManager(AgentKeyReader agentKeyReader, TelneriaApiProvider apiProvider)
        {
            this.agentKeyReader = agentKeyReader;
            this.apiProvider = apiProvider;
            this.agentKeyReader.AgentKeyModified += onAgentKeyModified;
        }

        public event EventHandler AgentKeyModified;

        /// <summary>
        /// Null while no agent key is available or the login fails; callers wait and retry.
        /// </summary>
        public string AuthToken
        {
            get
            {
                lock (loginLock)
                {
                    if (authToken == null)
                    {
                        login();
                    }

                    return authToken;
                }
            }
        }

        public string IdentityPath => apiProvider.ApiClient.IdentityPath;

        /// <summary>
        /// Ends the session with the server and forgets the token. Errors are logged and swallowed: the session may
        /// already be gone, which is often why this is called.
        /// </summary>
        public void Logout()
        {
            lock (loginLock)
            {
                authToken = null;
                try
                {
                    apiProvider.Logout();
                }
                catch (Exception e)
                {
                    log.DebugFormat("Logout from Telneria Server failed, ignoring: {0}", e.Message);
                }
            }
        }

        private void login()
        {
            var credential = agentKeyReader.AgentKeyCredential;
            if (credential == null)
            {
                log.InfoFormat("No agent key available at '{0}', can't log in yet", agentKeyReader.AgentKeyPath);
                return;
            }

            try
            {
                apiProvider.CreateAuthApi().Login(new AuthInputV1
                {
                    Username = credential.Username,
                    Password = credential.Password,
                    AuthProviderClass = AUTH_PROVIDER_CLASS,
                    AuthProviderId = AUTH_PROVIDER_ID
                });
                authToken = apiProvider.ApiClient.AuthToken;
                log.InfoFormat("Logged in to Telneria Server as '{0}'", credential.Username);
            }
            catch (ApiException e)
            {
                log.InfoFormat("Login to Telneria Server failed (error code: {0}), server may be booting up or the agent key may be wrong. Retrying shortly...", e.ErrorCode);
            }
            catch (Exception e)
            {
                log.Error("Login to Telneria Server failed. Retrying shortly...", e);
            }
        }

        private void onAgentKeyModified(object sender, EventArgs args)
        {
            lock (loginLock)
            {
                authToken = null;
            }

            AgentKeyModified?.Invoke(this, args);
        }
    }
}
