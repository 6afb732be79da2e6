// Stands in for the AspenTech SQLplus ADO.NET provider (connection string builder, connection,
// command, data adapter), answering queries with the SqlPlusEngine over the IP21_DATA file.
using System;
using System.Data;
using System.Data.Common;
using AspenTech.SQLplus.Engine;

namespace AspenTech.SQLplus
{
    public class SQLplusException : DbException
    {
        public SQLplusException(string message) : base(message) { }
    }

    public class SQLplusConnectionStringBuilder : DbConnectionStringBuilder
    {
        private string Get(string key) => TryGetValue(key, out var value) ? Convert.ToString(value) : null;

        public string Host { get => Get("Host"); set => this["Host"] = value; }
        public string Port { get => Get("Port"); set => this["Port"] = value; }
        public string Uid { get => Get("Uid"); set => this["Uid"] = value; }
        public string Pwd { get => Get("Pwd"); set => this["Pwd"] = value; }
        public bool ReadOnly { get => string.Equals(Get("ReadOnly"), "True", StringComparison.OrdinalIgnoreCase); set => this["ReadOnly"] = value.ToString(); }
    }

    public class SQLplusConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;
        internal Ip21Database Database_ { get; private set; }

        public SQLplusConnection() { }

        public SQLplusConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database => "";
        public override string DataSource => new SQLplusConnectionStringBuilder { ConnectionString = ConnectionString ?? "" }.Host;
        public override string ServerVersion => Database_?.Version;
        public override ConnectionState State => state;

        /// <summary>Throws when no SQLplus service answers on the host and port.</summary>
        public override void Open()
        {
            var builder = new SQLplusConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            var db = Ip21Database.Load();
            var host = builder.Host ?? "localhost";
            var port = builder.Port ?? "10014";
            if (!db.Hosts.Exists(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase)) || port != db.Port)
            {
                throw new SQLplusException("Unable to connect to SQLplus service on " + host + ":" + port);
            }
            Database_ = db;
            state = ConnectionState.Open;
        }

        public override void Close()
        {
            Database_ = null;
            state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();

        protected override DbCommand CreateDbCommand() => new SQLplusCommand(null, this);
    }

    public class SQLplusCommand : DbCommand
    {
        public SQLplusCommand(string commandText, SQLplusConnection connection)
        {
            CommandText = commandText;
            DbConnection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => null;
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        public override int ExecuteNonQuery() => throw new NotSupportedException("The SQLplus stand-in is read-only.");
        protected override DbParameter CreateDbParameter() => throw new NotSupportedException();

        public override object ExecuteScalar()
        {
            var table = Run();
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run().CreateDataReader();

        private DataTable Run()
        {
            var connection = DbConnection as SQLplusConnection;
            if (connection == null || connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return new SqlPlusEngine(connection.Database_).Execute(CommandText);
        }
    }

    public class SQLplusDataAdapter : DbDataAdapter
    {
        public SQLplusDataAdapter(SQLplusCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
