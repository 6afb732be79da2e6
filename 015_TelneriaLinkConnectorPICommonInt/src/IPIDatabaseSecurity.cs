/*
 * Gives a PI database security item's name, description and security string.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIDatabaseSecurity
    {
        string Name { get; }

        string Description { get; }

        string SecurityString { get; }
    }
}
