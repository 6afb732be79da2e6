/*
 * Drives a CygNetClient through the connection lifecycle of the Link SDK and copies its results
 * into the connection service's state and status message. Initialize validates the config through
 * the client and enables the connection only on success. Connect and Monitor map the client's
 * health check onto Connected or Disconnected. Index runs the client once per configured filter
 * value, with caches shared across the run, and GetSamples streams the client's samples for the
 * requested window.
 */
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.CygNet
{
    /// <summary>
    /// Adapts CygNetClient to the Telneria Link pull-datasource contract. It tracks connection state
    /// and runs indexing over the configured filters.
    /// </summary>
    public class CygNetConnection : ISignalPullDatasourceConnection
    {
        private readonly CygNetConnector connector;
        private readonly CygNetConnectionConfigV1 connectionConfig;
        private IDatasourceConnectionServiceV2 connectionService;

        public CygNetClient client { get; set; } = new CygNetClient();

        public CygNetConnection(CygNetConnector connector, CygNetConnectionConfigV1 connectionConfig)
        {
            this.connector = connector;
            this.connectionConfig = connectionConfig;
        }

        public string DatasourceClass => "CygNet";
        public string DatasourceName => connectionConfig.Name;
        public string DatasourceId => connectionConfig.Id;
        public IndexingDatasourceConnectionConfig Configuration => connectionConfig;

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;      
            // A disabled config skips client validation entirely, and a failed validation leaves
            // the service not enabled.
            if (this.connectionConfig.Enabled && this.client.Initialize(this.connectionConfig, this.connectionService))
            {
                this.connectionService.Enable();
            }
        }

        public void Destroy()
        {
            // Nothing needed here
        }

        public void Connect()
        {
            connectionService.ConnectionState = ConnectionState.Connecting;
            try
            {
                client.Connect();
                // client.Connect only creates the clients; the Connected state depends on
                // Monitor's service-version check, which stores the failure message when it fails.
                connectionService.ConnectionState = Monitor() ? ConnectionState.Connected : ConnectionState.Disconnected;
            }
            catch (Exception ex)
            {
                // On exception the status message records the cause and the state becomes
                // Disconnected before the exception propagates.
                connectionService.ConnectionStatusMessage = "Exception connecting to datasource - " + ex.ToExceptionMessage();
                connectionService.ConnectionState = ConnectionState.Disconnected;
                throw ex;
            }
        }

        public bool Monitor()
        {
            var connectionStatus = client.IsConnected();
            if (!connectionStatus.Success)
            {
                connectionService.ConnectionStatusMessage = connectionStatus.FailMessage;
            }
            return connectionStatus.Success;
        }

        public void Disconnect()
        {
            client.Disconnect();
            connectionService.ConnectionState = ConnectionState.Disconnected;
        }

        public void Index(SyncMode syncMode)
        {
            // Both caches live for one Index run and span every filter key and value, so a point
            // matched by two filters is put once; a key whose list is null is skipped.
            HashSet<string> signalCache = new HashSet<string>();
            HashSet<string> assetCache = new HashSet<string>();

            foreach (var kvp in connectionConfig.SignalSearchFilters)
            {
                if (kvp.Value != null)
                {
                    foreach (var value in kvp.Value)
                    {
                        client.Index(kvp.Key, value, signalCache, assetCache);
                    }
                }
            };
        }

        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            // Both expanded bounds are converted to DateTime for the client query, and samples
            // pass through unchanged and lazily.
            foreach (var sample in client.GetSamples(parameters.DataId, parameters.ExpandedStartTime.ToDateTimeRoundUpTo100ns(), parameters.ExpandedEndTime.ToDateTimeRoundUpTo100ns()))
            {
                yield return sample;
            }
        }

        public int? MaxConcurrentRequests => connectionConfig.MaxConcurrentRequests;
        public int? MaxResultsPerRequest => connectionConfig.MaxResultsPerRequest;

        public void SaveConfig()
        {
            this.connector.SaveConfig();
        }
    }
}
