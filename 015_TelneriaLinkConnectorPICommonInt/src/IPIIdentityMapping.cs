/*
 * Read-only view of a PI identity mapping: name, description, target identity, mapping type,
 * principal and principal name, all as strings, plus an enabled flag.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIIdentityMapping
    {
        string Description { get; }

        string Identity { get; }

        string IdentityMappingType { get; }

        bool IsEnabled { get; }

        string Name { get; }

        string Principal { get; }

        string PrincipalName { get; }
    }
}
