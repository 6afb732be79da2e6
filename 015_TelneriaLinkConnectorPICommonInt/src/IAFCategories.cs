/*
 * Looks up wrapped categories by name and tests whether a name is present.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFCategories
    {
        IAFCategory this[string category] { get; }

        bool Contains(string categoryName);
    }
}
