/*
 * Holds an in-memory, ordered list of database security entries for callers that read by count and
 * position; Add appends with no null or duplicate check, and ElementAt reads back in insertion
 * order.
 */
using System.Collections.Generic;
using System.Linq;

using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIDatabaseSecurities : IPIDatabaseSecurities
    {
        private readonly List<IPIDatabaseSecurity> databaseSecurities;

        public PIDatabaseSecurities()
        {
            databaseSecurities = new List<IPIDatabaseSecurity>();
        }

        public void Add(IPIDatabaseSecurity identity)
        {
            databaseSecurities.Add(identity);
        }

        public int Count { get { return databaseSecurities.Count; }}
        /// <summary>
        /// Valid positions run from 0 to Count minus 1; any other index throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IPIDatabaseSecurity ElementAt(int i)
        {
            return databaseSecurities.ElementAt(i);
        }
    }
}
