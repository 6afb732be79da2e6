/*
 * Turns a configuration string such as '5 min' into either a calendar-based Period or a
 * fixed-length Duration, wrapped in a common base that records the string actually used.
 * ParseConfigString falls back to the default string when the input is null, doesn't match, or has
 * an unknown unit, logging each case. Callers get a fixed length through AsDuration, and code in
 * this assembly can advance a zoned time through AddToDateTime, where periods add by calendar
 * fields and durations add elapsed time.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using log4net;
using NodaTime;

namespace Telneria.Link.SDK.Utilities
{
    public class DurationHelper
    {
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The default string must itself match with a recognized unit: a null or unknown-unit
        /// default makes the fallback paths recurse again, and a default that fails the pattern
        /// leaves group 1 empty for int.Parse.
        /// </summary>
        public static ParsedDurationBase ParseConfigString(string durationString, string defaultDurationString, string variableName)
        {
            if (durationString == null)
            {
                log.InfoFormat("{0} is null, using default ({1})", variableName, defaultDurationString);
                return ParseConfigString(defaultDurationString, defaultDurationString, variableName);
            }

            // The pattern is unanchored and takes the first digit run plus following word
            // characters, e.g. 'every 10 sec' gives 10 and 'sec'; a bare '10' backtracks to
            // magnitude 1 with unit '0', which lands in the unknown-unit branch.
            var durationRegex = new Regex(@"\s*(\d+)\s*(\w+)\s*");
            var durationMatch = durationRegex.Match(durationString);
            if (!durationMatch.Success)
            {
                log.ErrorFormat("Could not parse {0} '{1}', setting to default ({2})", variableName, durationString, defaultDurationString);
                durationString = defaultDurationString;
                // durationString is replaced as well, so the returned object reports the default
                // as the string used.
                durationMatch = durationRegex.Match(defaultDurationString); // Don't call this recursively
            }

            // No sign is captured, so '-5 min' parses as 5 minutes; digits beyond the int range
            // make int.Parse throw.
            var magnitude = int.Parse(durationMatch.Groups[1].Value);
            var units = durationMatch.Groups[2].Value.ToLower();
            // Prefixes are tested in order: 'mo' and 'min' separate months from minutes by their
            // second letter, and a bare 'm' or 'ms' matches no branch.
            if (units.StartsWith("y"))
                return new ParsedPeriod(Period.FromYears(magnitude), durationString);
            if (units.StartsWith("mo"))
                return new ParsedPeriod(Period.FromMonths(magnitude), durationString);
            if (units.StartsWith("w"))
                return new ParsedPeriod(Period.FromWeeks(magnitude), durationString);
            if (units.StartsWith("d"))
                return new ParsedPeriod(Period.FromDays(magnitude), durationString);
            // Hours and smaller become fixed Durations, while days and larger stay Periods whose
            // real length depends on the date they are added to.
            if (units.StartsWith("h"))
                return new ParsedDuration(Duration.FromHours(magnitude), durationString);
            if (units.StartsWith("min"))
                return new ParsedDuration(Duration.FromMinutes(magnitude), durationString);
            if (units.StartsWith("s"))
                return new ParsedDuration(Duration.FromSeconds(magnitude), durationString);

            // Unknown units recurse on the default, which then parses through the normal path.
            log.ErrorFormat("Unrecognized time unit on {0} '{1}', setting to default ({2})", variableName, durationString, defaultDurationString);
            return ParseConfigString(defaultDurationString, defaultDurationString, variableName);
        }

        /// <summary>
        /// UsedDurationString holds the default whenever a fallback was taken, so callers can tell
        /// which value is in effect.
        /// </summary>
        public abstract class ParsedDurationBase
        {
            public string UsedDurationString { get; }

            public ParsedDurationBase(string durationString)
            {
                UsedDurationString = durationString;
            }

            public abstract Duration AsDuration();

            /// <summary>
            /// Internal, so only this assembly can add the value to a zoned time.
            /// </summary>
            internal abstract ZonedDateTime AddToDateTime(ZonedDateTime dateTime);
        }

        public class ParsedDuration : ParsedDurationBase
        {
            private readonly Duration _duration;

            public ParsedDuration(Duration duration, string durationString) : base(durationString)
            {
                _duration = duration;
            }

            public override Duration AsDuration()
            {
                return _duration;
            }

            internal override ZonedDateTime AddToDateTime(ZonedDateTime dateTime)
            {
                return dateTime + _duration;
            }
        }

        public class ParsedPeriod : ParsedDurationBase
        {
            private readonly Period _period;

            public ParsedPeriod(Period period, string durationString) : base(durationString)
            {
                _period = period;
            }

            /// <summary>
            /// NodaTime's Period.ToDuration handles fixed-length units such as weeks and days but
            /// throws for periods holding months or years, which have no fixed length.
            /// </summary>
            public override Duration AsDuration()
            {
                return _period.ToDuration();
            }

            internal override ZonedDateTime AddToDateTime(ZonedDateTime dateTime)
            {
                // AddLeniently adds the period to the local date-time and maps it back into the
                // same zone leniently, so a result in a skipped or repeated local time is adjusted
                // rather than rejected.
                return dateTime.AddLeniently(_period); // This is so that 2015-01-03 05:45 MST + P1Y = 2016-01-03 05:45 MST
            }
        }
    }
}
