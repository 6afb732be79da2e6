// Stand-in for Opc.Hda.Time of the OPC .NET API: an absolute time, or a relative one such as "NOW-24MO" that is
// resolved when it is read.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Opc.Hda
{
    public class Time
    {
        private static readonly Regex offsetPattern = new Regex(@"\G\s*([+-])\s*(\d+)\s*(MO|S|M|H|D|W|Y)", RegexOptions.IgnoreCase);

        private DateTime absoluteTime;
        private readonly string relativeTime;

        public Time()
        {
        }

        public Time(DateTime time)
        {
            absoluteTime = time;
        }

        /// <summary>
        /// Keeps the text; "NOW" with offsets in S, M, H, D, W, MO or Y (for example "NOW-24MO") is resolved against the
        /// current time on each read, any other text is read as a date.
        /// </summary>
        public Time(string time)
        {
            relativeTime = time;
        }

        public DateTime AbsoluteTime
        {
            get { return relativeTime == null ? absoluteTime : resolve(relativeTime, DateTime.UtcNow); }
            set { absoluteTime = value; }
        }

        private static DateTime resolve(string text, DateTime now)
        {
            var trimmed = text.Trim();
            if (!trimmed.StartsWith("NOW", StringComparison.OrdinalIgnoreCase))
                return DateTime.Parse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);

            var result = now;
            var position = 3;
            while (position < trimmed.Length)
            {
                var match = offsetPattern.Match(trimmed, position);
                if (!match.Success)
                    throw new FormatException("Cannot read the relative time '" + text + "'");
                var amount = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                if (match.Groups[1].Value == "-")
                    amount = -amount;
                switch (match.Groups[3].Value.ToUpperInvariant())
                {
                    case "S": result = result.AddSeconds(amount); break;
                    case "M": result = result.AddMinutes(amount); break;
                    case "H": result = result.AddHours(amount); break;
                    case "D": result = result.AddDays(amount); break;
                    case "W": result = result.AddDays(7 * amount); break;
                    case "MO": result = result.AddMonths(amount); break;
                    default: result = result.AddYears(amount); break;
                }
                position = match.Index + match.Length;
            }
            return result;
        }

        public override string ToString()
        {
            return relativeTime ?? absoluteTime.ToString("o", CultureInfo.InvariantCulture);
        }
    }
}
