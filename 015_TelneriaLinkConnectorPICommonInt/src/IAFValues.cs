/*
 * Enumerable wrapped values, reachable by position through ElementAt or the indexer, with a count.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFValues : IEnumerable<IAFValue>
    {
        IAFValue ElementAt(int i);
        IAFValue this[int i] { get; }
        int Count { get; }
    }
}
