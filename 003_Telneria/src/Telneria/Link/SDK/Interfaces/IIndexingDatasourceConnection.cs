namespace Telneria.Link.SDK.Interfaces
{
    /*
     * An indexing datasource connection supports metadata synchronization with a target host
     */
    public interface IIndexingDatasourceConnection : IDatasourceConnectionV2
    {
        /// <summary>
        /// Indexing settings, such as the schedule, for this connection.
        /// </summary>
        IndexingDatasourceConnectionConfig Configuration {get;}
        /// <summary>
        /// Runs a metadata sync in the given mode; None leaves the choice to the caller.
        /// </summary>
        void Index(SyncMode syncMode);
    }
}
