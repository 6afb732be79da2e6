/*
 * Represents one history value with a timestamp, a GOOD or BAD status, and the value as a double,
 * a long and a string. The reader constructor does all the conversion, and CreateFromDataReader
 * simply calls it. The other constructors let callers build samples directly.
 */
using System;
using System.Data;
using System.Globalization;
using Telneria.Link.Connector.Wonderware.Interfaces;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareSample : ICreateFromDataReader<WonderwareSample>
    {
        public double? DoubleValue { get; }
        public long? IntegerValue { get; }
        public string StringValue { get; }
        public string Status { get; }
        public DateTime Timestamp { get; }

        public WonderwareSample()
        {
        }

        public WonderwareSample(DateTime timestamp, double? doubleValue, long? integerValue, string stringValue, string status)
        {
            Timestamp = timestamp;
            DoubleValue = doubleValue;
            IntegerValue = integerValue;
            StringValue = stringValue;
            Status = status;
        }

        public WonderwareSample(IDataReader dataReader)
        {
            // Formatting with "o" and parsing with AssumeUniversal treats a reader value that has
            // no zone as UTC. Without AdjustToUniversal, Parse returns that instant converted to
            // local time.
            var timeString = dataReader.GetDateTime(dataReader.GetOrdinal("DateTime")).ToString("o");

            Timestamp = DateTime.Parse(timeString, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal);

            // Only the top two bits of OPCQuality decide the status. A masked value of 0xC0 or
            // 0x40 is GOOD, while 0x00 or 0x80 is BAD. For example, 192 masks to 0xC0 and gives
            // GOOD, and 24 masks to 0 and gives BAD. A DBNull quality becomes 0 and so BAD.
            var opcQualAsU16 = dataReader["OPCQuality"] is DBNull ? 0 : Convert.ToUInt16(dataReader["OPCQuality"]);
            var opcQual8 = (byte) (opcQualAsU16 & 0xC0);
            if (opcQual8 == 0xC0 || opcQual8 == 0x40)
            {
                Status = "GOOD";
            }
            else
            {
                Status = "BAD";
            }

            // DBNull and NaN both end up as a null DoubleValue. IntegerValue is derived from that
            // cleaned value, not from the raw column.
            var floatVal = dataReader["Value"] is DBNull ? null : (double?) Convert.ToDouble(dataReader["Value"]);
            DoubleValue = floatVal.HasValue && !double.IsNaN(floatVal.Value) ? floatVal : null;
            IntegerValue = WonderwareUtilities.GetLongOrNullForDouble(DoubleValue);

            StringValue = dataReader["vValue"] is DBNull ? null : dataReader["vValue"].ToString();
        }

        public WonderwareSample CreateFromDataReader(IDataReader reader)
        {
            return new WonderwareSample(reader);
        }
    }
}
