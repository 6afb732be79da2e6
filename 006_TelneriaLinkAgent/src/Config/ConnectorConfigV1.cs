using System;
using System.Xml.Serialization;
using Telneria.Link.SDK;

namespace Telneria.Link.Agent.Config
{
    /// <summary>
    /// Version-1 structure of the Config XML file for each connector (formerly source)
    /// </summary>
    public class ConnectorConfigV1 
    {
        /// <summary>
        /// Identifies which loaded connector this entry configures.
        /// </summary>
        public string Name { get; set; }
        public bool Enabled { get; set; }
    }
}
