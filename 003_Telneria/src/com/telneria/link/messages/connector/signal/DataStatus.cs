namespace com.telneria.link.messages.connector.signal
{
    /// <summary>
    /// Quality flag carried with signal samples.
    /// </summary>
    public enum DataStatus
    {
        GOOD = 1,
        BAD = 2,
        // The names the DAS connector uses for the same two values.
        STATUS_GOOD = GOOD,
        STATUS_BAD = BAD
    }
}
