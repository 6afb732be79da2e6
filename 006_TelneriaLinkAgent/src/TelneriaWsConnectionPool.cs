/*
 * Groups several WebSocket connections to one link URL and presents them as a single connection.
 * Connect first asks the server for the pool size, read from a configuration option, then creates
 * or destroys members until the count matches. Each member reports its state changes back through
 * OnWebSocketChangeState, and the pool becomes Connected only once every member is. Outgoing
 * messages go to members round-robin, received messages from any member are re-raised as the
 * pool's own event, and the member list doubles as the lock guarding the list, the expected size
 * and the send counter.
 */
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Client;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Agent
{
    class TelneriaWsConnectionPool : BaseConnection, ITelneriaWsConnectionPool
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string linkURL;
        private ILoginAuthManager loginAuthManager;
        private ITelneriaApiProvider apiProvider;
        /// <summary>
        /// Factory given the pool and a 1-based member index; createMissingConnections uses it to
        /// build each new member.
        /// </summary>
        private Func<ITelneriaWsConnectionPool, int, ITelneriaWsConnection> websocketSupplier;
        /// <summary>
        /// Index of the member used by the last send; changed only under the list lock.
        /// </summary>
        private int sendMessageRequestCounter = 0;

        /// <summary>
        /// Stays 1 until the server's value has been read.
        /// </summary>
        private int expectedPoolSize = 1;
        internal List<ITelneriaWsConnection> websocketsInPool = new List<ITelneriaWsConnection>();
        /// <summary>
        /// Set whenever a member disconnects or a sync fails, and cleared only by a successful
        /// syncExpectedPoolSize; volatile because it is read and written outside the list lock.
        /// </summary>
        private volatile bool expectedPoolSizeSyncNeeded = true;

        public event AgentMessageHandler MessageReceived;

        public TelneriaWsConnectionPool(String linkURL, ILoginAuthManager loginAuthManager, ITelneriaApiProvider apiProvider, Func<ITelneriaWsConnectionPool, int, ITelneriaWsConnection> websocketSupplier)
        {
            this.linkURL = linkURL;
            this.loginAuthManager = loginAuthManager;
            this.apiProvider = apiProvider;
            this.websocketSupplier = websocketSupplier;
        }

        public override string ConnectionId => linkURL;

        /// <summary>
        /// Sets only the reconnect delay here; members are created later by Connect, which copies
        /// this value onto each one.
        /// </summary>
        public override void Initialize()
        {
            log.InfoFormat("'{0}' being initialized", ConnectionId);

            // Declare this after the immediately-above log just to clear the clutter
            MaxReconnectDelay = TimeSpan.FromSeconds(5);
            log.InfoFormat("'{0}' initialized", ConnectionId);
        }

        /// <summary>
        /// Reports Connecting, refreshes the expected size when flagged, then resizes the member
        /// list to match. For example, 3 members with an expected size of 2 destroys the last one,
        /// and 1 member with an expected size of 4 creates members 2, 3 and 4. The pool reports
        /// Connected here only if every member is already connected; otherwise
        /// OnWebSocketChangeState raises it later as members connect.
        /// </summary>
        protected override void Connect()
        {
            log.InfoFormat("'{0}' pool connect started", ConnectionId);

            setStateConnecting();

            // Ensure that we are expeccting the right number of WebSockets in the pool from Telneria Server
            if (expectedPoolSizeSyncNeeded)
            {
                // Without a known size the pool cannot be sized, so it stays Disconnected until a
                // later attempt.
                if (!syncExpectedPoolSize())
                {
                    setStateDisconnected();
                    return;
                }
            }

            // Synchronize the number of connections in the pool with the number expected
            lock (websocketsInPool)
            {
                int numberOfConnectionsToDiscrepancy = websocketsInPool.Count - expectedPoolSize;
                if (numberOfConnectionsToDiscrepancy > 0)
                {
                    destroyExcessConnections(numberOfConnectionsToDiscrepancy);
                } 
                else if (numberOfConnectionsToDiscrepancy < 0)
                {
                    createMissingConnections(-numberOfConnectionsToDiscrepancy);
                }

                if (numberOfConnectedWebsockets() == expectedPoolSize)
                {
                    setStateConnected();
                }
            }

            log.InfoFormat("'{0}' pool connect finished", ConnectionId);
        }

        /// <summary>
        /// Takes the pool size from the server status: the first option at path
        /// Features/WebSocketPool/Size with a non-null value, or 1 when there is none. A missing
        /// auth token, an API error or a value Convert.ToInt32 rejects flags another sync and
        /// returns false; success clears the flag.
        /// </summary>
        private bool syncExpectedPoolSize()
        {
            if (loginAuthManager.AuthToken == null)
            {
                log.Info("Waiting for authentication token, can't connect...");
                expectedPoolSizeSyncNeeded = true;
                return false;
            }

            int expectedPoolSize;
            try
            {
                expectedPoolSize = apiProvider.CreateSystemApi().GetServerStatus(false).ConfigurationOptions
                    .Where(option => option.Path.Equals("Features/WebSocketPool/Size") && option.Value != null)
                    .Select(option => Convert.ToInt32(option.Value))
                    .DefaultIfEmpty(1).First();

                log.Info("Setting expectations for " + expectedPoolSize + " WebSockets in the pool");
                // When the size differs from the current one, setExpectedPoolSize forces the pool
                // Disconnected so the next Connect resizes it.
                setExpectedPoolSize(expectedPoolSize);
            }
            catch (Exception e)
            {
                if (e is ApiException api)
                {
                    log.Info("Unable to get the expected pool size from Telneria Server (error code: " + api.ErrorCode + "), server may be booting up, unresponsive, inaccessible or down. Retrying shortly...");
                }
                else
                {
                    log.Error("Unable to get the expected pool size from Telneria Server, server may be booting up, unresponsive, inaccessible or down. Retrying shortly...", e);
                }

                expectedPoolSizeSyncNeeded = true;
                return false;
            }

            expectedPoolSizeSyncNeeded = false;

            return true;
        }

        /// <summary>
        /// Removes the last numberOfConnectionsToDestroy members and keeps the lower indices.
        /// ToList copies the selection so removing from websocketsInPool does not disturb the
        /// enumeration, and Math.Max keeps the Skip count at zero or above when asked to remove
        /// more members than exist.
        /// </summary>
        private void destroyExcessConnections(int numberOfConnectionsToDestroy)
        {
            log.DebugFormat("Too many WebSockets open ({0}). Destroying unneeded ones ({1})", websocketsInPool.Count, numberOfConnectionsToDestroy);
            websocketsInPool.Skip(Math.Max(0, websocketsInPool.Count - numberOfConnectionsToDestroy)).ToList().ForEach(ws =>
            {
                ws.Destroy();
                websocketsInPool.Remove(ws);
            });
        }

        /// <summary>
        /// Indices continue from the current count, so because members are only removed from the
        /// end or all at once, they stay numbered 1, 2, 3 in the order added. The pool's reconnect
        /// and monitor settings are copied after Initialize, which would otherwise leave the
        /// member's own MaxReconnectDelay, and before Enable.
        /// </summary>
        private void createMissingConnections(int connectionsToCreate)
        {
            log.InfoFormat("Too few WebSockets created ({0}). Creating {1} additional WebSockets.", websocketsInPool.Count, connectionsToCreate);
            for (int newConnectionCount = 0; newConnectionCount < connectionsToCreate; ++newConnectionCount)
            {
                ITelneriaWsConnection newWebsocket = websocketSupplier(this, websocketsInPool.Count + 1);
                newWebsocket.Initialize();
                newWebsocket.MaxReconnectDelay = MaxReconnectDelay;
                newWebsocket.MinReconnectDelay = MinReconnectDelay;
                newWebsocket.MonitorPeriod = MonitorPeriod;
                newWebsocket.Enable();
                websocketsInPool.Add(newWebsocket);
            }
        }

        /// <summary>
        /// Re-raises the message with the pool as sender; ToArray hands subscribers a copy of the
        /// bytes.
        /// </summary>
        public void OnWebsocketMessageReceived(ITelneriaWsConnection sender, byte[] message)
        {
            MessageReceived?.Invoke(this, message.ToArray());
        }

        /// <summary>
        /// Nothing to watch at pool level: each member monitors its own receive thread and reports
        /// disconnects through OnWebSocketChangeState.
        /// </summary>
        protected override void Monitor()
        {
            return;
        }

        /// <summary>
        /// Destroys and removes every member, so the next Connect rebuilds the pool from an empty
        /// list with indices starting at 1.
        /// </summary>
        protected override void Disconnect()
        {
            lock (websocketsInPool)
            {
                websocketsInPool.ForEach(ws => ws.Destroy());
                websocketsInPool.Clear();
            }
        }

        public override void Destroy()
        {
            Disable();
        }

        /// <summary>
        /// Spread out websocket writes across the pool of websocket connections to Telneria Server.
        /// </summary>
        public bool SendMessage(byte[] message)
        {
            if (State != ConnectionState.Connected)
            {
                return false;
            }

            ITelneriaWsConnection websocketToUse = null;
            // This may not even be necessary since changes to websocketsInPool are under lock elsewhere too, but with the
            // round-robin/counter approach here it guarantees that writes will be round-robin-ed correctly.
            lock (websocketsInPool)
            {
                // Sends are refused while the list size differs from the expected size, as during
                // a resize. The counter advances before use, so with 3 members successive sends go
                // to indices 1, 2, 0, 1 and so on; a chosen member that is not itself Connected
                // returns false from its own SendMessage.
                if (websocketsInPool.Count == expectedPoolSize)
                {
                    sendMessageRequestCounter = (sendMessageRequestCounter + 1) % websocketsInPool.Count;
                    websocketToUse = websocketsInPool[sendMessageRequestCounter];
                }
            }

            return websocketToUse != null && websocketToUse.SendMessage(message);
        }

        /// <summary>
        /// Called from each member's SetState. Any member going Disconnected takes the whole pool
        /// Disconnected and flags a size sync, while a member becoming Connected runs the flagged
        /// sync, and once every member counts as connected the pool reports Connected. The list
        /// lock is reentrant, so setExpectedPoolSize can take it again inside this block.
        /// </summary>
        public void OnWebSocketChangeState(ConnectionState newState)
        {
            if (newState == ConnectionState.Disconnected)
            {
                expectedPoolSizeSyncNeeded = true;
                setStateDisconnected();
                return;
            }

            lock (websocketsInPool)
            {
                if (newState == ConnectionState.Connected
                    && expectedPoolSizeSyncNeeded
                    && !syncExpectedPoolSize())
                {
                    setStateDisconnected();
                    return;
                }

                long connectedWebsockets = numberOfConnectedWebsockets();
                if (connectedWebsockets == expectedPoolSize)
                {
                    if (expectedPoolSizeSyncNeeded && !syncExpectedPoolSize())
                    {
                        setStateDisconnected();
                        return;
                    }
                    log.InfoFormat("All connections are connected now ({0}/{1})", connectedWebsockets, connectedWebsockets);
                    setStateConnected();
                }
            }
        }

        /// <summary>
        /// Both callers hold the list lock while counting.
        /// </summary>
        private long numberOfConnectedWebsockets()
        {
            return websocketsInPool.Where(ws => ws.State == ConnectionState.Connected).Count();
        }

        /// <summary>
        /// Comparing before assigning means an unchanged size leaves the pool state alone.
        /// </summary>
        private void setExpectedPoolSize(int expectedPoolSize)
        {
            lock (websocketsInPool)
            {
                bool oldValueDiffersFromNew = this.expectedPoolSize != expectedPoolSize;
                this.expectedPoolSize = expectedPoolSize;
                if (oldValueDiffersFromNew)
                {
                    setStateDisconnected(); // force the pool to reconnect with the new size
                }
            }
        }
        


        private void setStateDisconnected()
        {
            SetState(ConnectionState.Disconnected, string.Format(AgentStrings.Disconnected, linkURL));
        }

        private void setStateConnecting()
        {
            SetState(ConnectionState.Connecting, string.Format(AgentStrings.ConnectingWithDefaultCredentials, linkURL));
        }

        private void setStateConnected()
        {
            SetState(ConnectionState.Connected, string.Format(AgentStrings.Connected, linkURL));
        }

        // Used for testing
        internal int getExpectedPoolSize()
        {
            return expectedPoolSize;
        }
    }
}
