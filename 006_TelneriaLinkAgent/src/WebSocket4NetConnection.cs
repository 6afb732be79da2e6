/*
 * Wraps a WebSocket4Net socket as one numbered member of a connection pool, with BaseConnection
 * calling Connect, Disconnect and Monitor. Connect reads the current auth token from the login
 * manager and opens the socket with auth, pool-id and optional identity-path headers. Socket
 * events then set the state, and every state change is forwarded to the pool. Received frames are
 * raised through MessageReceived, which Initialize wires to the pool's handler. A change to the
 * agent key disconnects the socket unless the connection is Disabled.
 */
using Google.ProtocolBuffers;
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using SuperSocket.ClientEngine;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using WebSocket4Net;

namespace Telneria.Link.Agent
{
    public class WebSocket4NetConnection : BaseConnection, ITelneriaWsConnection
    {
        public event AgentMessageHandler MessageReceived;
        private readonly string linkURL;
        private readonly int poolMemberIndex;
        private readonly ILoginAuthManager loginAuthManager;
        /// <summary>
        /// Stored so that Destroy can unsubscribe the very same delegate instance it subscribed.
        /// </summary>
        private readonly EventHandler onAgentKeyChanged;
        /// <summary>
        /// Stays null until Connect builds one, and is cleared again by a successful Disconnect;
        /// each Connect replaces it.
        /// </summary>
        WebSocket socket;
        /// <summary>
        /// Sent to the server as the x-sq-pool-id header.
        /// </summary>
        private string agentIdentification;

        readonly ITelneriaWsConnectionPool pool;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public WebSocket4NetConnection(ITelneriaWsConnectionPool pool, int poolMemberIndex, string linkURL, ILoginAuthManager loginAuthManager, string certPath, bool isRemoteAgent, string agentIdentification)
        {
            this.pool = pool;
            this.poolMemberIndex = poolMemberIndex;
            this.linkURL = linkURL;
            this.loginAuthManager = loginAuthManager;

            // Ignores key changes while Disabled; otherwise it closes the socket, and because
            // Connect re-reads AuthToken, the next connect uses the new key.
            onAgentKeyChanged = (_, __) =>
            {
                if (State != ConnectionState.Disabled)
                {
                    log.Info("Agent key modified/deleted, disconnecting and then reconnecting");

                    Disconnect();
                }
            };

            // Subscribed in the constructor rather than in Initialize, and removed only in
            // Destroy.
            this.loginAuthManager.AgentKeyModified += onAgentKeyChanged;
            this.agentIdentification = agentIdentification;
        }

        public override void Initialize()
        {
            log.InfoFormat("'{0}' being initialized", ConnectionId);

            MaxReconnectDelay = TimeSpan.FromSeconds(5);

            // Removing the handler before adding it keeps the pool subscribed exactly once, even
            // if Initialize runs more than once.
            MessageReceived -= pool.OnWebsocketMessageReceived;
            MessageReceived += pool.OnWebsocketMessageReceived;

            log.InfoFormat("'{0}' initialized", ConnectionId);
        }

        public override void Destroy()
        {
            log.InfoFormat("'{0}' being destroyed", ConnectionId);

            // Unsubscribing first means a key change during teardown cannot trigger Disconnect
            // again.
            loginAuthManager.AgentKeyModified -= onAgentKeyChanged;

            MessageReceived -= pool.OnWebsocketMessageReceived;

            Disable();

            log.InfoFormat("'{0}' destroyed", ConnectionId);
        }

