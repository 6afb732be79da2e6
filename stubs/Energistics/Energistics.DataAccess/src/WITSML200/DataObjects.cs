// Stand-in for the WITSML 2.0 data objects of Energistics.DataAccess (Standards DevKit): Log with its ChannelSets,
// Channels and indexes, with the XML names of the WITSML 2.0 schemas so that a Log reads and writes as the document an
// ETP store sends.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Energistics.DataAccess.WITSML200.ComponentSchemas;
using Energistics.DataAccess.WITSML200.ReferenceData;

namespace Energistics.DataAccess.WITSML200
{
    internal static class Ns
    {
        public const string Witsml = "http://www.energistics.org/energyml/data/witsmlv2";
        public const string Common = "http://www.energistics.org/energyml/data/commonv2";
    }

    [XmlRoot("Log", Namespace = Ns.Witsml)]
    public class Log
    {
        [XmlAttribute("uuid")] public string Uuid { get; set; }
        [XmlAttribute("schemaVersion")] public string SchemaVersion { get; set; } = "2.0";
        [XmlElement("Citation", Namespace = Ns.Common)] public Citation Citation { get; set; }
        [XmlElement("ChannelSet")] public List<ChannelSet> ChannelSet { get; set; } = new List<ChannelSet>();
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class ChannelSet
    {
        [XmlAttribute("uuid")] public string Uuid { get; set; }
        [XmlElement("Citation", Namespace = Ns.Common)] public Citation Citation { get; set; }
        [XmlElement("Index")] public List<ChannelIndex> Index { get; set; } = new List<ChannelIndex>();
        [XmlElement("Channel")] public List<Channel> Channel { get; set; } = new List<Channel>();
    }

    /// <summary>
    /// Only TimeIndexValue is registered for StartIndex and EndIndex, so a depth index value from
    /// WITSML 2.0 XML fails to deserialize in this stub.
    /// </summary>
    [XmlType(Namespace = Ns.Witsml)]
    [XmlInclude(typeof(TimeIndexValue))]
    public class Channel
    {
        [XmlAttribute("uuid")] public string Uuid { get; set; }
        [XmlElement("Citation", Namespace = Ns.Common)] public Citation Citation { get; set; }
        [XmlElement("Mnemonic")] public string Mnemonic { get; set; }

        [XmlIgnore] public EtpDataType? DataType { get; set; }
        [XmlElement("DataType")] public EtpDataType DataTypeValue { get => DataType.GetValueOrDefault(); set => DataType = value; }
        [XmlIgnore] public bool DataTypeValueSpecified { get => DataType.HasValue; set { if (!value) DataType = null; } }

        [XmlElement("Uom")] public string Uom { get; set; }
        [XmlElement("StartIndex")] public AbstractIndexValue StartIndex { get; set; }
        [XmlElement("EndIndex")] public AbstractIndexValue EndIndex { get; set; }
        [XmlElement("Source")] public string Source { get; set; }
        [XmlElement("Index")] public List<ChannelIndex> Index { get; set; } = new List<ChannelIndex>();
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class ChannelIndex
    {
        [XmlIgnore] public ChannelIndexType? IndexType { get; set; }
        [XmlElement("IndexType")] public ChannelIndexType IndexTypeValue { get => IndexType.GetValueOrDefault(); set => IndexType = value; }
        [XmlIgnore] public bool IndexTypeValueSpecified { get => IndexType.HasValue; set { if (!value) IndexType = null; } }

        [XmlElement("Uom")] public string Uom { get; set; }

        [XmlIgnore] public IndexDirection? Direction { get; set; }
        [XmlElement("Direction")] public IndexDirection DirectionValue { get => Direction.GetValueOrDefault(); set => Direction = value; }
        [XmlIgnore] public bool DirectionValueSpecified { get => Direction.HasValue; set { if (!value) Direction = null; } }

        [XmlElement("Mnemonic")] public string Mnemonic { get; set; }
    }
}

namespace Energistics.DataAccess.WITSML200.ComponentSchemas
{
    [XmlType(Namespace = Ns.Witsml)]
    public abstract class AbstractIndexValue
    {
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class TimeIndexValue : AbstractIndexValue
    {
        [XmlIgnore] public DateTime? Time { get; set; }
        [XmlElement("Time")] public DateTime TimeValue { get => Time.GetValueOrDefault(); set => Time = value; }
        [XmlIgnore] public bool TimeValueSpecified { get => Time.HasValue; set { if (!value) Time = null; } }
    }

    [XmlType(Namespace = Ns.Common)]
    public class Citation
    {
        [XmlElement("Title")] public string Title { get; set; }
        [XmlElement("Description")] public string Description { get; set; }
    }
}

namespace Energistics.DataAccess.WITSML200.ReferenceData
{
    /// <summary>
    /// Only two index types exist here, where the WITSML 2.0 schema lists more, such as elapsed
    /// time. XmlSerializer throws InvalidOperationException on any other IndexType text.
    /// </summary>
    [XmlType(Namespace = Ns.Witsml)]
    public enum ChannelIndexType
    {
        [XmlEnum("date time")] datetime,
        [XmlEnum("measured depth")] measureddepth
    }

    [XmlType(Namespace = Ns.Witsml)]
    public enum IndexDirection
    {
        [XmlEnum("decreasing")] decreasing,
        [XmlEnum("increasing")] increasing
    }

    /// <summary>
    /// Four ETP data types exist here, where the schema also has others such as int and boolean, so
    /// reading those throws.
    /// </summary>
    [XmlType(Namespace = Ns.Witsml)]
    public enum EtpDataType
    {
        [XmlEnum("double")] @double,
        [XmlEnum("float")] @float,
        [XmlEnum("long")] @long,
        [XmlEnum("string")] @string
    }
}
