/*
 * Combines two back ends: SdkAccess serves connection and sample history, and a
 * WonderwareSqlCommander serves point counts, enumeration and namespace queries. Connect opens SQL
 * before the SDK, so a SQL failure throws before SdkAccess is touched, and IsConnected requires
 * both to be up. Samples stream lazily from SdkAccess, and the key of the last sample yielded is
 * reported through a callback when enumeration stops.
 */
using log4net;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.Connector.Wonderware.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareSdkCommander : IWonderwareCommander
    {
        private SdkAccess sdkAccess;
        internal WonderwareSqlCommander sqlCommander { get; set; }
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public WonderwareSdkCommander() {}

        public WonderwareSdkCommander(SdkAccess sdkAccess, WonderwareSqlCommander sqlCommander)
        {
            this.sdkAccess = sdkAccess;
            this.sqlCommander = sqlCommander;
        }

        /// <summary>
        /// Passed to SampleIterator as the per-query row limit, so SDK history requests are
        /// effectively uncapped.
        /// </summary>
        public int MaxRowsPerQuery => Int32.MaxValue;

        /// <summary>
        /// A connection is diagnosed as a success if the connection to the Platform Modeling and Historian methods
        /// all returned success codes.
        /// </summary>
        /// <param name="serverConfig"></param>
        /// <param name="agent"></param>
        public virtual void Connect(WonderwareServerConfigV1 serverConfig, IAgentService agent)
        {
            // SQL must connect first: connectSql throws on failure, which stops the SDK connection
            // from starting.
            connectSql(serverConfig, agent);
            sdkAccess.ConnectSdk(serverConfig, agent);
        }

        public virtual bool IsConnected()
        {
            // The ?. operator makes a missing SQL connection read as not connected instead of
            // throwing.
            return sqlCommander.SqlConnection?.State == System.Data.ConnectionState.Open && sdkAccess.IsConnected();
        }

        private void connectSql(WonderwareServerConfigV1 serverConfig, IAgentService agent)
        {
            try
            {
                sqlCommander.Connect(serverConfig, agent);
            }
            catch (Exception ex)
            {
                log.Error("Failed to connect to Wonderware SQL database on host " + serverConfig.Hostname + " due to exception: " + ex.Message);
                throw;
            }

            // sqlCommander.Connect can return without throwing and still leave no open connection.
            // That case becomes an ArgumentException naming the host, port and user.
            if (sqlCommander.SqlConnection == null || sqlCommander.SqlConnection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("Could not connect to Wonderware SQL database on host " + serverConfig.Hostname + ",port " +
                    serverConfig.SqlPort + " with username " + serverConfig.SqlUsername);
            }
        }

        public virtual void Close()
        {
            sqlCommander.Close();
            // The ?. operator lets Close proceed when no SdkAccess was supplied.
            sdkAccess?.Close();
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration starts. The finally block runs when
        /// enumeration completes, throws or is disposed early, so setLatestKey receives the key of
        /// the last sample actually yielded. When no sample was yielded, the callback is not
        /// called.
        /// </summary>
        public IEnumerable<Sample> GetSamplesInternal(GetSamplesParameters getSamplesParameters, string pointId, Action<TimeInstant> setLatestKey, TimeInstant tightStart = null)
        {
            TimeInstant latestKey = null; // track this so we can update it as soon as the first sample comes in 
            try
            {
                // Both bounds come from WonderwareUtilities, and tightStart is only passed to the
                // start calculation.
                var startTime = WonderwareUtilities.AdjustedStartTime(getSamplesParameters, tightStart);
                var endTime = WonderwareUtilities.AdjustedEndTime(getSamplesParameters);

                log.DebugFormat("Requesting samples for time range: {0} - {1}", startTime, endTime);

                foreach (var sample in sdkAccess.SampleIterator(pointId, startTime, endTime, MaxRowsPerQuery))
                {
                    latestKey = sample.Key;
                    yield return sample;
                }
            }
            finally
            {
                if (latestKey != null)
                {
                    setLatestKey(latestKey);
                }
            }
        }

        /// <summary>
        /// Counting, enumeration and both SqlCommandHandler factories delegate to the SQL commander
        /// rather than to SdkAccess.
        /// </summary>
        public virtual int CountPoints()
        {
            return sqlCommander.CountPoints();
        }

        public virtual IEnumerable<WonderwarePoint> EnumeratePoints(bool importHierarchy)
        {
            return sqlCommander.EnumeratePoints(importHierarchy);
        }

        public virtual SqlCommandHandler<WonderwarePublicNameSpaceRecord> WonderwarePublicNameSpaceSqlCommandHandler(string sqlCommandString, int recordLimit)
        {
            return sqlCommander.WonderwarePublicNameSpaceSqlCommandHandler(sqlCommandString, recordLimit);
        }

        public virtual SqlCommandHandler<WonderwarePoint> WonderwarePointSqlCommandHandler(string sqlCommandString, int recordLimit)
        {
            return sqlCommander.WonderwarePointSqlCommandHandler(sqlCommandString, recordLimit);
        }
    }
}
