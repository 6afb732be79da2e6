// Stand-in for Opc.Ua.NodeId, Opc.Ua.ExpandedNodeId and Opc.Ua.NamespaceTable of the OPC UA .NET libraries: node
// identifiers in the text form "ns=N;i=|s=|g=|b=", parsed, printed and compared by value.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Opc.Ua
{
    public enum IdType
    {
        Numeric,
        String,
        Guid,
        Opaque
    }

    public class NodeId : IEquatable<NodeId>
    {
        public NodeId(uint value) : this(value, 0)
        {
        }

        public NodeId(uint value, ushort namespaceIndex)
        {
            Identifier = value;
            IdType = IdType.Numeric;
            NamespaceIndex = namespaceIndex;
        }

        public NodeId(string value, ushort namespaceIndex)
        {
            Identifier = value ?? throw new ArgumentNullException(nameof(value));
            IdType = IdType.String;
            NamespaceIndex = namespaceIndex;
        }

        /// <summary>
        /// Parses the text form, e.g. "i=85", "ns=2;s=Plant.Temp", "ns=1;g=...", "ns=3;b=base64".
        /// </summary>
        public NodeId(string text)
        {
            var parsed = Parse(text);
            Identifier = parsed.Identifier;
            IdType = parsed.IdType;
            NamespaceIndex = parsed.NamespaceIndex;
        }

        internal NodeId(object identifier, IdType idType, ushort namespaceIndex)
        {
            Identifier = identifier;
            IdType = idType;
            NamespaceIndex = namespaceIndex;
        }

        public ushort NamespaceIndex { get; }
        public IdType IdType { get; }

        /// <summary>
        /// A uint, string, Guid or byte[], after the IdType.
        /// </summary>
        public object Identifier { get; }

        public static NodeId Parse(string text)
        {
            // A null text throws ArgumentNullException and an empty one fails with
            // BadNodeIdInvalid in this stub, while the library's NodeId.Parse returns NodeId.Null
            // for null or empty text.
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            var rest = text.Trim();
            ushort ns = 0;
            if (rest.StartsWith("ns=", StringComparison.Ordinal))
            {
                var semicolon = rest.IndexOf(';');
                if (semicolon < 0 || !ushort.TryParse(rest.Substring(3, semicolon - 3), NumberStyles.None, CultureInfo.InvariantCulture, out ns))
                    throw Invalid(text);
                rest = rest.Substring(semicolon + 1);
            }

            if (rest.Length < 2 || rest[1] != '=')
                throw Invalid(text);
            var body = rest.Substring(2);
            switch (rest[0])
            {
                case 'i':
                    if (!uint.TryParse(body, NumberStyles.None, CultureInfo.InvariantCulture, out var number))
                        throw Invalid(text);
                    return new NodeId(number, IdType.Numeric, ns);
                case 's':
                    return new NodeId(body, IdType.String, ns);
                case 'g':
                    if (!Guid.TryParse(body, out var guid))
                        throw Invalid(text);
                    return new NodeId(guid, IdType.Guid, ns);
                case 'b':
                    try
                    {
                        return new NodeId(Convert.FromBase64String(body), IdType.Opaque, ns);
                    }
                    catch (FormatException)
                    {
                        throw Invalid(text);
                    }
                default:
                    throw Invalid(text);
            }
        }

        private static ServiceResultException Invalid(string text)
        {
            return new ServiceResultException(StatusCodes.BadNodeIdInvalid, "Cannot parse node id text: '" + text + "'");
        }

        public override string ToString()
        {
            var prefix = NamespaceIndex == 0 ? "" : "ns=" + NamespaceIndex.ToString(CultureInfo.InvariantCulture) + ";";
            return prefix + IdentifierText;
        }

        /// <summary>
        /// The identifier part of the text form, e.g. "i=85" or "s=Plant.Temp".
        /// </summary>
        internal string IdentifierText
        {
            get
            {
                switch (IdType)
                {
                    case IdType.Numeric:
                        return "i=" + ((uint)Identifier).ToString(CultureInfo.InvariantCulture);
                    case IdType.String:
                        return "s=" + Identifier;
                    case IdType.Guid:
                        return "g=" + ((Guid)Identifier).ToString();
                    default:
                        return "b=" + Convert.ToBase64String((byte[])Identifier);
                }
            }
        }

        public bool Equals(NodeId other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (NamespaceIndex != other.NamespaceIndex || IdType != other.IdType)
                return false;
            if (IdType == IdType.Opaque)
                return ((byte[])Identifier).SequenceEqual((byte[])other.Identifier);
            return Identifier.Equals(other.Identifier);
        }

        public override bool Equals(object obj)
        {
            if (obj is ExpandedNodeId expanded)
                return Equals(expanded.InnerNodeId);
            return Equals(obj as NodeId);
        }

        public override int GetHashCode()
        {
            var hash = IdType == IdType.Opaque
                ? ((byte[])Identifier).Aggregate(17, (h, b) => h * 31 + b)
                : Identifier.GetHashCode();
            return (hash * 397) ^ NamespaceIndex ^ ((int)IdType << 16);
        }

        public static bool operator ==(NodeId a, NodeId b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(NodeId a, NodeId b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// A node id that may carry its namespace as a URI instead of an index.
    /// </summary>
    public class ExpandedNodeId
    {
        public ExpandedNodeId(NodeId nodeId)
        {
            InnerNodeId = nodeId;
        }

        public ExpandedNodeId(NodeId nodeId, string namespaceUri)
        {
            InnerNodeId = nodeId;
            NamespaceUri = namespaceUri;
        }

        internal NodeId InnerNodeId { get; }
        public string NamespaceUri { get; }
        public object Identifier => InnerNodeId?.Identifier;

        public static implicit operator ExpandedNodeId(NodeId nodeId)
        {
            return ReferenceEquals(nodeId, null) ? null : new ExpandedNodeId(nodeId);
        }

        /// <summary>
        /// The local node id: a namespace URI is turned into its index in the table; null when the URI is not in it.
        /// </summary>
        public static NodeId ToNodeId(ExpandedNodeId nodeId, NamespaceTable namespaceTable)
        {
            if (nodeId == null || nodeId.InnerNodeId == null)
                return null;
            if (nodeId.NamespaceUri == null)
                return nodeId.InnerNodeId;
            var index = namespaceTable?.GetIndex(nodeId.NamespaceUri) ?? -1;
            if (index < 0)
                return null;
            return new NodeId(nodeId.InnerNodeId.Identifier, nodeId.InnerNodeId.IdType, (ushort)index);
        }

        public override string ToString()
        {
            if (InnerNodeId == null)
                return string.Empty;
            return NamespaceUri == null ? InnerNodeId.ToString() : "nsu=" + NamespaceUri + ";" + InnerNodeId.IdentifierText;
        }

        /// <summary>
        /// This stub defines no == operator for ExpandedNodeId, so == between two of them compares
        /// references and only Equals compares values; the library overloads == to compare by
        /// value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ExpandedNodeId other)
                return Equals(NamespaceUri, other.NamespaceUri) && InnerNodeId == other.InnerNodeId;
            if (obj is NodeId nodeId)
                return NamespaceUri == null && InnerNodeId == nodeId;
            return false;
        }

        public override int GetHashCode()
        {
            return InnerNodeId?.GetHashCode() ?? 0;
        }
    }

    /// <summary>
    /// The server's namespace URIs; a URI's position is its namespace index.
    /// </summary>
    public class NamespaceTable
    {
        private readonly List<string> uris = new List<string>();

        public NamespaceTable(IEnumerable<string> namespaceUris)
        {
            uris.AddRange(namespaceUris);
        }

        public int Count => uris.Count;

        public int GetIndex(string uri)
        {
            return uris.IndexOf(uri);
        }

        public string GetString(uint index)
        {
            return index < uris.Count ? uris[(int)index] : null;
        }
    }
}
