namespace Telneria.Link.SDK
{
    /// <summary>
    /// Base class for all pull-type connectors configuration classes
    /// </summary>
    public class PullDatasourceConnectionConfig : IndexingDatasourceConnectionConfig
    {
        /// <summary>
        /// Controls whether data requests run concurrently (equal or less than max
        /// concurrent requests) or sequentially
        /// </summary>
        public int? MaxConcurrentRequests { get; set; }

        /// <summary>
        /// Maximum number of samples retrieved in each subrequest
        /// </summary>
        public int? MaxResultsPerRequest { get; set; }
    }
}
