namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// This interface extends <see cref="IIndexingDatasourceConnection"/> to indicate
    /// that it participates in the pull service.
    /// <para>
    /// Both the signal and condition pull datasource connection interfaces inherit this interface.</para>
    /// </summary>
    public interface IPullDatasourceConnection : IIndexingDatasourceConnection
    {
        /// <summary>
        /// Optional maximum number of concurrent requests allow for this datasource.
        /// <para>
        /// The default implementation of this method returns null, which turns off
        /// limiting concurrent requests. See <see cref="Config.MaxConcurrentPullRequests"/>
        /// </para>
        /// </summary>
        /// <returns>
        /// Max number of concurrent requests
        /// </returns>
        int? MaxConcurrentRequests { get; }

        /// <summary>
        /// Optional maximum number of results that can be returned by this datasource per request.
        /// <para>
        /// If there are more results that should be returned, partial result should be returned.
        /// </para>
        /// </summary>
        int? MaxResultsPerRequest { get; }
    }
}
