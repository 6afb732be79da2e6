/*
 * Reads historian samples either through the ArchestrA historian SDK or through SQL. SdkAccess
 * opens a read-only historian connection, polls until the wrapper reports it connected, then runs
 * single-tag history queries whose rows are filtered by quality and converted to Sample objects.
 * The SDK calls go through thin wrappers over HistorianAccess and HistoryQuery that implement
 * IArchestraApi and IHistoryQuery. On the SQL side, SqlCommandHandlerWrapper builds one
 * SqlCommandHandler per call, which opens its own connection, runs one command and streams rows
 * through TOutput.CreateFromDataReader up to a row limit.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading;
using ArchestrA;
using HistorianRuntimeDb;
using log4net;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.Connector.Wonderware.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using HistorianAccessError = ArchestrA.HistorianAccessError;
using HistoryQuery = ArchestrA.HistoryQuery;

namespace Telneria.Link.Connector.Wonderware
{
    public class SdkAccess
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Upper bound on how long waitForConnection polls; it is set only through the write-only
        /// ConnectionTimeout property.
        /// </summary>
        private TimeSpan connectionTimeout;

        public virtual TimeSpan ConnectionTimeout
        {
            set { connectionTimeout = value; }
        }

        /// <summary>
        /// Replaces the wrapper that every later call goes through; there is no getter.
        /// </summary>
        public virtual SdkApiHistorianWrapper Historian
        {
            set { historian = value; }
        }

        private IArchestraApi historian;

        /// <summary>
        /// Both arguments are stored as given; nothing connects until ConnectSdk is called.
        /// </summary>
        public SdkAccess(IArchestraApi histWrapper, TimeSpan connectionTimeout)
        {
            historian = histWrapper;
            ConnectionTimeout = connectionTimeout;
        }

        public virtual bool IsConnected()
        {
            return historian.IsConnected;
        }

        /// <summary>
        /// Builds read-only connection arguments, starts the connection and blocks in
        /// waitForConnection until connected or timed out. Any exception, including the timeout, is
        /// logged with the host name and rethrown with its stack intact.
        /// </summary>
        public virtual void ConnectSdk(WonderwareServerConfigV1 serverConfig, IAgentService agent)
        {
            try
            {
                HistorianAccessError histError = new HistorianAccessError();
                HistorianConnectionArgs connectionArgs;

                // Integrated security is used only when the username is null and the resolved
                // password is also null; a username without a password, or a password without a
                // username, goes to the credential branch.
                if (serverConfig.SdkUsername == null && agent.ResolveSecret(serverConfig.SdkPassword) == null)
                {
                    log.Info("SdkUsername and SdkPassword are both null; connection to Historian SDK will be made within the context of the account running the .NET Agent.");
                    connectionArgs = new HistorianConnectionArgs
                    {
                        ServerName = serverConfig.Hostname,
                        IntegratedSecurity = true,
                        ReadOnly = true
                    };
                }
                else
                {
                    connectionArgs = new HistorianConnectionArgs
                    {
                        ServerName = serverConfig.Hostname,
                        UserName = serverConfig.SdkUsername,
                        Password = agent.ResolveSecret(serverConfig.SdkPassword),
                        ReadOnly = true
                    };
                }

                log.InfoFormat("Initiating asynchronous historian connection - server: {0}, username: {1}", connectionArgs.ServerName, connectionArgs.UserName);
                // A true result is not taken as connected; readiness is confirmed by the polling
                // that follows. A false result throws with the SDK error type, code and
                // description.
                if (!historian.OpenConnection(connectionArgs, out histError))
                {
                    throw new WonderwareSdkException($"Failed to initiate historian SDK connection: {histError.ErrorType} {histError.ErrorCode} {histError.ErrorDescription}");
                }

                waitForConnection();
            }
            catch (Exception ex)
            {
                log.Error("Failed to connect to Wonderware SDK API database on host " + serverConfig.Hostname + " due to exception: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Polls the historian status every 200 ms until the wrapper reports connected or
        /// connectionTimeout elapses; with a 10 second timeout that is at most about 50 polls. A
        /// zero timeout skips the loop and throws at once.
        /// </summary>
        private void waitForConnection()
        {
            var connectionStatus = new HistorianConnectionStatus();
            var stopwatch = System.Diagnostics.Stopwatch.StartNew();

            while (stopwatch.Elapsed < connectionTimeout)
            {
                // This call refreshes historian.IsConnected in SdkApiHistorianWrapper, so the
                // check below depends on it running first.
                historian.GetConnectionStatusFromHistorian(ref connectionStatus);

                if (historian.IsConnected)
                {
                    log.Info("Connected to SDK historian server");
                    return;
                }

                Thread.Sleep(200);
            }

            // The message carries the error held in the last polled status.
            throw new WonderwareSdkException($"Wonderware SDK historian access timeout error - {historian.GetConnectionErrorString(connectionStatus)}");
        }

        /// <summary>
        /// Lazily yields converted samples for one tag between the two times. Nothing is queried
        /// until enumeration starts, and the error check and EndHistoryQuery after the loop run
        /// only if the caller enumerates to the end.
        /// </summary>
        public virtual IEnumerable<Sample> SampleIterator(string pointId, DateTime currentStartDateTime, DateTime currentEndDateTime, int maxRowsPerQuery)
        {
            var stopwatch = new Stopwatch();
            var historianError = new HistorianAccessError();

            WonderwareSample workingSample;
            Sample returnSample = null;
            var samplesIterated = 0;

            stopwatch.Restart();

            var historySampleQuery = StartHistoryQuery(pointId, currentStartDateTime, currentEndDateTime);

            // MoveNext runs before the row cap is tested, so with maxRowsPerQuery 3 the query is
            // still advanced a fourth time before the loop stops. The cap counts rows read,
            // including ones HistoryQueryResult rejects, so fewer than maxRowsPerQuery samples can
            // be yielded.
            while (MoveNextHistoryQuery(historySampleQuery, ref historianError) && samplesIterated < maxRowsPerQuery)
            {
                samplesIterated++;

                if (HistoryQueryResult(historySampleQuery, out workingSample))
                {
                    returnSample = WonderwareUtilities.SampleFromWonderwareSample(workingSample);
                    yield return returnSample;
                }
            }

            stopwatch.Stop();

            var elapsedMs = (int)stopwatch.Elapsed.TotalMilliseconds;

            log.DebugFormat("Iterated over {0} values and took {1} ms with SDK", samplesIterated, elapsedMs);

            // Holds the error from the last MoveNext; it is only logged, so a failed read ends the
            // sequence without an exception.
            if (historianError != null)
                HistorianErrorCheck(historianError);
            EndHistoryQuery(historySampleQuery);
        }

        /// <summary>
        /// A failed close is logged through HistorianErrorCheck rather than thrown.
        /// </summary>
        public virtual void Close()
        {
            var histError = new HistorianAccessError();

            if (!historian.CloseConnection(out histError)) 
                HistorianErrorCheck(histError);
        }

        /// <summary>
        /// Creates a query for a single tag in full retrieval mode on current data; a failed start
        /// throws, so callers only ever receive a started query.
        /// </summary>
        internal IHistoryQuery StartHistoryQuery(string pointId, DateTime currentStart, DateTime currentEnd)
        {
            IHistoryQuery historyQuery = historian.CreateHistoryQuery();

            var histError = new HistorianAccessError();
            var queryArgs = new HistoryQueryArgs
            {
                StartDateTime = currentStart,
                EndDateTime = currentEnd,
                RetrievalMode = HistorianRetrievalMode.Full,
                DataVersion = HistorianVersionType.Current
            };

            queryArgs.TagNames.Add(pointId);

            log.DebugFormat("Querying sample values using SDK");

            if (!historyQuery.StartQuery(queryArgs, out histError)) 
                throw new WonderwareSdkException($"Failed to start historian SDK query for tag {pointId}: {histError.ErrorType} {histError.ErrorCode} {histError.ErrorDescription}");

            return historyQuery;

        }

        internal bool MoveNextHistoryQuery(IHistoryQuery historySampleQuery, ref HistorianAccessError historianError)
        {
            return historySampleQuery.MoveNext(out historianError);
        }

        /// <summary>
        /// Logs only and never throws; a null error and the MajorHistoryOk and
        /// MajorHistoryExtraTagPread codes are passed over silently.
        /// </summary>
        internal void HistorianErrorCheck(HistorianAccessError historianError)
        {
            if (historianError != null 
                && historianError.ErrorCode != HistorianAccessError.ErrorValue.MajorHistoryOk 
                && historianError.ErrorCode != HistorianAccessError.ErrorValue.MajorHistoryExtraTagPread) 
            {
                log.ErrorFormat("SDK Error - type: {0}, code: {1}, description {2}", historianError.ErrorType, historianError.ErrorCode, historianError.ErrorDescription);
            }
        }

        internal void EndHistoryQuery(IHistoryQuery historySampleQuery)
        {
            var histError = new HistorianAccessError();

            if (!historySampleQuery.EndQuery(out histError)) 
                HistorianErrorCheck(histError);
        }

        /// <summary>
        /// Reads the current row of a query that MoveNext has advanced. A row whose QualityDetail
        /// equals 65536 gives false and a null sample. Otherwise OpcQuality of 64 or more becomes
        /// GOOD and anything lower BAD, so 64 gives GOOD and 0 gives BAD.
        /// </summary>
        internal bool HistoryQueryResult(IHistoryQuery historySampleQuery, out WonderwareSample wonderwareSample)
        {
            const uint badSampleQualityDetailValue = 65536;
            const ushort minimumOpcQualityValue = 64;
            double? sampleValueDouble = null;
            long? sampleValueLong = null;

            if (historySampleQuery.QualityDetail == badSampleQualityDetailValue)
            {
                wonderwareSample = null;
                return false;
            }

            // The four 'quality bits' are 0 = bad, 64 = uncertain, 128 = Good but manually set, 192 = Good
             string sampleQuality = historySampleQuery.OpcQuality >= minimumOpcQualityValue
                ? "GOOD"
                : "BAD";

             // NaN and infinities become null so only finite numbers reach the sample; the long
             // value is then derived from this filtered double.
             sampleValueDouble = double.IsNaN(historySampleQuery.SampleValue) || double.IsInfinity(historySampleQuery.SampleValue)
                  ? null
                  : (double?)historySampleQuery.SampleValue;

             sampleValueLong = WonderwareUtilities.GetLongOrNullForDouble(sampleValueDouble);

            // The sample is stamped with the row's end time.
            wonderwareSample = new WonderwareSample(historySampleQuery.SampleEndDateTime,
                sampleValueDouble,
                sampleValueLong,
                historySampleQuery.SampleStringValue,
                sampleQuality);

            return true;
        }
    }

    /// <summary>
    /// Adapts HistorianAccess to IArchestraApi. IsConnected is a stored flag that starts false and
    /// changes only when GetConnectionStatusFromHistorian runs or the setter is used; it does not
    /// ask the server itself.
    /// </summary>
    public class SdkApiHistorianWrapper : IArchestraApi
    {
        private readonly HistorianAccess historian = new HistorianAccess();
        private bool connectionStatus;

        public bool IsConnected
        {
            get => connectionStatus;
            set => connectionStatus = value;
        }
        
        public bool OpenConnection(HistorianConnectionArgs connectionArgs, out HistorianAccessError historianError)
        {
            return historian.OpenConnection(connectionArgs, out historianError);
        }

        public void GetConnectionStatusFromHistorian(ref HistorianConnectionStatus connectionStatus)
        {
            historian.GetConnectionStatus(ref connectionStatus);
            IsConnected = connectionStatus.ConnectedToServer;
        }

        /// <summary>
        /// Formats the error carried in a status filled by GetConnectionStatusFromHistorian; the
        /// text begins with a separator because it is appended to another message.
        /// </summary>
        public string GetConnectionErrorString(HistorianConnectionStatus connectionStatus)
        {
            return
                $" - Error type: {connectionStatus.Error.ErrorType}, code: {connectionStatus.Error.ErrorCode}, description: {connectionStatus.Error.ErrorDescription}";
        }

        public IHistoryQuery CreateHistoryQuery()
        {
            return new SdkApiHistoryQueryWrapper(historian.CreateHistoryQuery());
        }

        public bool CloseConnection(out HistorianAccessError historianError)
        {
            return historian.CloseConnection(out historianError);
        }
    }

    /// <summary>
    /// Adapts HistoryQuery to IHistoryQuery. The value properties read QueryResult, so they
    /// describe whichever row the last successful MoveNext reached.
    /// </summary>
    public class SdkApiHistoryQueryWrapper : IHistoryQuery
    {
        private readonly HistoryQuery historyQuery;

        public ushort OpcQuality => historyQuery.QueryResult.OpcQuality;

        public uint QualityDetail => historyQuery.QueryResult.QualityDetail;

        public double SampleValue => historyQuery.QueryResult.Value;

        public string SampleStringValue => historyQuery.QueryResult.StringValue;

        public DateTime SampleEndDateTime => historyQuery.QueryResult.EndDateTime;

        public SdkApiHistoryQueryWrapper(HistoryQuery histQuery)
        {
            historyQuery = histQuery;
        }

        public bool StartQuery(HistoryQueryArgs queryArgs, out HistorianAccessError historianError)
        {
            return historyQuery.StartQuery(queryArgs, out historianError);
        }

        public bool MoveNext(out HistorianAccessError historianError)
        {
            return historyQuery.MoveNext(out historianError);
        }

        public bool EndQuery(out HistorianAccessError historianError)
        {
            return historyQuery.EndQuery(out historianError);
        }
    }

    /// <summary>
    /// Each call builds a new SqlCommandHandler, so every returned sequence opens its own
    /// connection when enumerated.
    /// </summary>
    public class SqlCommandHandlerWrapper : ISqlCommandHandler
    {
        public IEnumerable<WonderwareSample> WonderwareSampleHandler(string connectionString, string commandString, int maxRows)
        {
            return new SqlCommandHandler<WonderwareSample>(connectionString, commandString, maxRows).Iterable;
        }

        public IEnumerable<WonderwareTag> WonderwareTagHandler(string connectionString, string commandString, int maxRows)
        {
            return new SqlCommandHandler<WonderwareTag>(connectionString, commandString, maxRows).Iterable;
        }

        public IEnumerable<WonderwarePoint> WonderwarePointHandler(string connectionString, string commandString, int maxRows)
        {
            return new SqlCommandHandler<WonderwarePoint>(connectionString, commandString, maxRows).Iterable;
        }

        public object WonderwarePointHandlerScalar(string connectionString, string commandString, int maxRows)
        {
            return new SqlCommandHandler<WonderwarePoint>(connectionString, commandString, maxRows).Scalar;
        }

        public IEnumerable<WonderwareEngineeringUnit> WonderwareEngineeringUnitHandler(string connectionString, string commandString, int maxRows)
        {
            return new SqlCommandHandler<WonderwareEngineeringUnit>(connectionString, commandString, maxRows).Iterable;
        }
    }

    /// <summary>
    /// Runs one SQL command on either a RuntimeDbConnection or a SqlConnection, chosen by the
    /// static RuntimeDbConnection.IsSelected flag when the command runs. The TOutput made in the
    /// constructor acts as a factory: CreateFromDataReader is called on it once per row.
    /// </summary>
    public class SqlCommandHandler<TOutput>
        where TOutput: ICreateFromDataReader<TOutput>, new()
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string sqlConnectionString;
        private readonly string sqlCommandString;
        private readonly int sampleLimit;
        private readonly TOutput output;

        public SqlCommandHandler() { }

        public SqlCommandHandler(string sqlConnectionString, string sqlCommandString, int sampleLimit)
        {
            this.sqlConnectionString = sqlConnectionString;
            this.sqlCommandString = sqlCommandString;
            this.sampleLimit = sampleLimit;
            output = new TOutput();
        }

        /// <summary>
        /// Lazy: the connection opens on the first MoveNext, and the using blocks dispose the
        /// command and connection when enumeration finishes or the enumerator is disposed. Read is
        /// called before the limit test, so a sampleLimit of 0 yields nothing but still reads one
        /// row.
        /// </summary>
        public virtual IEnumerable<TOutput> Iterable
        {
            get
            {
                using (var connection = RuntimeDbConnection.IsSelected ? new RuntimeDbConnection(sqlConnectionString) : (DbConnection)new SqlConnection(sqlConnectionString))
                {
                    connection.Open();

                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sqlCommandString;
                        var counter = 0L;
                        // The timeout is in seconds, so a command may run for up to five minutes.
                        command.CommandTimeout = 300;

                        var reader = command.ExecuteReader();
                        while (reader.Read() && counter < sampleLimit)
                        {
                            counter++;
                            yield return output.CreateFromDataReader(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the command on a fresh connection and returns ExecuteScalar's result, the first
        /// column of the first row; sampleLimit plays no part here.
        /// </summary>
        public virtual object Scalar
        {
            get
            {
                using (var connection = RuntimeDbConnection.IsSelected ? new RuntimeDbConnection(sqlConnectionString) : (DbConnection)new SqlConnection(sqlConnectionString))
                {
                    connection.Open();

                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sqlCommandString;
                        command.CommandTimeout = 300;
                        return command.ExecuteScalar();
                    }
                }
            }
        }
    }
}
