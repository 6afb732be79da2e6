/*
 * Shared fixtures for the SQL connector tests. TestData's static constructor points the test
 * historians at JSON files in the build output's data folder through process-wide environment
 * variables. Params turns a signal id, a time range and options into GetSamplesParameters and
 * gives second-based test times.
 */
using System;
using System.IO;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace SqlConnectors.Tests
{
    /// <summary>Points the historian stand-ins at the test data files.</summary>
    public static class TestData
    {
        public static string Dir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// Runs once, on the first use of any TestData member. The variables are process-wide, so
        /// every test in the run reads the same files.
        /// </summary>
        static TestData()
        {
            Environment.SetEnvironmentVariable("CYGNET_DATA", Path.Combine(Dir, "cygnet.json"));
            Environment.SetEnvironmentVariable("PROFICY_DATA", Path.Combine(Dir, "proficy.json"));
            Environment.SetEnvironmentVariable("WONDERWARE_RUNTIME_DB", Path.Combine(Dir, "runtime.json"));
            Environment.SetEnvironmentVariable("IP21_DATA", Path.Combine(Dir, "ip21.json"));
        }

        /// <summary>
        /// Has no body: calling it only makes sure the static constructor has run before a
        /// connection is built.
        /// </summary>
        public static void Use() { }
    }

    public static class Params
    {
        /// <summary>A signal request as the server sends it, turned into parameters as the SDK host does.</summary>
        public static GetSamplesParameters Samples(string dataId, DateTime start, DateTime end, int limit = 100000, string uom = null, TimeSpan? expand = null)
        {
            var builder = SignalRequestMessage.CreateBuilder()
                .SetSignalId(dataId)
                .SetStartTime(new TimeInstant(start).Timestamp)
                .SetEndTime(new TimeInstant(end).Timestamp)
                .SetSampleLimit(limit)
                .SetMaxInterpolation((expand ?? TimeSpan.Zero).Ticks * 100);
            if (uom != null) builder.SetValueUnitOfMeasure(uom);
            // The key callback does nothing, so a test only sees the samples the read returns.
            return new GetSamplesParameters(builder.Build(), key => { });
        }

        /// <summary>
        /// Every test counts seconds from the same UTC base, so T(95) is 00:01:35 on that day and
        /// expected times can be written as plain seconds.
        /// </summary>
        public static DateTime T(int seconds) => new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);

        /// <summary>
        /// Rounds the sample key down to 100 ns so it compares exactly with DateTime values built
        /// by T.
        /// </summary>
        public static DateTime Time(Sample s) => s.Key.ToDateTimeRoundDownTo100ns();
    }
}
