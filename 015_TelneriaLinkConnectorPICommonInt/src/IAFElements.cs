/*
 * Position-based access to wrapped child elements, with a count.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFElements
    {
        IAFElement ElementAt(int i);
        int Count { get; }
    }
}
