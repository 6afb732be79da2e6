// Stand-in for the WITSML 1.4.1.1 data objects of Energistics.DataAccess (Standards DevKit): wells, wellbores, logs
// and the capServers answer of WMLS_GetCap, with the XML names of the 1.4.1.1 schemas so that they read and write
// the documents a WITSML store exchanges.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Energistics.DataAccess.WITSML141.ComponentSchemas;
using Energistics.DataAccess.WITSML141.ReferenceData;

namespace Energistics.DataAccess.WITSML141
{
    internal static class Ns
    {
        public const string Witsml = "http://www.witsml.org/schemas/1series";
        public const string Api = "http://www.witsml.org/api/141";
    }

    [XmlRoot("capServers", Namespace = Ns.Api)]
    public class CapServers
    {
        [XmlAttribute("version")] public string Version { get; set; } = "1.4.1";
        [XmlElement("capServer")] public CapServer CapServer { get; set; }
    }

    [XmlType(Namespace = Ns.Api)]
    public class CapServer
    {
        [XmlAttribute("apiVers")] public string ApiVers { get; set; } = "1.4.1";
        [XmlElement("function")] public List<Function> Function { get; set; } = new List<Function>();
    }

    [XmlType(Namespace = Ns.Api)]
    public class Function
    {
        [XmlAttribute("name")] public string Name { get; set; }
        [XmlElement("dataObject")] public List<ObjectWithConstraint> DataObject { get; set; } = new List<ObjectWithConstraint>();
    }

    [XmlType(Namespace = Ns.Api)]
    public class ObjectWithConstraint
    {
        [XmlText] public string Value { get; set; }
    }

    [XmlRoot("wells", Namespace = Ns.Witsml)]
    public class WellList
    {
        [XmlAttribute("version")] public string Version { get; set; } = "1.4.1.1";
        [XmlElement("well")] public List<Well> Well { get; set; } = new List<Well>();
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class Well
    {
        [XmlAttribute("uid")] public string Uid { get; set; }
        [XmlElement("name")] public string Name { get; set; }
    }

    [XmlRoot("wellbores", Namespace = Ns.Witsml)]
    public class WellboreList
    {
        [XmlAttribute("version")] public string Version { get; set; } = "1.4.1.1";
        [XmlElement("wellbore")] public List<Wellbore> Wellbore { get; set; } = new List<Wellbore>();
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class Wellbore
    {
        [XmlAttribute("uidWell")] public string UidWell { get; set; }
        [XmlAttribute("uid")] public string Uid { get; set; }
        [XmlElement("nameWell")] public string NameWell { get; set; }
        [XmlElement("name")] public string Name { get; set; }
    }

