// Stands in for the ArchestrA historian client SDK (aahClientManaged): connection to a historian
// server and history queries, answered from the Runtime database stand-in's data file
// (WONDERWARE_RUNTIME_DB, else HistorianRuntimeDb's data/runtime.json).
using System;
using System.Collections.Generic;
using System.Linq;
using HistorianRuntimeDb;

namespace ArchestrA
{
    public class HistorianAccessError
    {
        public enum ErrorValue
        {
            MajorHistoryOk,
            MajorHistoryExtraTagPread,
            MajorHistoryNotConnected,
            MajorHistoryServerNotFound,
            MajorHistoryInvalidArgs,
            MajorHistoryNoMoreData
        }

        public string ErrorType { get; set; } = "None";
        public ErrorValue ErrorCode { get; set; } = ErrorValue.MajorHistoryOk;
        public string ErrorDescription { get; set; } = "";

        internal static HistorianAccessError Ok() => new HistorianAccessError();

        internal static HistorianAccessError Failed(ErrorValue code, string description) =>
            new HistorianAccessError { ErrorType = "Error", ErrorCode = code, ErrorDescription = description };
    }

    public class HistorianConnectionArgs
    {
        public string ServerName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class HistorianConnectionStatus
    {
        public bool ConnectedToServer { get; set; }
        public HistorianAccessError Error { get; set; } = new HistorianAccessError();
    }

    public enum HistorianRetrievalMode
    {
        Full,
        Delta
    }

    public enum HistorianVersionType
    {
        Current,
        Original
    }

    public class HistoryQueryArgs
    {
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public HistorianRetrievalMode RetrievalMode { get; set; }
        public HistorianVersionType DataVersion { get; set; }
        public List<string> TagNames { get; } = new List<string>();
    }

    public class QueryResult
    {
        public ushort OpcQuality { get; internal set; }
        public uint QualityDetail { get; internal set; }
        public double Value { get; internal set; }
        public string StringValue { get; internal set; }
        public DateTime EndDateTime { get; internal set; }
    }

    public class HistorianAccess
    {
        private RuntimeData data;
        private HistorianAccessError lastError = HistorianAccessError.Ok();

        /// <summary>Starts the connection; the status reports it connected once the server is found.</summary>
        public bool OpenConnection(HistorianConnectionArgs args, out HistorianAccessError error)
        {
            data = null;
            if (args == null || string.IsNullOrWhiteSpace(args.ServerName))
            {
                error = lastError = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryInvalidArgs, "No server name given");
                return false;
            }
            RuntimeData loaded;
            try
            {
                loaded = RuntimeData.Load();
            }
            catch (Exception ex)
            {
                error = lastError = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryServerNotFound, ex.Message);
                return false;
            }
            // The user name, password, integrated security and read-only flags are never read
            // here, so any credentials connect; the real client uses the credentials to log on to
            // the server.
            if (loaded.AcceptsHost(args.ServerName))
            {
                data = loaded;
                lastError = HistorianAccessError.Ok();
            }
            else
            {
                // The connection is only started here; the failure shows in the status.
                lastError = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryServerNotFound, "Server '" + args.ServerName + "' not found");
            }
            error = HistorianAccessError.Ok();
            return true;
        }

        public bool GetConnectionStatus(ref HistorianConnectionStatus status)
        {
            if (status == null) status = new HistorianConnectionStatus();
            status.ConnectedToServer = data != null;
            status.Error = lastError;
            return true;
        }

        public HistoryQuery CreateHistoryQuery()
        {
            return new HistoryQuery(this);
        }

        public bool CloseConnection(out HistorianAccessError error)
        {
            var wasOpen = data != null;
            data = null;
            error = wasOpen ? HistorianAccessError.Ok() : HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryNotConnected, "Not connected");
            return wasOpen;
        }

        internal RuntimeData Data => data;
    }

    /// <summary>Recorded values of one tag in [start, end], oldest first.</summary>
    public class HistoryQuery
    {
        private readonly HistorianAccess access;
        private IEnumerator<HistoryRow> rows;

        internal HistoryQuery(HistorianAccess access)
        {
            this.access = access;
        }

        public QueryResult QueryResult { get; private set; } = new QueryResult();

        public bool StartQuery(HistoryQueryArgs args, out HistorianAccessError error)
        {
            rows = null;
            if (access.Data == null)
            {
                error = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryNotConnected, "Not connected");
                return false;
            }
            if (args == null || args.TagNames.Count == 0 || args.EndDateTime < args.StartDateTime)
            {
                error = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryInvalidArgs, "Invalid query arguments");
                return false;
            }
            // DataVersion is ignored, so Current and Original queries return the same rows; the
            // real client can return the originally stored values instead of the latest ones.
            var start = args.StartDateTime.ToUniversalTime();
            var end = args.EndDateTime.ToUniversalTime();
            var mode = args.RetrievalMode == HistorianRetrievalMode.Delta ? "DELTA" : "FULL";
            // Retrieve excludes both bounds; widen by one tick to include them.
            rows = args.TagNames.SelectMany(tag => access.Data.Retrieve(tag, start.AddTicks(-1), end.AddTicks(1), mode)).GetEnumerator();
            error = HistorianAccessError.Ok();
            return true;
        }

        public bool MoveNext(out HistorianAccessError error)
        {
            if (rows == null)
            {
                error = HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryInvalidArgs, "No query started");
                return false;
            }
            if (!rows.MoveNext())
            {
                error = HistorianAccessError.Ok();
                return false;
            }
            var row = rows.Current;
            QueryResult = new QueryResult
            {
                OpcQuality = (ushort)row.OPCQuality,
                QualityDetail = (uint)row.QualityDetail,
                Value = row.Value ?? double.NaN,
                StringValue = row.vValue,
                EndDateTime = DateTime.SpecifyKind(row.DateTime, DateTimeKind.Utc)
            };
            error = HistorianAccessError.Ok();
            return true;
        }

        public bool EndQuery(out HistorianAccessError error)
        {
            var started = rows != null;
            rows = null;
            error = started ? HistorianAccessError.Ok() : HistorianAccessError.Failed(HistorianAccessError.ErrorValue.MajorHistoryInvalidArgs, "No query started");
            return started;
        }
    }
}
