using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Indexer for DataParc servers. It can mirror the browsed object and view hierarchy as an
    /// asset tree, and it indexes each variable node as a signal at most once per Index run.
    /// </summary>
    public class DataParcUAIndexer : UAIndexer
    {
        public static string DatasourceTypeName = "DataParcUAServer";
        
        private const uint DefaultMaxNodesPerServerRequest = 25000;
        
        private readonly bool buildAssetTree;
        private readonly bool verboseLogging;
        private readonly uint maxNodesPerBatch;
        private readonly string datasourceName;
        /// <summary>
        /// Holds contracted node ids already sent as signal candidates in the current run. Index
        /// clears it, so duplicates are suppressed across the whole tree but not across runs.
        /// </summary>
        private readonly HashSet<NodeId> processedNodeIds = new HashSet<NodeId>();
        private readonly string[] configuredRootNodeIds;

        public DataParcUAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper, UAConnectionConfigV1 connectionConfig)
            : base(connectionService, uaWrapper, connectionConfig)
        {
            // Override base class to enable units in the ConditionalMergeHelper
            unitsEnabled = true;
            datasourceName = connectionConfig.Name;
            verboseLogging = connectionConfig.VerboseLogging;
            // AccessLevel is requested so that IsSignal can check the HistoryRead bit. Without it
            // IsSignal always returns false.
            AttributesToRequest.Add(Attributes.AccessLevel);
            configuredRootNodeIds = connectionConfig.RootNodeIds;
            buildAssetTree = connectionConfig.CreateAssetTree ?? false;
            // The batch size is passed as the per-request node limit to the initial browse of each
            // node. Any remainder is fetched through continuation points.
            maxNodesPerBatch = connectionConfig.MaxNodesPerServerRequest ?? DefaultMaxNodesPerServerRequest;
        }

        public override void Index(SyncMode syncMode)
        {
            // Stays null when no asset tree is built, so relationships are only created while
            // buildAssetTree is true.
            string datasourceRootAssetDataId = null;
            if (buildAssetTree)
            {
                var datasourceRootAsset = new AssetInputV1
                {
                    Name = datasourceName,
                    DataId = DatasourceId
                };
                datasourceRootAssetDataId = datasourceRootAsset.DataId;
                connectionService.PutRootAsset(datasourceRootAsset);
            }

            // Clearing must happen before browsing starts, otherwise a second Index call would
            // treat every signal as a duplicate and index nothing.
            processedNodeIds.Clear();
            foreach (ReferenceDescription rootLayerNode in GetRootLayerObjectNodes())
            {
                SyncNode(rootLayerNode, datasourceRootAssetDataId);
            }
        }

        public override ReferenceDescriptionCollection GetRootLayerObjectNodes()
        {
            // Configured root ids are used when present; a null or empty list falls back to the
            // standard Views folder. An unparsable id makes NodeId.Parse throw before any
            // browsing.
            var browsePaths = (configuredRootNodeIds?.Any() == true
                    ? configuredRootNodeIds.Select(NodeId.Parse)
                    : new[] { ObjectIds.ViewsFolder })
                .ToList();
            // Each root is browsed one level deep over hierarchical references, and the results of
            // all roots are concatenated in the order of the roots.
            var browsePathResults = browsePaths.Select(x => (List<ReferenceDescription>) UAClientWrapper.OpcBrowseOneNode(serverUrl, x, 0u, ReferenceTypeIds.HierarchicalReferences));
            var browseResults = new ReferenceDescriptionCollection();
            foreach (var browseResult in browsePathResults)
            {
                browseResults.AddRange(browseResult);
            }
            return browseResults;
        }

        public override string GetUnits(NodeId nodeId, ReferenceDescriptionCollection references, List<AttributeInfo> candidateAttributes)
        {
            // Deal with mixed data types
            var dataType = candidateAttributes.FirstOrDefault(x => x.Name == "DataType");
            // String-typed variables are given the unit "string" without reading engineering
            // units. This matches how the other indexers mark string signals.
            if (dataType != null && dataType.Value is NodeId dataTypeKey && dataTypeKey.Identifier as uint? == DataTypes.String)
                return "string";

            // The unit value is read only when an EngineeringUnits reference exists, which saves a
            // server round trip for nodes that have none.
            var euReference = references.FirstOrDefault(reference => reference.BrowseName == "EngineeringUnits");
            if (euReference == null)
                return string.Empty;
            // The Value attribute is read from the EngineeringUnits property node. Only an EUInformation
            // body yields a unit; any other result gives an empty string.
            ReadValueIdCollection euNameAttribute = new ReadValueIdCollection
            {
                new ReadValueId { NodeId = UAClientWrapper.ContractNodeId(serverUrl, euReference.NodeId), AttributeId = Attributes.Value },
            };
            DataValueCollection euAttributeResult = UAClientWrapper.OpcRead(serverUrl, euNameAttribute);
            if (euAttributeResult.Any() && euAttributeResult.First().Value is ExtensionObject extensionObject)
                if (extensionObject.Body is EUInformation euInformation)
                    return euInformation.DisplayName.Text;
            return string.Empty;
        }

        public override bool IsSignal(NodeId nodeId, List<AttributeInfo> candidateAttributes, BrowseResult browseResult)
        {
            // AccessLevel arrives as a boxed byte. The casts below rely on that, and a different
            // boxed type would throw.
            var accessLevelAttribute = candidateAttributes.FirstOrDefault(attribute => attribute.Name == "AccessLevel");

            // Can't extract from a node with no access level
            if (accessLevelAttribute == null)
                return false;

            // We need to read historical data, so check that the AccessLevel (bitwise) includes HistoryRead
            if ((((byte) accessLevelAttribute.Value & AccessLevels.HistoryRead) != AccessLevels.HistoryRead) &&
                (((byte) accessLevelAttribute.Value & AccessLevels.HistoryReadOrWrite) != AccessLevels.HistoryReadOrWrite))
                return false;

            // The type definition must also qualify through IsSignalType and the
            // historian-specific check.
            var hasTypeDefinition = FindReference(browseResult.References, ReferenceTypeIds.HasTypeDefinition);
            if (hasTypeDefinition == null)
                return false; // Some nodes don't have type definitions, skip those too
            return IsSignalType(hasTypeDefinition) && SatisfiesHistorianSpecificSignalRequirements(nodeId, browseResult.References);
        }

        /// <summary>
        /// Sync one node. When an asset tree is built, the node is created as an asset under its parent.
        /// Candidate signals below the node are indexed and its child objects are synced in turn.
        /// </summary>
        /// <param name='nodeReference'>Node to sync and to build out further</param>
        /// <param name='parentDataId'>Asset parent of the given node reference that is the root of this further asset branch</param>
        internal void SyncNode(ReferenceDescription nodeReference, string parentDataId)
        {
            // Stays null when no asset tree is built. Child nodes then get a null parent id, which
            // is unused in that mode.
            string currentAssetDataId = null;

            // Push the node to Telneria as an asset
            if (buildAssetTree)
            {
                var asset = new AssetInputV1
                {
                    Name = nodeReference.DisplayName.ToString(),
                    DataId = nodeReference.NodeId.ToString()
                };
                currentAssetDataId = asset.DataId;
                connectionService.PutAsset(asset);
                var assetTreeInput = new AssetTreeSingleInputV1
                {
                    ParentDataId = parentDataId,
                    ChildDataId = asset.DataId
                };
                connectionService.PutRelationship(assetTreeInput);
            }

            // The node id is contracted before browsing, the same form DedupeCandidateSignals uses
            // as its key.
            var higherOrderObjects = UAClientWrapper.OpcBrowseOneNodeInitialBatch(serverUrl, UAClientWrapper.ContractNodeId(serverUrl, nodeReference.NodeId), maxNodesPerBatch, ReferenceTypeIds.HierarchicalReferences, out var continuationPoint);
            // Signals in each batch are indexed immediately. Only object and view references are
            // kept for recursion, so memory grows with the number of containers, not with the
            // number of signals.
            var higherOrderNodes = ProcessNodes(higherOrderObjects, currentAssetDataId);

            // Iterate through each higher order node in the OPC UA model (read: keep processing all possible batches til they're gone)
            while (continuationPoint != null)
            {
                var higherOrderNextBatch = UAClientWrapper.OpcBrowseOneNodeNextBatch(serverUrl, continuationPoint, out continuationPoint);
                higherOrderNodes.AddRange(ProcessNodes(higherOrderNextBatch, currentAssetDataId));
            }

            // Recursion is depth-first with no cycle check for objects. A hierarchy that loops
            // back to an ancestor object would recurse without end. Only variables are
            // deduplicated.
            foreach (var higherOrderNode in higherOrderNodes)
                SyncNode(higherOrderNode, currentAssetDataId);
        }

        /// <summary>
        /// Take a given collection of nodes, separate the signal candidates from the object and view nodes,
        /// index all of the valid signals, and return all of the object and view node references
        /// </summary>
        /// <param name="nodes">A collection of nodes provided by an OPC Browse call on a given Node Id</param>
        /// <param name="parentAssetId">The asset representation of the parent node that will be the parent
        ///     in the index calls in Telneria</param>
        internal List<ReferenceDescription> ProcessNodes(List<ReferenceDescription> nodes, string parentAssetId = null)
        {
            // An empty batch returns early and makes no index calls.
            if (!nodes.Any())
                return new List<ReferenceDescription>();

            var signalCandidateReferences = new List<ReferenceDescription>();
            var higherOrderReferences = new List<ReferenceDescription>();
            foreach (var nodeReference in nodes)
                switch (nodeReference.NodeClass)
                {
                    case NodeClass.Variable:
                        signalCandidateReferences.Add(nodeReference);
                        break;
                    case NodeClass.Object:
                    case NodeClass.View:
                        higherOrderReferences.Add(nodeReference);
                        break;
                    // Nodes of other classes, such as methods, are neither indexed nor descended
                    // into.
                    default:
                        break;
                }

            // Some flavors of OPC UA have duplicate signals in the model so we want to avoid re-indexing 
            // potentially thousands of duplicates. That process takes a considerable amount of time.
            var uniqueIdSignalCandidateNodes = DedupeCandidateSignals(signalCandidateReferences);
            if (uniqueIdSignalCandidateNodes.Any())
            {
                // Relationships are created only for the data ids returned here, so candidates
                // rejected as non-signals never get attached to an asset.
                var signalDataIds = CandidatesToSignalsHistorizing(uniqueIdSignalCandidateNodes);
                if (buildAssetTree)
                {
                    foreach (var signalDataId in signalDataIds)
                    {
                        // Associate the signal with its parent asset in the asset tree
                        var relationship = new AssetTreeSingleInputV1
                        {
                            ParentDataId = parentAssetId,
                            ChildDataId = signalDataId
                        };
                        connectionService.PutRelationship(relationship);
                    }
                }
            }

            return higherOrderReferences;
        }

        /// <summary>
        /// Returns contracted ids not seen earlier in this run and records them as seen. Duplicates
        /// are dropped both within a batch and across batches. For example, ids A, B, A with A
        /// already seen returns only B.
        /// </summary>
        internal List<NodeId> DedupeCandidateSignals(List<ReferenceDescription> nodeReferences)
        {
            var duplicateNodeIds = new List<NodeId>();
            var uniqueNodeIds = new List<NodeId>();

            foreach (var nodeId in nodeReferences.Select(x => UAClientWrapper.ContractNodeId(serverUrl, x.NodeId)))
                if (processedNodeIds.Contains(nodeId))
                    duplicateNodeIds.Add(nodeId);
                else
                {
                    processedNodeIds.Add(nodeId);
                    uniqueNodeIds.Add(nodeId);
                }

            // Duplicates are listed only when verbose logging is on, because the list can be long.
            if (duplicateNodeIds.Any() && verboseLogging)
                connectionService.Log.WarnFormat("{0} duplicate(s) found in a candidate batch of {1} signal(s). Duplicate Ids: {2}", duplicateNodeIds.Count, nodeReferences.Count,
                    string.Join(",", duplicateNodeIds.Select(x => x.ToString())));

            return uniqueNodeIds;
        }
    }
}
