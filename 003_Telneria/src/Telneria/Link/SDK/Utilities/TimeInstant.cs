using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// A point in time held as nanoseconds since the Unix epoch (UTC). A class, so that it can be
    /// null and can stand as a value in collections constrained to reference types.
    /// </summary>
    public class TimeInstant : IComparable<TimeInstant>
    {
        private static readonly long UnixEpochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        private const long NanosPerTick = 100;

        private static readonly Regex IsoPattern = new Regex(
            @"^(?<date>\d{4}-\d{2}-\d{2}T\d{2}:\d{2}:\d{2})(\.(?<fraction>\d{1,9}))?(?<zone>Z|[+-]\d{2}:?\d{2})?$",
            RegexOptions.Compiled);

        public TimeInstant(long nsSinceUnixEpoch)
        {
            Timestamp = nsSinceUnixEpoch;
        }

        /// <summary>
        /// Local times are converted to UTC first; unspecified times are taken to be UTC already.
        /// </summary>
        public TimeInstant(DateTime dateTime) : this(DateTimeToTimestamp(dateTime))
        {
        }

        /// <summary>
        /// Nanoseconds since 1970-01-01T00:00:00Z.
        /// </summary>
        public long Timestamp { get; }

        public TimeInstant Increment()
        {
            return new TimeInstant(Timestamp + 1);
        }

        public TimeInstant Decrement()
        {
            return new TimeInstant(Timestamp - 1);
        }

        /// <summary>
        /// Rounds down to a whole multiple of the given number of nanoseconds (towards the past,
        /// also before the epoch).
        /// </summary>
        public TimeInstant RoundDown(long nanoseconds)
        {
            return new TimeInstant(floorDiv(Timestamp, nanoseconds) * nanoseconds);
        }

        /// <summary>
        /// Rounds up to a whole multiple of the given number of nanoseconds.
        /// </summary>
        public TimeInstant RoundUp(long nanoseconds)
        {
            return new TimeInstant(-floorDiv(-Timestamp, nanoseconds) * nanoseconds);
        }

        public DateTime ToDateTimeRoundDownTo100ns()
        {
            return TimestampToDateTimeRoundDownTo100ns(Timestamp);
        }

        public DateTime ToDateTimeRoundUpTo100ns()
        {
            return new DateTime(UnixEpochTicks - floorDiv(-Timestamp, NanosPerTick), DateTimeKind.Utc);
        }

        public static long DateTimeToTimestamp(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Local)
            {
                dateTime = dateTime.ToUniversalTime();
            }
            return (dateTime.Ticks - UnixEpochTicks) * NanosPerTick;
        }

        public static DateTime TimestampToDateTimeRoundDownTo100ns(long timestamp)
        {
            return new DateTime(UnixEpochTicks + floorDiv(timestamp, NanosPerTick), DateTimeKind.Utc);
        }

        /// <summary>
        /// The instant's UTC DateTime (rounded down to 100 ns) as DateTime.ToString() text, whose
        /// format follows the current culture.
        /// </summary>
        public override string ToString()
        {
            return ToDateTimeRoundDownTo100ns().ToString();
        }

        /// <summary>
        /// Parses an ISO-8601 date and time with up to nine fraction digits and a 'Z' or offset
        /// zone (none means UTC).
        /// </summary>
        public static TimeInstant ParseIso(string text)
        {
            var match = IsoPattern.Match(text.Trim());
            if (!match.Success)
            {
                throw new FormatException($"'{text}' is not an ISO-8601 timestamp");
            }

            var zone = match.Groups["zone"].Success && match.Groups["zone"].Value != "Z" ? match.Groups["zone"].Value : "+00:00";
            if (zone.Length == 5)
            {
                zone = zone.Substring(0, 3) + ":" + zone.Substring(3);
            }
            var offset = DateTimeOffset.ParseExact(match.Groups["date"].Value + zone, "yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
            long nanos = 0;
            if (match.Groups["fraction"].Success)
            {
                nanos = long.Parse(match.Groups["fraction"].Value.PadRight(9, '0'), CultureInfo.InvariantCulture);
            }
            return new TimeInstant(DateTimeToTimestamp(offset.UtcDateTime) + nanos);
        }

        public int CompareTo(TimeInstant other)
        {
            return other == null ? 1 : Timestamp.CompareTo(other.Timestamp);
        }

        public override bool Equals(object obj)
        {
            return obj is TimeInstant other && other.Timestamp == Timestamp;
        }

        public override int GetHashCode()
        {
            return Timestamp.GetHashCode();
        }

        private static long floorDiv(long value, long divisor)
        {
            long quotient = value / divisor;
            if ((value % divisor != 0) && ((value < 0) != (divisor < 0)))
            {
                quotient--;
            }
            return quotient;
        }
    }
}
