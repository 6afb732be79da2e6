/*
 * Keeps one client WebSocket open to the link URL as a member of a pool, sending binary messages
 * and raising the ones it receives. Sends are queued to a single-consumer executor whose thread
 * runs DispatchSend, so writes go out one at a time under a timeout. A dedicated receive thread
 * rebuilds frames into whole messages and raises MessageReceived, which Initialize hooks to the
 * pool. Connect builds a fresh socket with auth headers on every attempt, Monitor tears the
 * connection down once the receive thread has ended, and OnSocketClose is the shared teardown path
 * that reports Disconnected to both this connection and the pool.
 */
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Telneria.Link.Agent
{
    public class DotNetWebSocketConnection : BaseConnection, ITelneriaWsConnection
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string linkURL;
        /// <summary>
        /// Position assigned by the pool; together with linkURL it forms ConnectionId and the
        /// identity used by Equals and GetHashCode.
        /// </summary>
        private readonly int poolMemberIndex;
        private readonly ILoginAuthManager loginAuthManager;
        /// <summary>
        /// Kept in a field so Destroy can unsubscribe the same delegate instance that the
        /// constructor subscribed.
        /// </summary>
        private readonly EventHandler onAgentKeyChanged;
        /// <summary>
        /// Replaced on each Connect and set to null by OnSocketClose, so it is null between
        /// connections.
        /// </summary>
        internal ClientWebSocket socket;
        private Thread receiveThread;
        /// <summary>
        /// Created per connection attempt and shared by the connect, send and receive calls, so
        /// cancelling it ends every pending socket operation; OnSocketClose cancels it and then
        /// clears it.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        private int asyncWriteTimeout;
        /// <summary>
        /// Created once in Initialize and reused across reconnects; only Destroy stops it.
        /// </summary>
        private SingleConsumerExecutor<byte[], bool> outgoingMessageExecutor;
        private string agentIdentification;
        
        public event AgentMessageHandler MessageReceived;

        private readonly ITelneriaWsConnectionPool pool;

        public DotNetWebSocketConnection(ITelneriaWsConnectionPool pool, int poolMemberIndex, String linkURL, ILoginAuthManager loginAuthManager, string certPath, bool isRemoteAgent, string agentIdentification)
        {
            this.pool = pool;
            this.poolMemberIndex = poolMemberIndex;
            this.linkURL = linkURL;
            this.loginAuthManager = loginAuthManager;
            // Any agent key change drops the current connection, and Connect reads AuthToken again
            // on the next attempt; a disabled connection is left alone.
            onAgentKeyChanged = (sender, args) =>
            {
                if (State != ConnectionState.Disabled)
                {
                    log.Info("Agent key modified/deleted, disconnecting and then reconnecting");
                    Disconnect();
                }
            };
            this.loginAuthManager.AgentKeyModified += onAgentKeyChanged;
            this.agentIdentification = agentIdentification;
        }

        /// <summary>
        /// Runs on the executor's consumer thread for each queued message and completes
        /// resultPromise, which SendMessage is blocked on. A timeout gives false; an exception also
        /// gives false, after handleSocketException checks whether the socket has aborted.
        /// </summary>
        private void DispatchSend(byte[] message, TaskCompletionSource<bool> resultPromise)
        {
            try
            {
                log.Trace("Dispatching send...");
                // A write not finished within asyncWriteTimeout is cancelled through the
                // connection's token, which also ends the pending receive on it.
                bool success = SendToSocket(message).Wait(asyncWriteTimeout);
                if (success)
                {
                    log.Trace("Sent message.");
                }
                else
                {
                    // The null check matters because OnSocketClose may already have cleared the
                    // source in the meantime.
                    cancellationTokenSource?.Cancel();
                }

                resultPromise.SetResult(success);
            }
            catch (Exception e)
            {
                log.Error("Caught exception while sending outgoing websocket message", e);
                handleSocketException(e);
                resultPromise.SetResult(false);
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps repeated Initialize calls from subscribing
        /// the pool twice, and the executor is likewise created only on the first call.
        /// </summary>
        public override void Initialize()
        {
            log.InfoFormat("'{0}' being initialized", ConnectionId);
            // createMissingConnections overwrites this with the pool's own value right after
            // Initialize.
            MaxReconnectDelay = TimeSpan.FromSeconds(5);

            // Listen for messages
            MessageReceived -= pool.OnWebsocketMessageReceived;
            MessageReceived += pool.OnWebsocketMessageReceived;

            if (outgoingMessageExecutor == null)
            {
                outgoingMessageExecutor = new SingleConsumerExecutor<byte[], bool>(
                    "Telneria Connection Outgoing Message Thread", DispatchSend);
                outgoingMessageExecutor.Start();
            }

            log.InfoFormat("'{0}' initialized", ConnectionId);
        }

        /// <summary>
        /// Unsubscribes first so no further key changes or messages reach the pool, then disables
        /// the connection through the base class before stopping the executor; messages still
        /// queued are only counted in a warning.
        /// </summary>
        public override void Destroy()
        {
            log.InfoFormat("'{0}' being destroyed", ConnectionId);
            loginAuthManager.AgentKeyModified -= onAgentKeyChanged;
            MessageReceived -= pool.OnWebsocketMessageReceived;

            Disable();

            if (outgoingMessageExecutor != null)
            {
                var unsentMessages = outgoingMessageExecutor.Stop();
                if (unsentMessages.Count > 0)
                {
                    log.WarnFormat("{0} outgoing messages unsent.", unsentMessages.Count);
                }
            }

            log.InfoFormat("'{0}' destroyed", ConnectionId);
        }

        /// <summary>
        /// Blocks the calling thread until the queued send finishes or times out in DispatchSend,
        /// and returns true only when the write completed; it returns false at once when the
        /// connection is not Connected.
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
                log.Trace("Queueing send...");
                // Result waits for the value DispatchSend sets on its promise: false after the
                // write timeout, true once the socket send has finished.
                if (outgoingMessageExecutor.Enqueue(message).Result)
                {
                    log.Trace("Send completed in SendMessage()");
                    return true;
                }

                log.Error("Timeout sending message to Telneria Server.");
                return false;
            }
            catch (ThreadInterruptedException)
            {
                // An interrupt of a thread blocked on Result lands here; it is logged only at
                // debug level and leaves the socket untouched.
                log.Debug("Send to websocket interrupted; most likely cause is request cancellation");
                return false;
            }
            catch (Exception e)
            {
                log.Error("Error sending message to Telneria Server:", e);
                handleSocketException(e);
                return false;
            }
        }

        /// <summary>
        /// Only an Aborted socket triggers teardown; any other send failure leaves the connection
        /// state unchanged.
        /// </summary>
        private void handleSocketException(Exception e)
        {
            if (socket?.State == WebSocketState.Aborted)
            {
                log.Error("Websocket connection aborted during send");
                // Have to mimic the close logic manually because OnSocketClose() is not always called when the Aborted state is set
                OnSocketError(e);
                OnSocketClose();
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, the same lock OnSocketClose takes, so a send cannot
        /// start while the socket is being disposed and nulled. The lock is held only while
        /// SendAsync is started, not while the returned task runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Task SendToSocket(byte[] message)
        {
            return socket.SendAsync(new ArraySegment<byte>(message), WebSocketMessageType.Binary, true, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Without an auth token it reports Disconnected and returns without creating a socket. A
        /// connect that throws, times out or ends in any state other than Open goes through
        /// OnSocketError and OnSocketClose, which leave the state Disconnected.
        /// </summary>
        protected override void Connect()
        {
            SetState(ConnectionState.Connecting, string.Format(AgentStrings.ConnectingWithDefaultCredentials, ConnectionId));
            // Fetch the authentication token
            String authToken = loginAuthManager.AuthToken;
            if (authToken == null)
            {
                log.Info("Waiting for authentication token, can't connect...");
                SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
                return;
            }

            socket = new ClientWebSocket();
            // Milliseconds, the write timeout in DispatchSend.
            asyncWriteTimeout = 120000;

            // Set the headers
            socket.Options.SetRequestHeader("x-sq-auth", authToken);
            socket.Options.SetRequestHeader("x-sq-identity-path", loginAuthManager.IdentityPath);
            socket.Options.SetRequestHeader("x-sq-pool-id", agentIdentification);

            try
            {
                // Fire it up
                cancellationTokenSource = new CancellationTokenSource();
                // Wait returns false on timeout instead of throwing, so the Open check below is
                // what catches a connect that did not finish in time.
                socket.ConnectAsync(new Uri(linkURL), cancellationTokenSource.Token).Wait(Constants.GeneralTimeout);

                // If there's a connection, handle the connection
                if (socket.State == WebSocketState.Open)
                {
                    // The state becomes Connected before the receive thread starts, so the pool
                    // may already count this member as connected and route sends to it.
                    SetState(ConnectionState.Connected, string.Format(AgentStrings.Connected, ConnectionId));
                    // Listen for messages
                    receiveThread = new Thread(this.receive);
                    receiveThread.Start();
                }
                else
                {
                    // Throwing here sends the non-Open case into the same catch block as a failed
                    // ConnectAsync.
                    throw new Exception(string.Format("State: {0}  CloseStatus: {1}  CloseDescription: {2}",
                        socket.State, socket.CloseStatus, socket.CloseStatusDescription));
                }
            }
            catch (Exception e)
            {
                log.Error("Error during websocket connection");
                OnSocketError(e);
                OnSocketClose();
            }
        }

        /// <summary>
        /// Runs on its own thread for the life of one connection. Each read fills at most the
        /// 4096-byte buffer, and chunks are appended until EndOfMessage, so a 10000-byte message
        /// takes at least three reads (4096, 4096, 1808) before a single MessageReceived call. It
        /// returns on a close frame, on an interrupt from OnSocketClose or on any receive error,
        /// after which Monitor calls Disconnect.
        /// </summary>
        private void receive()
        {
            Thread.CurrentThread.Name = "Dispatch: " + ConnectionId;

            // Allocate receive buffer
            var buffer = new byte[4096];

            for (;;)
            {
                WebSocketReceiveResult result = null;
                // A new list per message keeps bytes of one message from carrying into the next.
                var fullMessage = new List<byte>();
                while (result == null || !result.EndOfMessage)
                {
                    try
                    {
                        Task<WebSocketReceiveResult> resultTask
                            = socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancellationTokenSource.Token);
                        // Because of the blocking Wait, a cancelled or failed receive surfaces
                        // here as an AggregateException, which OnSocketError unwraps.
                        resultTask.Wait();
                        result = resultTask.Result;
                    }
                    catch (Exception e)
                    {
                        // ThreadInterruptedException comes from receiveThread.Interrupt in
                        // OnSocketClose, so it is logged only at info level.
                        if (e is ThreadInterruptedException)
                        {
                            log.Info("Receive thread shutting down");
                        }
                        else
                        {
                            log.Error("Error while receiving websocket message.");
                            OnSocketError(e);
                        }

                        return;
                    }

                    // A close frame from the server ends the thread without raising a message, and
                    // any bytes gathered for the current message are discarded.
                    if (result.CloseStatus.HasValue)
                    {
                        if (result.CloseStatusDescription != null)
                        {
                            log.InfoFormat(
                                "WebSocket closed gracefully by server. CloseStatus: {0}. CloseStatusDescription: {1}",
                                result.CloseStatus, result.CloseStatusDescription);
                            return;
                        }
                        else
                        {
                            log.InfoFormat("WebSocket closed gracefully by server. CloseStatus: {0}",
                                result.CloseStatus);
                            return;
                        }
                    }

                    fullMessage.AddRange(new ArraySegment<byte>(buffer, 0, result.Count));
                }
                
                // Dispatch the message
                MessageReceived?.Invoke(this, fullMessage.ToArray());
            }
        }

        /// <summary>
        /// A receive thread that has ended means the connection can no longer read, and Disconnect
        /// turns that into a Disconnected state. While receiveThread is null, before a connect or
        /// after a close, nothing happens.
        /// </summary>
        protected override void Monitor()
        {
            if (receiveThread != null && !receiveThread.IsAlive)
            {
                Disconnect();
            }
        }

        protected override void Disconnect()
        {
            OnSocketClose();
        }

        /// <summary>
        /// Shares the instance lock with SendToSocket. The order matters: cancelling the token ends
        /// pending receives and sends, the interrupt wakes a blocked receive thread, and Join waits
        /// for that thread to exit before the socket it reads from is disposed. Each step checks
        /// for null, so a second call finds nothing to release and just reports Disconnected again.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void OnSocketClose()
        {
            log.Debug("Closing websocket...");
            cancellationTokenSource?.Cancel();
            receiveThread?.Interrupt();
            receiveThread?.Join();
            receiveThread = null;
            try
            {
                socket?.Dispose();
            }
            catch (ObjectDisposedException e)
            {
                log.Warn("Tried to dispose an already-disposed websocket connection.", e);
            }
            finally
            {
                socket = null;
            }

            SetState(ConnectionState.Disconnected, AgentStrings.Disconnected);
            cancellationTokenSource = null;
            log.Info("Closed websocket.");
        }

        /// <summary>
        /// Only logs and never changes state. An AggregateException is replaced by its
        /// InnerException, one level only, so a refused connection wrapped by Task.Wait is still
        /// recognised; refused and 404 cases log at info, and everything else logs as an error.
        /// </summary>
        private void OnSocketError(Exception e)
        {
            // If there's an aggregate exception, dig into it
            if (e is AggregateException)
            {
                e = (e as AggregateException).InnerException;
            }

            // Server has not yet started - connection refused
            if ((e as WebSocketException)?.ErrorCode == 10061)
            {
                log.Info("WebSocket connection refused, server may be booting up, unresponsive, inaccessible or down. Retrying shortly...");
                return;
            }

            // Another server-not-started case
            if (e?.InnerException?.Message?.Contains("(404) Not Found") ?? false)
            {
                log.Info("WebSocket connection refused, server may be booting up, unresponsive, inaccessible or down. Retrying shortly...");
                return;
            }

            // All other errors
            log.Error("WebSocket error: ", e);
        }

        /// <summary>
        /// A member with index 2 on URL u is named "u [#2]".
        /// </summary>
        public override string ConnectionId => $"{linkURL} [#{poolMemberIndex}]";

        /// <summary>
        /// base.SetState runs first, so this member's State is already updated when the pool counts
        /// connected members.
        /// </summary>
        protected override void SetState(ConnectionState newState, string message)
        {
            base.SetState(newState, message);
            pool.OnWebSocketChangeState(newState);
        }

        /// <summary>
        /// Two connections are equal when they share URL and pool index, whatever their socket or
        /// state; GetHashCode combines the same two fields so hashing agrees with Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var connection = obj as DotNetWebSocketConnection;
            return connection != null &&
                   linkURL == connection.linkURL &&
                   poolMemberIndex == connection.poolMemberIndex;
        }

        public override int GetHashCode()
        {
            var hashCode = -57407522;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(linkURL);
            hashCode = hashCode * -1521134295 + poolMemberIndex.GetHashCode();
            return hashCode;
        }
    }
}
