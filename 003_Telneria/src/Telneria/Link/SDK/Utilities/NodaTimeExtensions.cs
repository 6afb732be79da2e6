using System;
using NodaTime;
using NodaTime.TimeZones;
using NodaTime.Text;

namespace Telneria.Link.SDK.Utilities
{
    public static class NodaTimeExtensions
    {
        /// <summary>
        /// Return the current time (either local or UTC)
        /// </summary>
        /// <param name="clock">the clock argument used by NodaTime</param>
        /// <param name="local">true to return a local zoned date time (and false for UTC)</param>
        /// <returns>the current time</returns>
        public static ZonedDateTime ZonedDateTimeNow(this IClock clock, bool local = true)
        {
            var instantNow = InstantNow(clock);
            return instantNow.InZone(local ? GetSystemDefaultDateTimeZoneSafely() : DateTimeZone.Utc);
        }

        public static Instant InstantNow(this IClock clock)
        {
            return clock.GetCurrentInstant();
        }

        /// <summary>
        /// InZoneLeniently moves a local time in a spring-forward gap ahead by the gap length and
        /// takes the earlier offset for ambiguous times, so it never throws.
        /// </summary>
        public static ZonedDateTime AddLeniently(this ZonedDateTime zonedDateTime, Period period)
        {
            // Support date overflow by adding a period to a date using the lenient calendar rather than the strict one so June 31 becomes Sep 28
            // LocalDateTime also has this functionality, so qualify the call with LocalDateTime and use InZoneLeniently
            return (zonedDateTime.LocalDateTime + period).InZoneLeniently(zonedDateTime.Zone);
        }

        /// <summary>
        /// Formatting uses the alternative only where the predicate is true, which by default is
        /// never. Parsing always tries the original first.
        /// </summary>
        public static IPattern<T> WithAlternative<T>(this IPattern<T> originalPattern, IPattern<T> alternativePattern, Predicate<T> alternativeFormat = null)
        {
            return new AlternativePattern<T>
            {
                PatternOriginal = originalPattern,
                PatternAlternative = alternativePattern,
                AlternativeFormatPredicate = alternativeFormat ?? (t => false)
                // Cannot do the reverse (try both alternative, and fallback to original when either fails), because the ParseResult
                // will be a static instance carrying the value of the last format tried, and this results in garbage results
                // if the fallback fails.
            };
        }

        private class AlternativePattern<T> : IPattern<T>
        {
            public IPattern<T> PatternOriginal { get; set; }
            public IPattern<T> PatternAlternative { get; set; }
            public Predicate<T> AlternativeFormatPredicate { get; set; }

            public System.Text.StringBuilder AppendFormat(T value, System.Text.StringBuilder builder)
            {
                return (AlternativeFormatPredicate(value) ? PatternAlternative : PatternOriginal).AppendFormat(value, builder);
            }

            public string Format(T value)
            {
                return (AlternativeFormatPredicate(value) ? PatternAlternative : PatternOriginal).Format(value);
            }

            public ParseResult<T> Parse(string text)
            {
                ParseResult<T> original = PatternOriginal.Parse(text);
                if (original.Success)
                    return original;

                ParseResult<T> alternative = PatternAlternative.Parse(text);
                if (alternative.Success)
                    return alternative;

                // When both fail, the result carries both failures. The exception is only built if
                // the result's Exception is read.
                return ParseResult<T>.ForException(() => new AggregateException(original.Exception, alternative.Exception));
            }
        }

        public static DateTimeZone GetSystemDefaultDateTimeZoneSafely()
        {
            try
            {
                // Throws DateTimeZoneNotFoundException when the system zone has no TZDB mapping.
                return DateTimeZoneProviders.Tzdb.GetSystemDefault();
            }
            catch(DateTimeZoneNotFoundException)
            {
                return DateTimeZone.Utc;
            }
        }
    }
}
