/*
 * Provides a minimal connector plug-in and connection that the SDK tests can host and drive.
 * TestConnector.Initialize loads its configuration through the connector service, seeds one
 * enabled connection when none exist, saves the configuration, and registers a TestConnection for
 * each enabled entry. Each TestConnection keeps a reference to its connector, so tests can change
 * the shared Samples and SampleDelay at any time and every connection reads them live. A
 * connection must receive Initialize before Connect, Index or GetSamples, because those members
 * use the Service it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK.Tests
{
    /// <summary>
    /// Adds to the pull datasource settings the list of signal Data IDs that Index publishes.
    /// </summary>
    public class TestConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        /// <summary>
        /// Each entry becomes both the DataId and the Name of one indexed signal.
        /// </summary>
        public List<string> Signals { get; set; } = new List<string>();
    }

    /// <summary>
    /// Types the connections as TestConnectionConfigV1, so that Signals survives a load and save of
    /// the configuration.
    /// </summary>
    public class TestConnectorConfigV1 : ConnectorConfig<TestConnectionConfigV1>
    {
    }

    /// <summary>
    /// Stands for a connector plug-in: it reads its configuration, adds a first connection when
    /// there is none, saves it, and adds a connection for each enabled entry.
    /// </summary>
    public class TestConnector : IConnectorV2
    {
        public string Name => "TestConnector";

        /// <summary>
        /// The samples every connection serves, by signal Data ID.
        /// </summary>
        public Dictionary<string, List<Sample>> Samples { get; } = new Dictionary<string, List<Sample>>();

        /// <summary>
        /// Set to make GetSamples wait (interruptibly) before each sample.
        /// </summary>
        public TimeSpan SampleDelay { get; set; } = TimeSpan.Zero;

        public TestConnectorConfigV1 Config { get; private set; }

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            // The fresh config object supplies the defaults, and the cast assumes LoadConfig
            // returns that same type.
            Config = (TestConnectorConfigV1)connectorService.LoadConfig(new TestConnectorConfigV1());
            if (Config.Connections.Count == 0)
            {
                Config.AddConnection(new TestConnectionConfigV1
                {
                    Name = "Plant",
                    Id = "plant-1",
                    Enabled = true,
                    Signals = new List<string> { "Area1.Flow", "Area1.Temperature", "Area2.Level" }
                });
            }
            // The save runs on every start, including when no default connection was added.
            connectorService.SaveConfig(Config);

            // Disabled entries stay in the saved configuration but get no connection object.
            foreach (var connection in Config.Connections.Where(c => c.Enabled))
            {
                // Passes the connector itself so that the connection reads Samples and SampleDelay
                // at request time.
                connectorService.AddConnection(new TestConnection(this, connection));
            }
        }

        public void Destroy()
        {
        }
    }

    public class TestConnection : ISignalPullDatasourceConnection
    {
        private readonly TestConnector connector;
        private readonly TestConnectionConfigV1 config;

        public TestConnection(TestConnector connector, TestConnectionConfigV1 config)
        {
            this.connector = connector;
            this.config = config;
        }

        public IDatasourceConnectionServiceV2 Service { get; private set; }
        public string DatasourceClass => "Test Historian";
        public string DatasourceName => config.Name;
        public string DatasourceId => config.Id;
        public IndexingDatasourceConnectionConfig Configuration => config;
        public int? MaxConcurrentRequests => config.MaxConcurrentRequests;
        public int? MaxResultsPerRequest => config.MaxResultsPerRequest;

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            // Service stays null until this runs, so Connect, Index and GetSamples throw a
            // NullReferenceException if they are called first.
            Service = connectionService;
            Service.Enable();
        }

        public void Connect()
        {
            Service.ConnectionState = ConnectionState.Connected;
        }

        public bool Monitor() => true;

        public void Disconnect()
        {
        }

        public void Destroy()
        {
        }

        public void SaveConfig()
        {
        }

        public void Index(SyncMode syncMode)
        {
            foreach (var dataId in config.Signals)
            {
                // Every signal gets the same fixed unit "m".
                Service.PutSignal(new SignalWithIdInputV1 { DataId = dataId, Name = dataId, ValueUnitOfMeasure = "m" });
            }
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            // This is an iterator, so this check and the key callback run only when the caller
            // starts enumerating, not when GetSamples is called. The last certain key becomes one
            // step before EndTime.
            if (parameters.IsLastCertainKeyRequested)
            {
                parameters.SetLastCertainKey(parameters.EndTime.Decrement());
            }
            // StartTime and the sample limit are not applied, so the whole list is returned. An
            // unknown DataId throws KeyNotFoundException on the first MoveNext.
            foreach (var sample in connector.Samples[parameters.DataId])
            {
                if (connector.SampleDelay > TimeSpan.Zero)
                {
                    Thread.Sleep(connector.SampleDelay);
                }
                // Samples are produced one at a time, so a consumer that stops early skips the
                // remaining delays.
                yield return sample;
            }
        }
    }
}
