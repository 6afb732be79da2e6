/*
 * Position-based access to wrapped PI database security items, with a count.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIDatabaseSecurities
    {
        IPIDatabaseSecurity ElementAt(int i);

        int Count { get; }
    }
}
