namespace com.telneria.link.messages.connector.signal
{
    /// <summary>
    /// Quality flag carried with signal samples.
    /// </summary>
    public enum DataStatus
    {
        GOOD = 1,
        BAD = 2
    }
}
