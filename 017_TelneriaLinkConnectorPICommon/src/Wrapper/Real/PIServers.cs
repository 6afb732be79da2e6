/*
 * Wraps the SDK's set of known PI servers and turns each SDK server into an IPIServer through the
 * class factory.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using OSIPIServer = OSIsoft.AF.PI.PIServer;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class PIServers : IPIServers
    {
        readonly OSIsoft.AF.PI.PIServers real;

        public PIServers(OSIsoft.AF.PI.PIServers _real)
        {
            real = _real;
        }

        public IPIServer DefaultPIServer => (IPIServer)ClassFactory.Instance.GetOrWrap(real.DefaultPIServer);
        /// <summary>
        /// Implemented explicitly, so it is reachable only through the interface. An unknown name
        /// gives null instead of a wrapper.
        /// </summary>
        IPIServer IPIServers.GetServer(string server)
        {
            OSIPIServer osiSrv = real[server];
            if (osiSrv == null) 
                return null;

            return (IPIServer)ClassFactory.Instance.GetOrWrap(osiSrv);
        }

        List<IPIServer> IPIServers.GetServers()
        {
            // Builds a fresh list on each call, in the SDK collection's order.
            return real.Select(x => (IPIServer)ClassFactory.Instance.GetOrWrap(x)).ToList();
        }

        public void Refresh()
        {
            real.Refresh();
        }
    }
}
