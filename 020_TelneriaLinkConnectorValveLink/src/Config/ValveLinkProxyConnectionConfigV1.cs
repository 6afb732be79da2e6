using Telneria.Link.SDK;
using System;
using System.IO;

namespace Telneria.Link.Connector.ValveLink.Config
{
    /// <summary>
    /// Connection settings for the query server; Validate must pass before a server is started.
    /// </summary>
    public class ValveLinkProxyConnectionConfigV1 : PullDatasourceConnectionConfig
	{
        /// <summary>
        /// The VLQuery server executable
        /// </summary>
        public string VlQueryServerExecutable { get; set; }
        /// <summary>
        /// The hosting port for the VLQuery server
        /// </summary>
        public int? VlQueryServerPort { get; set; }
        /// <summary>
        /// Root name for the VL tree on Telneria End
        /// </summary>
        public string RootName { get; set; }
        /// <summary>
        /// Target filename for the SDF file outputted by the VLQuery server.
        /// Default: vlink.sdf
        /// </summary>
        public string TargetSdfFileName { get; set; }
        /// <summary>
        /// The target timezone to use in the generated output SDF file. Use the
        /// "timezones" argument of the VLQuery server to list all supported timezone strings.
        /// </summary>
        public string TargetTimeZone { get; set; }

        /// <summary>
        /// Runs consistency checks on the configuration and validates specified values.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrWhiteSpace(RootName))
            {
                throw new ArgumentException("RootName is not specified in configuration file.");
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                throw new ArgumentException("Name is not specified in configuration file.");
            }
            if (string.IsNullOrWhiteSpace(VlQueryServerExecutable))
            {
                throw new ArgumentException("ValveLink Query Server executable not configured.");
            }
            
            // Built only to report the full path in the error message.
            var execInfo = new FileInfo(VlQueryServerExecutable);
            if (!ExecIsAvailableAt(VlQueryServerExecutable))
            {
	            throw new IOException($"Executable not found at { execInfo.FullName }");
            }

            if (string.IsNullOrWhiteSpace(TargetSdfFileName))
            {
                throw new ArgumentException("Missing TargetSdfFileName in configuration. As a minimum, use the default: \"vlink.sdf\"");
            }

            if (string.IsNullOrWhiteSpace(TargetTimeZone))
            {
                throw new ArgumentException("Missing TargetTimeZone in configuration. Use \"timezones\" argument in the VQS server for a list of supported timezones.");
            }

            // The port is required even though the client falls back to a default when it is
            // unset.
            if (VlQueryServerPort == null)
            {
                throw new ArgumentException("ValveLink Query Server port is not configured.");
            }
        }
        
        /// <summary>
        /// Returns false for an empty or whitespace path instead of letting FileInfo throw.
        /// </summary>
        public static bool ExecIsAvailableAt(string location)
        {
	        if (string.IsNullOrWhiteSpace(location))
	        {
		        return false;
	        }

	        var execInfo = new FileInfo(location);

	        return execInfo.Exists;
        }
    }
}
