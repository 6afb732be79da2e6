using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Subclasses supply GetUnits and may override the crawl hooks; the base class walks the tree
    /// breadth-first from the objects folder and registers every variable that passes IsSignal.
    /// </summary>
    public abstract class UAIndexer
    {
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // ReSharper disable once InconsistentNaming
        protected List<string> ExcludeObjects = new List<string>();
        /// <summary>
        /// Stays null when the parameterless constructor is used, so Index would fail at PutSignal
        /// unless a subclass assigns it.
        /// </summary>
        protected IDatasourceConnectionServiceV2 connectionService;
        protected string DatasourceId;


        // ReSharper disable once InconsistentNaming
        protected List<uint> AttributesToRequest = new List<uint>
        {
            Attributes.Historizing,
            Attributes.DisplayName,
            Attributes.DataType,
            Attributes.Description
        };


        protected List<string> SignalTypeDefinitions = new List<string>();
        protected string serverUrl;
        protected IUAWrapper UAClientWrapper;
        /// <summary>
        /// Never set in this class, so GetUnits is only called once a subclass turns this on.
        /// </summary>
        protected bool unitsEnabled;

        /// <summary>
        /// Default for the UAIndexer that will not be crawling trees. Classes that need special logic can inherit and override the
        /// Crawl method.
        /// </summary>
        public UAIndexer()
        {
        }

        /// <summary>
        /// This constructor mostly assigns properties from the configuration file. It will be called upon receiving a construct
        /// message but will not be doing anything with those properties.
        /// </summary>
        public UAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper,
            UAConnectionConfigV1 connectionConfig)
        {
            this.connectionService = connectionService;
            UAClientWrapper = uaWrapper;

            serverUrl = connectionConfig.URL;
            DatasourceId = connectionConfig.Id;
            ExcludeObjects = connectionConfig.ExcludedObjects;
            SignalTypeDefinitions = connectionConfig.IncludeSignalTypeDefinitions;
            // Both lists may be absent from the configuration; replacing null with empty lets
            // GetLayerNodes call Exists without a null check.
            if (ExcludeObjects == null) ExcludeObjects = new List<string>();
            if (SignalTypeDefinitions == null) SignalTypeDefinitions = new List<string>();
        }

        /// <summary>
        ///     This function will index the currently-connected UA Server. Calls to this should come in the form of a PutSignals
        ///     call and it will send signal updates to Telneria Server.
        ///     
        ///     Explicitly, it will create signals of a connected UA server.
        /// </summary>
        public virtual void Index(SyncMode syncMode)
        {
            // This will be updated to hold the layer AFTER whatever it is currently holding
            var references = GetRootLayerObjectNodes();

            // Used to index the while loop.
            var lastLayerReached = false;
            var layerIndex = 0;

            // The loop runs until the next layer is found empty; the layer fetched on that pass is
            // still indexed before the loop ends.
            while (!lastLayerReached)
            {
                layerIndex++;
                log.DebugFormat("Getting layer {0}", layerIndex);

                // This assigns references to the next layer
                var layerNodeIds = GetLayerNodes(ref references);

                // GetLayerNodes has already swapped references for the next layer, so this tests
                // whether any objects remain below the variables just collected.
                if (references == null || !references.Any())
                {
                    lastLayerReached = true;
                }

                // This string is already interpolated, so a brace inside it would be read as a
                // format placeholder.
                log.DebugFormat($"Retrieved layer {layerIndex} with {layerNodeIds.Count} possible signals");

                // This will determine which variables on the layer are signals.
                CandidatesToSignalsHistorizing(layerNodeIds);

                log.DebugFormat("Indexed layer {0}", layerIndex);
            }
        }

        /// <summary>
        ///     This function will collect the objects on the OPC Server that is initially connected as well as the node Id to
        ///     find the corresponding nodes
        /// </summary>
        public virtual ReferenceDescriptionCollection GetRootLayerObjectNodes()
        {
            // This collects all of the Objects on the server, with no max results, on the references attribute
            return UAClientWrapper.OpcBrowseOneNode(serverUrl, ObjectIds.ObjectsFolder, 0,
                ReferenceTypeIds.HierarchicalReferences);
        }

        /// <summary>
        ///     This function will iterate through the given references (a layer of objects) and collect the variables
        ///     in that layer that conform to the signal criteria of the indexer.
        ///     It will then set references to be the NEXT layer of objects, as it only returns the variables.
        /// </summary>
        public virtual List<NodeId> GetLayerNodes(ref ReferenceDescriptionCollection references)
        {
            // This is going to set the reference collection to the next layer of the tree that
            // it is working on.
            var nextLayerReferences = new ReferenceDescriptionCollection();
            // This is going to set the node IDs to be the set of nodes to inspect for signals.
            var layerNodeIds = new List<NodeId>();

            // Iterating over all of the object nodes found in the previous layer.
            foreach (var rd in references.Where(r => r.NodeClass == NodeClass.Object))
            {
                // Each object gets its own browse call with no result cap, so a wide layer means
                // one server round trip per object.
                var nextRds = UAClientWrapper.OpcBrowseOneNode(serverUrl,
                    UAClientWrapper.ContractNodeId(serverUrl, rd.NodeId), 0, ReferenceTypeIds.HierarchicalReferences);


                foreach (var nextRd in nextRds)
                {
                    var nextNodeId = UAClientWrapper.ContractNodeId(serverUrl, nextRd.NodeId);

                    switch (nextRd.NodeClass)
                    {
                        // If we have an object node, we add it to the set of references for the next layer, unless
                        // it matches the list of excluded objects.
                        case NodeClass.Object:
                            // The match is a case-insensitive substring test on the display name,
                            // so an entry "Alarm" also drops "AlarmHistory". An excluded object's
                            // whole subtree is skipped, since it never joins the next layer.
                            if (ExcludeObjects.Exists(excluded =>
                                    nextRd.DisplayName.ToString().ToLower().Contains(excluded.ToLower())))
                                break;
                            nextLayerReferences.Add(nextRd);
                            break;
                        // Only variables whose parent is an object are collected; variables nested
                        // under other variables are never reached.
                        case NodeClass.Variable:

                            // If we want to skip a node, we should check that, first.
                            if (!SkipNode(nextNodeId))
                                layerNodeIds.Add(nextNodeId);
                            break;
                    }
                }
            }

            // Now, we assign references to represent the nodes we are about to explore.
            references = nextLayerReferences;

            // Finally, return the list of candidates to test.
            return layerNodeIds;
        }

        /// <summary>
        ///     This function will construct a SignalWithIdInputV1 object that can be sent to the Telneria server as a Signal Update
        /// </summary>
        public virtual SignalWithIdInputV1 SignalFromNode(NodeId nodeId, List<AttributeInfo> candidateAttributes,
            ReferenceDescriptionCollection references)
        {
            var signal = new SignalWithIdInputV1 {};
            try
            {
                // We have to grab the name explicitly
                signal.Name = candidateAttributes.Where(o => o.Name.ToString() == "DisplayName").First().Value
                    .ToString();
                signal.DataId = nodeId.ToString();
                signal.DatasourceClass = "OPC-UA";
                signal.DatasourceId = DatasourceId;

                // If the candidate has a description, then we should take that.
                if (candidateAttributes.Any(o => o.Name != null && o.Name.ToString() == "Description"))
                {
                    var descriptionAttribute = candidateAttributes.Where(o => o.Name.ToString() == "Description")
                        .First();
                    // A Description attribute whose value is null still gives an empty description
                    // rather than none.
                    signal.Description = descriptionAttribute == null || descriptionAttribute.Value == null
                        ? string.Empty
                        : descriptionAttribute.Value.ToString();
                }


                // Numeric types keep Linear; only string and boolean types switch to Step below.
                signal.InterpolationMethod = "Linear";

                if (candidateAttributes.Where(o => o.Name.ToString() == "DataType").First().Value is NodeId dataTypeId)
                {
                    // do some fun string contains to determine what it should contain
                    var dataType = UAClientWrapper.GetDataType(serverUrl, dataTypeId).ToLower();

                    if (dataType.Contains("string"))
                    {
                        // The assignment after the units step leaves this unit in place for
                        // string signals.
                        signal.ValueUnitOfMeasure = "string";
                        signal.InterpolationMethod = "Step";
                    }
                    else if (dataType.Contains("boolean"))
                    {
                        signal.ValueUnitOfMeasure = null;
                        signal.InterpolationMethod = "Step";
                    }
                }

                var units = string.Empty;
                if (unitsEnabled)
                {
                    units = GetUnits(nodeId, references, candidateAttributes);
                }

                // An empty units result is stored as null, not as an empty string.
                if (signal.ValueUnitOfMeasure != "string")
                    signal.ValueUnitOfMeasure = units != string.Empty ? units : null;

                signal.AdditionalProperties = new List<ScalarPropertyV1>();
            }
            catch (Exception e)
            {
                // This repeats the DisplayName lookup; a missing or null name is logged as empty.
                log.ErrorFormat("Could not process item '{0}':\n{1}",
                    candidateAttributes.Where(o => o.Name.ToString() == "DisplayName").FirstOrDefault()?.Value, e);
                return null;
            }

            return signal;
        }

        /// <summary>
        ///     This function will take a list of candidate NodeIDs and
        ///     return a list of DataID strings that are signals. As a side effect,
        ///     if a candidate is a signal, it will dispatch a PutSignal message.
        /// </summary>
        public List<string> CandidatesToSignalsHistorizing(List<NodeId> signalCandidates)
        {
            var signalsList = new List<string>();
            ReadValueIdCollection nodesToRead = new ReadValueIdCollection();
            BrowseDescriptionCollection descriptions = new BrowseDescriptionCollection();

            // In this loop, we have to register the attributes we want to request
            // to make sure that the list we receive back is equally-structured so that we can just iterate over it
            // instead of querying it.

            // We also cannot access each of the attributes of a NodeID, so we establish it here.
            foreach (var nodeId in signalCandidates)
            {
                // Every candidate adds exactly AttributesToRequest.Count reads in the same order.
                // The slicing by index further down depends on this fixed stride.
                foreach (var attribute in AttributesToRequest)
                {
                    var valueAttributeToRead = new ReadValueId
                    {
                        NodeId = nodeId,
                        AttributeId = attribute,
                        IndexRange = null,
                        DataEncoding = null
                    };

                    nodesToRead.Add(valueAttributeToRead);
                }

                // We have to make a browse description to determine if we should actually load this value into the system
                // or not. (Instead of presenting empty values).
                var browseDescription = new BrowseDescription
                {
                    NodeId = nodeId,
                    BrowseDirection = BrowseDirection.Forward,
                    ReferenceTypeId = ReferenceTypeIds.References,
                    IncludeSubtypes = true,
                    NodeClassMask = 0,
                    ResultMask = (uint)(
                        BrowseResultMask.ReferenceTypeId
                        | BrowseResultMask.IsForward
                        | BrowseResultMask.NodeClass
                        | BrowseResultMask.BrowseName
                        | BrowseResultMask.DisplayName
                        | BrowseResultMask.TypeDefinition
                    )
                };

                // Descriptions are added in candidate order, so allReferencesToCheck[index]
                // matches signalCandidates[index].
                descriptions.Add(browseDescription);
            }

            // We don't necessarily need to request nodes.
            if (signalCandidates.Count == 0)
            {
                // Returns before any server call, so an empty layer costs no read or browse
                // request.
                return signalsList;
            }


            // We need all of the read values.
            DataValueCollection readValues = UAClientWrapper.OpcRead(serverUrl, nodesToRead);
            // We have to read the allReferencesToCheck to determine if there are any readValues at all
            BrowseResultCollection allReferencesToCheck = UAClientWrapper.OpcBrowseManyNodes(serverUrl, descriptions, 0);

            // Runs after both batch requests and before any candidate is checked. An override must
            // keep the read and browse results aligned with the candidates.
            DoHistorianSpecificPreCombTasks(signalCandidates, allReferencesToCheck, readValues);

            for (var index = 0; index < signalCandidates.Count; index++)
            {
                var nodeId = signalCandidates[index];
                List<AttributeInfo> candidateAttributes;

                try
                {
                    // This is necessary: all of the arrays that we have requested have to be separated to match up with the
                    // NodeIDs that we request them from
                    var sizeOfAttributeSet = AttributesToRequest.Count;
                    // Example: with 4 attributes, candidate 2 uses entries 8 to 11 of both the
                    // read requests and the read values.
                    var attributeSetStart = sizeOfAttributeSet * index;

                    var attributesToRead = nodesToRead.GetRange(attributeSetStart, sizeOfAttributeSet);
                    var attributeValues = readValues.GetRange(attributeSetStart, sizeOfAttributeSet);

                    candidateAttributes =
                        AssembleCandidateAttributes(attributesToRead, attributeValues); // Our helper function
                }
                catch
                {
                    // Any failure, including a short read result or a bad attribute id, skips only
                    // this candidate.
                    log.ErrorFormat("Error with signal attributes; skipping signal with ID {0}", nodeId);
                    continue;
                }

                if (IsSignal(nodeId, candidateAttributes, allReferencesToCheck[index]))
                {
                    // The SignalFromNode function already has checks for if it is a signal. Since we know it is a signal,
                    // we can just bypass the SatisfiesHistorianSignalRequirements function.
                    var signal = SignalFromNode(nodeId, candidateAttributes, allReferencesToCheck[index].References);

                    if (signal == null)
                        continue;

                    // If we take requests individually like this, then we will have to send one for each signal
                    // there are as many as in the implementations
                    connectionService.PutSignal(signal);

                    signalsList.Add(signal.DataId);
                }
            }

            return signalsList;
        }


        /// <summary>
        ///     This function serves as a boolean check for if a node and its attributes are a signal. This is where you should
        ///     check things like Historizing and so on.
        /// </summary>
        public virtual bool IsSignal(NodeId nodeId, List<AttributeInfo> candidateAttributes,
            BrowseResult browseResult)
        {
            // Check values vs. what we expect
            string boolCheck = candidateAttributes.Where(o => o.Name.ToString() == "Historizing").First().Value
                .ToString();

            // Variables with no HasTypeDefinition reference are never signals.
            var typeReference = FindReference(browseResult.References, ReferenceTypeIds.HasTypeDefinition);

            return typeReference != null
                   && boolCheck == "True"
                   && IsSignalType(typeReference)
                   && SatisfiesHistorianSpecificSignalRequirements(nodeId, browseResult.References);
        }

        /// <summary>
        /// This function provides a boolean check for if the given node is a match against the SignalTypeDefinitions list
        /// </summary>
        public virtual bool IsSignalType(ReferenceDescription typeReference)
        {
            if (SignalTypeDefinitions == null || !SignalTypeDefinitions.Any())
            {
                // An empty list accepts every type definition.
                return true;
            }

            return SignalTypeDefinitions.Exists(typeDefinition =>
                typeDefinition == typeReference.BrowseName.Name);
        }

        /// <summary>
        /// This function provides a boolean check for if the given node should be skipped
        /// </summary>
        public virtual bool SkipNode(NodeId node)
        {
            return false;
        }

        /// <summary>
        /// This function serves as an additional boolean check over the IsSignal function to check if a signal is correct
        /// </summary>
        public virtual bool SatisfiesHistorianSpecificSignalRequirements(NodeId nodeId,
            ReferenceDescriptionCollection references)
        {
            return true;
        }

        /// <summary>
        /// This function is used so that historians can perform custom actions before the indexer runs checks typically
        /// This function is called after read and reference values have been collected but BEFORE the candidate loop starts
        /// </summary>
        public virtual void DoHistorianSpecificPreCombTasks(List<NodeId> signalCandidates,
            BrowseResultCollection browseResults, DataValueCollection readValues)
        {
            // Do Nothing by default
        }

        /// <summary>
        ///     This function pairs the attributes requested and the attributes received into a list to make checking for the
        ///     presence for those
        ///     attributes easier.
        /// </summary>
        public List<AttributeInfo> AssembleCandidateAttributes(List<ReadValueId> nodesRead,
            List<DataValue> readValues)
        {
            var candidateAttributes = new List<AttributeInfo>();
            var size = nodesRead.Count;

            for (var i = 0; i < size; i++)
            {
                // Check the status codes that are coming back in the DataValue objects.
                if (readValues[i].StatusCode == StatusCodes.BadAttributeIdInvalid)
                {
                    // Only BadAttributeIdInvalid rejects the candidate; any other bad status is
                    // kept and passed on in StatusCode.
                    throw new Exception("Bad attribute");
                }

                var attributeValue = new AttributeInfo
                {
                    ValueId = nodesRead[i],
                    Name = UAClientWrapper.GetAttributeName(nodesRead[i].AttributeId),
                    Value = readValues[i].Value,
                    StatusCode = readValues[i].StatusCode
                };
                candidateAttributes.Add(attributeValue);
            }

            return candidateAttributes;
        }


        /// <summary>
        ///     This function performs a LINQ query over a set of references to determine if a certain reference exists in the
        ///     collection
        /// </summary>
        /// <returns>
        ///     The reference desired, or null if it is not present
        /// </returns>
        public ReferenceDescription FindReference(ReferenceDescriptionCollection references, NodeId referenceId)
        {
            // Returns the first match in the order the server returned them, so a node with
            // several references of this type yields only the first.
            return references.Where(r => r.ReferenceTypeId.Equals(referenceId)).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Only called when unitsEnabled is true. An empty string means the signal has no units.
        /// </summary>
        public abstract string GetUnits(NodeId nodeId, ReferenceDescriptionCollection references,
            List<AttributeInfo> candidateAttributes);
    }
}
