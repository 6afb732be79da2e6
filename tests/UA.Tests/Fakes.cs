using System;
using System.IO;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace UA.Tests
{
    /// <summary>Points the OPC UA stand-in at the test data file.</summary>
    public static class TestData
    {
        static TestData()
        {
            Environment.SetEnvironmentVariable("OPCUA_DATA_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ua-servers.xml"));
        }

        public static void Use() { }
    }

    public static class Params
    {
        /// <summary>A signal request as the server sends it, turned into parameters as the SDK host does.</summary>
        public static GetSamplesParameters Samples(string dataId, DateTime start, DateTime end, int limit = 100000)
        {
            var request = SignalRequestMessage.CreateBuilder()
                .SetSignalId(dataId)
                .SetStartTime(new TimeInstant(start).Timestamp)
                .SetEndTime(new TimeInstant(end).Timestamp)
                .SetSampleLimit(limit)
                .Build();
            return new GetSamplesParameters(request, key => { });
        }

        public static DateTime T(int hour, int minute = 0) => new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddHours(hour).AddMinutes(minute);
    }
}
