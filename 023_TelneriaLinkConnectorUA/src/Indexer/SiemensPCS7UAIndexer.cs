using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Indexer for Siemens PCS7 Process Historian. VirtualTag nodes get their units from tags
    /// organized beneath them, and those tags are not indexed separately.
    /// </summary>
    public class SiemensPCS7UAIndexer : UAIndexer
    {
        public static string DatasourceTypeName = "Siemens.Automation.ProcessHistorian";

        /// <summary>
        /// This id is matched as the reference type that points to the unit node.
        /// </summary>
        private string unitReferenceId;
        /// <summary>
        /// Contracted ids of tags found under VirtualTags. The list grows for the indexer's
        /// lifetime and is never cleared.
        /// </summary>
        private List<NodeId> tagsToIgnore = new List<NodeId>();
        public Dictionary<NodeId, List<ReferenceDescriptionCollection>> virtualTagToTagReferencesDictionary = new Dictionary<NodeId, List<ReferenceDescriptionCollection>>();
        private UAConnectionConfigV1 connectionConfig;

        public SiemensPCS7UAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper, UAConnectionConfigV1 connectionConfig)
            : base(connectionService, uaWrapper, connectionConfig)
        {
            // Override base class to enable units in the ConditionalMergeHelper
            unitsEnabled = true;
            this.unitReferenceId = "ns=2;i=182";
            this.connectionConfig = connectionConfig;
        }

        public override void DoHistorianSpecificPreCombTasks(List<NodeId> signalCandidates, BrowseResultCollection browseResults, DataValueCollection readValues)
        {
            // DoHistorianSpecificPreCombTasks() gives the PCS7 indexer a chance to do incremental processing that can avoid expensive
            // individual node retrieval for each and every signal candidate.  Here we do just that in order to retrieve all
            // of the tags directly underneath any VirtualTag nodes in one bulk call.

            var organizedNodesToBrowse = new BrowseDescriptionCollection();

            // One entry per candidate gives how many child browses it contributed, 0 for
            // non-VirtualTags. The bulk results are later split back using these counts.
            var childTagCounts = new List<int>();
            // This assumes browseResults is aligned index for index with signalCandidates. A
            // candidate without a type definition throws on BrowseName.
            for (var index = 0; index < signalCandidates.Count; index++)
            {
                var browseResult = browseResults[index];
                // Now find whether it's a VirtualTagType
                var typeReference = FindReference(browseResult.References, ReferenceTypeIds.HasTypeDefinition);
                var numberOfNodesToBrowse = 0;
                if (typeReference.BrowseName.Name == "VirtualTagType")
                {
                    // Found a VirtualTag, let's grab all of the tags directly below it while we're here
                    var tagReferencesNeeded = browseResult.References.Where(reference => reference.ReferenceTypeId == ReferenceTypeIds.Organizes).ToList();

                    tagReferencesNeeded.ForEach(tagReference =>
                    {
                        var tagId = UAClientWrapper.ContractNodeId(serverUrl, tagReference.NodeId);
                        // The tags below VirtualTags are already indexed and we don't want to re-index them
                        // because re-indexing would cause them to lose their VirtualTagInfoList for calculating
                        // scalings and units.
                        tagsToIgnore.Add(tagId);
                        // Set the node id we want to browse with
                        var browseDescription = new BrowseDescription
                        {
                            // Node id of the item we want to browse
                            NodeId = tagId,
                            // Browse for the immediate references of the item
                            BrowseDirection = BrowseDirection.Forward,
                            // All references
                            ReferenceTypeId = ReferenceTypeIds.References,
                            // Include all references of the ReferenceTypeId
                            IncludeSubtypes = true,
                            // Browse all types of nodes
                            NodeClassMask = 0,
                            // Metadata we want to receive in the BrowseResult by default
                            ResultMask = (uint)BrowseResultMask.All
                        };
                        // Add it to all of the node to browse of all of the VirtualTags
                        organizedNodesToBrowse.Add(browseDescription);
                        return;
                    });
                    // Save how many nodes we browsed for this node so that we can then park the result in the right spot in our array
                    numberOfNodesToBrowse = tagReferencesNeeded.Count;
                }
                childTagCounts.Add(numberOfNodesToBrowse);

            }
            // If no VirtualTags, the list will be empty and it's not worth making the call
            if (organizedNodesToBrowse.Count != 0)
            {
                // Results come back in the same order as organizedNodesToBrowse. For example,
                // counts 0, 2, 1 map results 0–1 to candidate 1 and result 2 to candidate 2.
                var bulkBrowseResult = UAClientWrapper.OpcBrowseManyNodes(serverUrl, organizedNodesToBrowse, 0u);
                var rollingTotalVirtualTagLocation = 0;
                for (var index = 0; index < signalCandidates.Count; index++)
                {
                    var nodeId = signalCandidates[index];
                    var childTagCount = childTagCounts[index];
                    var virtualTagReferences = new List<ReferenceDescriptionCollection>();
                    for (var virtualTagNumber = rollingTotalVirtualTagLocation; virtualTagNumber < rollingTotalVirtualTagLocation + childTagCount; virtualTagNumber++)
                    {
                        virtualTagReferences.Add(bulkBrowseResult[virtualTagNumber].References);
                    }

                    rollingTotalVirtualTagLocation += childTagCount;
                    // Non-VirtualTags get an empty list. Entries are removed again once GetUnits
                    // has consumed them.
                    virtualTagToTagReferencesDictionary[nodeId] = virtualTagReferences;
                }
            }
        }

        public override string GetUnits(NodeId nodeId, ReferenceDescriptionCollection references, List<AttributeInfo> candidateAttributes)
        {
            var hasTypeDefinition = FindReference(references, ReferenceTypeIds.HasTypeDefinition);
            // Even though TagType and VirtualTagType share  common attributes like unit references, we need to process them
            // separately because the VirtualTagType nodes have multiple levels of indirection below them, so the unit info
            // needs to be fetched from a grandchild node - not in the node itself or in an immediate child node
            ReferenceDescription unitReference = null;
            // A node without a type definition throws here.
            if (hasTypeDefinition.BrowseName.Name == "TagType")
            {
                unitReference = FindReference(references, new NodeId(unitReferenceId));
            }
            else if (hasTypeDefinition.BrowseName.Name == "VirtualTagType")
            {
                // If the target node was already fetched in our incremental processing recall there may be
                // no tags below it.
                try
                {
                    // A missing key, such as a VirtualTag seen when no bulk browse ran, throws
                    // KeyNotFoundException. It is caught below and yields no unit.
                    foreach (var virtualTagReferences in virtualTagToTagReferencesDictionary[nodeId])
                    {
                        unitReference = FindReference(virtualTagReferences, new NodeId(unitReferenceId));
                        if (unitReference != null)
                        {
                            // Once we have found it, no need to keep looking
                            break;
                        }
                    }

                    // Each entry is removed after use, so units for a VirtualTag can be resolved
                    // only once per pre-comb pass.
                    virtualTagToTagReferencesDictionary.Remove(nodeId);
                }
                catch (Exception ex)
                {
                    log.Debug(ex.Message);
                    unitReference = null;
                }
            }
            if (unitReference != null)
                return unitReference.DisplayName.ToString();
            else
                return string.Empty;
        }

        //Check if each nodeReference should be a signal
        public override bool SatisfiesHistorianSpecificSignalRequirements(NodeId nodeId, ReferenceDescriptionCollection references)
        {
            var nodeType = FindReference(references, ReferenceTypeIds.HasTypeDefinition);
            if (nodeType.BrowseName.Name == "VirtualTagType")
            {
                // When retired tag history is configured, VirtualTags are accepted even with no
                // tags below them.
                if (connectionConfig.IncludeSignalTypeDefinitions?.Contains("PCS7RetiredTagHistory") == true)
                    return true;

                // Otherwise a VirtualTag counts as a signal only if it organizes at least one tag.
                return references.Exists(reference => reference.ReferenceTypeId == ReferenceTypeIds.Organizes);
            }

            return true;
        }

        public override bool SkipNode(NodeId node)
        {
            return tagsToIgnore.Contains(node);
        }
    }
}
