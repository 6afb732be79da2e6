using System;
using System.Collections.Generic;
using System.Security;
using Telneria.Link.SDK;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common.Config;
using Telneria.Link.Connector.PI.Config;
using System.Text.RegularExpressions;

namespace Telneria.Link.Connector.PI.Config
{
    /// <summary>
    /// Settings for one historian server connection. PIServerID holds a server ID or UniqueID; for
    /// entries without one it is filled from Id at start.
    /// </summary>
    public class PIServerConfigV1 : PullDatasourceConnectionConfig
    {
        public string PIServerID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public List<UserSpecifiedProperty> AdditionalProperties { get; set; }

        public String IncrementalIndexingFrequency = "1h";
        public SecuritySynchronizationConfigV1 SecuritySynchronization { get; set; } = new SecuritySynchronizationConfigV1();
        public PIExportConnectionConfigV1 Export { get; set; } = new PIExportConnectionConfigV1();

        // Public API functions

        /// <summary>
        /// Check configurations to see if any errors exist.
        /// </summary>
        /// <returns>a list of the errors found, empty if there are none</returns>
        public List<string> checkForErrors()
        {
            var configErrors = new List<string>();

            // check for errors in security synchronization
            
            // check if we are using the correct Client SDK version if we are indexing identity or security info
            AFSDKVersion sdkVersion = AFSDKVersionExtensions.FromVersionString(new OSIsoft.AF.PISystems().Version);
            bool oldClientSDKDetected = !sdkVersion.IsAtLeast(AFSDKVersion.V_2_7_0);
            // Either security option needs a 2015 or newer client.
            if ((this.SecuritySynchronization.Identities || this.SecuritySynchronization.PointSecurity) && oldClientSDKDetected)
            {
                configErrors.Add("AF Client 2015 or higher required for security synchronization; upgrade client or set connection " +
                                 "configuration's SecuritySynchronization Identities and PointSecurity to false");
            }

            // check if Regex we are using for identity mapping filter is correct
            if (this.SecuritySynchronization.Identities)
            {
                try
                {
                    // Matching against an empty string only checks that the pattern parses; a null
                    // pattern also throws ArgumentException and is reported the same way.
                    Regex.Match("", this.SecuritySynchronization.IdentityMappingsStopRegex);
                }
                catch (ArgumentException e)
                {
                    configErrors.Add(
                        $"When SecuritySynchronization > Identities is enabled IdentityMappingsStopRegex must be a valid Regex. " +
                        $"Regex syntax invalid: {e.Message}");
                }
            }

            return configErrors;
        }
    }
}
