/*
 * Enumerable set of wrapped AF security identities, with a count.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurityIdentities : IEnumerable<IAFSecurityIdentity>
    {
        int Count { get; }
    }
}
