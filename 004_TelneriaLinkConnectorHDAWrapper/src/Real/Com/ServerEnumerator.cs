/*
 * Discovers servers through the OpcCom enumerator and wraps each result's URL in a real HDA server
 * wrapper built on a fresh OpcCom factory.
 */
using System;
using System.Collections.Generic;
using Opc;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Com;

namespace Telneria.Link.Connector.HDA.Wrapper.Real.Com
{
    public class ServerEnumerator : GalneLin.Com.ServerEnumerator
    {
        private readonly OpcCom.ServerEnumerator real;

	    public ServerEnumerator()
        {
            real = new OpcCom.ServerEnumerator();
        }

        public GalneLin.Server[] GetAvailableServers(Specification specification)
        {
            // A single-slot OpcApi queues the enumeration on its own scheduler and blocks until it
            // finishes. After 60 seconds the worker thread is aborted and a TimeoutException is
            // thrown instead.
            var opcApi = new OpcApi(1);
            Opc.Server[] servers = null;
            opcApi.Call(() =>
            {
                // Opc Api call
                servers = real.GetAvailableServers(specification);
            }, timeout: TimeSpan.FromSeconds(60));
            var result = new List<GalneLin.Server>();
            foreach (var server in servers)
            {
                // Only the URL is carried over from each enumerated server, and each wrapper gets
                // its own factory.
                result.Add(new Hda.Server(new OpcCom.Factory(), server.Url));
            }
            return result.ToArray();
        }
    }
}
