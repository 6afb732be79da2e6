/*
 * Enumerable wrapped PI identity mappings, with positional access and a count.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIIdentityMappings : IEnumerable<IPIIdentityMapping>
    {
        IPIIdentityMapping ElementAt(int i);

        int Count { get; }
    }
}
