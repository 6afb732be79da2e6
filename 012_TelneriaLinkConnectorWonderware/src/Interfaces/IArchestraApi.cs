using ArchestrA;

namespace Telneria.Link.Connector.Wonderware.Interfaces
{
    /// <summary>
    /// This interface defines a wrapper for Archestra API functions to abstract away
    /// non-testable details of executing COM library calls.
    /// <remarks>
    /// The motivation for this interface is to not be tightly coupled to the Archestra API as
    /// a concrete implementation to make the rest of the application easier to unit test.
    /// </remarks>
    /// </summary>
    public interface IArchestraApi
    {
        /// <summary>
        /// Returns the current value of the IsConnected field.
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// Open the Archestra connection.
        /// </summary>
        /// <param name="connectionArgs"> Information (host?, name?, etc) about Archestra connection to be created.</param>
        /// <param name="historianError"> Reference to the last Archestra error code-status.</param>
        /// <returns> Whether query was successful or not.</returns>
        bool OpenConnection(HistorianConnectionArgs connectionArgs, out HistorianAccessError historianError);

        /// <summary>
        /// Get the server connection status based off last error code .
        /// </summary>
        /// <param name="wwConnectionStatus">Reference to the last archestra connection status.</param>
        void GetConnectionStatusFromHistorian(ref HistorianConnectionStatus wwConnectionStatus);

        /// <summary>
        /// Gets the string representation of the archestra connection status.
        /// </summary>
        /// <param name="connectionStatus">The archestra connection status.</param>
        /// <returns>string: The string representation of the connection status.</returns>
        string GetConnectionErrorString(HistorianConnectionStatus connectionStatus);

        /// <summary>
        /// Create a link to an Archestra history query object.
        /// </summary>
        /// <returns>IArchestraHistoryQuery: A wrapped Archestra history query object.</returns>
        IHistoryQuery CreateHistoryQuery();

        /// <summary>
        /// Close the current Archestra connection.
        /// </summary>
        /// <param name="historianError"> Reference to the last Archestra error code-status.</param>
        /// <returns> Whether query was successful or not.</returns>
        bool CloseConnection(out HistorianAccessError historianError);
    }
}
