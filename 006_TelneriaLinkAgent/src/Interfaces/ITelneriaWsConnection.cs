/*
 * A connection that sends raw byte messages, returning a success flag, and raises MessageReceived
 * with the sender and the bytes.
 */
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Agent.Interfaces
{
    public interface ITelneriaWsConnection : IConnection
    {
        bool SendMessage(byte[] message);

        event AgentMessageHandler MessageReceived;
    }

    public delegate void AgentMessageHandler(ITelneriaWsConnection sender, byte[] message);
}
