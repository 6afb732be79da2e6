/*
 * Links one configured Data Access Service connection to the Link connection service. Connect
 * builds a DASService from this object and probes IsUp to set the connection state, and Monitor
 * repeats that probe. Index clears the per-run duplicate sets and lets DiscoverMetadata call back
 * AddRoot, AddAsset and AddSignal, then flushes root assets, assets, signals and relationships in
 * that order. Initialize must run before Connect. Monitor, Index and GetSamples all dereference
 * dasService, so they need a Connect that managed to build the service.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.telneria.link.messages.connector.signal;
using log4net;
using Telneria.Link.Connector.DAS.Config;
using Telneria.Link.Connector.DAS.DataStore;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.DAS
{
    /// <summary>
    /// One connection to a plant Data Access Service: indexes the tags of its allow-listed tag sources as signals
    /// under their asset paths, and reads their samples.
    /// </summary>
    public class DASConnection : ISignalPullDatasourceConnection, DasServiceListener
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly DASConnector connector;
        /// <summary>
        /// Held by reference from the connector's own configuration list, so SaveConfig persists
        /// any change made to this object.
        /// </summary>
        internal readonly DASConnectionConfigV1 serverConfig;
        private IDatasourceConnectionServiceV2 connectionService;
        /// <summary>
        /// Null until Connect builds it, and null again after Disconnect.
        /// </summary>
        private DASService dasService;

        // Roots and assets are reported once for every tag below them; each is put once per index.
        private readonly HashSet<string> rootsPut = new HashSet<string>();
        private readonly HashSet<string> assetsPut = new HashSet<string>();

        public DASConnection(DASConnector connector, DASConnectionConfigV1 serverConfig)
        {
            this.connector = connector;
            this.serverConfig = serverConfig;
        }

        public string DatasourceClass => Properties.Resources.DATASOURCE_CLASS;
        public string DatasourceName => serverConfig.Name;
        public string DatasourceId => serverConfig.Id;
        public IndexingDatasourceConnectionConfig Configuration => serverConfig;
        public int? MaxConcurrentRequests => serverConfig.MaxConcurrentRequests;
        public int? MaxResultsPerRequest => serverConfig.MaxResultsPerRequest;

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            if (serverConfig.Enabled)
            {
                // Only enabling happens here; a disabled config leaves the service's state as it
                // was.
                this.connectionService.Enable();
            }
        }

        public void Destroy()
        {
        }

        /// <summary>
        /// Connected once the service lists the asset manager tag source; a missing configuration file or an
        /// unreachable service leaves the connection disconnected with the reason as its status message.
        /// </summary>
        public void Connect()
        {
            connectionService.ConnectionState = ConnectionState.Connecting;
            try
            {
                // Any exception while building the service ends the attempt as Disconnected, with
                // the exception text as the status; dasService then keeps whatever value it had
                // before.
                dasService = new DASService(this);
            }
            catch (Exception ex)
            {
                log.Warn(ex.Message);
                connectionService.ConnectionStatusMessage = ex.ToExceptionMessage();
                connectionService.ConnectionState = ConnectionState.Disconnected;
                return;
            }
            var up = dasService.IsUp();
            if (up.Success)
            {
                // Clears a message left by an earlier failed attempt.
                connectionService.ConnectionStatusMessage = "";
                connectionService.ConnectionState = ConnectionState.Connected;
            }
            else
            {
                connectionService.ConnectionStatusMessage = up.FailMessage;
                connectionService.ConnectionState = ConnectionState.Disconnected;
            }
        }

        public bool Monitor()
        {
            // Needs a non-null dasService; after Disconnect, or if Connect never built one, this
            // line throws.
            var up = dasService.IsUp();
            if (!up.Success)
            {
                // On success the message is left as it is; only Connect clears it.
                connectionService.ConnectionStatusMessage = up.FailMessage;
            }
            return up.Success;
        }

        public void Disconnect()
        {
            dasService = null;
            connectionService.ConnectionState = ConnectionState.Disconnected;
        }

        public void Index(SyncMode syncMode)
        {
            // Clearing first means every index run puts each root and asset once, even if an
            // earlier run already put them.
            rootsPut.Clear();
            assetsPut.Clear();
            // Discovery reports back through AddRoot, AddAsset and AddSignal on this object, which
            // fill the service's put buffers before the flushes below.
            dasService.DiscoverMetadata(this);
            // Roots and assets are flushed before the signals below them, and all items before the
            // relationships that refer to their ids.
            connectionService.FlushRootAssets();
            connectionService.FlushAssets();
            connectionService.FlushSignals();
            connectionService.FlushRelationships();
        }

        public void AddRoot(PutAssetInputV1 root)
        {
            // HashSet.Add returns false for a DataId already seen in this run, so a root shared by
            // many tags is put only once.
            if (rootsPut.Add(root.DataId))
            {
                connectionService.PutRootAsset(root);
            }
        }

        public void AddAsset(PutAssetInputV1 asset, AssetTreeSingleInputV1 relationshipToParent)
        {
            // The relationship is put only with the asset's first report, so an asset reported
            // again under another parent keeps its first parent link.
            if (assetsPut.Add(asset.DataId))
            {
                connectionService.PutAsset(asset);
                connectionService.PutRelationship(relationshipToParent);
            }
        }

        public void AddSignal(SignalWithIdInputV1 signal, AssetTreeSingleInputV1 relationshipToParent)
        {
            // Signals are not deduplicated: a signal reported twice is put twice, along with its
            // relationship.
            connectionService.PutSignal(signal);
            connectionService.PutRelationship(relationshipToParent);
        }

        /// <summary>
        /// Only double tags are indexed as signals, so samples are read as doubles; a bad sample has no value.
        /// </summary>
        public IEnumerable<Sample> GetSamples(GetSamplesParameters parameters)
        {
            // The service call runs only once the caller starts enumerating, and each point is
            // converted as it is read.
            foreach (var dataPoint in dasService.GetDataInRange(parameters, TypeCode.Double))
            {
                // For example, a point with Status BAD yields a Sample with its timestamp and a
                // null value; any other status keeps the value.
                yield return new Sample(new TimeInstant(dataPoint.Timestamp), dataPoint.Status == DataStatus.BAD ? null : dataPoint.Value);
            }
        }

        public void SaveConfig()
        {
            // Saves the whole connector configuration, including every connection, not only this
            // one.
            connector.SaveConfig();
        }
    }
}
