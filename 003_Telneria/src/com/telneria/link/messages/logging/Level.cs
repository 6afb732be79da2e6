namespace com.telneria.link.messages.logging
{
    /// <summary>
    /// Lower numbers are more severe; a threshold keeps every level at or below its value.
    /// </summary>
    public enum Level
    {
        ERROR = 1,      // Indicates an error condition.
        WARN  = 2,      // Indicates a warning condition.
        INFO  = 3,      // Indicates informational guidance.  This agent will log diagnostic information at this level.
        DEBUG = 4,      // Indicates diagnostic debug output.
        TRACE = 5       // Indicates trace-level logging.  Very verbose; only use for deep troubleshooting.
    }
}
