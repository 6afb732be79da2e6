/*
 * Tests how ConnectorV2Host answers signal requests that arrive as DataDocument messages. The
 * checks cover which samples are returned and with what cursor, how request and configuration
 * limits combine, how each value kind is encoded, errors for unknown signals, documents for
 * another connection, and cancelling a running request. The helpers build a request, pass it to
 * ProcessMessage, take the next message the fake agent sent, and check that it answers the same
 * request id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.request;
using com.telneria.link.messages.connector.signal;
using Telneria.Link.SDK.Utilities;
using Xunit;
using Telneria.Tests.Shared.SdkHost;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;

namespace Telneria.Link.SDK.Tests
{
    public class DataRequestTests
    {
        /// <summary>
        /// Timestamps are in nanoseconds, so one second is 1,000,000,000.
        /// </summary>
        private const long Second = 1_000_000_000L;

        private static List<Sample> samplesEverySecond(int count)
        {
            // Sample i sits at i seconds with the value i as a double. For example, count 10 gives
            // samples at 1 s through 10 s.
            return Enumerable.Range(1, count).Select(i => new Sample(new TimeInstant(i * Second), (double)i)).ToList();
        }

        private static DataDocument signalRequest(string connectionId, long requestId, long start, long end, int limit,
            bool lastCertainKey = false, string signalId = "Area1.Flow")
        {
            var request = SignalRequestMessage.CreateBuilder()
                .SetSignalId(signalId).SetStartTime(start).SetEndTime(end).SetSampleLimit(limit);
            // The flag is set only when asked for, so other requests leave it unset.
            if (lastCertainKey)
                request.SetLastCertainKeyRequested(true);
            return DataDocument.CreateBuilder()
                .SetDestinationConnectionId(connectionId)
                .SetTransaction(TransactionMessage.CreateBuilder()
                    .SetRequest(RequestMessage.CreateBuilder().SetRequestId(requestId).SetSignalRequest(request)))
                .Build();
        }

        private static SignalResponseMessage ask(FakeAgentService agent, ConnectorV2Host host, DataDocument document)
        {
            // ProcessMessage returns true only for a document addressed to one of this host's
            // connections.
            Assert.True(host.ProcessMessage(document.DestinationConnectionId, document));
            // The response is sent asynchronously through the agent, so the helper waits up to 30
            // s for it.
            var response = agent.NextSent(TimeSpan.FromSeconds(30)).Transaction.Response;
            Assert.Equal(document.Transaction.Request.RequestId, response.RequestId);
            return response.SignalResponse;
        }

        [Fact]
        public void SignalRequestIsAnsweredWithTheSamplesBracketingTheRangeAndTheCursor()
        {
            using (var agent = new FakeAgentService())
            {
                var connector = new TestConnector();
                connector.Samples["Area1.Flow"] = samplesEverySecond(10);
                var host = new ConnectorV2Host(connector);
                host.Initialize(agent);
                try
                {
                    var connection = host.Connections.Single();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                    // The range is 2.5 s to 6.5 s with a limit of 100 and the last certain key
                    // requested.
                    var response = ask(agent, host, signalRequest(connection.ConnectionId, 1, 2500 * 1_000_000L, 6500 * 1_000_000L, 100, true));

                    Assert.False(response.HasErrorInfo);
                    // 2 s is the last sample before 2.5 s and 7 s is the first after 6.5 s, so the
                    // answer brackets the range.
                    Assert.Equal(new[] { 2L, 3, 4, 5, 6, 7 }, response.SampleList.Select(s => s.Timestamp / Second));
                    Assert.Equal(new[] { 2.0, 3, 4, 5, 6, 7 }, response.SampleList.Select(s => s.DoubleValue));
                    Assert.False(response.HasMoreSamples);
                    // With the last certain key requested, the cursor is one nanosecond before the
                    // requested end: 6,500,000,000 - 1.
                    Assert.Equal(6500 * 1_000_000L - 1, response.Cursor);
                }
                finally
                {
                    host.Destroy();
                }
            }
        }

        [Fact]
        public void SampleLimitsValueKindsAndMissingSignals()
        {
            using (var agent = new FakeAgentService())
            {
                // The connection's MaxResultsPerRequest lowers a larger request limit.
                Directory.CreateDirectory(agent.ConfigFolder);
                // The file exists before Initialize, so the host loads MaxResultsPerRequest 3 from
                // it.
                File.WriteAllText(Path.Combine(agent.ConfigFolder, "TestConnector.json"),
                    "{ \"ConfigType\": \"TestConnectorConfigV1\", \"Connections\": [ { \"Name\": \"Plant\", \"Id\": \"plant-1\", " +
                    "\"Enabled\": true, \"MaxResultsPerRequest\": 3, \"Signals\": [] } ] }");
                var connector = new TestConnector();
                // There is one sample of each kind: long, null, string, boolean and double.
                connector.Samples["Area1.Flow"] = new List<Sample>
                {
                    new Sample(new TimeInstant(1 * Second), 1L),
                    new Sample(new TimeInstant(2 * Second), null),
                    new Sample(new TimeInstant(3 * Second), "text"),
                    new Sample(new TimeInstant(4 * Second), true),
                    new Sample(new TimeInstant(5 * Second), 5.5),
                };
                var host = new ConnectorV2Host(connector);
                host.Initialize(agent);
                try
                {
                    var connection = host.Connections.Single();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                    // A request limit under MaxResultsPerRequest stands; reaching it before the
                    // end leaves more samples to fetch.
                    var limited = ask(agent, host, signalRequest(connection.ConnectionId, 1, 0, 10 * Second, 2));
                    Assert.Equal(2, limited.SampleCount);
                    Assert.True(limited.HasMoreSamples);
                    Assert.False(limited.HasCursor);

                    // A limit of 1000 is cut to the configured 3.
                    var capped = ask(agent, host, signalRequest(connection.ConnectionId, 2, 0, 10 * Second, 1000));
                    Assert.Equal(3, capped.SampleCount);
                    Assert.True(capped.HasMoreSamples);

                    // Each value keeps its kind; a null value is a bad sample.
                    var samples = ask(agent, host, signalRequest(connection.ConnectionId, 3, 3 * Second, 10 * Second, 1000)).SampleList;
                    Assert.Equal(new[] { 3L, 4, 5 }, samples.Select(s => s.Timestamp / Second));
                    Assert.Equal("text", samples[0].StringValue);
                    Assert.True(samples[1].BooleanValue);
                    Assert.Equal(5.5, samples[2].DoubleValue);
                    // The range 0 to 2 s covers the long at 1 s and the null at 2 s.
                    var early = ask(agent, host, signalRequest(connection.ConnectionId, 4, 0, 2 * Second, 1000)).SampleList;
                    Assert.Equal(1L, early[0].LongValue);
                    Assert.Equal(DataStatus.BAD, early[1].DataStatus);

                    // An unknown signal is answered with an error, not dropped.
                    var failed = ask(agent, host, signalRequest(connection.ConnectionId, 5, 0, 10 * Second, 10, signalId: "Nope"));
                    Assert.True(failed.HasErrorInfo);
                    Assert.Equal("KeyNotFoundException", failed.ErrorInfo.Exception);
                    // A document for a connection id the host does not know is refused.
                    Assert.False(host.ProcessMessage("someone else", signalRequest("someone else", 6, 0, Second, 10)));
                }
                finally
                {
                    host.Destroy();
                }
            }
        }

        [Fact]
        public void CancellationInterruptsARunningRequest()
        {
            using (var agent = new FakeAgentService())
            {
                // The 200 ms sample delay keeps the request running when the cancellation arrives
                // 500 ms after it starts.
                var connector = new TestConnector { SampleDelay = TimeSpan.FromMilliseconds(200) };
                connector.Samples["Area1.Flow"] = samplesEverySecond(100);
                var host = new ConnectorV2Host(connector);
                host.Initialize(agent);
                try
                {
                    var connection = host.Connections.Single();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));
                    var stopwatch = System.Diagnostics.Stopwatch.StartNew();
                    // The cancellation below names this request id, 42.
                    var request = signalRequest(connection.ConnectionId, 42, 0, 200 * Second, 1000);
                    Assert.True(host.ProcessMessage(connection.ConnectionId, request));
                    // The wait lets the request start before it is cancelled.
                    System.Threading.Thread.Sleep(500);

                    host.ProcessMessage(connection.ConnectionId, DataDocument.CreateBuilder()
                        .SetDestinationConnectionId(connection.ConnectionId)
                        .SetTransaction(TransactionMessage.CreateBuilder()
                            .SetCancellation(CancellationMessage.CreateBuilder().SetRequestIdToCancel(42)))
                        .Build());

                    // The answer to request 42 must come well before the slowed request could
                    // finish.
                    var response = agent.NextSent(TimeSpan.FromSeconds(10)).Transaction.Response;
                    Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(10));
                    Assert.Equal(42, response.RequestId);
                    Assert.True(response.SignalResponse.HasErrorInfo);
                    // The error names ThreadInterruptedException, so the request's work was
                    // interrupted rather than run to its end.
                    Assert.Equal("ThreadInterruptedException", response.SignalResponse.ErrorInfo.Exception);
                    // The cancellation itself is not answered.
                    Assert.False(agent.Sent.TryTake(out _, TimeSpan.FromMilliseconds(300)));
                }
                finally
                {
                    host.Destroy();
                }
            }
        }
    }
}
