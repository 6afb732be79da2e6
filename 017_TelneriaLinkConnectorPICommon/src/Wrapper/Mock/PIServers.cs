/*
 * Holds mock PIServer instances keyed by name in a replaceable dictionary. GetServer returns null
 * for an unknown name. GetServers copies the values into a new list unless the static
 * ThrowException flag is set. DefaultPIServer returns the first value in dictionary enumeration
 * order, or null when the dictionary is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIServers : IPIServers
    {
        /// <summary>
        /// Static, so the flag is shared by all instances and stays set until it is cleared.
        /// </summary>
        private static bool throwException;

        public static bool ThrowException
        {
            get { return throwException; }
            set { throwException = value; }
        }

        private Dictionary<string, PIServer> servers = new Dictionary<string, PIServer>();

        public Dictionary<string, PIServer> Servers
        {
            get { return servers; }
            set { servers = value; }
        }

        public IPIServer DefaultPIServer
        {
            get
            {
                if (servers.Count == 0)
                {
                    return null;
                }

                return servers.Values.ToArray()[0];
            }
        }

        IPIServer IPIServers.GetServer(string server)
        {
            if (!servers.ContainsKey(server))
            {
                return null;
            }

            return servers[server];
        }

        List<IPIServer> IPIServers.GetServers()
        {
            if (throwException)
            {
                // Only GetServers checks the flag; GetServer and DefaultPIServer ignore it.
                throw new ArgumentException();
            }

            return new List<IPIServer>(servers.Values);
        }

        public void Refresh()
        {
        }

        public void SetApplicationIdentity(string appIdentity)
        {
        }
    }
}
