/*
 * Ordered in-memory collection of identity mappings: Add appends with no null or duplicate check,
 * Count and ElementAt read by position, and both enumerators walk the same list in insertion
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIIdentityMappings : IPIIdentityMappings
    {
        private readonly List<IPIIdentityMapping> identityMappings;

        public PIIdentityMappings()
        {
            identityMappings = new List<IPIIdentityMapping>();
        }

        public void Add(IPIIdentityMapping identity)
        {
            identityMappings.Add(identity);
        }

        public int Count { get { return identityMappings.Count; } }

        /// <summary>
        /// Positions outside 0 to Count minus 1 throw ArgumentOutOfRangeException.
        /// </summary>
        public IPIIdentityMapping ElementAt(int i)
        {
            return identityMappings.ElementAt(i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return identityMappings.GetEnumerator();
        }

        public IEnumerator<IPIIdentityMapping> GetEnumerator()
        {
            return identityMappings.GetEnumerator();
        }
    }
}
