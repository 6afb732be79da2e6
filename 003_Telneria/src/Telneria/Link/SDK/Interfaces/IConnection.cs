/*
 * Connection lifecycle contract: initialize and destroy, enable and disable, reconnect delay
 * bounds, monitor period, and a StateChanged event that reports the state.
 */
using System;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IConnection
    {
        void Initialize();
        void Destroy();

        string ConnectionMessage { get; }
        TimeSpan MinReconnectDelay { get; set; }
        TimeSpan MaxReconnectDelay { get; set; }
        ConnectionState State { get; }

        event ConnectionStateChangedHandler StateChanged;

        void Enable();
        void Disable();
        TimeSpan MonitorPeriod { get; set; }
    }
}
