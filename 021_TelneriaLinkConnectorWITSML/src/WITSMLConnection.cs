/*
 * Adapts one configured WITSML server connection to the Link SDK's pull-datasource contract,
 * forwarding network work to an IWitsmlClient chosen by WITSMLConnector. Initialize stores the
 * connection service and enables the connection only when its config says so. Connect checks the
 * license, then moves the state through Connecting to Connected or Disconnected. Index walks
 * wells, wellbores, logs and signals, putting every signal and, when BuildAssetTree is set,
 * creating asset tree nodes only along branches that yield at least one signal. Connect,
 * Disconnect, Index and ConnectionState all use the connection service, so Initialize must run
 * before them.
 */
using System;
using System.Collections.Generic;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.Connector.WITSML.Clients;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.Connector.WITSML.Utilities;
using Telneria.Sdk.Model;
using static Telneria.Link.Connector.WITSML.Utilities.WitsmlUtilities;

namespace Telneria.Link.Connector.WITSML
{
  public class WITSMLConnection : ISignalPullDatasourceConnection
  {
    /// <summary>
    /// Only stores its collaborators; the connection service stays unset until Initialize.
    /// </summary>
    public WITSMLConnection(WITSMLConnector connector, WITSMLConnectionConfigV1 connectionConfig, IWitsmlClient witsmlClient)
    {
      this.connector = connector;
      this.connectionConfig = connectionConfig;
      this.witsmlClient = witsmlClient;
    }

    public void Initialize(IDatasourceConnectionServiceV2 connectionService)
    {
      this.connectionService = connectionService;

      // A disabled connection still keeps its service reference, but Enable is never called, so
      // the SDK leaves it switched off.
      if (!connectionConfig.Enabled)
      {
        log.InfoFormat("{0} connection disabled in config file", connectionConfig.Name);
        return;
      }

      this.connectionService.Enable();
    }

    public void Connect()
    {
      // The license is checked before any network traffic; on failure the client is never touched
      // and the state goes straight to Disconnected with a message.
      if (!connectionService.IsLicensed(WITSMLConnector.LICENSED_FEATURE))
      {
        connectionService.ConnectionStatusMessage = "Failed to connect to WITSML server - " + "License problem.";
        connectionService.ConnectionState = ConnectionState.Disconnected;
        return;
      }

      // Set state to "in progress"
      connectionService.ConnectionState = ConnectionState.Connecting;

      // On failure the state is set to Disconnected and the status message and log record the
      // error.
      try
      {
        // This might take a while...
        witsmlClient.Connect();
        // Connected is set only if witsmlClient.Connect returned without throwing.
        connectionService.ConnectionState = ConnectionState.Connected;
      }
      catch (Exception e)
      {
        connectionService.ConnectionStatusMessage = "Failed to connect to WITSML server - " +
            e.ToExceptionMessage();
        connectionService.ConnectionState = ConnectionState.Disconnected;
        log.Error("Failed to connect to WITSML server", e);
      }
    }

    /// <summary>
    /// Reports the client's own connection check and changes no state.
    /// </summary>
    public bool Monitor()
    {
      return witsmlClient.IsConnected();
    }

    public void Disconnect()
    {
      // The state is set to Disconnected before the client is told to disconnect, so it reads
      // Disconnected even if the client call throws.
      connectionService.ConnectionState = ConnectionState.Disconnected;
      witsmlClient.Disconnect();
    }

