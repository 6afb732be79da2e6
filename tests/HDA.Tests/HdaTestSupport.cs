/*
 * Builds the pieces the HDA tests share. It makes a server configuration, starts an HDAConnection
 * against a FakeConnectionService the way the host would, and builds a signal request. Read then
 * runs the request and turns each sample into minutes after March1 paired with its value. Tests
 * call Start first and use the returned connection for Read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.Connector.HDA;
using Telneria.Link.Connector.HDA.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Tests.Shared.SdkHost;

namespace HDA.Tests
{
    public static class Hda
    {
        /// <summary>
        /// Read measures every sample from this instant. Its UTC kind matches the UTC sample times
        /// it is subtracted from.
        /// </summary>
        public static readonly DateTime March1 = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        public static HDAServerConfigV3 Config(string url)
        {
            // Each call gets a fresh Guid id, so connections built in one test never share an id.
            return new HDAServerConfigV3 { Name = "Test HDA", Id = Guid.NewGuid().ToString(), URL = url, Enabled = true, MaxConcurrentRequests = 2 };
        }

        /// <summary>A connection initialized with a fake service, as the host starts it.</summary>
        public static HDAConnection Start(HDAServerConfigV3 config, out FakeConnectionService service)
        {
            // Each connection gets its own new HDAConnector as its owner.
            var connection = new HDAConnection(new HDAConnector(), config);
            service = new FakeConnectionService();
            connection.Initialize(service);
            return connection;
        }

        public static GetSamplesParameters Request(string dataId, DateTime start, DateTime end, int limit = 1000, string uom = null)
        {
            // Start and end go through TimeInstant.DateTimeToTimestamp. The sample limit defaults
            // to 1000.
            var builder = SignalRequestMessage.CreateBuilder().SetSignalId(dataId)
                .SetStartTime(TimeInstant.DateTimeToTimestamp(start)).SetEndTime(TimeInstant.DateTimeToTimestamp(end)).SetSampleLimit(limit);
            // The unit of measure is set only when given, so the default request carries none.
            if (uom != null)
                builder.SetValueUnitOfMeasure(uom);
            // The second argument is a callback that ignores the key it receives.
            return new GetSamplesParameters(builder.Build(), key => { });
        }

        /// <summary>Samples as (minutes after 2024-03-01, value).</summary>
        public static List<Tuple<double, object>> Read(HDAConnection connection, GetSamplesParameters parameters)
        {
            // Example: a sample stamped 00:10 UTC on March 1 becomes (10.0, value). The time is
            // rounded down to DateTime's 100 ns resolution before subtracting.
            return connection.GetSamples(parameters)
                .Select(s => Tuple.Create((s.Key.ToDateTimeRoundDownTo100ns() - March1).TotalMinutes, s.Value)).ToList();
        }
    }
}
