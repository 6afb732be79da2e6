using System;
using System.Reflection;
using System.Threading;
using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// A connection that keeps itself connected. Enable starts a monitor thread: while the state
    /// is not Connected (nor Disabled by the connection itself) it calls Connect, waiting between
    /// tries a delay that doubles from MinReconnectDelay up to MaxReconnectDelay; once Connected
    /// it calls Monitor every MonitorPeriod. Disable stops the thread, calls Disconnect, sets the
    /// state to Disabled and shuts down the background threads.
    /// </summary>
    public abstract class BaseConnection : IConnection
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly object lifecycleLock = new object();
        private ManualResetEvent stopMonitor;
        private Thread monitorThread;

        public event ConnectionStateChangedHandler StateChanged;

        public ConnectionState State { get; private set; } = ConnectionState.Disabled;

        public string ConnectionMessage { get; private set; } = "";

        public TimeSpan MinReconnectDelay { get; set; } = TimeSpan.FromSeconds(1);

        public TimeSpan MaxReconnectDelay { get; set; } = TimeSpan.FromMinutes(1);

        public TimeSpan MonitorPeriod { get; set; } = TimeSpan.FromSeconds(10);

        public abstract string ConnectionId { get; }

        /// <summary>
        /// Threads running work for this connection (requests, syncs). They are shut down when the
        /// connection is disabled.
        /// </summary>
        protected ThreadCollection BackgroundThreads { get; } = new ThreadCollection();

        public virtual void Initialize()
        {
        }

        public virtual void Destroy()
        {
            Disable();
        }

        /// <summary>
        /// Starts the monitor thread; does nothing if the connection is already enabled.
        /// </summary>
        public void Enable()
        {
            lock (lifecycleLock)
            {
                if (monitorThread != null)
                {
                    // A connection that disabled itself is taken up again by its running monitor thread.
                    if (State == ConnectionState.Disabled)
                    {
                        SetState(ConnectionState.Connecting, ConnectionMessage);
                    }
                    return;
                }

                BackgroundThreads.ID = ConnectionId;
                // Each monitor thread has its own stop event, so a thread told to stop by Disable
                // stays stopped even if Enable runs again before it has left its loop.
                var stop = new ManualResetEvent(false);
                stopMonitor = stop;
                SetState(ConnectionState.Connecting, ConnectionMessage);
                monitorThread = new Thread(() => monitorLoop(stop));
                monitorThread.Name = "Connection monitor: " + ConnectionId;
                monitorThread.IsBackground = true;
                monitorThread.Start();
            }
        }

        /// <summary>
        /// Stops the monitor thread and disconnects; does nothing if the connection is not
        /// enabled.
        /// </summary>
        public void Disable()
        {
            Thread stopped;
            lock (lifecycleLock)
            {
                stopped = monitorThread;
                if (stopped == null)
                {
                    return;
                }
                monitorThread = null;
                stopMonitor.Set();
            }

            // Disable may be called from the monitor thread itself (from Connect or Monitor);
            // it then leaves the loop when that call returns.
            if (stopped != Thread.CurrentThread)
            {
                stopped.Join();
            }

            try
            {
                Disconnect();
            }
            catch (Exception e)
            {
                HandleConnectionMonitorException(nameof(Disconnect), e);
            }

            SetState(ConnectionState.Disabled, ConnectionMessage);
            BackgroundThreads.ShutDownAll();
        }

        protected internal abstract void Connect();

        protected internal abstract void Monitor();

        protected internal abstract void Disconnect();

        protected internal virtual void HandleConnectionMonitorException(string methodName, Exception e)
        {
            log.Error($"{ConnectionId}: {methodName} failed", e);
        }

        /// <summary>
        /// Sets the state and message, and raises StateChanged when either changed.
        /// </summary>
        protected virtual void SetState(ConnectionState state, string message)
        {
            bool changed;
            lock (lifecycleLock)
            {
                changed = state != State || message != ConnectionMessage;
                State = state;
                ConnectionMessage = message;
            }

            if (changed)
            {
                StateChanged?.Invoke(this, state, message);
            }
        }

        private void monitorLoop(ManualResetEvent stopMonitor)
        {
            TimeSpan reconnectDelay = MinReconnectDelay;
            while (!stopMonitor.WaitOne(0))
            {
                TimeSpan wait;
                if (State == ConnectionState.Disabled)
                {
                    // The connection disabled itself: it is not connected again until it is enabled again.
                    wait = MonitorPeriod;
                }
                else if (State != ConnectionState.Connected)
                {
                    try
                    {
                        Connect();
                    }
                    catch (Exception e)
                    {
                        HandleConnectionMonitorException(nameof(Connect), e);
                    }

                    if (State == ConnectionState.Connected)
                    {
                        reconnectDelay = MinReconnectDelay;
                        wait = MonitorPeriod;
                    }
                    else
                    {
                        wait = reconnectDelay;
                        reconnectDelay = TimeSpan.FromTicks(Math.Min(reconnectDelay.Ticks * 2, MaxReconnectDelay.Ticks));
                    }
                }
                else
                {
                    try
                    {
                        Monitor();
                    }
                    catch (Exception e)
                    {
                        HandleConnectionMonitorException(nameof(Monitor), e);
                    }

                    // A connection that dropped is reconnected at once, then with growing delays.
                    wait = State == ConnectionState.Connected ? MonitorPeriod : TimeSpan.Zero;
                }

                stopMonitor.WaitOne(wait);
            }
        }
    }
}
