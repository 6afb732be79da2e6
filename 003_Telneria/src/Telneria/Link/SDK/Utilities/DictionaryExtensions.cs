/*
 * Copies every entry of one dictionary into another through the indexer, overwriting matching keys
 * and leaving the target's other entries in place.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.SDK.Utilities
{
    public static class DictionaryExtensions
    {
        public static void PutAll<T, U, V>(this V to, IDictionary<T,U> from) where V : IDictionary<T, U>
        {
            foreach (KeyValuePair<T, U> i in from)
            {
                to[i.Key] = i.Value;
            }
        }
    }
}
