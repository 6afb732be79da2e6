using log4net;
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using PIConstants = Telneria.Link.Connector.PI.Common.PIConstants;

namespace Telneria.Link.Connector.AF.ConnectorBase
{
    /// <summary>
    /// Base for AF connections: connects, tracks connection state, asks for agent restarts and
    /// triggers incremental indexing.
    /// </summary>
    public abstract class BaseAFConnection
    {
        protected readonly IPISystem PiSystem;
        public IDatasourceConnectionServiceV2 ConnectionService;
        protected readonly string datasourceClass;
        protected internal ServerDisconnect ServerDisconnect = new ServerDisconnect(false);
        /// <summary>
        /// Started here, so its elapsed time counts from construction until the first restart.
        /// </summary>
        protected Stopwatch IncrementalIndexStopwatch = StopwatchExtensions.StartNew();

        [ExcludeFromCodeCoverage]
        protected virtual BaseAFServerConfigV1 AFServerConfig { get; set; }

        // ReSharper disable once AssignNullToNotNullAttribute
        protected static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Exception LastException { get; protected set; }

        public string DatasourceClass => datasourceClass;

        public string DatasourceName => AFServerConfig.Name;
        public string DatasourceId => AFServerConfig.Id;

        #region Constructors

        public BaseAFConnection(IPISystem piSystem, string datasourceClass)
        {
            PiSystem = piSystem;
            this.datasourceClass = datasourceClass;
        }

        #endregion

        public virtual void Connect()
        {
            var networkCredential = (NetworkCredential)null;
            // Credentials are used only when both username and password are set; otherwise the
            // process identity connects.
            if (AFServerConfig.Username != null && AFServerConfig.Password != null)
                networkCredential = new NetworkCredential(AFServerConfig.Username, ConnectionService.AgentService.ResolveSecret(AFServerConfig.Password));

            ConnectionService.ConnectionState = ConnectionState.Connecting;

            try
            {
                if (networkCredential != null)
                    PiSystem.Connect(networkCredential);
                else
                    PiSystem.Connect();

                Log.Info(DatasourceClass + " Server Information - Name: " + PiSystem.Name + "  Id: " + PiSystem.UniqueID + "  Version:" + PiSystem.ServerVersion + "  Time:" + PiSystem.ServerTime.UtcTime.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                ConnectionService.ConnectionState = ConnectionState.Connected;
            }
            catch (Exception e)
            {
                Log.ErrorFormat("AF exception encountered: {0}", e);
                LastException = e;
                ConnectionService.ConnectionStatusMessage = "Error connecting to AF - " + e.ToExceptionMessage();
                ConnectionService.ConnectionState = ConnectionState.Failed;
                // On failure the config is not updated and the state stays Failed until Monitor
                // sees a live connection.
                return;
            }

            // Runs only after a successful connect, since subclasses read server details.
            UpdateConfig();
        }

        protected abstract void UpdateConfig();

        /// <summary>
        /// Returns false when a disconnect was requested or the server is unreachable; true means
        /// connected.
        /// </summary>
        public bool Monitor()
        {
            // A flagged disconnect is consumed here once; a restart is requested only if the
            // restart timeout has also passed.
            if (ServerDisconnect.DisconnectRequested == true)
            {
                if (ServerDisconnect.AgentRestartTimeoutExceeded == true)
                {
                    ConnectionService.AgentService.RequestRestart();
                }
                ServerDisconnect.DisconnectRequested = false;
                return false;
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var isConnected = IsConnected();
            stopwatch.Stop();

            // When we were reconnected, we can give the index a kick to make things seem more real time
            if (isConnected)
            {
                // In the case where we were previously disconnected, we need to update the state
                if (ConnectionService.ConnectionState != ConnectionState.Connected)
                {
                    Log.Info("AF server refresh for " + DatasourceClass + " Connection " + PiSystem.Name + ": reconnected");
                    ConnectionService.ConnectionState = ConnectionState.Connected;
                    // Milliseconds is only the millisecond component of the elapsed time, so a
                    // call of 1.2 s logs 200.
                    Log.DebugFormat("Server round trip time {0}ms", stopwatch.Elapsed.Milliseconds);
                }

                var sinceLastIncrementalIndex = IncrementalIndexStopwatch.Elapsed;
                var incrementalIndexingFrequency = PIIndexingUtilities.ParseIncrementalIndexingFrequency(AFServerConfig.IncrementalIndexingFrequency);
                // Kicks an incremental index at most once per configured interval, "1h" by
                // default.
                if (sinceLastIncrementalIndex >= incrementalIndexingFrequency)
                {
                    Log.DebugFormat($"Server {PiSystem.Name} round trip time {stopwatch.Elapsed.Milliseconds} ms");
                    AFServerConfig.Indexing.RequestNow(SyncMode.Incremental);
                    IncrementalIndexStopwatch.Restart();
                }
                return true;
            }

            Log.Info("AF server for " + DatasourceClass + " Connection became disconnected");
            return false;
        }

        public virtual void Disconnect()
        {
            PiSystem.Disconnect();
            ConnectionService.ConnectionState = ConnectionState.Failed;
        }

        /// <summary>
        /// Uses a cheap RPC call as a liveness probe; any exception counts as disconnected and is
        /// recorded as the status message.
        /// </summary>
        public bool IsConnected()
        {
            try
            {
                PiSystem.GetRpcMetrics();
                return true;
            }
            catch (Exception e)
            {
                ConnectionService.ConnectionStatusMessage = "Exception calling PISystem.GetRpcMetrics() - " + e.ToExceptionMessage();
                Log.Error("Exception calling PISystem.GetRpcMetrics() for the purposes of assessing connection liveliness", e);
                return false;
            }
        }

        public void SetAgentRestartTimeout(double timeout)
        {
            ServerDisconnect.SetAgentRestartTimeout(timeout);
        }
    }

    public class BaseAFServerConfigV1 : PullDatasourceConnectionConfig
    {
        public string AFServerID { get; set; }

        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Only points that had a value since the last incremental indexing will get their metadata updated, and only if
        /// they already exist in Telneria.  This design reflects the goal of converting a PI AF database into Telneria Asset Groups
        /// or Events.  It makes the most sense that the concept of a view that auto updates would resemble more of a
        /// snapshot of the server at a point in time which is useful for dashboards and such.  Using this method also keeps
        /// the incremental index workload more in sync with what is actually happening on the server.  Note that points
        /// which were deleted on the PI server are not removed from Telneria because this is a very expensive operation, but
        /// could be implemented as part of a full index.
        /// </summary>
        public string IncrementalIndexingFrequency = "1h";
    }
}
