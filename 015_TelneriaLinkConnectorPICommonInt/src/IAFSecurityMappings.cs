/*
 * Enumerable set of wrapped security mappings, with positional access and a count.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurityMappings : IEnumerable<IAFSecurityMapping>
    {
        int Count { get; }
        IAFSecurityMapping ElementAt(int i);
    }
}
