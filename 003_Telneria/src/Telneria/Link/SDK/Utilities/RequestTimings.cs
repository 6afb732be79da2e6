/*
 * Parses the server timing and meter response headers of one API request into typed durations and
 * counts. FromApiResponseHeaders merges both headers into one map from each meter's description to
 * its dur value, then reads a fixed set of named meters from it, converting durations from
 * fractional milliseconds and counts by truncating a float.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Telneria.Link.SDK.Utilities
{
    public class RequestTimings
    {
        /// <summary>
        /// Public mutable fields filled by FromApiResponseHeaders, grouped by the server component
        /// each describes.
        /// </summary>
        public TimeSpan DatasourceDuration;
        public int DatasourceSamplesCount;
        public int DatasourceCapsulesCount;

        public TimeSpan CacheDuration;
        public int CachePersistedSamplesCount;
        public int CachePersistedCapsulesCount;
        public int CacheInMemorySamplesCount;
        public int CacheInMemoryCapsulesCount;

        public TimeSpan CalcEngineProcessingDuration;
        public TimeSpan CalcEngineQueueDuration;
        public TimeSpan RequestQueueDuration;
        public TimeSpan GarbageCollectionDuration;

        public TimeSpan MetadataDuration;
        public int MetadataItemsCount;
        public int MetadataRelationshipsCount;

        /// <param name="milliseconds">a string representation of (possibly fractional) milliseconds</param>
        /// <returns>a TimeSpan of that many milliseconds</returns>
        private static TimeSpan FromMillisecondsString(string milliseconds)
        {
            // Parses as float, then scales to ticks; e.g. '12.5' gives 12.5 × 10000 = 125000
            // ticks, which is 12.5 ms. The cast drops any fraction of a tick.
            return TimeSpan.FromTicks((long) (float.Parse(milliseconds, CultureInfo.InvariantCulture) * TimeSpan.TicksPerMillisecond));
        }

        /// <summary>
        /// Both headers must be present and every meter read below must appear in them, or a
        /// KeyNotFoundException is thrown.
        /// </summary>
        public static RequestTimings FromApiResponseHeaders(IDictionary<string, string> headers)
        {
            var meters = new Dictionary<string, string>();

            foreach (var header in new[]{headers["Server-Timing"], headers["Server-Meters"]})
            {
                // Each comma-separated entry is one meter such as dur=12.5;desc="Cache"; keys and
                // values are not trimmed, so spaces around separators become part of them.
                foreach (var meterString in header.Split(','))
                {
                    var oneMeter = new Dictionary<string, string>();
                    foreach (var keyValueString in meterString.Split(';'))
                    {
                        // Segments without '=' are skipped, and the split is at the first '=' so a
                        // value may itself contain '='.
                        if (keyValueString.IndexOf('=') != -1)
                        {
                            var key = keyValueString.Substring(0, keyValueString.IndexOf('='));
                            var value = keyValueString.Substring(keyValueString.IndexOf('=') + 1);
                            oneMeter[key] = value;
                        }
                    }

                    // Quotes are stripped from desc to form the key, and each entry needs both
                    // desc and dur; a later entry with the same desc overwrites an earlier one, so
                    // Server-Meters wins over Server-Timing.
                    meters[oneMeter["desc"].Replace("\"", "")] = oneMeter["dur"];
                }
            }

            // Counts use float.Parse with the current culture, unlike the invariant-culture
            // durations, and fractional counts are truncated toward zero.
            return new RequestTimings
            {
                DatasourceDuration = FromMillisecondsString(meters["Datasource"]),
                DatasourceSamplesCount = (int) float.Parse(meters["Datasource Samples Read"]),
                DatasourceCapsulesCount = (int) float.Parse(meters["Datasource Capsules Read"]),

                CacheDuration = FromMillisecondsString(meters["Cache"]),
                CachePersistedSamplesCount = (int) float.Parse(meters["Cache Samples Read"]),
                CachePersistedCapsulesCount = (int) float.Parse(meters["Cache Capsules Read"]),
                CacheInMemorySamplesCount = (int) float.Parse(meters["Cache In-Memory Samples Read"]),
                CacheInMemoryCapsulesCount = (int) float.Parse(meters["Cache In-Memory Capsules Read"]),

                CalcEngineProcessingDuration = FromMillisecondsString(meters["Processing"]),
                CalcEngineQueueDuration = FromMillisecondsString(meters["Calc Engine Queue"]),
                RequestQueueDuration = FromMillisecondsString(meters["Request Queue"]),
                GarbageCollectionDuration = FromMillisecondsString(meters["GC"]),

                MetadataDuration = FromMillisecondsString(meters["Telneria Database"]),
                MetadataItemsCount = (int) float.Parse(meters["Database Items Read"]),
                MetadataRelationshipsCount = (int) float.Parse(meters["Database Relationships Read"])
            };
        }
    }
}