        /// <summary>
        /// Returns false without sending when the state is not Connected, and also when the socket
        /// throws; the error is logged, not rethrown. A null message fails inside the try and also
        /// returns false.
        /// </summary>
        public bool SendMessage(byte[] message)
        {
            if (State != ConnectionState.Connected)
            {
                return false;
            }

            log.DebugFormat("Sending message using {0}", ConnectionId);

            try
            {
                socket.Send(message, 0, message.Length);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error sending message to Telneria Server:\n{0}", ex));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any exception while building or opening the socket sets the state to Disconnected
        /// instead of propagating. WebSocket4Net opens asynchronously, so Connected is set later by
        /// OnSocketOpen, not here.
        /// </summary>
        protected override void Connect()
        {
            try
            {
                SetState(ConnectionState.Connecting, string.Format(AgentStrings.ConnectingWithDefaultCredentials, ConnectionId));

                var authToken = loginAuthManager.AuthToken;

                // With no token yet, this reports Disconnected and returns without creating a
                // socket.
                if (authToken == null)
                {
                    log.Info("Waiting for authentication token, can't connect...");
                    SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
                    return;
                }

                var headers = new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>(
                        "x-sq-auth", authToken),
                    new KeyValuePair<string, string>("x-sq-pool-id", agentIdentification)};

                // The identity-path header is added only when a path exists.
                if (loginAuthManager.IdentityPath != null)
                {
                    headers.Add(new KeyValuePair<string, string>("x-sq-identity-path", loginAuthManager.IdentityPath));
                }

                // A fresh socket is built on every attempt, and its handlers are attached before
                // Open so that no event is missed.
                socket = new WebSocket(linkURL, cookies: null, customHeaderItems: headers);

                socket.Opened += OnSocketOpen;
                socket.Closed += OnSocketClose;
                socket.DataReceived += OnSocketMessage;
                socket.Error += OnSocketError;

                socket.Open();
            }
            catch (Exception ex)
            {
                log.Error("Error connecting to socket", ex);
                SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
            }
        }

        /// <summary>
        /// State comes entirely from socket events, so this step has nothing to poll.
        /// </summary>
        protected override void Monitor()
        {

        }

        protected override void Disconnect()
        {
            // Close runs before the handlers are detached, so a Closed event raised during Close
            // still reaches OnSocketClose. If Close throws, the handlers stay attached and socket
            // is not cleared, but the state below is still set to Disconnected.
            if (socket != null)
            {
                try
                {
                    socket.Close("Socket closed by client");
                    socket.Opened -= OnSocketOpen;
                    socket.Closed -= OnSocketClose;
                    socket.DataReceived -= OnSocketMessage;
                    socket.Error -= OnSocketError;

                    socket = null;
                }
                catch (Exception ex)
                {
                    log.Error("Error closing the socket", ex);
                }
            }

            SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
        }

        private void OnSocketOpen(object sender, EventArgs openArgs)
        {
            SetState(ConnectionState.Connected, string.Format(AgentStrings.Connected, ConnectionId));
        }

        private void OnSocketClose(object sender, EventArgs closeArgs)
        {
            SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
        }

        private void OnSocketMessage(object sender, WebSocket4Net.DataReceivedEventArgs messageArgs)
        {
            MessageReceived?.Invoke(this, messageArgs.Data);
        }

        /// <summary>
        /// A refused TCP connection and a 404 during the handshake are treated as the server being
        /// unavailable and logged at Info; anything else is logged as Error. No state changes here.
        /// </summary>
        private void OnSocketError(object sender, ErrorEventArgs errorArgs)
        {
            // Trap the condition where the server is booting up and not ready to accept incoming connections and log as an INFO.
            if ((errorArgs.Exception as SocketException)?.SocketErrorCode == SocketError.ConnectionRefused)
            {
                log.Info("WebSocket connection refused, server may be booting up, unresponsive, inaccessible or down. Retrying shortly...");
                return;
            }

            if (errorArgs.Exception.Message.Contains("404 Not Found"))
            {
                log.Info("WebSocket connection refused, server may be booting up, unresponsive, inaccessible or down. Retrying shortly...");
                return;
            }

            log.Error("Socket error: " + errorArgs.Exception.Message);
        }

        /// <summary>
        /// For example, URL U with pool index 2 yields "U [#2]".
        /// </summary>
        public override string ConnectionId
        {
            get
            {
                return linkURL + " [#" + poolMemberIndex + "]";
            }
        }

        /// <summary>
        /// The base state is updated first, then the pool is told, so the pool sees every
        /// transition, including those from socket events.
        /// </summary>
        protected override void SetState(ConnectionState newState, string message)
        {
            base.SetState(newState, message);
            pool.OnWebSocketChangeState(newState);
        }

        /// <summary>
        /// Equality uses only the URL and pool index, the same values as ConnectionId, so two
        /// instances for the same slot compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as WebSocket4NetConnection;

            return other != null && 
                linkURL == other.linkURL && 
                poolMemberIndex == other.poolMemberIndex;
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, keeping equal connections in the
            // same bucket; a null linkURL is handled by the default comparer.
            var hashCode = -57407522;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(linkURL);
            hashCode = hashCode * -1521134295 + poolMemberIndex.GetHashCode();
            return hashCode;
        }
    }
}
