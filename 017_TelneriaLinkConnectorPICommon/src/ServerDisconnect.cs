/*
 * Tracks whether a disconnect has been requested and how long ago the first request started the
 * restart timer. AgentRestartTimeoutExceeded compares that elapsed time with a timeout in
 * milliseconds, which defaults to double.MaxValue.
 */
using System;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.PI.Common
{
    /// <summary>
    /// Class handling disconnection logic
    /// </summary>
    public class ServerDisconnect
    {
        /// <summary>
        /// Marked volatile so the flag can be read and set from other threads without a lock.
        /// </summary>
        private volatile bool _disconnectRequested;

        private readonly Stopwatch agentRestartStopwatch = new Stopwatch();
        private double agentRestartTimeout;

        public bool DisconnectRequested
        {
            get { return _disconnectRequested; }
            // The stopwatch starts only on a true value while it is idle. Setting false does not
            // stop it; only ResetAgentRestartTimer clears it.
            set
            {
                _disconnectRequested = value;
                if (value && !agentRestartStopwatch.IsRunning)
                {
                    agentRestartStopwatch.Start();
                }
            }
        }

        public bool AgentRestartTimeoutExceeded => agentRestartStopwatch.Elapsed.TotalMilliseconds >= agentRestartTimeout;

        public ServerDisconnect(bool disconnectRequested, double restartTimeout = double.MaxValue)
        {
            // Set through the property so that constructing with true starts the timer at once.
            DisconnectRequested = disconnectRequested;
            agentRestartTimeout = restartTimeout;
        }

        public void ResetAgentRestartTimer()
        {
            agentRestartStopwatch.Reset();
        }

        public void SetAgentRestartTimeout(double timeout)
        {
            if (timeout < 0)
            {
                throw new ArgumentOutOfRangeException("Agent Restart Timeout cannot be negative.");
            }

            agentRestartTimeout = timeout;
        }
    }
}
