/*
 * Event callback receiving the reporting connection, its new state and a message.
 */
namespace Telneria.Link.SDK.Interfaces
{
    public delegate void ConnectionStateChangedHandler(IConnection sender, ConnectionState state, string message);
}
