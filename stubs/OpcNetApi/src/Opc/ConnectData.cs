// Stand-in for Opc.ConnectData of the OPC .NET API: the credentials given when connecting to a server.
using System.Net;

namespace Opc
{
    public class ConnectData
    {
        public ConnectData(ICredentials credentials)
        {
            Credentials = credentials;
        }

        public ICredentials Credentials { get; set; }

        /// <summary>The user name and password for a URL, or null when none were given.</summary>
        public NetworkCredential GetCredential(URL url)
        {
            return Credentials?.GetCredential(new System.Uri("http://" + (url?.HostName ?? "localhost")), "Basic");
        }
    }
}
