// Stand-in for a WITSML store's object rendering: builds the WITSML 1.4.1.1 and 2.0 data objects of this assembly
// from the store's model (used by the SOAP store here and by the ETP store in ETP.DevKit).
using System;
using System.Collections.Generic;
using System.Linq;
using Energistics.DataAccess.WITSML141.ComponentSchemas;
using Energistics.DataAccess.WITSML141.ReferenceData;
using W20 = Energistics.DataAccess.WITSML200;
using W20C = Energistics.DataAccess.WITSML200.ComponentSchemas;
using W20R = Energistics.DataAccess.WITSML200.ReferenceData;

namespace Energistics.DataAccess.Store
{
    internal static class ObjectBuilder
    {
        public static LogDataType? LogDataTypeOf(string type)
        {
            switch (type)
            {
                case "date time": return LogDataType.datetime;
                case "dateTime": return LogDataType.dateTime;
                case "date": return LogDataType.date;
                case "double": return LogDataType.@double;
                case "real": return LogDataType.real;
                case "integer": return LogDataType.integer;
                case "int": return LogDataType.@int;
                case "long": return LogDataType.@long;
                case "string": return LogDataType.@string;
                case "boolean": return LogDataType.boolean;
                default: return null;
            }
        }

        public static W20R.EtpDataType? EtpDataTypeOf(string type)
        {
            switch (type)
            {
                case "double":
                case "real": return W20R.EtpDataType.@double;
                case "float": return W20R.EtpDataType.@float;
                case "integer":
                case "int":
                case "long": return W20R.EtpDataType.@long;
                case "string":
                case "boolean":
                case "date":
                case "date time":
                case "dateTime": return W20R.EtpDataType.@string;
                default: return null;
            }
        }

        /// <summary>The value of a curve as an ETP data value: a double, a long or text, by the curve's type.</summary>
        public static object TypedValue(CurveModel curve, string text)
        {
            switch (EtpDataTypeOf(curve.Type))
            {
                case W20R.EtpDataType.@double:
                case W20R.EtpDataType.@float:
                    return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                case W20R.EtpDataType.@long:
                    return long.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }

        public static LogCurveInfo CurveInfo(LogModel log, CurveModel curve)
        {
            var min = StoreData.TimeRange(log.Rows, curve, false);
            var max = StoreData.TimeRange(log.Rows, curve, true);
            return new LogCurveInfo
            {
                Uid = curve.Mnemonic,
                Mnemonic = new ShortNameStruct(curve.Mnemonic),
                Unit = curve.Unit,
                CurveDescription = curve.Description,
                DataSource = curve.Source,
                TypeLogData = LogDataTypeOf(curve.Type),
                MinDateTimeIndex = min?.UtcDateTime,
                MaxDateTimeIndex = max?.UtcDateTime
            };
        }

        /// <summary>A 1.4.1.1 log: ids, and with <paramref name="header"/> its index description and curves (index first).</summary>
        public static WITSML141.Log Log141(WellModel well, WellboreModel wellbore, LogModel log, bool header, IEnumerable<CurveModel> curves = null)
        {
            var result = new WITSML141.Log
            {
                UidWell = well.Uid, UidWellbore = wellbore.Uid, Uid = log.Uid,
                NameWell = well.Name, NameWellbore = wellbore.Name, Name = log.Name
            };
            if (!header)
                return result;
            result.IndexType = log.IsTimeIndexed ? LogIndexType.datetime : LogIndexType.measureddepth;
            if (log.Direction != null)
                result.Direction = (LogIndexDirection)Enum.Parse(typeof(LogIndexDirection), log.Direction);
            result.IndexCurve = log.IndexCurve;
            result.LogCurveInfo = (curves ?? log.CurvesIndexFirst).Select(c => CurveInfo(log, c)).ToList();
            return result;
        }

        /// <summary>A 2.0 log: one ChannelSet (uuid = the log's uid) whose channels are the log's curves.</summary>
        public static W20.Log Log200(LogModel log)
        {
            var index = new W20.ChannelIndex
            {
                IndexType = log.IsTimeIndexed ? W20R.ChannelIndexType.datetime : W20R.ChannelIndexType.measureddepth,
                Direction = log.Direction == null ? (W20R.IndexDirection?)null
                    : (W20R.IndexDirection)Enum.Parse(typeof(W20R.IndexDirection), log.Direction),
                Mnemonic = log.IndexCurve,
                Uom = log.Curve(log.IndexCurve)?.Unit
            };
            var channelSet = new W20.ChannelSet
            {
                Uuid = log.Uid,
                Citation = new W20C.Citation { Title = log.Name },
                Index = new List<W20.ChannelIndex> { index }
            };
            foreach (var curve in log.CurvesIndexFirst)
            {
                var min = StoreData.TimeRange(log.Rows, curve, false);
                var max = StoreData.TimeRange(log.Rows, curve, true);
                // Start and end indexes are set only as times, so channels of a depth-indexed log
                // carry none, whereas WITSML 2.0 gives them as depth index values.
                channelSet.Channel.Add(new W20.Channel
                {
                    Uuid = curve.Mnemonic,
                    Mnemonic = curve.Mnemonic,
                    Citation = new W20C.Citation { Title = curve.Mnemonic, Description = curve.Description },
                    DataType = EtpDataTypeOf(curve.Type),
                    Uom = curve.Unit,
                    Source = curve.Source,
                    StartIndex = min.HasValue ? new W20C.TimeIndexValue { Time = min.Value.UtcDateTime } : null,
                    EndIndex = max.HasValue ? new W20C.TimeIndexValue { Time = max.Value.UtcDateTime } : null,
                    Index = new List<W20.ChannelIndex> { index }
                });
            }
            return new W20.Log
            {
                Uuid = log.Uid,
                Citation = new W20C.Citation { Title = log.Name },
                ChannelSet = new List<W20.ChannelSet> { channelSet }
            };
        }
    }
}
