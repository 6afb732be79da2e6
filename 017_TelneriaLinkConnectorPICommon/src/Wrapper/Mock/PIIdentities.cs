/*
 * Ordered in-memory collection of identities, filled with Add and read by count, by position or
 * with foreach; both the generic and non-generic enumerators walk the same list in insertion
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIIdentities : IPIIdentities
    {
        private readonly List<IPIIdentity> identities;

        public PIIdentities()
        {
            identities = new List<IPIIdentity>();
        }

        public void Add(IPIIdentity identity)
        {
            identities.Add(identity);
        }

        public int Count { get { return identities.Count; }}
        /// <summary>
        /// Positions outside 0 to Count minus 1 throw ArgumentOutOfRangeException.
        /// </summary>
        public IPIIdentity ElementAt(int i)
        {
            return identities.ElementAt(i);
        }

        public IEnumerator<IPIIdentity> GetEnumerator()
        {
            return identities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return identities.GetEnumerator();
        }
    }
}
