namespace com.telneria.link.messages.agent
{
    /// <summary>
    /// Commands the server sends to the agent.
    /// </summary>
    public enum AgentCommandName
    {
        RELOAD_REQUEST = 1,
        ARCHIVE_REQUEST = 2,
        CONFIG_CHANGED = 3,
        ENGAGE = 4
    }

    /// <summary>
    /// Wire counterpart of Interfaces.ConnectionState; it is numbered from 1, so a value cast
    /// between the two is off by one.
    /// </summary>
    public enum ConnectionState
    {
        DISABLED = 1,
        CONNECTING = 2,
        CONNECTED = 3,
        DISCONNECTED = 4
    }

    /// <summary>
    /// Values 3 and 4 are absent; reusing them could clash with peers using older messages.
    /// </summary>
    public enum DatasourceService
    {
        TEST_SERVICE = 1,
        SIGNAL = 2,
        TABLE = 5,  // service name for Cassandra 'table' connections
        AUTH = 6,  // service name for api signing/authentication
        API_ONLY = 7,
        CONDITION = 8,
        EXTERNAL_CALC = 9, // Needed by add-ons in external Telneria Server process, but not elsewhere
        OAUTH2 = 10, // associated with OAuth2 Request to tokens
        CONNECTION_INDEX = 11 // indexing api
    }
}
