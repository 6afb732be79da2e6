/*
 * A pool that is itself a WebSocket connection; its members report state changes and incoming
 * messages through these two callbacks.
 */
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Agent.Interfaces
{
    public interface ITelneriaWsConnectionPool : ITelneriaWsConnection
    {
        void OnWebSocketChangeState(ConnectionState newState);
        void OnWebsocketMessageReceived(ITelneriaWsConnection sender, byte[] message);
    }
}
