// Stands in for System.Data.SqlClient.SqlConnection/SqlCommand against the historian "Runtime"
// database: an ADO.NET connection whose commands are answered by RuntimeDbEngine.
using System;
using System.Data;
using System.Data.Common;

namespace HistorianRuntimeDb
{
    public class RuntimeDbConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;
        private RuntimeData data;

        /// <summary>True when WONDERWARE_RUNTIME_DB names a data file, so the connector uses this connection.</summary>
        public static bool IsSelected => RuntimeData.DataPath != null;

        public RuntimeDbConnection() { }

        public RuntimeDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database => "Runtime";
        /// <summary>
        /// Only the Data Source keyword is read, so a connection string that names the server with
        /// Server or Address, which SqlConnection treats as the same setting, gives null here.
        /// </summary>
        public override string DataSource => new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" }.TryGetValue("Data Source", out var ds) ? Convert.ToString(ds) : null;
        public override string ServerVersion => "stand-in";
        public override ConnectionState State => state;

        /// <summary>Host part of "host\instance,port".</summary>
        internal string Host
        {
            get
            {
                var ds = DataSource ?? "";
                var end = ds.IndexOfAny(new[] { '\\', ',' });
                return end < 0 ? ds : ds.Substring(0, end);
            }
        }

        public override void Open()
        {
            // Calling Open on a connection that is already open loads the data file again, where
            // SqlConnection throws InvalidOperationException.
            var loaded = RuntimeData.Load();
            if (!loaded.AcceptsHost(Host))
            {
                throw new RuntimeDbException("A network-related error occurred while establishing a connection to SQL Server: server '" + DataSource + "' was not found.");
            }
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            if (builder.TryGetValue("Initial Catalog", out var catalog) && !string.Equals(Convert.ToString(catalog), "Runtime", StringComparison.OrdinalIgnoreCase))
            {
                throw new RuntimeDbException("Cannot open database \"" + catalog + "\" requested by the login.");
            }
            data = loaded;
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            data = null;
            state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new RuntimeDbCommand { Connection = this };
        }

        internal DataTable Execute(string sql)
        {
            if (state != ConnectionState.Open)
            {
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            }
            return new RuntimeDbEngine(data).Execute(sql);
        }
    }

    public class RuntimeDbCommand : DbCommand
    {
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        /// <summary>
        /// Parameters is null here, whereas SqlCommand always supplies a collection, so code that
        /// adds parameters gets a null reference.
        /// </summary>
        protected override DbParameterCollection DbParameterCollection => null;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }

        public override int ExecuteNonQuery()
        {
            throw new NotSupportedException("The Runtime database stand-in is read-only.");
        }

        public override object ExecuteScalar()
        {
            var table = Run();
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        public override void Prepare() { }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The CommandBehavior is ignored, so CloseConnection does not close the connection
            // when the reader is closed, unlike SqlCommand.
            return Run().CreateDataReader();
        }

        private DataTable Run()
        {
            var connection = DbConnection as RuntimeDbConnection ?? throw new InvalidOperationException("Connection property has not been initialized.");
            return connection.Execute(CommandText);
        }
    }
}
