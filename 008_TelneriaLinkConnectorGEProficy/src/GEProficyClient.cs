using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Proficy.Historian.ClientAccess.API;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.GEProficy
{
    /// <summary>
    /// Historian client over one server connection. Raw samples of bad quality keep their
    /// timestamp with a null value.
    /// </summary>
    public class GEProficyClient : IGEProficyClient
    {
        private ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ServerConnection connection;
        /// <summary>
        /// Quality (percent good) below which a sample value is reported as null.
        /// </summary>
        const int MinimumGoodQuality = 100;

        public void SetLogger(ILog log)
        {
            if (log != null) { this.log = log; }
        }

        public void Connect(string host, string user, string password)
        {
            Disconnect();
            var newConnection = new ServerConnection(host, user, password);
            try
            {
                newConnection.Connect();
                connection = newConnection;
            }
            catch (HistorianException ex)
            {
                // Connect reports no failure itself; the caller checks IsConnected afterwards.
                log.ErrorFormat("Could not connect to {0}: {1}", host, ex.Message);
            }
        }

        public bool IsConnected(string tag)
        {
            if (connection == null || !connection.IsConnected()) { return false; }
            if (tag == null) { return true; }
            try
            {
                connection.ReadRaw(tag, DateTime.UtcNow, 1, false);
                return true;
            }
            catch (HistorianException ex)
            {
                log.WarnFormat("Connection check reading {0} failed: {1}", tag, ex.Message);
                return false;
            }
        }

        public void Disconnect()
        {
            connection?.Disconnect();
            connection = null;
        }

        public void GetTagList(string tagMask, IDatasourceConnectionServiceV2 connectionService)
        {
            var tags = Connection().BrowseTags(tagMask);
            log.DebugFormat("Tag mask '{0}' matched {1} tags", tagMask, tags.Count);
            foreach (var tag in tags)
            {
                var isString = string.Equals(tag.DataType, "String", StringComparison.OrdinalIgnoreCase);
                connectionService.PutSignal(new SignalWithIdInputV1
                {
                    Name = tag.Name,
                    DataId = tag.Name,
                    Description = tag.Description,
                    ValueUnitOfMeasure = isString ? "string" : tag.EngineeringUnits,
                    InterpolationMethod = isString ? "step" : "linear"
                });
            }
        }

        public List<Sample> GetRawDataByCount(string tag, long startNs, int count, bool forward)
        {
            // The historian keeps 100 ns ticks: a forward read starts at the first tick at or after
            // startNs, a backward read at the last tick before it, so the two never share a sample.
            var start = forward
                ? new TimeInstant(startNs).ToDateTimeRoundUpTo100ns()
                : new TimeInstant(startNs - 1).ToDateTimeRoundDownTo100ns();
            return Connection().ReadRaw(tag, start, count, forward)
                .Select(raw => new Sample(new TimeInstant(raw.Time), raw.Quality >= MinimumGoodQuality ? raw.Value : null))
                .ToList();
        }

        private ServerConnection Connection()
        {
            if (connection == null) { throw new InvalidOperationException("Not connected to the historian"); }
            return connection;
        }
    }
}
