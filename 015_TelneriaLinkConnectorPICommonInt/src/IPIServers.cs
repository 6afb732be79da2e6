/*
 * Gets the default or a named wrapped PI server, lists the servers, and refreshes the list.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIServers
    {
        IPIServer DefaultPIServer { get; }

        IPIServer GetServer(string server);

        List<IPIServer> GetServers();

        void Refresh();
    }
}
