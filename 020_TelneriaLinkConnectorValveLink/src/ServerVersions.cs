/*
 * Major, minor and build numbers for the server, VLDAL and API components, which the connection
 * logs once after connecting, one line each.
 */
namespace Telneria.Link.Connector.ValveLink
{
    public class ServerVersions
    {
        public ServerVersions()
        {
        }

        public VersionInfo Server { get; set; }
        public VersionInfo VLDAL { get; set; }
        public VersionInfo API { get; set; }
    }

    public class VersionInfo
    {
        public VersionInfo()
        {
        }

        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
    }
}
