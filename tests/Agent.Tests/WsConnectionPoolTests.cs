using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Xunit;
using Telneria.Tests.Shared;

namespace Telneria.Link.Agent.Tests
{
    public class WsConnectionPoolTests : IDisposable
    {
        private readonly StandIn server = new StandIn();

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// The pool opens as many websockets as the server's pool size says, is Connected only once all are, and when a
        /// member drops it reads the size again and closes the members beyond the new size.
        /// </summary>
        [Fact]
        public void PoolFollowsTheServersPoolSize()
        {
            var keyReader = new AgentKeyReader(Path.Combine(server.DataFolder, "keys", "agent.key"));
            keyReader.Initialize();
            var apiProvider = new TelneriaApiProvider(server.Url + "/api");
            // The pool uses this login when it calls the API for the expected pool size.
            var login = new LoginAuthManager(keyReader, apiProvider);
            var members = new List<FakeWebsocket>();
            // Set before Enable, so the pool's first read of the size gives 3.
            server.Post("/_standin/pool-size?size=3");

            // The URL is never opened, because the factory returns fakes. The member list is
            // locked so that factory calls from other threads cannot corrupt it.
            var pool = new TelneriaWsConnectionPool("ws://unused/agent-link", login, apiProvider, (p, index) =>
            {
                var member = new FakeWebsocket(p);
                lock (members) members.Add(member);
                return member;
            });
            pool.Initialize();
            // Short delays and monitor period make the pool reconnect and re-read its size within
            // the test's wait.
            pool.MinReconnectDelay = TimeSpan.FromMilliseconds(100);
            pool.MaxReconnectDelay = TimeSpan.FromMilliseconds(200);
            pool.MonitorPeriod = TimeSpan.FromMilliseconds(200);
            try
            {
                pool.Enable();
                server.WaitFor(() => pool.State == ConnectionState.Connected, TimeSpan.FromSeconds(30), "the pool to connect");
                Assert.Equal(3, pool.websocketsInPool.Count);
                Assert.Equal(3, pool.getExpectedPoolSize());

                // The size shrinks first, so the read that follows the drop gives 1.
                server.Post("/_standin/pool-size?size=1");
                members.Last().Drop();

                server.WaitFor(() => pool.State == ConnectionState.Connected && pool.websocketsInPool.Count == 1,
                    TimeSpan.FromSeconds(30), "the pool to shrink");
                Assert.Equal(1, pool.getExpectedPoolSize());
                // Three members were made and the size is now 1, so exactly two are destroyed and
                // the first member survives.
                Assert.Equal(2, members.Count(m => m.Destroyed));
                Assert.False(members[0].Destroyed);
            }
            finally
            {
                // The pool goes first, since its login depends on the key reader.
                pool.Destroy();
                keyReader.Destroy();
            }
        }

        /// <summary>
        /// A pool member that connects as soon as it is enabled and tells the pool, as a websocket does when it opens.
        /// </summary>
        private class FakeWebsocket : ITelneriaWsConnection
        {
            private readonly ITelneriaWsConnectionPool pool;

            public FakeWebsocket(ITelneriaWsConnectionPool pool)
            {
                this.pool = pool;
            }

            /// <summary>
            /// Set by Destroy; the test counts these flags to see which members the pool removed.
            /// </summary>
            public bool Destroyed;
            public ConnectionState State { get; private set; } = ConnectionState.Disabled;
            public string ConnectionMessage => State.ToString();
            public TimeSpan MinReconnectDelay { get; set; }
            public TimeSpan MaxReconnectDelay { get; set; }
            public TimeSpan MonitorPeriod { get; set; }
            public event ConnectionStateChangedHandler StateChanged;
            public event AgentMessageHandler MessageReceived;

            public void Initialize() { }

            /// <summary>
            /// Sets the state directly and not through setState, so the pool is not told of the
            /// destroy.
            /// </summary>
            public void Destroy()
            {
                Destroyed = true;
                State = ConnectionState.Disabled;
            }

            public void Enable()
            {
                setState(ConnectionState.Connected);
            }

            public void Disable()
            {
                setState(ConnectionState.Disabled);
            }

            public void Drop()
            {
                setState(ConnectionState.Disconnected);
            }

            /// <summary>
            /// Discards the bytes and reports success only while connected.
            /// </summary>
            public bool SendMessage(byte[] message) => State == ConnectionState.Connected;

            /// <summary>
            /// Raises the member's own event first and then reports the state to the pool, which
            /// judges its own state from what its members report.
            /// </summary>
            private void setState(ConnectionState state)
            {
                State = state;
                StateChanged?.Invoke(this, state, ConnectionMessage);
                pool.OnWebSocketChangeState(state);
            }
        }
    }
}
