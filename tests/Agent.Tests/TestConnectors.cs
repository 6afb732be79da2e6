/*
 * Test connectors that the agent loads from this assembly. Alpha registers three connections: one
 * signal connection that indexes a single signal and computes its samples, and two connections
 * that keep a fixed state on every Connect, Initializing and Unlicensed. The twin subclass
 * inherits Alpha's name, so the loader meets two connectors with one name. Beta throws from
 * Initialize, so any run that initializes it fails, and the run tests pass only while its entry in
 * Agent.json stays disabled. Each connection keeps the service it gets in Initialize and makes
 * every later state change through it, so Initialize must come before Connect, Disconnect and
 * Destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.Agent.Tests
{
    // Connectors the agent loads from this test assembly (its connector search path in the tests). Two share a name,
    // so only the first of them is loaded.

    public class TestAlphaConnector : IConnectorV2, INonConfigurableConnector
    {
        /// <summary>
        /// The run tests write this name into Agent.json and look for it there.
        /// </summary>
        public const string ConnectorName = "Agent Test Alpha";

        public string Name => ConnectorName;

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            // The order is signal connection first, then the two fixed-state connections; their
            // names become "Agent Test Tanks", "Agent Test Initializing" and "Agent Test
            // Unlicensed".
            connectorService.AddConnection(new TestSignalConnection());
            connectorService.AddConnection(new TestStateConnection(ConnectionState.Initializing));
            connectorService.AddConnection(new TestStateConnection(ConnectionState.Unlicensed));
        }

        public void Destroy()
        {
        }
    }

    /// <summary>
    /// Adds nothing, so its Name is still Alpha's ConnectorName: this is the duplicate that the
    /// loader must skip.
    /// </summary>
    public class TestAlphaTwinConnector : TestAlphaConnector
    {
    }

    public class TestBetaConnector : IConnectorV2, INonConfigurableConnector
    {
        public const string ConnectorName = "Agent Test Beta";

        public string Name => ConnectorName;

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            // A run that initializes Beta fails here.
            throw new InvalidOperationException("This connector is disabled in the tests' agent configuration");
        }

        public void Destroy()
        {
        }
    }

    /// <summary>
    /// One signal, "Tank Level", with a sample every minute from 2024-01-01T00:00Z: value = minute number * 1.5.
    /// </summary>
    public class TestSignalConnection : ISignalPullDatasourceConnection
    {
        /// <summary>
        /// Minute zero of the sample grid. Tests build expected keys from it:
        /// FirstSample.AddMinutes(4) must carry 4 * 1.5 = 6.0.
        /// </summary>
        public static readonly DateTime FirstSample = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private IDatasourceConnectionServiceV2 connectionService;

        public string DatasourceClass => "Agent Test";
        public string DatasourceName => "Agent Test Tanks";
        public string DatasourceId => "agent-test-tanks";
        public int? MaxConcurrentRequests => null;
        public int? MaxResultsPerRequest => null;
        public IndexingDatasourceConnectionConfig Configuration { get; } = new IndexingDatasourceConnectionConfig();

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            // Kept for Destroy, Connect and Disconnect, which all work through this service.
            this.connectionService = connectionService;
            connectionService.Enable();
        }

        public void Destroy()
        {
            connectionService.Disable();
        }

        public void Connect()
        {
            connectionService.ConnectionState = ConnectionState.Connected;
        }

        public bool Monitor()
        {
            return true;
        }

        public void Disconnect()
        {
            connectionService.ConnectionState = ConnectionState.Disconnected;
        }

        public void SaveConfig()
        {
        }

        public void Index(SyncMode syncMode)
        {
            // syncMode is not used: every index puts the same one signal and then flushes it to
            // the service.
            connectionService.PutSignal(new SignalWithIdInputV1
            {
                DataId = "tank-level",
                Name = "Tank Level",
                InterpolationMethod = InterpolationMethod.Linear,
                ValueUnitOfMeasure = "m"
            });
            connectionService.FlushSignals();
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            var start = parameters.StartTime.ToDateTimeRoundDownTo100ns();
            var end = parameters.EndTime.ToDateTimeRoundUpTo100ns();
            // Whole minutes from FirstSample to start, rounded down and clamped at 0. A start 2.5
            // minutes in gives 2, so the first sample yielded lies just before start; a start
            // before FirstSample begins at minute 0.
            int first = Math.Max(0, (int) Math.Floor((start - FirstSample).TotalMinutes));
            // Yields every minute up to and including end. Start at FirstSample with end 10
            // minutes later gives minutes 0 through 10, 11 samples.
            for (int minute = first; FirstSample.AddMinutes(minute) <= end; minute++)
            {
                yield return new Sample(new TimeInstant(FirstSample.AddMinutes(minute)), minute * 1.5);
            }
        }
    }

    /// <summary>
    /// A connection that each Connect leaves in one state, as a connection refused its licence stays Unlicensed.
    /// </summary>
    public class TestStateConnection : IDatasourceConnectionV2
    {
        private readonly ConnectionState state;
        private IDatasourceConnectionServiceV2 connectionService;

        public TestStateConnection(ConnectionState state)
        {
            this.state = state;
        }

        public string DatasourceClass => "Agent Test";
        /// <summary>
        /// The state enum's name goes into the name, so each fixed-state connection is told apart,
        /// for example "Agent Test Unlicensed".
        /// </summary>
        public string DatasourceName => "Agent Test " + state;
        public string DatasourceId => "agent-test-" + state;

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            connectionService.Enable();
        }

        public void Destroy()
        {
            connectionService.Disable();
        }

        public void Connect()
        {
            // Each Connect reports the same fixed state again; nothing ever moves it to Connected.
            connectionService.ConnectionState = state;
        }

        public bool Monitor()
        {
            return true;
        }

        /// <summary>
        /// Leaves the reported state as it is.
        /// </summary>
        public void Disconnect()
        {
        }

        public void SaveConfig()
        {
        }
    }
}
