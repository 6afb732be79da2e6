/*
 * Abstracts OPC server discovery so the real and simulated enumerators can be swapped.
 */
using Opc;

namespace Telneria.Link.Connector.HDA.Wrapper.GalneLin.Com
{
    public interface ServerEnumerator
    {
        Server[] GetAvailableServers(Specification specification);
    }
}
