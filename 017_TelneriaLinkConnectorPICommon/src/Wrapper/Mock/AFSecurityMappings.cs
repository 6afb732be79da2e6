/*
 * In-memory list of security mappings that tests fill through Add and read through Count,
 * enumeration or position, all in insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class AFSecurityMappings : IAFSecurityMappings
    {
        private List<IAFSecurityMapping> real = new List<IAFSecurityMapping>();

        public void Add(IAFSecurityMapping mapping)
        {
            real.Add(mapping);
        }

        public int Count => real.Count;
        /// <summary>
        /// An index below zero, or at or above Count, throws ArgumentOutOfRangeException from the
        /// underlying list.
        /// </summary>
        public IAFSecurityMapping ElementAt(int i)
        {
            return real.ElementAt(i);
        }

        public IEnumerator<IAFSecurityMapping> GetEnumerator()
        {
            return real.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return real.GetEnumerator();
        }
    }
}
