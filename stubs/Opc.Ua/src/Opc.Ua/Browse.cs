// Stand-in for the OPC UA .NET libraries' browse types the UA connector uses: NodeClass, BrowseDirection,
// BrowseResultMask, ReferenceDescription, BrowseDescription, BrowseResult (with their collections), RequestHeader,
// ViewDescription and INode.
using System;
using System.Collections.Generic;

namespace Opc.Ua
{
    [Flags]
    public enum NodeClass
    {
        Unspecified = 0,
        Object = 1,
        Variable = 2,
        Method = 4,
        ObjectType = 8,
        VariableType = 16,
        ReferenceType = 32,
        DataType = 64,
        View = 128
    }

    /// <summary>
    /// This stub has no Invalid member, which the library's BrowseDirection defines as 3.
    /// </summary>
    public enum BrowseDirection
    {
        Forward = 0,
        Inverse = 1,
        Both = 2
    }

    /// <summary>
    /// The library also defines the combined masks ReferenceTypeInfo (3) and TargetInfo (60), which
    /// this stub lacks.
    /// </summary>
    [Flags]
    public enum BrowseResultMask
    {
        None = 0,
        ReferenceTypeId = 1,
        IsForward = 2,
        NodeClass = 4,
        BrowseName = 8,
        DisplayName = 16,
        TypeDefinition = 32,
        All = 63
    }

    public class ReferenceDescription
    {
        public NodeId ReferenceTypeId { get; set; }
        public bool IsForward { get; set; }
        public ExpandedNodeId NodeId { get; set; }
        public QualifiedName BrowseName { get; set; }
        public LocalizedText DisplayName { get; set; }
        public NodeClass NodeClass { get; set; }
        public ExpandedNodeId TypeDefinition { get; set; }

        public override string ToString()
        {
            return DisplayName?.ToString() ?? base.ToString();
        }
    }

    public class ReferenceDescriptionCollection : List<ReferenceDescription>
    {
        public ReferenceDescriptionCollection()
        {
        }

        public ReferenceDescriptionCollection(IEnumerable<ReferenceDescription> references) : base(references)
        {
        }
    }

    public class BrowseDescription
    {
        public NodeId NodeId { get; set; }
        public BrowseDirection BrowseDirection { get; set; }
        public NodeId ReferenceTypeId { get; set; }
        public bool IncludeSubtypes { get; set; }

        /// <summary>
        /// NodeClass bits of the targets to return; 0 returns every class.
        /// </summary>
        public uint NodeClassMask { get; set; }

        /// <summary>
        /// BrowseResultMask bits of the fields to fill.
        /// </summary>
        public uint ResultMask { get; set; }
    }

    public class BrowseDescriptionCollection : List<BrowseDescription>
    {
        public BrowseDescriptionCollection()
        {
        }

        public BrowseDescriptionCollection(IEnumerable<BrowseDescription> descriptions) : base(descriptions)
        {
        }
    }

    public class BrowseResult
    {
        public StatusCode StatusCode { get; set; }
        public byte[] ContinuationPoint { get; set; }
        public ReferenceDescriptionCollection References { get; set; } = new ReferenceDescriptionCollection();
    }

    public class BrowseResultCollection : List<BrowseResult>
    {
    }

    /// <summary>
    /// Empty here, like ViewDescription below; the library's classes carry fields such as
    /// RequestHandle and TimeoutHint, and ViewId and ViewVersion.
    /// </summary>
    public class RequestHeader
    {
    }

    public class ViewDescription
    {
    }

    /// <summary>
    /// A node as the client's node cache holds it.
    /// </summary>
    public interface INode
    {
        ExpandedNodeId NodeId { get; }
        NodeClass NodeClass { get; }
        QualifiedName BrowseName { get; }
        LocalizedText DisplayName { get; }
    }
}
