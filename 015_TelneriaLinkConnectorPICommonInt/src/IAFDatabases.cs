/*
 * Index-based access to wrapped databases, with a count and the default database.
 */
namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFDatabases
    {
        IAFDatabase DefaultDatabase { get; }

        IAFDatabase ElementAt(int i);

        int Count { get; }
    }
}
