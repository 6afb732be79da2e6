/*
 * Watchdog settings: only an explicit false in WatchdogEnabled disables it, and each string field,
 * matched by name to a timer, holds that timer's timeout.
 */
namespace Telneria.Link.Agent
{
    public class WatchdogConfigV1
    {
        public bool? WatchdogEnabled;
        public string TelneriaServerHttpConnection;
        public string TelneriaServerWebSocketConnection;
        public string TelneriaServerResponse;
        public string AgentHeartbeat;
        public string HighMemoryUse;
        public string ConnectorConfigChange;
    }
}
