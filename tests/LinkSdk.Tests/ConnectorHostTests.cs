/*
 * Runs ConnectorV2Host around a TestConnector and a FakeAgentService. The tests cover saving the
 * connector configuration to a file and reloading it when the file changes, how the monitor loop
 * treats a connection that marks itself Disabled, and a full metadata sync against a scripted fake
 * API. Each test initializes the host with the agent and calls Destroy in a finally block, so the
 * host is torn down even when an assertion fails, before the agent is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using Xunit;
using Telneria.Tests.Shared.SdkHost;

namespace Telneria.Link.SDK.Tests
{
    public class ConnectorHostTests
    {
        [Fact]
        public void ConnectorConfigIsSavedToItsFileAndReloadedWhenTheFileChanges()
        {
            // The agent is disposed only after the finally block has destroyed the host.
            using (var agent = new FakeAgentService())
            {
                var connector = new TestConnector();
                var host = new ConnectorV2Host(connector);
                // Initialize writes the connector's configuration to TestConnector.json in the
                // agent's config folder, which is read back below.
                host.Initialize(agent);
                try
                {
                    var file = Path.Combine(agent.ConfigFolder, "TestConnector.json");
                    var saved = JObject.Parse(File.ReadAllText(file));
                    // ConfigType names the configuration class stored in the file.
                    Assert.Equal("TestConnectorConfigV1", (string)saved["ConfigType"]);
                    Assert.Equal("Plant", (string)saved["Connections"][0]["Name"]);
                    // Each host connection takes its DatasourceName from the connection's Name.
                    Assert.Equal("Plant", host.Connections.Single().DatasourceName);

                    saved["Connections"][0]["Name"] = "Mill";
                    // The file is changed by hand, as a user would, and only the host's reload can
                    // pass the change on.
                    File.WriteAllText(file, saved.ToString());

                    // The reload does not happen at once, so ExpectTo.Eventually waits for it
                    // instead of checking a single time.
                    Assert.True(ExpectTo.Eventually(() => host.Connections.Any(c => c.DatasourceName == "Mill")));
                    // The reload reaches the connector's own configuration, not just the host's
                    // connection list.
                    Assert.Equal("Mill", connector.Config.Connections.Single().Name);
                    // Fields other than Name come through the file unchanged, so the signal list
                    // is intact.
                    Assert.Equal(new[] { "Area1.Flow", "Area1.Temperature", "Area2.Level" }, connector.Config.Connections.Single().Signals);
                }
                finally
                {
                    host.Destroy();
                }
            }
        }

        /// <summary>
        /// A connection that sets its own state to Disabled is not connected again by the monitor loop, until it is
        /// enabled again.
        /// </summary>
        [Fact]
        public void AConnectionThatDisabledItselfStaysDisabledUntilEnabled()
        {
            using (var agent = new FakeAgentService())
            {
                var host = new ConnectorV2Host(new TestConnector());
                host.Initialize(agent);
                try
                {
                    // The cast reaches Disable, Enable and the timing properties, which the
                    // interface does not expose.
                    var connection = (DatasourceConnectionV2Host)host.Connections.Single();
                    connection.Disable();
                    // Between Disable and Enable the monitor period and the minimum reconnect
                    // delay drop to 20 ms. Any reconnect would then fall well inside the 300 ms
                    // wait below.
                    connection.MonitorPeriod = connection.MinReconnectDelay = TimeSpan.FromMilliseconds(20);
                    connection.Enable();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));

                    // Here the connection's own state is set, as a connector would set it, which
                    // is different from calling Disable on the host.
                    connection.ConnectionState = ConnectionState.Disabled;
                    // 300 ms covers about fifteen 20 ms monitor periods.
                    System.Threading.Thread.Sleep(300);
                    Assert.Equal(ConnectionState.Disabled, connection.State);

                    // Only Enable lets the monitor connect it again.
                    connection.Enable();
                    Assert.True(ExpectTo.Eventually(() => connection.State == ConnectionState.Connected));
                }
                finally
                {
                    host.Destroy();
                }
            }
        }

        [Fact]
        public void MetadataSyncPutsTransformedSignalsWithTheSyncTokenThenCleansUp()
        {
            using (var agent = new FakeAgentService())
            {
                agent.BatchSize = 1;
                var api = agent.Api;
                // The datasource's DatasourceId and DatasourceClass are checked on every signal
                // put below. Its Id is checked on the clean-up call.
                api.Datasources.On("GetDatasources", args => new DatasourceOutputListV1
                {
                    Datasources = new List<DatasourceOutputV1>
                    {
                        new DatasourceOutputV1
                        {
                            Id = "DS1", DatasourceClass = "Test Historian", DatasourceId = "plant-1",
                            StoredInTelneria = false, IndexingScheduleSupported = true, IsArchived = false,
                            AdditionalProperties = new List<ScalarPropertyV1>()
                        }
                    }
                });
                // Every signal put is answered with an update carrying its DataId.
                api.Signals.On("PutSignals", args => new ItemBatchOutputV1
                {
                    ItemUpdates = ((PutSignalsInputV1)args[0]).Signals.Select(s => new ItemUpdateOutputV1 { DataId = s.DataId }).ToList()
                });
                // Clean-up answers 202 with a job, which the host must then poll.
                api.Datasources.On("CleanUpWithHeadersAndHttpInfo", args => new ApiResponse<DatasourceCleanUpOutputV1>(202,
                    new Dictionary<string, string>(),
                    new DatasourceCleanUpOutputV1 { JobInfo = new JobAcceptedOutputV1 { JobGroup = "cleanup", JobId = "job-1" } }));
                // CallsTo counts the call being answered. The first poll therefore sees
                // IN_PROGRESS and the second sees SUCCESS, which is why exactly two GetJob calls
                // are expected below.
                api.Jobs.On("GetJob", args => api.Jobs.CallsTo("GetJob").Count < 2
                    ? new JobOutputV1 { Status = JobOutputV1.StatusEnum.IN_PROGRESS }
                    : new JobOutputV1 { Status = JobOutputV1.StatusEnum.SUCCESS, Result = "{\"numNewlyArchivedItems\": 1}" });

                var connector = new TestConnector();
                var host = new ConnectorV2Host(connector);
                host.Initialize(agent);
                try
                {
                    // The transforms are set on the live configuration after Initialize and before
                    // the sync, so the sync uses them.
                    connector.Config.Connections.Single().Transforms = new List<PropertyTransformer.Spec>
                    {
                        new PropertyTransformer.Spec
                        {
                            // Data IDs starting with "Area2." are excluded from indexing, so
                            // Area2.Level never reaches PutSignals.
                            Inputs = { new PropertyTransformer.Input { Property = "Data ID", Value = @"Area2\..*" } },
                            Outputs = { new PropertyTransformer.Output { Property = "Exclude From Indexing", Value = true } }
                        },
                        new PropertyTransformer.Spec
                        {
                            Inputs =
                            {
                                new PropertyTransformer.Input { Property = "Type", Value = "Signal" },
                                new PropertyTransformer.Input { Property = "Name", Value = @"(?<area>\w+)\.(?<measure>\w+)" }
                            },
                            Outputs =
                            {
                                new PropertyTransformer.Output { Property = "Name", Value = "${measure}" },
                                new PropertyTransformer.Output { Property = "Area", Value = "${area}" }
                            }
                        }
                    };
                    var connection = host.Connections.Single();
                    // The sync reports through a callback, and the TaskCompletionSource lets the
                    // test wait for it.
                    var result = new TaskCompletionSource<SyncResult>();

                    connection.SpawnMetadataSync(SyncMode.Full, r => result.SetResult(r));

                    Assert.True(result.Task.Wait(TimeSpan.FromSeconds(30)));
                    Assert.Equal(SyncResult.Success, result.Task.Result);
                    // Single requires the "Sync Token" property to be set exactly once across all
                    // SetProperties calls.
                    var token = api.Items.CallsTo("SetProperties")
                        .SelectMany(args => (List<ScalarPropertyV1>)args[1])
                        .Single(p => p.Name == "Sync Token").Value;
                    var signals = api.Signals.CallsTo("PutSignals").SelectMany(args => ((PutSignalsInputV1)args[0]).Signals).ToList();
                    Assert.Equal(new[] { "Flow", "Temperature" }, signals.Select(s => s.Name).OrderBy(n => n));
                    // Every signal carries the sync token and the datasource fields from
                    // GetDatasources, plus the one property made by the transform.
                    Assert.All(signals, s =>
                    {
                        Assert.Equal(token, s.SyncToken);
                        Assert.Equal("plant-1", s.DatasourceId);
                        Assert.Equal("Test Historian", s.DatasourceClass);
                        Assert.Equal("Area1", s.AdditionalProperties.Single().Value);
                    });
                    var cleanUp = api.Datasources.CallsTo("CleanUpWithHeadersAndHttpInfo").Single();
                    // Clean-up is addressed by the datasource's Id "DS1", not by its DatasourceId
                    // "plant-1".
                    Assert.Equal("DS1", cleanUp[0]);
                    Assert.Equal(token, ((DatasourceCleanUpInputV1)cleanUp[1]).SyncToken);
                    Assert.Equal(2, api.Jobs.CallsTo("GetJob").Count);
                    // The status becomes SYNC_COMPLETE only after the clean-up job has reported
                    // success.
                    Assert.Equal(SyncStatus.SYNC_COMPLETE, connection.IndexingState.SyncStatus);
                }
                finally
                {
                    host.Destroy();
                }
            }
        }
    }
}
