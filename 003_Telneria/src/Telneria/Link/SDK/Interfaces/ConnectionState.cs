namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Interface-level connection states; these values start at zero, unlike the numbered message
    /// enum of the same name.
    /// </summary>
    public enum ConnectionState
    {
        Disabled,
        Connecting,
        Connected,
        Disconnected,
        // States that connections report besides the four above; none of them is Connected,
        // so the connection monitor keeps calling Connect while one is set.
        Initializing,
        Disconnecting,
        Stopped,
        Unlicensed,
        Error,
        ConnectionFailed,
        Failed
    }
}
