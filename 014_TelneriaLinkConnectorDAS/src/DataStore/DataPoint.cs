/*
 * Holds one historian sample as a timestamp, a status and a typed value, and converts between DAS
 * type names, Telneria type names and TypeCodes. DASService uses ConvertToTelneriaTypeFromDasType
 * to choose tags. It uses CreateInstanceFrom with a caller-supplied TypeCode to turn each sample
 * into a VQT whose generic type follows that code. Points order by timestamp alone, which is what
 * lets DASService's sorted set drop repeats.
 */
using System;
using DataAccessServiceClientLibrary;
using Telneria.Link.Connector.DAS.Properties;
using Telneria.Link.SDK.Utilities;
using com.telneria.link.messages.connector.signal;

namespace Telneria.Link.Connector.DAS.DataStore
{
    public abstract class DataPoint : IComparable<DataPoint>
    {
        /// <summary>
        /// Orders by timestamp only: equal timestamps compare as 0 whatever the value or status,
        /// and any point sorts after null.
        /// </summary>
        public int CompareTo(DataPoint other)
        {
            if (other == null || this.Timestamp > other.Timestamp)
                return 1;
            else if (this.Timestamp < other.Timestamp)
                return -1;

            return 0;
        }
        public abstract Int64 Timestamp { get; }
        public abstract DataStatus Status { get; }
        public abstract Object Value { get; }


        /// <summary>
        /// Create instance from is how to create classes that are subclasses of this
        /// one of the different types: string, double, or label
        /// </summary>
        public static DataPoint CreateInstanceFrom(string dataId, ClientServices.TimeSeriesValue point, TypeCode targetTelneriaType)
        {
            Int64 timeStamp = TimeInstant.DateTimeToTimestamp(point.Timestamp);
            DataStatus quality = DataPoint.ConvertDasToTelneriaStatus(point.Quality);
            // Single, Double and Decimal become VQT<double>, Char and String become VQT<string>,
            // Boolean becomes VQT<int> holding 1 or 0, and the integer codes become VQT<long>. Any
            // other code throws NotSupportedException naming the data ID.
            switch (targetTelneriaType)
            {
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    double returnDouble = System.Convert.ToDouble(point.Value);
                    return new VQT<double>(timeStamp, returnDouble, quality);
                case TypeCode.Char:
                case TypeCode.String: //should never happen, no good conversion to string
                    string returnString = System.Convert.ToString(point.Value);
                    return new VQT<string>(timeStamp, returnString, quality);
                case TypeCode.Boolean:
                    int returnInt = System.Convert.ToBoolean(point.Value) ? 1 : 0;
                    return new VQT<int>(timeStamp, returnInt, quality);
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.DateTime:
                    long returnLong = System.Convert.ToInt64(point.Value);
                    return new VQT<long>(timeStamp, returnLong, quality);
                default:
                    throw new NotSupportedException("While processing " + dataId + " Typecode of " + targetTelneriaType.ToString() + " is not supported");

            }
        }
        /// <summary>
        /// Maps a DAS type name, lower-cased and trimmed, to a Telneria type: " System.Single "
        /// gives double and System.Object also gives double. Integer names give integer and
        /// System.Boolean gives boolean, while blank or unknown names fall back to string.
        /// </summary>
        public static string ConvertToTelneriaTypeFromDasType(string dasType)
        {
            if (string.IsNullOrWhiteSpace(dasType))
                return Resources.TELNERIA_TYPE_STRING;

            switch (dasType.ToLower().Trim())
            {
                case "system.double":
                case "system.single":
                case "system.decimal":
                    return Resources.TELNERIA_TYPE_DOUBLE;
                case "system.byte":
                case "system.sbyte":
                case "system.int32":
                case "system.uint32":
                case "system.int16":
                case "system.uint16":
                case "system.int64":
                case "system.uint64":
                case "system.integer":
                    return Resources.TELNERIA_TYPE_INTEGER;
                case "system.boolean":
                    return Resources.TELNERIA_TYPE_BOOLEAN;
                case "system.object":
                    return Resources.TELNERIA_TYPE_DOUBLE;
                case "system.char":
                case "system.string":
                default: //guaranteed bail-out for anything that falls through
                    return Resources.TELNERIA_TYPE_STRING;
            }
        }

        /// <summary>
        /// Maps a Telneria type name, trimmed and ignoring case, to a TypeCode: boolean to Boolean,
        /// double to Double and integer to Int64, with blank or anything else giving String.
        /// Chained with the method above, DAS System.Int16 ends as Int64 and so as VQT&lt;long&gt;
        /// in CreateInstanceFrom.
        /// </summary>
        public static TypeCode ToTypeCodeFromTelneriaDataType(string telneriaDataType)
        {
            if (string.IsNullOrWhiteSpace(telneriaDataType))
                return TypeCode.String;

            if (telneriaDataType.Trim().Equals(Resources.TELNERIA_TYPE_BOOLEAN, StringComparison.OrdinalIgnoreCase))
                return TypeCode.Boolean;
            if (telneriaDataType.Trim().Equals(Resources.TELNERIA_TYPE_DOUBLE, StringComparison.OrdinalIgnoreCase))
                return TypeCode.Double;
            if (telneriaDataType.Trim().Equals(Resources.TELNERIA_TYPE_INTEGER, StringComparison.OrdinalIgnoreCase))
                return TypeCode.Int64;
            if (telneriaDataType.Trim().Equals(Resources.TELNERIA_TYPE_STRING, StringComparison.OrdinalIgnoreCase))
                return TypeCode.String;
            return TypeCode.String;
        }

        /// <summary>
        /// Only Good maps to STATUS_GOOD; Uncertain and any other quality map to STATUS_BAD.
        /// Uncertain samples kept through IncludeUncertainData therefore still carry a bad status.
        /// </summary>
        public static DataStatus ConvertDasToTelneriaStatus(ClientServices.Quality dasQuality)
        {
            switch (dasQuality)
            {
                case ClientServices.Quality.Bad:
                    return DataStatus.STATUS_BAD;
                case ClientServices.Quality.Good:
                    return DataStatus.STATUS_GOOD;
                case ClientServices.Quality.Uncertain:
                default:
                    return DataStatus.STATUS_BAD;
            }
        }
    }


    /// <summary>
    /// Immutable point whose value keeps its concrete type T while Value exposes it as object; its
    /// fields are set only by the constructor.
    /// </summary>
    public class VQT<T> : DataPoint
    {
        private readonly T value;
        public override object Value
        {
            get
            {
                return this.value;
            }
        }

        private readonly long timestamp;
        public override long Timestamp
        {
            get
            {
                return timestamp;
            }
        }

        private readonly DataStatus status;
        public override DataStatus Status
        {
            get
            {
                return status;
            }
        }
        
        public VQT(long t, T v, DataStatus q)
        {
            this.timestamp = t;
            this.value = v;
            this.status = q;
        }
    }
}
