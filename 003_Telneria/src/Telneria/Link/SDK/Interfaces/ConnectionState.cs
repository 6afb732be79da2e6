namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Interface-level connection states; these values start at zero, unlike the numbered message
    /// enum of the same name.
    /// </summary>
    public enum ConnectionState
    {
        DISABLED,
        CONNECTING,
        CONNECTED,
        DISCONNECTED
    }
}
