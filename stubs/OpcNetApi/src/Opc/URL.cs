// Stand-in for Opc.URL of the OPC .NET API: a server address of the form scheme://host[:port]/path.
using System;

namespace Opc
{
    public class URL
    {
        public URL()
        {
        }

        public URL(string url)
        {
            if (url == null)
                throw new ArgumentNullException(nameof(url));
            var rest = url.Trim();
            var schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                Scheme = rest.Substring(0, schemeEnd);
                rest = rest.Substring(schemeEnd + 3);
            }
            else
            {
                Scheme = "opchda";
            }

            var slash = rest.IndexOf('/');
            var authority = slash >= 0 ? rest.Substring(0, slash) : rest;
            Path = slash >= 0 ? rest.Substring(slash + 1) : null;

            var colon = authority.LastIndexOf(':');
            if (colon >= 0)
            {
                Port = int.Parse(authority.Substring(colon + 1));
                authority = authority.Substring(0, colon);
            }
            HostName = authority.Length > 0 ? authority : null;
        }

        public string Scheme { get; set; }
        public string HostName { get; set; }
        public int Port { get; set; }
        public string Path { get; set; }

        public override string ToString()
        {
            var host = HostName ?? "localhost";
            if (Port > 0)
                host += ":" + Port;
            return Scheme + "://" + host + "/" + Path;
        }

        public override bool Equals(object obj)
        {
            return obj is URL other && string.Equals(ToString(), other.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return ToString().ToLowerInvariant().GetHashCode();
        }
    }
}
