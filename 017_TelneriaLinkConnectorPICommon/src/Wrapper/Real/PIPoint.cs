/*
 * Wraps an SDK PI point behind IPIPoint so that code can run against either the SDK point or a
 * test double. Most members forward straight to the wrapped point. CurrentValue, both
 * ReplaceValues overloads and the buffered UpdateValues go through the shared versioning utilities
 * instead, with this wrapper as the argument. Server returns the class factory's object for the
 * owning server. Real hands the SDK point back to callers such as the point list, which need the
 * unwrapped object.
 */
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    /// <summary>
    /// Wrapper for PIPoint class; mostly exists to enable unit testing
    /// </summary>
    public class PIPoint : IPIPoint
    {
        /// <summary>
        /// One instance is shared by every point wrapper, and each call passes the wrapper itself
        /// in.
        /// </summary>
        static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();
        readonly OSIsoft.AF.PI.PIPoint real;

        public PIPoint(OSIsoft.AF.PI.PIPoint _real)
        {
            real = _real;
        }

        public override int ID => real.ID;
        public override string Name => real.Name;
        /// <summary>
        /// Resolved on each read through the class factory and then cast to IPIServer, so an object
        /// of any other type coming back throws InvalidCastException.
        /// </summary>
        public override IPIServer Server => (IPIServer)ClassFactory.Instance.GetOrWrap(real.Server);
        public override void LoadAttributes(params string[] names)
        {
            real.LoadAttributes(names);
        }

        public override void SaveAttributes(params string[] names)
        {
            real.SaveAttributes(names);
        }

        public override object GetAttribute(string name)
        {
            return real.GetAttribute(name);
        }

        public override System.Collections.Generic.IDictionary<string, object> GetAttributes(params string[] names)
        {
            return real.GetAttributes(names);
        }

        public override void SetAttribute(string name, object newValue)
        {
            real.SetAttribute(name, newValue);
        }

        public override PIPointType PointType => real.PointType;
        public override string GetPath()
        {
            return real.GetPath();
        }

        /// <summary>
        /// The overload without a count forwards 0 as the maximum count, so both overloads end in
        /// the same SDK call.
        /// </summary>
        public override OSIsoft.AF.Asset.AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues)
        {
            return real.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, 0);
        }

        public override OSIsoft.AF.Asset.AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues, int maxCount)
        {
            return real.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount);
        }

        public override OSIsoft.AF.Asset.AFValue Snapshot()
        {
            return real.Snapshot();
        }

        /// <summary>
        /// Goes through the versioning utilities rather than the SDK point, passing this wrapper
        /// and not the SDK object.
        /// </summary>
        public override OSIsoft.AF.Asset.AFValue CurrentValue()
        {
            return piVersioningUtilities.CurrentValue(this);
        }

        public override OSIsoft.AF.AFErrors<OSIsoft.AF.Asset.AFValue> ReplaceValues(AFTimeRange timeRange, System.Collections.Generic.IList<OSIsoft.AF.Asset.AFValue> values)
        {
            return piVersioningUtilities.ReplaceValues(this, timeRange, values);
        }

        public override OSIsoft.AF.AFErrors<OSIsoft.AF.Asset.AFValue> ReplaceValues(AFTimeRange timeRange, System.Collections.Generic.IList<OSIsoft.AF.Asset.AFValue> values, string bufferOption)
        {
            return piVersioningUtilities.ReplaceValues(this, timeRange, values, bufferOption);
        }

        /// <summary>
        /// Without a buffer option the update goes straight to the SDK point. The overload below,
        /// which takes a buffer option, goes through the versioning utilities.
        /// </summary>
        public override OSIsoft.AF.AFErrors<OSIsoft.AF.Asset.AFValue> UpdateValues(System.Collections.Generic.IList<OSIsoft.AF.Asset.AFValue> values, AFUpdateOption option)
        {
            return real.UpdateValues(values, option);
        }

        public override OSIsoft.AF.AFErrors<OSIsoft.AF.Asset.AFValue> UpdateValues(System.Collections.Generic.IList<OSIsoft.AF.Asset.AFValue> values, AFUpdateOption option, string bufferOption)
        {
            return piVersioningUtilities.UpdateValues(this, values, option, bufferOption);
        }
        public override bool Step => real.Step;
        public override OSIsoft.AF.PI.PIPoint Real => real;
    }
}
