/*
 * Adapts a DbConnection to the ISqlConnection interface. The constructor picks the single
 * underlying connection: a RuntimeDbConnection when RuntimeDbConnection.IsSelected is true,
 * otherwise a SqlConnection. The connection string, state, Open and Close all pass straight
 * through to it.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using HistorianRuntimeDb;

namespace Telneria.Link.Connector.Wonderware
{
    public class SqlConnectionWrapper : ISqlConnection
    {
        private DbConnection Real { get; }
        
        /// <summary>
        /// Assign the connection string before calling Open, because a DbConnection opens with
        /// whatever string it holds at that moment.
        /// </summary>
        public void SetConnectionString(string connectionString)
        {
            Real.ConnectionString = connectionString;
        }

        public ConnectionState State => this.Real.State;

        public SqlConnectionWrapper()
        {
            // WONDERWARE_RUNTIME_DB selects the Runtime database stand-in instead of SQL Server.
            this.Real = RuntimeDbConnection.IsSelected ? new RuntimeDbConnection() : (DbConnection)new SqlConnection();
        }

        public void Open()
        {
            this.Real.Open();
        }

        public void Close()
        {
            this.Real.Close();
        }
    }
}
