/*
 * Holds the settings for one GE Proficy connection: the host, the credentials and an optional list
 * of signal classes that limits indexing.
 */
using System.Collections.Generic;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.GEProficy
{              
    public class GEProficyConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        public string Hostname { get; set; }
        
        public string Username { get; set; }

        public string Password { get; set; }
        
        public List<string> SignalMask { get; set; }

        public string ResolvePassword()
        {
            // Connect passes the resolved value to the client, not the raw Password.
            return SecretsHelper.ResolveSecret(Password);
        }
    }
}
