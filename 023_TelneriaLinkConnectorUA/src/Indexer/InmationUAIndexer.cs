using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Indexer for Inmation servers. It names signals from the node identifier path and leaves
    /// units to the base class's value scaling.
    /// </summary>
    public class InmationUAIndexer : UAIndexer
    {
        public InmationUAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper, UAConnectionConfigV1 connectionConfig)
            : base(connectionService, uaWrapper, connectionConfig)
        {
        }

        /// <summary>
        /// Determine if the node is or is not a signal.
        /// </summary>
        /// <param name="nodeId">Browsed node id of the OPC UA signal</param>
        /// <param name="candidateAttributes">The collection of the candidates to be re-read for useful/required attributes</param>
        /// <param name="browseResult">Result of a browsed node. Should be populated as much as possible</param>
        public override bool IsSignal(NodeId nodeId, List<AttributeInfo> candidateAttributes, BrowseResult browseResult)
        {
            // No AccessLevel check is made here, unlike DataParc. Only the type definition and the
            // historian-specific check decide.
            var hasTypeDefinition = FindReference(browseResult.References, ReferenceTypeIds.HasTypeDefinition);
            return hasTypeDefinition != null && (IsSignalType(hasTypeDefinition) && SatisfiesHistorianSpecificSignalRequirements(nodeId, browseResult.References));
        }

        /// <summary>
        /// Take each node of type variable and make it a signal to send to Telneria
        /// </summary>
        /// <param name='candidateAttributes'>The collection of the candidates to be re-read for useful/required attributes</param>
        /// <param name='references'>References for each node</param>
        public override SignalWithIdInputV1 SignalFromNode(NodeId nodeId, List<AttributeInfo> candidateAttributes, ReferenceDescriptionCollection references)
        {
            var signal = new SignalWithIdInputV1();
            try
            {
                // For identifiers starting with '^', the name is the last segment after a '/' that
                // is not preceded by '^', with every '^' removed. For example, "^a/b^/c" splits
                // into "^a" and "b^/c", giving the name "b/c".
                if (nodeId.Identifier.ToString().StartsWith("^"))
                    signal.Name = Regex.Split(nodeId.Identifier.ToString(), @"(?<!\^)\/").Last().Replace("^", "");
                else
                {
                    // First() throws when DisplayName is missing. The catch below then logs the
                    // error and returns null for this node.
                    signal.Name = candidateAttributes.Where(o => o.Name.ToString() == "DisplayName").First().Value.ToString();
                }

                signal.DataId = nodeId.ToString();
                signal.DatasourceClass = "OPC-UA";
                signal.DatasourceId = DatasourceId;
                string description = string.Empty;
                if (candidateAttributes.Where(o => o.Name.ToString() == "Description").Count() > 0)
                {
                    description = candidateAttributes.Where(o => o.Name.ToString() == "Description").First().Value.ToString();
                    // An empty description is stored as null rather than as an empty string.
                    signal.Description = description != string.Empty ? description : null;
                }
                signal.InterpolationMethod = "Linear";
                string dataType;
                // A DataType entry must be present, or First() throws. When its value is not a
                // NodeId, the type-based unit and step interpolation are skipped and the signal
                // stays "Linear".
                if (candidateAttributes.Where(o => o.Name.ToString() == "DataType").First().Value is NodeId dataTypeKey)
                {
                    dataType = UAClientWrapper.GetDataType(serverUrl, dataTypeKey).ToLower();
                    // The type name is lower-cased before both checks, so "String" and "Boolean"
                    // match in any case.
                    if (dataType.ToLower().Contains("string"))
                    {
                        signal.ValueUnitOfMeasure = "string";
                        signal.InterpolationMethod = "Step";
                    }
                    else if (dataType.Contains("boolean"))
                    {
                        signal.ValueUnitOfMeasure = null;
                        signal.InterpolationMethod = "Step";
                    }
                }
                signal.AdditionalProperties = new List<ScalarPropertyV1>();
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Could not process item '{0}':\n{1}", nodeId.ToString(), ex);
                return null;
            }

            return signal;
        }

        public override string GetUnits(NodeId nodeId, ReferenceDescriptionCollection references, List<AttributeInfo> candidateAttributes)
        {
            // Override base class to disable units in the ConditionalMergeHelper because Inmation units are handled in the UAIndexer
            // by scaling the value by the units when the value is retrieved.
            throw new NotSupportedException();
        }
    }
}
