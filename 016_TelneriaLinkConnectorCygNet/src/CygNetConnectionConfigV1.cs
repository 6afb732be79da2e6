using Telneria.Link.SDK;
using System.Collections.Generic;

namespace Telneria.Link.Connector.CygNet
{
    /// <summary>
    /// Connection settings for one CygNet domain and site, extending the SDK pull-datasource
    /// config.
    /// </summary>
    public class CygNetConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        /// <summary>
        /// Property to set a value indicating whether to index quality of signal.
        /// </summary>
        public bool IndexSignalQuality { get; set; }

        /// <summary>
        /// Facility attribute holding the parent facility tag.
        /// </summary>
        public string ParentFacilityKey { get; set; }

        /// <summary>
        /// Group name to populate Not Found group.
        /// </summary>
        public string NotFoundGroup { get; set; } = "Unknown Facility";

        /// <summary>
        /// Facility attributes whose values build the asset group tree, in order.
        /// </summary>
        public List<string> FacilityGroupView { get; set; }
                        
        /// <summary>
        /// Maps a CygNet property name to the values to match. An empty map indexes the whole
        /// configured site service, and a null value list is skipped.
        /// </summary>
        public Dictionary<string, List<string>> SignalSearchFilters { get; set; }
                
        /// <summary>
        /// CygNet DomainId.
        /// </summary>
        public ushort DomainId { get; set; }

        /// <summary>
        /// CygNet Site name.
        /// </summary>
        public string Site { get; set; }

        /// <summary>
        /// Property to set a value indicating whether to index the CygNet facilities as assets.
        /// </summary>
        public bool IndexFacilites { get; set; } = true;
    }
}
