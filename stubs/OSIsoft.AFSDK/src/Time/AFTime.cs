// Stand-in for OSIsoft.AF.Time (AF SDK): AFTime, AFTimeRange, AFTimeZone as value types over UTC ticks.
using System;
using System.Globalization;

namespace OSIsoft.AF.Time
{
    /// <summary>A point in time held as UTC ticks (100-ns resolution).</summary>
    public struct AFTime : IComparable<AFTime>, IComparable, IFormattable, IEquatable<AFTime>
    {
        private readonly long utcTicks;

        public AFTime(DateTime time)
        {
            // Local times are converted; unspecified times are taken as UTC.
            utcTicks = time.Kind == DateTimeKind.Local ? time.ToUniversalTime().Ticks : time.Ticks;
        }

        public AFTime(string time) : this(ParseToUtc(time)) { }

        public static AFTime MinValue => new AFTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
        public static AFTime MaxValue => new AFTime(new DateTime(9999, 12, 31, 23, 59, 59, DateTimeKind.Utc));
        public static AFTime Now => new AFTime(DateTime.UtcNow);

        /// <summary>
        /// Only "*" with an optional signed offset in s, m, h or d, and strings that DateTime.Parse
        /// accepts, are read in this stub. The AF SDK's AFTime.Parse also accepts PI time keywords
        /// such as "t", "y" and "today", which here throw a FormatException.
        /// </summary>
        public static AFTime Parse(string s) => new AFTime(s);

        /// <summary>"*" is now; "*-1h" style offsets; otherwise a date (ISO with Z/offset = that zone, else local).</summary>
        private static DateTime ParseToUtc(string s)
        {
            if (s == null) throw new ArgumentNullException(nameof(s));
            var text = s.Trim();
            if (text.StartsWith("*"))
            {
                var now = DateTime.UtcNow;
                var rest = text.Substring(1).Trim();
                if (rest.Length == 0) return now;
                var sign = rest[0] == '-' ? -1 : 1;
                var amount = double.Parse(rest.Substring(1, rest.Length - 2), CultureInfo.InvariantCulture);
                switch (rest[rest.Length - 1])
                {
                    case 's': return now.AddSeconds(sign * amount);
                    case 'm': return now.AddMinutes(sign * amount);
                    case 'h': return now.AddHours(sign * amount);
                    case 'd': return now.AddDays(sign * amount);
                }
                throw new FormatException("Cannot parse time '" + s + "'");
            }
            var parsed = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal);
            return DateTime.SpecifyKind(parsed, DateTimeKind.Utc);
        }

        public DateTime UtcTime => new DateTime(utcTicks, DateTimeKind.Utc);
        public DateTime LocalTime => UtcTime.ToLocalTime();
        public double UtcSeconds => (utcTicks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / (double)TimeSpan.TicksPerSecond;

        public static implicit operator AFTime(DateTime time) => new AFTime(time);
        public static explicit operator DateTime(AFTime time) => time.UtcTime;

        public static bool operator ==(AFTime a, AFTime b) => a.utcTicks == b.utcTicks;
        public static bool operator !=(AFTime a, AFTime b) => a.utcTicks != b.utcTicks;
        public static bool operator <(AFTime a, AFTime b) => a.utcTicks < b.utcTicks;
        public static bool operator >(AFTime a, AFTime b) => a.utcTicks > b.utcTicks;
        public static bool operator <=(AFTime a, AFTime b) => a.utcTicks <= b.utcTicks;
        public static bool operator >=(AFTime a, AFTime b) => a.utcTicks >= b.utcTicks;
        public static AFTime operator +(AFTime a, TimeSpan span) => new AFTime(a.UtcTime + span);
        public static AFTime operator -(AFTime a, TimeSpan span) => new AFTime(a.UtcTime - span);

        public int CompareTo(AFTime other) => utcTicks.CompareTo(other.utcTicks);
        public int CompareTo(object obj) => obj is AFTime t ? CompareTo(t) : 1;
        public bool Equals(AFTime other) => utcTicks == other.utcTicks;
        public override bool Equals(object obj) => obj is AFTime t && Equals(t);
        public override int GetHashCode() => utcTicks.GetHashCode();

        public override string ToString() => UtcTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);
        public string ToString(string format) => UtcTime.ToString(format, CultureInfo.InvariantCulture);
        public string ToString(string format, IFormatProvider formatProvider) =>
            format == null ? ToString() : UtcTime.ToString(format, formatProvider);
    }

    /// <summary>A start/end pair; start may lie after end (a backwards range).</summary>
    public struct AFTimeRange
    {
        public AFTimeRange(AFTime startTime, AFTime endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public AFTime StartTime { get; set; }
        public AFTime EndTime { get; set; }
        public TimeSpan Span => EndTime.UtcTime - StartTime.UtcTime;

        public override string ToString() => StartTime + " - " + EndTime;
    }

    /// <summary>A time zone of a server, kept as a TimeZoneInfo.</summary>
    public class AFTimeZone
    {
        private AFTimeZone(TimeZoneInfo info)
        {
            TimeZoneInfo = info;
        }

        public TimeZoneInfo TimeZoneInfo { get; }
        public string Name => TimeZoneInfo.Id;
        public TimeSpan BaseUtcOffset => TimeZoneInfo.BaseUtcOffset;

        public static AFTimeZone CreateCustomTimeZone(string id, TimeSpan baseUtcOffset, string displayName, string standardDisplayName)
        {
            return new AFTimeZone(TimeZoneInfo.CreateCustomTimeZone(id, baseUtcOffset, displayName, standardDisplayName));
        }

        public override string ToString() => TimeZoneInfo.DisplayName;
    }
}
