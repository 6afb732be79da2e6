/*
 * LINQ-style helpers: building a HashSet with an optional comparer, where null selects default
 * equality, and running an action on each element eagerly in order.
 */
using System;
using System.Collections.Generic;

namespace Telneria.Link.SDK.Utilities
{
    public static class IEnumerableExtensions
    {
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, IEqualityComparer<T> comparer = null)
        {
            return new HashSet<T>(source, comparer);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var element in source)
                action(element);
        }
    }
}
