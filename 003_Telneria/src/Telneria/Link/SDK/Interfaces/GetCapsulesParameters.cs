using System;
using com.telneria.link.messages.connector.condition;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// What a condition pull connection is asked for: the capsules of one condition over a
    /// range, up to a limit.
    /// </summary>
    public class GetCapsulesParameters
    {
        private readonly Action<TimeInstant> setCursor;

        public GetCapsulesParameters(ConditionRequestMessage request, Action<TimeInstant> setCursor)
        {
            this.setCursor = setCursor;
            DataId = request.ConditionId;
            StartTime = new TimeInstant(request.StartTime);
            EndTime = new TimeInstant(request.EndTime);
            CapsuleLimit = request.CapsuleLimit;
            MaximumDuration = request.HasMaximumDuration ? request.MaximumDuration : 0;
            IsLastCertainKeyRequested = request.HasLastCertainKeyRequested && request.LastCertainKeyRequested;
        }

        /// <summary>
        /// The condition's Data ID in the datasource.
        /// </summary>
        public string DataId { get; }

        public TimeInstant StartTime { get; }
        public TimeInstant EndTime { get; }

        public int CapsuleLimit { get; }

        /// <summary>
        /// The condition's maximum capsule duration in nanoseconds (0 when the request names none).
        /// </summary>
        public long MaximumDuration { get; }

        public bool IsLastCertainKeyRequested { get; }

        /// <summary>
        /// Reports the last certain key; it is sent back as the response's cursor. Null clears it.
        /// </summary>
        public void SetLastCertainKey(TimeInstant lastCertainKey)
        {
            setCursor(lastCertainKey);
        }
    }
}
