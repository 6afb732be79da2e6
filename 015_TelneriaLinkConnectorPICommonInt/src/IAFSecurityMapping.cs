/*
 * Read-only view of a mapping from an account to a wrapped security identity, with names, a
 * display name and a deleted flag.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurityMapping
    {
        IAFSecurityIdentity SecurityIdentity { get; }
        string Name { get; }
        string Description { get; }
        string Account { get; }
        string AccountDisplayName { get; }
        bool IsDeleted { get; }
    }
}
