using System;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// What a signal pull connection is asked for: the samples of one signal over a range, up to
    /// a limit. The expanded range is the requested range widened on both sides by the signal's
    /// maximum interpolation, so that the samples bounding the range can be found.
    /// </summary>
    public class GetSamplesParameters
    {
        private readonly Action<TimeInstant> setCursor;

        public GetSamplesParameters(SignalRequestMessage request, Action<TimeInstant> setCursor)
        {
            this.setCursor = setCursor;
            DataId = request.SignalId;
            StartTime = new TimeInstant(request.StartTime);
            EndTime = new TimeInstant(request.EndTime);
            SampleLimit = request.SampleLimit;
            MaxInterpolation = request.HasMaxInterpolation ? request.MaxInterpolation : 0;
            ValueUom = request.HasValueUnitOfMeasure ? request.ValueUnitOfMeasure : null;
            IsLastCertainKeyRequested = request.HasLastCertainKeyRequested && request.LastCertainKeyRequested;
            ExpandedStartTime = new TimeInstant(StartTime.Timestamp - MaxInterpolation);
            ExpandedEndTime = new TimeInstant(EndTime.Timestamp + MaxInterpolation);
        }

        /// <summary>
        /// The signal's Data ID in the datasource.
        /// </summary>
        public string DataId { get; }

        public TimeInstant StartTime { get; }
        public TimeInstant EndTime { get; }
        public TimeInstant ExpandedStartTime { get; }
        public TimeInstant ExpandedEndTime { get; }

        public int SampleLimit { get; }

        /// <summary>
        /// The signal's value unit of measure as the server knows it, or null.
        /// </summary>
        public string ValueUom { get; }

        /// <summary>
        /// The signal's maximum interpolation in nanoseconds (0 when the request names none).
        /// </summary>
        public long MaxInterpolation { get; }

        /// <summary>
        /// Whether the server wants to know the last key whose value is certain; answer through
        /// <see cref="SetLastCertainKey"/>.
        /// </summary>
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
