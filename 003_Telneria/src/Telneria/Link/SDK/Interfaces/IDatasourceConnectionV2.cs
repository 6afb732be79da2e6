namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// This is the minimum functionality that a Datasource Connection must have to be added to the
    /// agent.
    /// </summary>
    public interface IDatasourceConnectionV2
    {
        /// <summary>
        /// Class, name and id together identify the datasource on the server.
        /// </summary>
        string DatasourceClass { get; }
        string DatasourceName { get; }
        string DatasourceId { get; }

        /// <summary>
        /// Called once before Connect, with the service that the connection keeps for later use.
        /// </summary>
        void Initialize(IDatasourceConnectionServiceV2 connectionService);

        void Destroy();

        void Connect();

        /// <summary>
        /// Called periodically while connected; the returned flag reports whether the connection is
        /// still healthy.
        /// </summary>
        bool Monitor();

        void Disconnect();

        void SaveConfig();
    }
}
