/*
 * Read-only view of an AF security identity: its Guid, name and description, and its enabled and
 * deleted flags.
 */
using System;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurityIdentity
    {
        Guid ID { get; }
        string Name { get; }
        string Description { get; }
        bool IsEnabled { get; }
        bool IsDeleted { get; }
    }
}
