// Stand-in for OpcCom.Factory and OpcCom.ServerEnumerator of the OPC .NET API (OpcNetApi.Com): instead of COM/DCOM
// they reach the HDA servers listed in the stand-in's data file, whose path the environment variable
// OPCNETAPI_DATA_FILE gives.
using System;
using System.Linq;
using System.Net;
using Opc;

namespace OpcCom
{
    public class Factory : Opc.Factory
    {
        public Factory()
        {
        }

        /// <summary>
        /// Opens the data file's server at this URL; a URL the file does not list is not registered, and a server with
        /// a user needs that user's credentials.
        /// </summary>
        internal override HdaServerData CreateInstance(URL url, ConnectData connectData)
        {
            var server = HdaDataFile.Load().FirstOrDefault(s => s.Matches(url));
            if (server == null)
                throw new ResultIDException(ResultID.E_FAIL, "The OPC HDA server " + url + " is not registered on this machine");

            if (server.User != null)
            {
                var credential = connectData?.GetCredential(url);
                if (credential == null || credential.UserName != server.User || credential.Password != server.Password)
                    throw new ResultIDException(ResultID.E_ACCESSDENIED, "Access denied to " + url);
            }
            return server;
        }
    }

    public class ServerEnumerator
    {
        public ServerEnumerator()
        {
        }

        /// <summary>The data file's servers for the HDA 1.0 specification (none for other specifications).</summary>
        public Opc.Server[] GetAvailableServers(Specification specification)
        {
            var servers = HdaDataFile.Load();
            if (specification.ID != Specification.COM_HDA_10.ID)
                return new Opc.Server[0];
            return servers.Select(s => (Opc.Server)new Opc.Hda.Server(new Factory(), new URL(s.Url.ToString())) { Name = s.Name }).ToArray();
        }
    }
}
