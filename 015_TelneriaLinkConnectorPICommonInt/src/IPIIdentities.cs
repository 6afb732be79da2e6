/*
 * Enumerable wrapped PI identities, with positional access and a count.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIIdentities : IEnumerable<IPIIdentity>
    {
        IPIIdentity ElementAt(int i);
        int Count { get; }
    }
}
