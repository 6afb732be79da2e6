/*
 * Options for security attributes: an on/off switch, the PI World identity mapping, and datasource
 * IDs keyed by PI server ID.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    public class SecurityAttributeSpec
    {
        public bool IncludeSecurityAttribute { get; set; }
        public string PIWorldMapping { get; set; }
        public Dictionary<string, string> DatasourceIdForPIServerID { get; set; }
    }
}
