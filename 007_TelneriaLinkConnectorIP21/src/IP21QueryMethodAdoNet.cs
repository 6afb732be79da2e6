/*
 * Runs SQLplus queries over an ADO.NET connection to an IP21 host and turns each returned row into
 * an ordered dictionary keyed by column name. Connect must be called before Query, because Query
 * uses the connection that Connect opens. Disconnect closes and disposes that connection and
 * clears the field, so Connect can be called again afterwards. Reads through the data adapter are
 * serialized across all instances by one static lock, and each query's timing is logged at debug
 * level.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using AspenTech.SQLplus;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.IP21
{
    public class IP21QueryMethodAdoNet : IP21QueryMethod
    {
        /// <summary>
        /// Only stores the settings; no connection is made until Connect runs.
        /// </summary>
        public IP21QueryMethodAdoNet(string hostname, uint port, string username, string password, IDatasourceConnectionServiceV2 connectionService, TimeSpan queryTimeout) : base(queryTimeout)
        {
            this.hostname = hostname;
            this.port = port;
            this.username = username;
            this.password = password;

            this.connectionService = connectionService;
        }
        public override void Connect()
        {
            // A null host, user or password is left unset in the builder, while the port is always
            // written as text; the connection is opened read-only.
            var scsb = new SQLplusConnectionStringBuilder();
            if (hostname != null)
            {
                scsb.Host = hostname;
            }
            scsb.Port = port.ToString();

            if (username != null)
            {
                scsb.Uid = username;
            }
            if (password != null)
            {
                scsb.Pwd = password;
            }
            scsb.ReadOnly = true;

            sqlPlusConnection = new SQLplusConnection(scsb.ConnectionString);

            sqlPlusConnection.Open();
        }

        /// <summary>
        /// Returns at once if Connect was never called or the connection was already released.
        /// Close and Dispose each have their own try, so a failing Close is logged and Dispose
        /// still runs, and the field is cleared either way.
        /// </summary>
        public override void Disconnect()
        {
            if (sqlPlusConnection == null)
            {
                return;
            }
            try
            {
                sqlPlusConnection.Close();
            }
            catch (Exception ex)
            {
                connectionService.Log.Warn("Error closing SQL Plus connection. Continuing.", ex);
            }
            try
            {
                sqlPlusConnection.Dispose();
            }
            catch (Exception ex)
            {
                connectionService.Log.Warn("Error disposing SQL Plus connection. Continuing.", ex);
            }
            sqlPlusConnection = null;
        }

        public override List<OrderedDictionary> Query(string sqlPlusText, int limit, string timestampField, bool ascendingOrder)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Append an 'ORDER BY <timestamp field>' to the end of <sqlPlusText>
            if (timestampField != null)
            {
                string order = ascendingOrder ? "ASC" : "DESC";
                // Embedded double quotes are doubled so the name stays one quoted identifier; for
                // example, a field named ts"x with descending order appends ORDER BY "ts""x" DESC.
                sqlPlusText = sqlPlusText + " ORDER BY \"" + timestampField.Replace("\"", "\"\"") + "\" " + order;
            }
            var results = new List<OrderedDictionary>();
            using (var cmd = new SQLplusCommand(sqlPlusText, sqlPlusConnection))
            {
                // The timeout is truncated to whole seconds, so 90.7 seconds becomes 90.
                cmd.CommandTimeout = (int)QueryTimeout.TotalSeconds;
                using (var adapter = new SQLplusDataAdapter(cmd))
                {
                    using (var ds = new DataSet())
                    {
                        // We have encountered transient issues with reading data where the read fails
                        // with a message like: "Write at C000002 for 64 bytes failed - code = 0.". We
                        // lock out simultaneous reads until we figure this out.
                        lock (sqlPlusLock)
                        {
                            // Fills at most limit rows, starting at record 0, into a table named
                            // Table; only the first table of the set is read below.
                            adapter.Fill(ds, 0, limit, "Table");
                        }
                        // A data set with no tables gives an empty list rather than an error.
                        if (ds.Tables.Count != 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                var item = new OrderedDictionary();
                                foreach (DataColumn column in row.Table.Columns)
                                {
                                    // Each dictionary keeps the result set's column order, and
                                    // values are stored as the provider returns them.
                                    item.Add(column.ColumnName, row[column.ColumnName]);
                                }
                                results.Add(item);
                            }
                        }
                    }
                }
            }
            sw.Stop();
            // Rows per second is the row count divided by elapsed seconds; for example, 500 rows
            // in 2.5 seconds logs 200.0.
            if (!sqlPlusText.Contains("VERSION(0)"))
            {
                connectionService.Log.DebugFormat("ADO.NET returned {0} rows in {1:#.00} seconds, {2:#.0} rows per second:\n{3}", results.Count, sw.Elapsed.TotalSeconds, results.Count / sw.Elapsed.TotalSeconds, sqlPlusText);
            }
            return results;
        }

        /// <summary>
        /// Static, so one lock is shared by every instance and every connection in the process.
        /// </summary>
        private static readonly object sqlPlusLock = new object();
        private SQLplusConnection sqlPlusConnection;
        private IDatasourceConnectionServiceV2 connectionService;
        private string hostname;
        private uint port;
        private string username;
        private string password;
    }
}
