/*
 * Common base for wrapped AF objects with a Guid ID, used by elements, templates and event frames.
 */
using System;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFBaseElement : IAFObject
    {
        Guid ID { get; }
    }
}
