/*
 * IndexingSchedule holds when and how often a connection should index. It is serialized through
 * the string Next while the zoned NextDateTime is ignored by JSON. ShouldIndex picks a sync mode
 * from the startup flag and any pending request, RequestNow sets a request, and
 * MarkIndexingFinished clears both. IndexingState wraps a sync status and reports whether it
 * counts as idle.
 */
using Newtonsoft.Json;
using NodaTime;
using NodaTime.Text;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Reflection;

namespace Telneria.Link.SDK
{
    public class IndexingSchedule
    {
        /// <summary>
        /// Shared by all schedules; every fallback to "now" reads this clock.
        /// </summary>
        internal static IClock clock = SystemClock.Instance;

        /// <summary>
        /// Combines a format with offset and bracketed zone ID and a format ending in a literal
        /// 'Z', resolved against the TZDB provider.
        /// </summary>
        internal static IPattern<ZonedDateTime> pattern = ZonedDateTimePattern
            .CreateWithInvariantCulture("yyyy'-'MM'-'dd'T'HH:mm:ss.FFFFFFo<G>'['z']'", DateTimeZoneProviders.Tzdb)
            .WithAlternative(ZonedDateTimePattern
                    .CreateWithInvariantCulture("yyyy'-'MM'-'dd'T'HH:mm:ss.FFFFFF'Z'", DateTimeZoneProviders.Tzdb),
                time => DateTimeZone.ForOffset(time.Offset) == DateTimeZone.Utc);

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Defaults are: next run now, frequency "1w", no startup indexing, and nothing requested.
        /// </summary>
        public IndexingSchedule()
        {
            NextDateTime = NodaTimeExtensions.ZonedDateTimeNow(clock, true);
            Frequency = "1w";
            OnStartupAndConfigChange = false;
            onStartupAndConfigChangeComplete = false;
            indexingRequested = SyncMode.None;
        }

        public IndexingSchedule(ZonedDateTime next, string frequency, bool onStartupAndConfigChange) : this()
        {
            NextDateTime = next;
            Frequency = frequency;
            OnStartupAndConfigChange = onStartupAndConfigChange;
        }

        public string Next
        {
            get => pattern.Format(NextDateTime);
            set
            {
                // A blank value means "now" rather than an error.
                if (string.IsNullOrWhiteSpace(value))
                {
                    NextDateTime = NodaTimeExtensions.ZonedDateTimeNow(clock, true);
                    return;
                }
                // Unparseable text is logged and replaced by "now" instead of throwing, so a bad
                // value does not stop the schedule from being set.
                try
                {
                    NextDateTime = pattern.Parse(value).GetValueOrThrow();
                }
                catch (Exception)
                {
                    log.ErrorFormat("Could not parse index schedule next '{0}', setting to now", value);
                    NextDateTime = NodaTimeExtensions.ZonedDateTimeNow(clock, true);
                }
            }
        }

        [JsonIgnore]
        public ZonedDateTime NextDateTime { get; private set; }

        public string Frequency { get; set; }

        public bool OnStartupAndConfigChange { get; set; }

        /// <summary>
        /// The startup flag wins with Full until MarkIndexingFinished runs; otherwise the pending
        /// request is returned. For example, with OnStartupAndConfigChange true and no request, the
        /// result is Full first and None after MarkIndexingFinished.
        /// </summary>
        public SyncMode ShouldIndex(string connectionName)
        {
            if (OnStartupAndConfigChange && !onStartupAndConfigChangeComplete)
            {
                log.DebugFormat("Connection {0} should index now because IndexingSchedule.OnStartupAndConfigChange is true", connectionName);
                return SyncMode.Full;
            }

            if (indexingRequested != SyncMode.None)
            {
                log.DebugFormat("Connection {0} should index now because the connector requested {1} index", connectionName, indexingRequested.ToString());
            }

            return indexingRequested;
        }

        /// <summary>
        /// Overwrites any earlier pending request instead of combining them.
        /// </summary>
        public virtual void RequestNow(SyncMode syncMode)
        {
            indexingRequested = syncMode;
        }

        /// <summary>
        /// Once set, the startup completion flag stays set for the lifetime of this object.
        /// </summary>
        public void MarkIndexingFinished()
        {
            onStartupAndConfigChangeComplete = true;
            indexingRequested = SyncMode.None;
        }

        private bool onStartupAndConfigChangeComplete;
        /// <summary>
        /// Marked volatile so a request written on one thread is seen by ShouldIndex on another.
        /// </summary>
        private volatile SyncMode indexingRequested;
    }

    public class IndexingState
    {
        public virtual SyncStatus SyncStatus { get; set; }

        public bool IsIdle()
        {
            // Unknown, success and failed count as idle; any other status counts as busy.
            return SyncStatus == SyncStatus.SYNC_UNKNOWN || SyncStatus == SyncStatus.SYNC_SUCCESS || SyncStatus == SyncStatus.SYNC_FAILED;
        }
    }
}
