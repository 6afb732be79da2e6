/*
 * Runs the connector's queries against a Wonderware historian's SQL database: engineering units
 * and tags, a tag count, and paged history samples. Connect must be called first, because it
 * stores the row limit, the connection mode and the connection string. Every later query hands
 * that string, along with its SQL text, to the injected command handler. Here SqlConnection is
 * only opened, closed and checked for state. GetSamplesInternal wraps the lazy, page-by-page
 * SampleIterator and reports the last key it handed out. State set by Connect is kept in fields
 * between calls and is not synchronized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.Connector.Wonderware.Interfaces;
using Telneria.Link.Connector.Wonderware.Resources;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using log4net;

namespace Telneria.Link.Connector.Wonderware
{
    /// <inheritdoc cref="IWonderwareCommander" />
    /// <summary>
    /// This class is responsible for sending and parsing queries to and from the Wonderware SQL
    /// server.
    /// </summary>
    /// <remarks>
    /// This class is not thread-safe, so concurrency is the responsibility of the caller.
    /// </remarks>
    public class WonderwareSqlCommander : IWonderwareCommander
    {
        private static readonly ILog log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Executes every query and turns the rows into objects; each call is given the connection
        /// string and a row limit.
        /// </summary>
        private readonly ISqlCommandHandler sqlHandlerWrapper;

        public virtual ISqlConnection SqlConnection { get; set; }
        
        /// <summary>
        /// Stays zero until Connect runs, and SampleIterator pages by this value.
        /// </summary>
        private int maxRowsPerQuery;

        public int MaxRowsPerQuery => maxRowsPerQuery;

        /// <summary>
        /// Compared with TelneriaConnectionModes.InSQL to choose the history retrieval mode and the
        /// shape of the tag query.
        /// </summary>
        internal string telneriaConnectionMode { get; set; }

        /// <summary>
        /// Built by Connect and null before it, so the handler factories at the end of the class
        /// pass null if called earlier.
        /// </summary>
        private string sqlConnectionString { get; set; }

        private const int maxRowsPerQueryDefault = 10000;

        /// <summary>
        /// Pattern for the literal timestamps written into history WHERE clauses: a 24-hour clock
        /// with milliseconds, and a plain space between the date and time parts.
        /// </summary>
        public static string WonderwareDateTimeFormat = "yyyyMMdd' 'HH':'mm':'ss'.'fff";

        /// <param name="sqlConnectionWrap"> A sql connection instance used when executing sql commands</param>
        /// <param name="sqlCmdHandler"> A sql handler that executes and parses sql commands</param>
        public WonderwareSqlCommander(ISqlConnection sqlConnectionWrap, ISqlCommandHandler sqlCmdHandler)
        {
            SqlConnection = sqlConnectionWrap;
            sqlHandlerWrapper = sqlCmdHandler;
        }

        /// <inheritdoc cref="IWonderwareCommander.IsConnected"/>
        public virtual bool IsConnected()
        {
            return SqlConnection.State == System.Data.ConnectionState.Open;
        }

        /// <inheritdoc cref="IWonderwareCommander.Connect(WonderwareServerConfigV1, IAgentService)"/>
        public virtual void Connect(WonderwareServerConfigV1 serverConfig, IAgentService agent)
        {
            maxRowsPerQuery = serverConfig.HistoryRequestRowsPerQuery ?? maxRowsPerQueryDefault;
            telneriaConnectionMode = serverConfig.TelneriaConnectionMode;
            // A blank port, username or resolved password becomes null, which the builder below
            // treats as "leave out the port" and "use integrated security". The password is passed
            // through agent.ResolveSecret before use.
            sqlConnectionString = ConstructSqlConnectionString(
                serverConfig.Hostname,
                string.IsNullOrWhiteSpace(serverConfig.SqlPort) ? null : serverConfig.SqlPort,
                "Runtime",
                string.IsNullOrWhiteSpace(serverConfig.SqlUsername) ? null : serverConfig.SqlUsername,
                string.IsNullOrWhiteSpace(agent.ResolveSecret(serverConfig.SqlPassword)) ? null : agent.ResolveSecret(serverConfig.SqlPassword));
            // The string has to be set before Open, since Open uses whatever string the connection
            // currently holds.
            SqlConnection.SetConnectionString(sqlConnectionString);
            SqlConnection.Open();
        }

        internal string ConstructSqlConnectionString(string hostname, string port, string database, string username,
            string password)
        {

            var builder = new SqlConnectionStringBuilder();
            // With no username, integrated security is switched on and no password is written,
            // whatever value was passed.
            if (username == null) builder.IntegratedSecurity = true;
            else
            {
                builder["User ID"] = username;
                builder["Password"] = password;
            }

            // The database name is used as the instance name here. Example: host "hist01", port
            // "1433" gives "hist01\Runtime,1433". A null port leaves the port part out.
            builder["Data Source"] = hostname + @"\" + database + (port == null ? "" : @"," + port);
            // The catalog is always Runtime, whatever database argument was given.
            builder["Initial Catalog"] = "Runtime";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Returns an enumerable of samples (value + timestamp) which iterates
        /// over the recordset returned by a sql query, tweaking WHERE clauses based
        /// the max results returned per query.
        /// </summary>
        /// <param name="pointId">string ID of the historical record</param>
        /// <param name="currentStartDateTime">Time inclusive to start retrieving samples up to</param>
        /// <param name="currentEndDateTime">Time exclusive to end retrieving samples up to</param>
        /// <param name="maxRowsPerQuery">Max results returned per sql query</param>
        /// <returns>A lazy enumerable of samples within some given time range</returns>
        public virtual IEnumerable<Sample> SampleIterator(string pointId, DateTime currentStartDateTime,
            DateTime currentEndDateTime, int maxRowsPerQuery)
        {
            var stopwatch = new Stopwatch();
            var currentStart = currentStartDateTime.ToString(WonderwareDateTimeFormat);
            var currentEnd = currentEndDateTime.ToString(WonderwareDateTimeFormat);
            // InSQL mode asks the History table for DELTA retrieval; every other mode asks for
            // FULL.
            var retrievalMode = telneriaConnectionMode == TelneriaConnectionModes.InSQL ? "DELTA" : "FULL";
            // Doubling single quotes keeps a tag name such as O'Brien inside the SQL string
            // literal. A null id interpolates as an empty string.
            var escapedPointId = pointId?.Replace("'", "''");
            while (true)
            {
                Sample currentSample = null;
                // Both time bounds are strict, and the adjusted start and end times from
                // WonderwareUtilities are widened to account for that.
                var sql = $"SELECT TOP({maxRowsPerQuery})" + " DateTime, Value, vValue, OPCQuality FROM " +
                          $"History" +
                          $" WHERE TagName = '{escapedPointId}'" +
                          $" AND DateTime > '{currentStart}'" +
                          $" AND DateTime < '{currentEnd}'" +
                          $" AND wwRetrievalMode = '{retrievalMode}'" +
                          $" AND wwTimeZone = 'UTC'" +
                          $" AND QualityDetail <> 65536"; // Excludes bad data explicitly

                stopwatch.Restart();
                var records =
                    sqlHandlerWrapper.WonderwareSampleHandler(sqlConnectionString, sql, maxRowsPerQuery);

                // Counts the rows in this page, because a full page is the only signal that more
                // rows may remain.
                var samplesIterated = 0;
                foreach (var record in records)
                {
                    samplesIterated++;
                    currentSample = WonderwareUtilities.SampleFromWonderwareSample(record);
                    // Enumeration is lazy, so the next page's query runs only when the caller
                    // reads past the last row of this page.
                    yield return currentSample;
                }

                stopwatch.Stop();

                log.DebugFormat("Iterated over {0} values and took {1} ms with SQL: {2}", samplesIterated,
                    (int) stopwatch.Elapsed.TotalMilliseconds, sql);

                // Example with maxRowsPerQuery 3: three rows means the next page starts at the
                // last row's key, rounded down to a multiple of 1000000. A last key of 7300000
                // gives a new exclusive start of 7000000, so rows between those two points are
                // requested again. currentSample is never null here when maxRowsPerQuery is
                // positive, since at least one row was read.
                if (samplesIterated >= maxRowsPerQuery)
                {
                    currentStart = currentSample.Key.RoundDown(1000000).ToDateTimeRoundDownTo100ns()
                        .ToString(WonderwareDateTimeFormat);
                    currentSample = null;
                    // continue loop
                }
                else
                {
                    // A short page means the range is exhausted.
                    break;
                }
            }
        }

        /// <inheritdoc cref="IWonderwareCommander.Close"/>
        public virtual void Close()
        {
            // The null check makes Close a no-op when no connection was supplied.
            SqlConnection?.Close();
        }

        /// <inheritdoc cref="IWonderwareCommander.GetSamplesInternal(GetSamplesParameters, string, Action{TimeInstant}, TimeInstant)"/>
        public virtual IEnumerable<Sample> GetSamplesInternal(GetSamplesParameters getSamplesParameters, string pointId,
            Action<TimeInstant> setLatestKey, TimeInstant tightStart = null)
        {
            // Holds the key of the most recently yielded sample, and stays null if nothing was
            // yielded.
            TimeInstant latestKey = null;
            try
            {
                // These bounds are already shifted for SampleIterator's strict comparisons, and
                // the start may be narrowed by tightStart.
                var currentStartDateTime = WonderwareUtilities.AdjustedStartTime(getSamplesParameters, tightStart);
                var currentEndDateTime = WonderwareUtilities.AdjustedEndTime(getSamplesParameters);
                log.DebugFormat("Requesting samples for time range: {0} - {1}", currentStartDateTime,
                    currentEndDateTime);
                foreach (var sample in SampleIterator(pointId, currentStartDateTime, currentEndDateTime,
                    MaxRowsPerQuery))
                {
                    latestKey = sample.Key;
                    yield return sample;
                }
            }
            finally
            {
                // The finally block runs when enumeration finishes, when the caller disposes the
                // enumerator early, or when an exception occurs. In every case the callback
                // receives the last sample actually handed out, and it is skipped when there were
                // no samples.
                if (latestKey != null) setLatestKey(latestKey);
            }
        }

        /// <inheritdoc cref="IWonderwareCommander.CountPoints"/>
        public virtual int CountPoints()
        {
            var query = "SELECT COUNT(*) FROM Tag";
            var numPoints =
                sqlHandlerWrapper.WonderwarePointHandlerScalar(sqlConnectionString, query, 1);
            // COUNT(*) comes back as a boxed scalar, which is converted here.
            return Convert.ToInt32(numPoints);
        }

        /// <inheritdoc cref="IWonderwareCommander.EnumeratePoints(bool)"/>
        public virtual IEnumerable<WonderwarePoint> EnumeratePoints(bool importHierarchy)
        {
            var unitsDictionary = new Dictionary<string, string>();
            // The limit is one more than the warning threshold, so a result of exactly this size
            // shows the table may have been truncated.
            var numPoints = 1000001;
            var euQuery = $"SELECT TOP({numPoints}) * FROM EngineeringUnit";
            var euRecords =
                sqlHandlerWrapper.WonderwareEngineeringUnitHandler(sqlConnectionString, euQuery, numPoints);
            foreach (var euRecord in euRecords)
            {
                // Dictionary.Add throws if two rows share an EUKey or a key is null.
                unitsDictionary.Add(euRecord.EUKey, euRecord.Unit);
            }

            if (unitsDictionary.Count == numPoints)
            {
                log.Warn($"More than {numPoints} engineering units found in EngineeringUnit table.");
            }

            var tagsCommandString = ConstructGetTagListCommandString(importHierarchy);
            // The tag query has no practical row limit. Select is deferred, so each tag becomes a
            // point only as the caller enumerates, using the units map built above.
            var tags = sqlHandlerWrapper.WonderwareTagHandler(sqlConnectionString, tagsCommandString, int.MaxValue);
            return tags.Select(tag => WonderwareUtilities.WonderwarePointFromTag(tag, unitsDictionary, importHierarchy, telneriaConnectionMode));
        }

        /// <summary>
        /// Three query shapes, in order of precedence. A hierarchy import adds a HierarchicalName
        /// column taken from the first row of faaGetHierarchicalAttributeNames for each tag,
        /// whatever the mode. InSQL mode drops InterpolationType and RawType. Any other mode
        /// selects both.
        /// </summary>
        internal string ConstructGetTagListCommandString(bool importHierarchy)
        {
            if (importHierarchy)
            {
                return "SELECT Tag.TagName, Tag.Description, Tag.TagType, " +
                       "(SELECT TOP 1" +
                       " (HierarchicalName)" +
                       " FROM faaGetHierarchicalAttributeNames(Tag.TagName))" +
                       " AS HierarchicalName, AnalogTag.EUKey, AnalogTag.InterpolationType, " +
                       "AnalogTag.RawType" +
                       " FROM Tag LEFT JOIN AnalogTag ON Tag.TagName = AnalogTag.TagName";
            }

            if (telneriaConnectionMode == TelneriaConnectionModes.InSQL)
            {
                return "SELECT Tag.TagName, Tag.Description, Tag.TagType, AnalogTag.EUKey" +
                       " FROM Tag LEFT JOIN AnalogTag ON Tag.TagName = AnalogTag.TagName";
            }

            return "SELECT Tag.TagName, Tag.Description, Tag.TagType, AnalogTag.EUKey, " +
                   "AnalogTag.InterpolationType, AnalogTag.RawType FROM Tag " +
                   "LEFT JOIN AnalogTag ON Tag.TagName = AnalogTag.TagName";
        }

        /// <inheritdoc cref="IWonderwareCommander.WonderwarePublicNameSpaceSqlCommandHandler(string,int)"/>
        public virtual SqlCommandHandler<WonderwarePublicNameSpaceRecord> WonderwarePublicNameSpaceSqlCommandHandler(
            string sqlCommandString, int recordLimit)
        {
            // Each call builds a new handler from the stored connection string.
            return new SqlCommandHandler<WonderwarePublicNameSpaceRecord>(sqlConnectionString, sqlCommandString, recordLimit);
        }

        /// <inheritdoc cref="IWonderwareCommander.WonderwarePointSqlCommandHandler(string,int)"/>
        public virtual SqlCommandHandler<WonderwarePoint> WonderwarePointSqlCommandHandler(string sqlCommandString, int recordLimit)
        {
            return new SqlCommandHandler<WonderwarePoint>(sqlConnectionString, sqlCommandString, recordLimit);
        }
    }
}
