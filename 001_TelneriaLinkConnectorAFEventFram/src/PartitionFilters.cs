/*
 * Derives name, element and template search filters from a parsed data ID's qualifiers by putting
 * each qualifier value into the search filter of the partition with the same name.
 */
using Telneria.Link.Connector.AFEventFrames.Config;

namespace Telneria.Link.Connector.AFEventFrames
{
    public class PartitionFilters
    {
        /// <summary>
        /// Each filter stays null when no qualifier maps to a partition of that scope, so callers
        /// can fall back to config filters with ??.
        /// </summary>
        public readonly string NameFilter;
        public readonly string ElementFilter;
        public readonly string TemplateFilter;

        public PartitionFilters(ParsedDataId parsedDataId, EventFrameQueryConfigV1 efQueryConfig)
        {
            if (parsedDataId.Qualifiers != null)
            {
                // Qualifiers with no matching partition, or with an unrecognised scope, are
                // ignored. If two qualifiers share a scope, the later one overwrites the earlier.
                foreach (var partitionName in parsedDataId.Qualifiers.Keys){
                    var partition = efQueryConfig.Partitions.Find(x => x.PartitionName == partitionName);
                    if (partition?.PartitionScope == "Name")
                    {
                        // For example, filter "Area_${area}*" with qualifier area = "North" gives
                        // "Area_North*".
                        NameFilter = partition.PartitionSearchFilter?.Replace("${" + partitionName + "}", parsedDataId.Qualifiers[partitionName]);
                    }
                    else if (partition?.PartitionScope == "PrimaryReferencedElement")
                    {
                        ElementFilter = partition.PartitionSearchFilter?.Replace("${" + partitionName + "}", parsedDataId.Qualifiers[partitionName]);
                    }
                    else if (partition?.PartitionScope == "Template")
                    {
                        TemplateFilter = partition.PartitionSearchFilter?.Replace("${" + partitionName + "}", parsedDataId.Qualifiers[partitionName]);
                    }
                }
            }
        }
    }
}
