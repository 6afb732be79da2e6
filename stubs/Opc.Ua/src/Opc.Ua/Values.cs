// Stand-in for the OPC UA .NET libraries' value and service types the UA connector uses: LocalizedText,
// QualifiedName, Variant, DataValue, ExtensionObject, EUInformation, the Read and HistoryRead request/result types and
// their collections (each a List of its element type).
using System;
using System.Collections.Generic;

namespace Opc.Ua
{
    public class LocalizedText
    {
        public LocalizedText(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static implicit operator LocalizedText(string text)
        {
            return new LocalizedText(text);
        }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }

    /// <summary>
    /// A browse name. Compared with a string, only the name counts (a string has no namespace).
    /// </summary>
    public class QualifiedName
    {
        public QualifiedName(string name, ushort namespaceIndex = 0)
        {
            Name = name;
            NamespaceIndex = namespaceIndex;
        }

        public string Name { get; }
        public ushort NamespaceIndex { get; }

        public static implicit operator QualifiedName(string name)
        {
            return name == null ? null : new QualifiedName(name);
        }

        public static bool operator ==(QualifiedName a, object b)
        {
            if (ReferenceEquals(a, null))
                return b == null;
            return a.Equals(b);
        }

        public static bool operator !=(QualifiedName a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            switch (obj)
            {
                case string name:
                    return Name == name;
                case QualifiedName other:
                    return Name == other.Name && NamespaceIndex == other.NamespaceIndex;
                default:
                    return false;
            }
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return NamespaceIndex == 0 ? Name : NamespaceIndex + ":" + Name;
        }
    }

    public struct Variant
    {
        public Variant(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public override string ToString()
        {
            return Value?.ToString() ?? "(null)";
        }
    }

    public class DataValue
    {
        public DataValue()
        {
        }

        public DataValue(Variant value, StatusCode statusCode, DateTime sourceTimestamp)
        {
            WrappedValue = value;
            StatusCode = statusCode;
            SourceTimestamp = sourceTimestamp;
        }

        public Variant WrappedValue { get; set; }
        public object Value => WrappedValue.Value;
        public StatusCode StatusCode { get; set; }
        public DateTime SourceTimestamp { get; set; }
        public DateTime ServerTimestamp { get; set; }
    }

    public class DataValueCollection : List<DataValue>
    {
        public DataValueCollection()
        {
        }

        public DataValueCollection(IEnumerable<DataValue> values) : base(values)
        {
        }
    }

    /// <summary>
    /// The empty body carries none of the symbolic id, localized text, additional info or inner
    /// status that the library's DiagnosticInfo holds.
    /// </summary>
    public class DiagnosticInfo
    {
    }

    public class DiagnosticInfoCollection : List<DiagnosticInfo>
    {
    }

    /// <summary>
    /// An encodeable structure carried in an ExtensionObject.
    /// </summary>
    public interface IEncodeable
    {
    }

    public class ExtensionObject
    {
        public ExtensionObject(object body)
        {
            Body = body;
        }

        public object Body { get; }

        public static bool IsNull(ExtensionObject extension)
        {
            return extension == null || extension.Body == null;
        }

        public static IEncodeable ToEncodeable(ExtensionObject extension)
        {
            return extension?.Body as IEncodeable;
        }

        public override string ToString()
        {
            return Body?.ToString() ?? string.Empty;
        }
    }

    /// <summary>
    /// Engineering units, the value of a variable's EngineeringUnits property.
    /// </summary>
    public class EUInformation : IEncodeable
    {
        /// <summary>
        /// The library's EUInformation also has a UnitId; this stub keeps only the namespace URI,
        /// display name and description.
        /// </summary>
        public string NamespaceUri { get; set; }
        public LocalizedText DisplayName { get; set; }
        public LocalizedText Description { get; set; }
    }

    public class ReadValueId
    {
        public NodeId NodeId { get; set; }
        public uint AttributeId { get; set; }
        public string IndexRange { get; set; }
        public QualifiedName DataEncoding { get; set; }
    }

    public class ReadValueIdCollection : List<ReadValueId>
    {
        public ReadValueIdCollection()
        {
        }

        public ReadValueIdCollection(IEnumerable<ReadValueId> values) : base(values)
        {
        }
    }

    public enum TimestampsToReturn
    {
        Source = 0,
        Server = 1,
        Both = 2,
        Neither = 3
    }

    /// <summary>
    /// Raw (or modified) history read: values in [StartTime, EndTime), at most NumValuesPerNode per call (0: no cap),
    /// with the bounding values when ReturnBounds is set.
    /// </summary>
    public class ReadRawModifiedDetails : IEncodeable
    {
        public bool IsReadModified { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public uint NumValuesPerNode { get; set; }
        public bool ReturnBounds { get; set; }
    }

    public class HistoryReadValueId
    {
        public NodeId NodeId { get; set; }
        public string IndexRange { get; set; }
        public QualifiedName DataEncoding { get; set; }
        public byte[] ContinuationPoint { get; set; }
    }

    public class HistoryReadValueIdCollection : List<HistoryReadValueId>
    {
    }

    public class HistoryData : IEncodeable
    {
        public DataValueCollection DataValues { get; set; } = new DataValueCollection();
    }

    public class HistoryReadResult
    {
        public StatusCode StatusCode { get; set; }
        public byte[] ContinuationPoint { get; set; }
        public ExtensionObject HistoryData { get; set; }
    }

    public class HistoryReadResultCollection : List<HistoryReadResult>
    {
    }
}
