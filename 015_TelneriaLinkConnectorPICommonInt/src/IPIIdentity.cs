/*
 * Read-only view of a PI identity: name, description, and its type as a string. It also has flags
 * for enabled, deletable, and whether trusts, mappings and explicit login are allowed.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIIdentity
    {
        string Name { get; }

        string Description { get; }

        bool IsEnabled { get; }

        bool CanDelete { get; }

        bool AllowTrusts { get; }

        bool AllowMappings { get; }

        bool AllowExplicitLogin { get; }

        string IdentityType { get; }
    }
}
