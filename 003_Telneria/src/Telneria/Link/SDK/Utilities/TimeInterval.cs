/*
 * Turns a human-written duration such as "30", "0.1s" or "2 hours" into a TimeSpan. A compiled
 * regex splits the text into a number and a unit word. The number is parsed with the invariant
 * culture, and a switch on the lowercased unit scales it to 100-ns ticks, rounded to the nearest
 * whole tick.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Reads durations written for people in configuration files.
    /// </summary>
    public static class TimeInterval
    {
        /// <summary>
        /// Group 1 is an unsigned decimal ("5", "2.5" or ".5"), so a sign or an exponent fails the
        /// match; group 2 is zero or more letters, and whitespace may surround or separate the two.
        /// </summary>
        private static readonly Regex FriendlyDuration = new Regex(@"^\s*(\d+(?:\.\d+)?|\.\d+)\s*([a-zA-Zµ]*)\s*$", RegexOptions.Compiled);

        /// <summary>
        /// Parses a number with a unit, such as "0.1s", "10m", "48 hours" or "1day". Units: ns, us,
        /// ms, s/sec/second(s), m/min/minute(s), h/hr/hour(s), d/day(s), w/week(s); a bare number
        /// is seconds.
        /// </summary>
        /// <exception cref="FormatException">the text is not a friendly duration</exception>
        public static TimeSpan ParseFriendlyDuration(string text)
        {
            // A null text gets Match.Empty, whose Success is false, so it ends in the same
            // FormatException as malformed text.
            var match = text == null ? Match.Empty : FriendlyDuration.Match(text);
            if (!match.Success)
            {
                throw new FormatException($"'{text}' is not a duration such as '10s', '5m' or '2 hours'");
            }

            double magnitude = double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            // Lowercasing makes every unit case-insensitive, so "10M" means ten minutes.
            switch (match.Groups[2].Value.ToLowerInvariant())
            {
                case "ns":
                case "nanosecond":
                case "nanoseconds":
                    // One tick is 100 ns, and Math.Round rounds a half to even: 150ns gives 1.5
                    // and then 2 ticks, while 250ns gives 2.5 and also 2 ticks.
                    return TimeSpan.FromTicks((long)Math.Round(magnitude / 100));
                case "us":
                case "µs":
                case "microsecond":
                case "microseconds":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * 10));
                case "ms":
                case "millisecond":
                case "milliseconds":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * TimeSpan.TicksPerMillisecond));
                case "":
                case "s":
                case "sec":
                case "secs":
                case "second":
                case "seconds":
                    // The empty unit lands here, so a bare "30" is 30 seconds; "0.1s" is 0.1 ×
                    // 10,000,000 = 1,000,000 ticks, or 100 ms.
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * TimeSpan.TicksPerSecond));
                case "m":
                case "min":
                case "mins":
                case "minute":
                case "minutes":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * TimeSpan.TicksPerMinute));
                case "h":
                case "hr":
                case "hrs":
                case "hour":
                case "hours":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * TimeSpan.TicksPerHour));
                case "d":
                case "day":
                case "days":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * TimeSpan.TicksPerDay));
                case "w":
                case "wk":
                case "week":
                case "weeks":
                    return TimeSpan.FromTicks((long)Math.Round(magnitude * 7 * TimeSpan.TicksPerDay));
                default:
                    // Text that fits the pattern but names no listed unit, such as "5 years",
                    // fails here rather than at the match.
                    throw new FormatException($"'{text}' has an unknown time unit '{match.Groups[2].Value}'");
            }
        }
    }
}
