/*
 * Wraps an SDK point list so callers can fill it from IPIPoint wrappers and then load or unload
 * attributes for all of those points in one batch. The constructor always starts with an empty
 * list.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    /// <summary>
    /// Wrapper for PIPointList; mostly exists to enable unit testing
    /// </summary>
    public class PIPointList : IPIPointList
    {
        readonly OSIsoft.AF.PI.PIPointList real;

        public OSIsoft.AF.PI.PIPointList Real => real;

        public PIPointList()
        {
            real = new OSIsoft.AF.PI.PIPointList();
        }

        /// <summary>
        /// Each wrapper is unwrapped through Real into a temporary list, so the SDK receives its
        /// own point type in the collection's order.
        /// </summary>
        public void AddRange(System.Collections.Generic.ICollection<IPIPoint> ipiPoints)
        {
            var convertedPoints = new System.Collections.Generic.List<OSIsoft.AF.PI.PIPoint>();
            foreach (var ipiPoint in ipiPoints)
            {
                convertedPoints.Add(ipiPoint.Real);
            }
            real.AddRange(convertedPoints);
        }

        public void LoadAttributes(params string[] names)
        {
            real.LoadAttributes(names);
        }

        public void UnloadAllAttributes(params string[] except)
        {
            real.UnloadAllAttributes(except);
        }
    }
}
