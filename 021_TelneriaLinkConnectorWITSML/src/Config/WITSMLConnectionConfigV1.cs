namespace Telneria.Link.Connector.WITSML.Config
{
    // Connection specific configuation objects. Include additional information needed when the connectors is instantiated
    // to connect to a specific instance of a datasource. May be used by the service to display information to a user.
    public class WITSMLConnectionConfigV1 : SDK.PullDatasourceConnectionConfig
    {
        public string ServerUri { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool UseDefaultCredentials { get; set; }

        public string WitsmlVersion { get; set; }
        public string ProtocolVersion { get; set; }
        
        public bool BuildAssetTree { get; set; }

        /// <summary>
        /// Null leaves these to the caller's defaults; timeouts are in seconds.
        /// </summary>
        public int? EtpMaxDataItems { get; set; }
        public int? EtpGetResourcesRequestTimeout { get; set; }
        public int? EtpChannelRangeRequestTimeout { get; set; }

        /// <summary>
        /// When true, logs whose index direction is not known are still indexed.
        /// </summary>
        public bool IndexLogsWithUnknownDirection { get; set; }

        /// <summary>
        /// If true, represent ETP multi-part messages in log statements; otherwise represent them as simply empty.
        /// </summary>
        public bool VerboseLogging { get; set; }
    }
}
