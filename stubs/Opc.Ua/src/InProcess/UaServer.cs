// Stand-in for an OPC UA server (the historian or simulator the UA connector talks to): an in-process server with an
// address space and recorded values loaded from the stand-in's data file (see UaDataFile), serving Browse/BrowseNext
// with continuation points, Read, raw HistoryRead with bounds and paging, and the server status.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opc.Ua.InProcess
{
    internal class UaReference
    {
        public NodeId ReferenceTypeId;
        public bool IsForward;
        public NodeId TargetId;
    }

    internal class UaNode : INode
    {
        public NodeId Id;
        public NodeClass NodeClass { get; set; }
        public QualifiedName BrowseName { get; set; }
        public LocalizedText DisplayName { get; set; }
        public LocalizedText Description;
        public NodeId DataType;
        public bool Historizing;
        public byte AccessLevel;
        public object Value;
        public NodeId SuperTypeId;
        public readonly List<UaReference> References = new List<UaReference>();
        public readonly List<DataValue> History = new List<DataValue>();

        ExpandedNodeId INode.NodeId => Id;

        public NodeId TypeDefinitionId => References
            .FirstOrDefault(r => r.IsForward && r.ReferenceTypeId == ReferenceTypeIds.HasTypeDefinition)?.TargetId;
    }

    internal class UaServer
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, List<ReferenceDescription>> browseContinuations = new Dictionary<string, List<ReferenceDescription>>();
        private readonly Dictionary<string, uint> browseContinuationSizes = new Dictionary<string, uint>();
        private readonly Dictionary<string, List<DataValue>> historyContinuations = new Dictionary<string, List<DataValue>>();

        public UaServer(string url)
        {
            Url = url;
        }

        public string Url { get; }
        public string User;
        public string Password;
        public readonly List<string> NamespaceUris = new List<string>();
        public readonly Dictionary<NodeId, UaNode> Nodes = new Dictionary<NodeId, UaNode>();

        public bool Matches(string url)
        {
            return url != null && string.Equals(Url.TrimEnd('/'), url.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A server with a configured user takes only that user's name and password; one without takes anonymous users
        /// and any user name.
        /// </summary>
        public UserTokenPolicyCollection UserTokenPolicies
        {
            get
            {
                var policies = new UserTokenPolicyCollection();
                if (User == null)
                    policies.Add(new UserTokenPolicy(UserTokenType.Anonymous));
                policies.Add(new UserTokenPolicy(UserTokenType.UserName));
                return policies;
            }
        }

        public void CheckIdentity(IUserIdentity identity)
        {
            var tokenType = identity?.TokenType ?? UserTokenType.Anonymous;
            if (!UserTokenPolicies.Exists(p => p.TokenType == tokenType))
                throw new ServiceResultException(StatusCodes.BadIdentityTokenInvalid, "The server does not accept " + tokenType + " identities");
            if (User != null && (!(identity is UserIdentity user) || user.UserName != User || user.Password != Password))
                throw new ServiceResultException(StatusCodes.BadIdentityTokenRejected, "User name or password rejected");
        }

        public UaNode Find(NodeId nodeId)
        {
            return nodeId != null && Nodes.TryGetValue(nodeId, out var node) ? node : null;
        }

        private bool IsTypeOf(NodeId referenceTypeId, NodeId wanted, bool includeSubtypes)
        {
            if (wanted == null)
                return true;
            for (var current = referenceTypeId; current != null; current = Find(current)?.SuperTypeId)
            {
                if (current == wanted)
                    return true;
                if (!includeSubtypes)
                    return false;
            }
            return false;
        }

        /// <summary>
        /// The node's references that match the description, at most maxReferences of them (0: all); the rest wait
        /// behind the result's continuation point.
        /// </summary>
        public BrowseResult Browse(BrowseDescription description, uint maxReferences)
        {
            if (description.NodeId == null)
                return new BrowseResult { StatusCode = StatusCodes.BadNodeIdInvalid };
            var node = Find(description.NodeId);
            if (node == null)
                return new BrowseResult { StatusCode = StatusCodes.BadNodeIdUnknown };

            var mask = (BrowseResultMask)description.ResultMask;
            var found = new List<ReferenceDescription>();
            foreach (var reference in node.References)
            {
                if (description.BrowseDirection == BrowseDirection.Forward && !reference.IsForward ||
                    description.BrowseDirection == BrowseDirection.Inverse && reference.IsForward)
                    continue;
                if (!IsTypeOf(reference.ReferenceTypeId, description.ReferenceTypeId, description.IncludeSubtypes))
                    continue;
                var target = Find(reference.TargetId);
                if (target == null || description.NodeClassMask != 0 && (description.NodeClassMask & (uint)target.NodeClass) == 0)
                    continue;
                found.Add(new ReferenceDescription
                {
                    NodeId = target.Id,
                    ReferenceTypeId = mask.HasFlag(BrowseResultMask.ReferenceTypeId) ? reference.ReferenceTypeId : null,
                    IsForward = mask.HasFlag(BrowseResultMask.IsForward) && reference.IsForward,
                    NodeClass = mask.HasFlag(BrowseResultMask.NodeClass) ? target.NodeClass : NodeClass.Unspecified,
                    BrowseName = mask.HasFlag(BrowseResultMask.BrowseName) ? target.BrowseName : null,
                    DisplayName = mask.HasFlag(BrowseResultMask.DisplayName) ? target.DisplayName : null,
                    TypeDefinition = mask.HasFlag(BrowseResultMask.TypeDefinition) ? target.TypeDefinitionId : null
                });
            }
            return NextBrowsePage(found, maxReferences);
        }

        private BrowseResult NextBrowsePage(List<ReferenceDescription> references, uint maxReferences)
        {
            var result = new BrowseResult { StatusCode = StatusCodes.Good };
            if (maxReferences == 0 || references.Count <= maxReferences)
            {
                result.References.AddRange(references);
                return result;
            }
            result.References.AddRange(references.Take((int)maxReferences));
            // Continuation points are held server-wide rather than per session, with no cap on
            // their number, and live until BrowseNext uses or releases them; an OPC UA server ties
            // them to the session and drops them when it closes.
            result.ContinuationPoint = Guid.NewGuid().ToByteArray();
            lock (sync)
            {
                var key = Convert.ToBase64String(result.ContinuationPoint);
                browseContinuations[key] = references.Skip((int)maxReferences).ToList();
                browseContinuationSizes[key] = maxReferences;
            }
            return result;
        }

        /// <summary>
        /// The next page behind a continuation point, which is used up; with release, the point is only dropped.
        /// </summary>
        public BrowseResult BrowseNext(byte[] continuationPoint, bool release)
        {
            List<ReferenceDescription> rest;
            uint size;
            lock (sync)
            {
                var key = continuationPoint == null ? "" : Convert.ToBase64String(continuationPoint);
                if (!browseContinuations.TryGetValue(key, out rest))
                    return new BrowseResult { StatusCode = StatusCodes.BadContinuationPointInvalid };
                size = browseContinuationSizes[key];
                browseContinuations.Remove(key);
                browseContinuationSizes.Remove(key);
            }
            return release ? new BrowseResult { StatusCode = StatusCodes.Good } : NextBrowsePage(rest, size);
        }

        public DataValue Read(ReadValueId readValueId)
        {
            var node = Find(readValueId.NodeId);
            if (node == null)
                return new DataValue { StatusCode = StatusCodes.BadNodeIdUnknown };
            var isVariable = node.NodeClass == NodeClass.Variable || node.NodeClass == NodeClass.VariableType;
            object value;
            switch (readValueId.AttributeId)
            {
                case Attributes.NodeId:
                    value = node.Id;
                    break;
                case Attributes.NodeClass:
                    value = (int)node.NodeClass;
                    break;
                case Attributes.BrowseName:
                    value = node.BrowseName;
                    break;
                case Attributes.DisplayName:
                    value = node.DisplayName;
                    break;
                case Attributes.Description:
                    value = node.Description ?? new LocalizedText(string.Empty);
                    break;
                case Attributes.Value when isVariable:
                    value = node.Value ?? node.History.LastOrDefault(v => StatusCode.IsGood(v.StatusCode))?.Value;
                    break;
                case Attributes.DataType when isVariable:
                    value = node.DataType;
                    break;
                case Attributes.AccessLevel when node.NodeClass == NodeClass.Variable:
                    value = node.AccessLevel;
                    break;
                case Attributes.Historizing when node.NodeClass == NodeClass.Variable:
                    value = node.Historizing;
                    break;
                // Only the attributes above are served: any other, such as ValueRank,
                // ArrayDimensions or UserAccessLevel, gives BadAttributeIdInvalid in this stub,
                // whereas an OPC UA server returns them for variables. Index ranges and data
                // encodings are not applied.
                default:
                    return new DataValue { StatusCode = StatusCodes.BadAttributeIdInvalid };
            }
            // The source timestamp is set to now for every attribute, where OPC UA gives one only
            // with the Value attribute; a value taken from the history also gets the current time
            // here, not its recorded one.
            return new DataValue(new Variant(value), StatusCodes.Good, DateTime.UtcNow) { ServerTimestamp = DateTime.UtcNow };
        }

        /// <summary>
        /// Raw history of one node: values with StartTime &lt;= time &lt; EndTime (newest first when EndTime is before
        /// StartTime), with ReturnBounds the values bounding the range (BadBoundNotFound where there is none), at most
        /// NumValuesPerNode values (0: all) with the rest behind a continuation point.
        /// </summary>
        public HistoryReadResult HistoryRead(ReadRawModifiedDetails details, HistoryReadValueId nodeToRead, bool releaseContinuationPoints)
        {
            List<DataValue> values;
            if (nodeToRead.ContinuationPoint != null)
            {
                lock (sync)
                {
                    var key = Convert.ToBase64String(nodeToRead.ContinuationPoint);
                    if (!historyContinuations.TryGetValue(key, out values))
                        return new HistoryReadResult { StatusCode = StatusCodes.BadContinuationPointInvalid };
                    historyContinuations.Remove(key);
                }
            }
            else
            {
                if (releaseContinuationPoints)
                    return new HistoryReadResult { StatusCode = StatusCodes.Good };
                var node = Find(nodeToRead.NodeId);
                if (node == null)
                    return new HistoryReadResult { StatusCode = StatusCodes.BadNodeIdUnknown };
                // Modified-value history is not kept, so a request with IsReadModified is refused
                // with BadHistoryOperationUnsupported. The AccessLevel bit, not the Historizing
                // flag, decides whether raw history can be read.
                if (node.NodeClass != NodeClass.Variable || (node.AccessLevel & AccessLevels.HistoryRead) == 0 || details.IsReadModified)
                    return new HistoryReadResult { StatusCode = StatusCodes.BadHistoryOperationUnsupported };
                values = SelectRaw(node.History, details);
            }

            if (releaseContinuationPoints)
                return new HistoryReadResult { StatusCode = StatusCodes.Good };

            var result = new HistoryReadResult { StatusCode = StatusCodes.Good };
            var page = details.NumValuesPerNode == 0 ? values : values.Take((int)details.NumValuesPerNode).ToList();
            if (page.Count < values.Count)
            {
                result.ContinuationPoint = Guid.NewGuid().ToByteArray();
                lock (sync)
                    historyContinuations[Convert.ToBase64String(result.ContinuationPoint)] = values.Skip(page.Count).ToList();
            }
            result.HistoryData = new ExtensionObject(new HistoryData { DataValues = new DataValueCollection(page) });
            return result;
        }

        private static List<DataValue> SelectRaw(List<DataValue> history, ReadRawModifiedDetails details)
        {
            var start = details.StartTime.ToUniversalTime();
            var end = details.EndTime.ToUniversalTime();
            var forward = end >= start;
            var from = forward ? start : end;
            var to = forward ? end : start;

            var selected = history.Where(v => v.SourceTimestamp >= from && (v.SourceTimestamp < to || from == to && v.SourceTimestamp == from))
                .Select(Copy).ToList();
            if (details.ReturnBounds)
            {
                if (!history.Any(v => v.SourceTimestamp == from))
                {
                    var before = history.LastOrDefault(v => v.SourceTimestamp < from);
                    selected.Insert(0, before != null ? Copy(before) : BoundNotFound(from));
                }
                if (from != to)
                {
                    var after = history.FirstOrDefault(v => v.SourceTimestamp >= to);
                    selected.Add(after != null ? Copy(after) : BoundNotFound(to));
                }
            }
            if (!forward)
                selected.Reverse();
            return selected;
        }

        private static DataValue Copy(DataValue value)
        {
            return new DataValue(value.WrappedValue, value.StatusCode, value.SourceTimestamp);
        }

        private static DataValue BoundNotFound(DateTime time)
        {
            return new DataValue(new Variant(null), StatusCodes.BadBoundNotFound, time);
        }
    }
}
