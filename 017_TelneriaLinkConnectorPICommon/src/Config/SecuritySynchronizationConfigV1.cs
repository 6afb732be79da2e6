/*
 * Settings for identity and point security synchronization, both disabled by default.
 */
namespace Telneria.Link.Connector.PI.Common.Config
{
    public class SecuritySynchronizationConfigV1
    {
        public bool Identities { get; set; } = false;

        public bool PointSecurity { get; set; } = false;

        public string IdentityMappingsDatasourceId { get; set; }
        public string IdentityMappingsDatasourceClass = "Windows Auth";

        /// <summary>
        /// Matches names that start with BUILTIN followed by a backslash.
        /// </summary>
        public string IdentityMappingsStopRegex = "^(BUILTIN\\\\.*)$";

        public string PIWorldMapping { get; set; }
    }
}
