/*
 * In-memory list of security identities that tests fill through Add and read back through Count
 * and enumeration, in insertion order. Duplicates and nulls are stored as given.
 */
using System.Collections;
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class AFSecurityIdentities : IAFSecurityIdentities
    {
        private List<IAFSecurityIdentity> real = new List<IAFSecurityIdentity>();

        public void Add(IAFSecurityIdentity identity)
        {
            real.Add(identity);
        }

        public int Count => real.Count;

        public IEnumerator<IAFSecurityIdentity> GetEnumerator()
        {
            return real.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return real.GetEnumerator();
        }
    }
}
