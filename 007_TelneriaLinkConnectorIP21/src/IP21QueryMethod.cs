using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Telneria.Link.Connector.IP21
{
    public abstract class IP21QueryMethod
    {
        /// <summary>
        /// TimeSpan after which to stop the query and throw a QueryTimeoutException.
        /// </summary>
        private TimeSpan queryTimeout;

        // abstract methods
        public abstract void Connect();
        public abstract void Disconnect();
        /// <summary>
        /// Returns at most limit rows, each as an ordered name-to-value map. When timestampField is
        /// given, results are ordered on that field in the direction ascendingOrder selects.
        /// </summary>
        public abstract List<OrderedDictionary> Query(string sqlPlusText, int limit, string timestampField, bool ascendingOrder);

        /// <summary>
        /// Create an IP21QueryMethod object.
        /// </summary>
        /// <param name="queryTimeout">
        /// TimeSpan after which to stop the query and throw a QueryTimeoutException.
        /// </param>
        public IP21QueryMethod(TimeSpan queryTimeout)
        {
            this.queryTimeout = queryTimeout;
        }

        public TimeSpan QueryTimeout
        {
            get
            {
                return this.queryTimeout;
            }
        }
    }
}
