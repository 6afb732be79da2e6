/*
 * Hosts the Excel VBA calculation connector in ConnectorV2Host over a FakeAgentService, after
 * writing workbooks into the agent's add-ons/calculations/excel folder. WithHost fixes the order:
 * the folder is filled before the connector is initialised so it finds the workbooks, and teardown
 * stops the file watcher before destroying the host. Calculate wraps an external calculation
 * request in a DataDocument addressed to one connection, feeds it to ProcessMessage and returns
 * the response the agent receives. The tests cover connections per qualifying module, computed
 * results, refusals, and how workbook changes on disk replace or disable connections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.extcalc;
using com.telneria.link.messages.connector.request;
using Telneria.Link.Connector.ExtcalcVBA;
using Telneria.Link.Connector.ExtcalcVBA.Properties;
using Telneria.Link.Connector.ExtcalcVBA.Util;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Xunit;
using Telneria.Tests.Shared.SdkHost;
using ConnectionState = Telneria.Link.SDK.Interfaces.ConnectionState;
using DataStatus = com.telneria.link.messages.connector.extcalc.DataStatus;

namespace ExtcalcVBA.Tests
{
    /// <summary>
    /// The Excel VBA connector hosted by the SDK as the agent hosts it, over the Excel stand-in
    /// (stubs/Microsoft.Office.Interop.Excel) and workbooks in its format in a temporary data folder.
    /// </summary>
    public class ExtcalcVBATests
    {
        /// <summary>
        /// Timestamps are in nanoseconds. Calculate stamps row i at (i + 1) seconds, so dividing by
        /// this gives 1, 2, 3.
        /// </summary>
        const long Second = 1_000_000_000L;

        const string RunningTotalWorkbook =
            "Project Running\n" +
            "Module Telneria_Running\n" +
            "' @OutputMode NUMERIC\n" +
            "' @Compute stateful\n" +
            "Public Function CreateExecutor() As Object\n" +
            "End Function\n" +
            "End Module\n";

        /// <summary>
        /// Creates the folder if it is missing and returns its path.
        /// </summary>
        static string ExcelFolder(FakeAgentService agent)
        {
            var folder = Path.Combine(agent.DataFolder, "add-ons", "calculations", "excel");
            Directory.CreateDirectory(folder);
            return folder;
        }

        static void WithHost(Action<string> prepare, Action<FakeAgentService, ConnectorV2Host, string> test)
        {
            using (var agent = new FakeAgentService())
            {
                var folder = ExcelFolder(agent);
                // The workbooks have to be in place before Initialize, which is where the
                // connector reads the folder.
                prepare(folder);
                var connector = new AddOnCalculationVBAConnector();
                var host = new ConnectorV2Host(connector);
                host.Initialize(agent);
                try
                {
                    test(agent, host, folder);
                }
                finally
                {
                    // The watcher is stopped before the host is destroyed, even when the test
                    // fails.
                    connector.StopWatcher();
                    host.Destroy();
                }
            }
        }

        static IDatasourceConnection Connection(ConnectorV2Host host, string idStart)
        {
            // Datasource ids are workbook:module:kind:checksum, so a prefix that runs through the
            // module must match exactly one connection; the method then waits until it is
            // connected.
            var connection = host.Connections.Single(c => c.DatasourceId.StartsWith(idStart));
            Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));
            return connection;
        }

        static ExternalCalculationResponseMessage Calculate(FakeAgentService agent, ConnectorV2Host host, IDatasourceConnection connection,
            long requestId, object[][] rows, SignalDataType type = SignalDataType.NUMERIC, long? windowSize = null)
        {
            // The script is the datasource id, and the number of signals is the width of the first
            // row. Every signal gets the same data type.
            var request = ExternalCalculationRequestMessage.CreateBuilder()
                .SetScript(connection.DatasourceId).SetSignalsCount(rows[0].Length);
            for (int s = 0; s < rows[0].Length; s++)
                request.AddSignalDataType(type);
            for (int i = 0; i < rows.Length; i++)
            {
                // Row i is stamped at (i + 1) seconds, so the first row is at 1 s.
                var sample = SampleMultivaluedData.CreateBuilder().SetTimestamp((i + 1) * Second);
                // null becomes a value with BAD status, a string stays a string, and anything else
                // is converted to a double.
                foreach (var value in rows[i])
                    sample.AddValue(value == null ? ValueData.CreateBuilder().SetDataStatus(DataStatus.BAD)
                        : value is string text ? ValueData.CreateBuilder().SetStringValue(text)
                        : ValueData.CreateBuilder().SetDoubleValue(Convert.ToDouble(value)));
                request.AddSample(sample);
            }
            // The window size is set only when given; leaving it unset makes a plain request.
            if (windowSize.HasValue)
                request.SetInputWindowSize(windowSize.Value);
            var document = DataDocument.CreateBuilder()
                .SetDestinationConnectionId(connection.ConnectionId)
                .SetTransaction(TransactionMessage.CreateBuilder()
                    .SetRequest(RequestMessage.CreateBuilder().SetRequestId(requestId).SetExternalCalculationRequest(request)))
                .Build();
            // ProcessMessage must accept the document. The next message sent to the agent, waited
            // for up to 60 s, must answer the same request id.
            Assert.True(host.ProcessMessage(connection.ConnectionId, document));
            var response = agent.NextSent(TimeSpan.FromSeconds(60)).Transaction.Response;
            Assert.Equal(requestId, response.RequestId);
            return response.ExternalCalculationResponse;
        }

        [Fact]
        public void StartWritesTheFolderFilesAndMakesOneConnectionPerQualifyingModule()
        {
            WithHost(folder =>
            {
                File.WriteAllBytes(Path.Combine(folder, "ExampleMultiModule.xlsm"), Resources.ExampleMultiModule);
                File.WriteAllBytes(Path.Combine(folder, "ExampleNumeric.xlsm"), Resources.ExampleNumeric);
                // A file that is not a workbook must not produce a connection.
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a workbook");
            }, (agent, host, folder) =>
            {
                // Starting the connector writes a readme, the framework add-in and four example
                // workbooks into the folder.
                Assert.True(File.Exists(Path.Combine(folder, "readme.html")));
                Assert.True(File.Exists(Path.Combine(folder, "extcalc", "TelneriaFramework.xlam")));
                Assert.Equal(new[] { "ExampleMultiModule.xlsm", "ExampleNumeric.xlsm", "ExampleNumericNaN.xlsm", "ExampleString.xlsm" },
                    Directory.GetFiles(Path.Combine(folder, "example")).Select(Path.GetFileName).OrderBy(n => n));

                // Telneria_Draft has no CreateExecutor and Helpers lacks the prefix: neither becomes a connection.
                var ids = host.Connections.Select(c => c.DatasourceId).OrderBy(id => id).ToList();
                // Sorted, the ids are the two qualifying modules of the multi-module workbook
                // followed by Sum. Each ends in a 12-character checksum drawn from the base64
                // alphabet.
                Assert.Equal(3, ids.Count);
                Assert.Matches(@"^ExampleMultiModule\.xlsm:FirstText:STRING:[A-Za-z0-9+/]{12}$", ids[0]);
                Assert.Matches(@"^ExampleMultiModule\.xlsm:Mean:NUMERIC:[A-Za-z0-9+/]{12}$", ids[1]);
                Assert.Matches(@"^ExampleNumeric\.xlsm:Sum:NUMERIC:[A-Za-z0-9+/]{12}$", ids[2]);
                Assert.All(host.Connections, c => Assert.True(ExpectTo.Eventually(() => c.State == ConnectionState.Connected)));
            });
        }

        [Fact]
        public void ACalculationRequestIsAnsweredWithTheComputedSamples()
        {
            WithHost(folder => File.WriteAllBytes(Path.Combine(folder, "ExampleNumeric.xlsm"), Resources.ExampleNumeric),
                (agent, host, folder) =>
                {
                    var connection = Connection(host, "ExampleNumeric.xlsm:Sum:");
                    // Each row's two signals are summed: 1 + 2 = 3, 10 + 0.5 = 10.5 and -4 + 4 =
                    // 0, at 1, 2 and 3 seconds.
                    var response = Calculate(agent, host, connection, 1,
                        new[] { new object[] { 1.0, 2.0 }, new object[] { 10.0, 0.5 }, new object[] { -4.0, 4.0 } });

                    Assert.False(response.HasErrorInfo, response.HasErrorInfo ? response.ErrorInfo.Message : "");
                    Assert.Equal(new[] { 1L, 2, 3 }, response.SampleList.Select(s => s.Timestamp / Second));
                    Assert.Equal(new[] { 3.0, 10.5, 0.0 }, response.SampleList.Select(s => s.Value.DoubleValue));
                });
        }

        [Fact]
        public void ResultsKeepTheirKindAndTheNaNMarkerBecomesNaN()
        {
            WithHost(folder =>
            {
                File.WriteAllBytes(Path.Combine(folder, "ExampleNumericNaN.xlsm"), Resources.ExampleNumericNaN);
                File.WriteAllBytes(Path.Combine(folder, "ExampleString.xlsm"), Resources.ExampleString);
            }, (agent, host, folder) =>
            {
                // The second row's missing value is sent with BAD status, and the workbook's
                // result for that row comes back as NaN.
                var nan = Calculate(agent, host, Connection(host, "ExampleNumericNaN.xlsm:SumOrNaN:NUMERIC:"), 1,
                    new[] { new object[] { 1.0, 2.0 }, new object[] { 5.0, null } });
                Assert.Equal(3.0, nan.SampleList[0].Value.DoubleValue);
                Assert.True(double.IsNaN(nan.SampleList[1].Value.DoubleValue));

                // Each row's string values are joined with a space.
                var text = Calculate(agent, host, Connection(host, "ExampleString.xlsm:Concat:STRING:"), 2,
                    new[] { new object[] { "open", "ok" }, new object[] { "closed", "alarm" } }, SignalDataType.STRING);
                Assert.Equal(new[] { "open ok", "closed alarm" }, text.SampleList.Select(s => s.Value.StringValue));
            });
        }

        [Fact]
        public void KeywiseValidationRefusesACalculationThatDependsOnOtherKeys()
        {
            WithHost(folder => File.WriteAllText(Path.Combine(folder, "Running.xlsm"), RunningTotalWorkbook),
                (agent, host, folder) =>
                {
                    // Five keys with the values 1 to 5 go to the workbook whose module is marked
                    // stateful, and the response carries an error instead of samples.
                    var response = Calculate(agent, host, Connection(host, "Running.xlsm:Running:NUMERIC:"), 1,
                        Enumerable.Range(1, 5).Select(i => new object[] { (double)i }).ToArray());

                    Assert.True(response.HasErrorInfo);
                    Assert.Contains("not respecting the requirement", response.ErrorInfo.Message);
                });
        }

        [Fact]
        public void AWindowedRequestOrAMissingModuleIsRefused()
        {
            WithHost(folder => File.WriteAllBytes(Path.Combine(folder, "ExampleNumeric.xlsm"), Resources.ExampleNumeric),
                (agent, host, folder) =>
                {
                    // A request that carries a window size is answered with an error instead of
                    // results.
                    var windowed = Calculate(agent, host, Connection(host, "ExampleNumeric.xlsm:Sum:"), 1,
                        new[] { new object[] { 1.0 }, new object[] { 2.0 } }, windowSize: 2);
                    Assert.True(windowed.HasErrorInfo);
                    Assert.Contains("without window size", windowed.ErrorInfo.Message);

                    // A module the workbook does not have is a VBA error, and Excel is set up again for the next call.
                    var executor = new ExcelVBAExecutor(new ExcelVBARunner("ExampleNumeric.xlsm", folder, "Telneria_"));
                    var error = Assert.ThrowsAny<Exception>(() => executor.RunComputeOutputMode("Missing"));
                    // The VBA failure is a COMException, either thrown as is or as the inner
                    // exception.
                    Assert.IsType<COMException>(error.InnerException ?? error);
                    // The same executor still works for an existing module after the failure.
                    Assert.Equal("NUMERIC", executor.RunComputeOutputMode("Sum"));
                    executor.Destroy();
                });
        }

        [Fact]
        public void AWorkbookChangeOrRemovalIsPickedUpByTheFileWatcher()
        {
            WithHost(folder => File.WriteAllBytes(Path.Combine(folder, "ExampleNumeric.xlsm"), Resources.ExampleNumeric),
                (agent, host, folder) =>
                {
                    var sum = Connection(host, "ExampleNumeric.xlsm:Sum:");

                    // The changed workbook has other contents, so its checksum and its connections are new.
                    var changed = System.Text.Encoding.UTF8.GetString(Resources.ExampleNumeric)
                        .Replace("Module Telneria_Sum", "Module Telneria_Total");
                    File.WriteAllText(Path.Combine(folder, "ExampleNumeric.xlsm"), changed);
                    Assert.True(ExpectTo.Eventually(() => host.Connections.Any(c => c.DatasourceId.StartsWith("ExampleNumeric.xlsm:Total:NUMERIC:"))));
                    // The old Sum connection is disabled once the new Total connection exists.
                    Assert.True(ExpectTo.Eventually(() => sum.State == ConnectionState.Disabled));
                    var total = Connection(host, "ExampleNumeric.xlsm:Total:");

                    File.Delete(Path.Combine(folder, "ExampleNumeric.xlsm"));
                    // Deleting the workbook disables its remaining connection.
                    Assert.True(ExpectTo.Eventually(() => total.State == ConnectionState.Disabled));
                });
        }
    }
}
