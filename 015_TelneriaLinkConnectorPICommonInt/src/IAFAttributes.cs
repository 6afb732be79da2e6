/*
 * Enumerable collection of wrapped attributes, reachable by position or by name. It can read
 * values for a time range in bulk, returning wrapped values.
 */
using System.Collections.Generic;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFAttributes : IEnumerable<IAFAttribute>
    {
        IAFAttribute ElementAt(int i);
        IAFAttribute this[string s] { get; }
        IAFAttribute this[int i] { get; }
        IAFValues GetValue(AFTimeRange timeRange);
        int Count { get; }
    }
}
