/*
 * Start and end times for a query range; the parameterless form sets both to the current local
 * time, giving an empty range.
 */
using System;

namespace Telneria.Link.Connector.ValveLink
{
    public class TimeRange
    {
        public TimeRange() : this(DateTime.Now, DateTime.Now)
        {
        }

        public TimeRange(DateTime startTime, DateTime endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;
        }

        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
    }
}