    [XmlRoot("logs", Namespace = Ns.Witsml)]
    public class LogList
    {
        [XmlAttribute("version")] public string Version { get; set; } = "1.4.1.1";
        [XmlElement("log")] public List<Log> Log { get; set; } = new List<Log>();
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class Log
    {
        [XmlAttribute("uidWell")] public string UidWell { get; set; }
        [XmlAttribute("uidWellbore")] public string UidWellbore { get; set; }
        [XmlAttribute("uid")] public string Uid { get; set; }
        [XmlElement("nameWell")] public string NameWell { get; set; }
        [XmlElement("nameWellbore")] public string NameWellbore { get; set; }
        [XmlElement("name")] public string Name { get; set; }

        [XmlIgnore] public LogIndexType? IndexType { get; set; }
        [XmlElement("indexType")] public LogIndexType IndexTypeValue { get => IndexType.GetValueOrDefault(); set => IndexType = value; }
        [XmlIgnore] public bool IndexTypeValueSpecified { get => IndexType.HasValue; set { if (!value) IndexType = null; } }

        [XmlIgnore] public LogIndexDirection? Direction { get; set; }
        [XmlElement("direction")] public LogIndexDirection DirectionValue { get => Direction.GetValueOrDefault(); set => Direction = value; }
        [XmlIgnore] public bool DirectionValueSpecified { get => Direction.HasValue; set { if (!value) Direction = null; } }

        [XmlElement("indexCurve")] public string IndexCurve { get; set; }
        [XmlElement("logCurveInfo")] public List<LogCurveInfo> LogCurveInfo { get; set; } = new List<LogCurveInfo>();
        [XmlElement("logData")] public List<LogData> LogData { get; set; } = new List<LogData>();
    }
}

namespace Energistics.DataAccess.WITSML141.ComponentSchemas
{
    [XmlType(Namespace = Ns.Witsml)]
    public class ShortNameStruct
    {
        public ShortNameStruct() { }
        public ShortNameStruct(string value) { Value = value; }
        [XmlText] public string Value { get; set; }
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class LogCurveInfo
    {
        [XmlAttribute("uid")] public string Uid { get; set; }
        [XmlElement("mnemonic")] public ShortNameStruct Mnemonic { get; set; }
        [XmlElement("unit")] public string Unit { get; set; }

        [XmlIgnore] public DateTime? MinDateTimeIndex { get; set; }
        [XmlElement("minDateTimeIndex")] public DateTime MinDateTimeIndexValue { get => MinDateTimeIndex.GetValueOrDefault(); set => MinDateTimeIndex = value; }
        [XmlIgnore] public bool MinDateTimeIndexValueSpecified { get => MinDateTimeIndex.HasValue; set { if (!value) MinDateTimeIndex = null; } }

        [XmlIgnore] public DateTime? MaxDateTimeIndex { get; set; }
        [XmlElement("maxDateTimeIndex")] public DateTime MaxDateTimeIndexValue { get => MaxDateTimeIndex.GetValueOrDefault(); set => MaxDateTimeIndex = value; }
        [XmlIgnore] public bool MaxDateTimeIndexValueSpecified { get => MaxDateTimeIndex.HasValue; set { if (!value) MaxDateTimeIndex = null; } }

        [XmlElement("curveDescription")] public string CurveDescription { get; set; }
        [XmlElement("dataSource")] public string DataSource { get; set; }

        [XmlIgnore] public LogDataType? TypeLogData { get; set; }
        [XmlElement("typeLogData")] public LogDataType TypeLogDataValue { get => TypeLogData.GetValueOrDefault(); set => TypeLogData = value; }
        [XmlIgnore] public bool TypeLogDataValueSpecified { get => TypeLogData.HasValue; set { if (!value) TypeLogData = null; } }
    }

    [XmlType(Namespace = Ns.Witsml)]
    public class LogData
    {
        [XmlElement("mnemonicList")] public string MnemonicList { get; set; }
        [XmlElement("unitList")] public string UnitList { get; set; }
        [XmlElement("data")] public List<string> Data { get; set; } = new List<string>();
    }
}

namespace Energistics.DataAccess.WITSML141.ReferenceData
{
    [XmlType(Namespace = Ns.Witsml)]
    public enum LogIndexDirection
    {
        [XmlEnum("decreasing")] decreasing,
        [XmlEnum("increasing")] increasing
    }

    [XmlType(Namespace = Ns.Witsml)]
    public enum LogIndexType
    {
        [XmlEnum("date time")] datetime,
        [XmlEnum("measured depth")] measureddepth
    }

    [XmlType(Namespace = Ns.Witsml)]
    public enum LogDataType
    {
        [XmlEnum("date")] date,
        [XmlEnum("date time")] datetime,
        [XmlEnum("dateTime")] dateTime,
        [XmlEnum("double")] @double,
        [XmlEnum("real")] real,
        [XmlEnum("integer")] integer,
        [XmlEnum("int")] @int,
        [XmlEnum("long")] @long,
        [XmlEnum("string")] @string,
        [XmlEnum("boolean")] boolean
    }
}
