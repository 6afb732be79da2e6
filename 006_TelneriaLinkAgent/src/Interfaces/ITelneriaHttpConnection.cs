/*
 * An HTTP server connection exposing its REST URL plus a general API provider and an indexing API
 * provider.
 */
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Agent.Interfaces
{
    public interface ITelneriaHttpConnection : IConnection
    {
        ITelneriaApiProvider ApiProvider { get; }
        ITelneriaApiProvider IndexingApiProvider { get; }
        string RestURL { get; }
    }
}