    public void Index(SyncMode syncMode)
    {
      // Shared across the whole run, so the root asset is put at most once, and only when at least
      // one signal is found anywhere.
      bool addedRootAsset = false;

      foreach (var well in witsmlClient.GetWells(true))
      {
        verboseLog("Indexing well " + well.Name + " with uid " + well.Uid);
        // Reset for each well, so a well's asset is put on the first signal beneath it. For
        // example, a well with two wellbores, one holding no logs, yields one well asset and one
        // wellbore asset.
        var addedWellAssets = false;
        foreach (var wellbore in witsmlClient.GetWellboresForWell(well, true))
        {
          verboseLog("Indexing wellbore " + wellbore.Name + " with uid " + wellbore.Uid);
          var addedWellboreAssets = false;
          foreach (var log in witsmlClient.GetLogsForWellbore(well, wellbore, true))
          {
            verboseLog("Indexing log " + log.Name + " with uid " + log.Uid);
            var addedLogAssets = false;
            // The IndexLogsWithUnknownDirection setting is handed to the client, which decides
            // which signals come back.
            foreach (var signal in witsmlClient.GetSignalInputsForLog(well, wellbore, log, connectionConfig.IndexLogsWithUnknownDirection))
            {
              verboseLog("Indexing signal " + signal.Name);
              // Signals are put whether or not the asset tree is built; the tree is an extra layer
              // over them.
              connectionService.PutSignal(signal);
              if (buildAssetTree)
              {
                if (!addedRootAsset)
                {
                  // The connection Name serves as both name and DataId of the root, and the well
                  // relationship below uses the same Name as its parent id, so the two must stay
                  // in step.
                  connectionService.PutRootAsset(new PutAssetInputV1 { Name = connectionConfig.Name, DataId = connectionConfig.Name });
                  addedRootAsset = true;
                }
                if (!addedWellAssets)
                {
                  connectionService.PutAsset(new PutAssetInputV1 { Name = well.Name, DataId = well.DataId });
                  connectionService.PutRelationship(new AssetTreeSingleInputV1 { ParentDataId = connectionConfig.Name,  ChildDataId = well.DataId });
                  addedWellAssets = true;
                }
                if (!addedWellboreAssets)
                {
                  connectionService.PutAsset(new PutAssetInputV1 { Name = wellbore.Name, DataId = wellbore.DataId });
                  connectionService.PutRelationship(new AssetTreeSingleInputV1 { ParentDataId = well.DataId, ChildDataId = wellbore.DataId });
                  addedWellboreAssets = true;
                }
                if (!addedLogAssets)
                {
                  connectionService.PutAsset(new PutAssetInputV1 { Name = log.Name, DataId = log.DataId });
                  connectionService.PutRelationship(new AssetTreeSingleInputV1 { ParentDataId = wellbore.DataId, ChildDataId = log.DataId });
                  addedLogAssets = true;
                }
                // Unlike the assets, which are put once per parent, a log-to-signal relationship
                // is put for every signal.
                connectionService.PutRelationship(new AssetTreeSingleInputV1 { ParentDataId = log.DataId, ChildDataId = signal.DataId });
              }
            }
          }
        }
      }
    }

    public IEnumerable<Sample> GetSamples(GetSamplesParameters getSamplesParameters)
    {
      return witsmlClient.GetSamples(getSamplesParameters);
    }

    public void SaveConfig()
    {
      connector.SaveConfig();
    }

    public void Destroy()
    {
      // The null-conditional calls skip cleanup when no client was given; Cancel runs before
      // Dispose.
      witsmlClient?.Cancel();
      witsmlClient?.Dispose();
    }

    /// <summary>
    /// Writes debug messages only when VerboseLogging is on in this connection's config.
    /// </summary>
    private void verboseLog(string message)
    {
      if (connectionConfig.VerboseLogging)
        log.Debug(message);
    }

    // Global logger
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    private WITSMLConnectionConfigV1 connectionConfig;
    private IDatasourceConnectionServiceV2 connectionService;
    private WITSMLConnector connector;
    private IWitsmlClient witsmlClient;

    public string DatasourceClass => WitsmlUtilities.WitsmlDatasourceClass;
    public string DatasourceId => connectionConfig.Id;
    public string DatasourceName => connectionConfig.Name;
    /// <summary>
    /// Read from the config on each access, not cached.
    /// </summary>
    bool buildAssetTree => connectionConfig.BuildAssetTree;
    public int? MaxConcurrentRequests => connectionConfig.MaxConcurrentRequests;
    public int? MaxResultsPerRequest => connectionConfig.MaxResultsPerRequest;
    public IndexingDatasourceConnectionConfig Configuration => connectionConfig;
    /// <summary>
    /// Reads through the connection service, so it needs Initialize to have run first.
    /// </summary>
    public ConnectionState ConnectionState => connectionService.ConnectionState;
  }
}
