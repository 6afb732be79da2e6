using System.Data;

namespace Telneria.Link.Connector.Wonderware
{
    /// <summary>
    /// Interface for representing a SQL Connection
    /// </summary>
    public interface ISqlConnection
    {
        /// <summary>
        /// Set the connection string to use when opening a connection to the sql server
        /// </summary>
        /// <param name="connectionStr"> The connection string </param>
        void SetConnectionString(string connectionStr);

        /// <summary>
        /// Open the connection to the sql server using the connection string.
        /// </summary>
        void Open();

        /// <summary>
        /// Close the connection to the sql server
        /// </summary>
        void Close();

        /// <summary>
        /// Get the connection state of the sql server
        /// </summary>
        ConnectionState State { get; }
    }
}
