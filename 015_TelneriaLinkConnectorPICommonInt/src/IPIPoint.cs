/*
 * Abstract base for a wrapped PI point: its numeric ID, name, point type, server and path, its
 * point attributes, and value reads and writes. Because it is a class, implementers derive from it
 * and cannot derive from any other class. Point attributes go through LoadAttributes, GetAttribute
 * or GetAttributes, SetAttribute and SaveAttributes. In the AF SDK, attributes are read after they
 * are loaded, and SetAttribute changes reach the server only through SaveAttributes.
 */
using System.Collections.Generic;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public abstract class IPIPoint
    {
        public abstract int ID { get; }
        public abstract string Name { get; }

        /// <summary>
        /// With params, callers can pass any number of attribute names, including none.
        /// </summary>
        public abstract void LoadAttributes(params string[] names);

        public abstract void SaveAttributes(params string[] names);

        public abstract object GetAttribute(string name);

        public abstract IDictionary<string, object> GetAttributes(params string[] names);

        public abstract void SetAttribute(string name, object newValue);

        public abstract PIPointType PointType { get; }
        public abstract IPIServer Server { get; }
        public abstract string GetPath();

        public abstract AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType,
            string filterExpression, bool includeFilteredValues);

        /// <summary>
        /// Same as the overload above, with maxCount added to cap how many values come back.
        /// </summary>
        public abstract AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType,
            string filterExpression, bool includeFilteredValues, int maxCount);

        public abstract AFValue Snapshot();

        public abstract AFValue CurrentValue();

        /// <summary>
        /// Replaces the values in timeRange with the given list. AFErrors reports failures value by
        /// value.
        /// </summary>
        public abstract AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values);

        /// <summary>
        /// bufferOption is passed as a string here rather than as an AF SDK enum.
        /// </summary>
        public abstract AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values,
            string bufferOption);

        /// <summary>
        /// updateOption is the AF SDK AFUpdateOption, which decides how each value is handled
        /// against data already stored at its timestamp.
        /// </summary>
        public abstract AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption updateOption);

        public abstract AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption updateOption,
            string bufferOption);

        /// <summary>
        /// Tells whether values are treated as stepped rather than interpolated between events.
        /// </summary>
        public abstract bool Step { get; }

        public abstract PIPoint Real { get; }
    }
}
