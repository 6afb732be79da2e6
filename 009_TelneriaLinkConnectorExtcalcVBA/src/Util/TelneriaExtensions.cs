using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    /// <summary>
    /// Each thread gets its own Random. Sharing one Random across threads corrupts its state, and
    /// seeding with the thread id keeps threads started in the same tick from getting identical
    /// sequences.
    /// </summary>
    public static class ThreadSafeRandom
    {
        [ThreadStatic] private static Random Local;

        public static Random ThisThreadsRandom
        {
            get { return Local ?? (Local = new Random(Environment.TickCount * 31 + Thread.CurrentThread.ManagedThreadId)); }
        }
    }
    public static class TelneriaExtensions
    {

        /// <summary>
        /// This is a Fisher-Yates shuffle done in place, and every permutation is equally likely.
        /// Lists of 0 or 1 items are left unchanged.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            var n = list.Count;
            while (n > 1)
            {
                n--;
                int k = ThreadSafeRandom.ThisThreadsRandom.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        /// <summary>
        /// Returns true when both sequences hold the same items with the same counts, in any order.
        /// Items are compared with T's Equals and GetHashCode, and a null item throws.
        /// </summary>
        public static Boolean ScrambledEquals<T>(this IEnumerable<T> list1, IEnumerable<T> list2)
        {
            var dictionary = new Dictionary<T, int>();

            foreach (T s in list1)
            {
                if (dictionary.ContainsKey(s))
                {
                    dictionary[s]++;
                }
                else
                {
                    dictionary.Add(s, 1);
                }
            }

            // go through list 2 once, decrementing the item's count in the dictionary - or exit
            //  early (return false) if any item is not found
            //  for/foreach is considerably faster than LINQ
            foreach (T s in list2)
            {
                if (dictionary.ContainsKey(s))
                {
                    dictionary[s]--;
                }
                else
                {
                    return false;
                }
            }

            // then go through the dictionary to check if any counts remain non-zero => 
            //  that element's count differed between list1 and list2
            return dictionary.Values.All(c => c == 0);
        }
    }
}
