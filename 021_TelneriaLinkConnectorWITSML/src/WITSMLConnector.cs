/*
 * Loads the connector configuration through the SDK service and seeds three disabled default
 * connections when none exist. It then rejects duplicate ServerUri and WitsmlVersion pairs and
 * non-unique ids or names. For each remaining connection it builds a protocol-specific
 * IWitsmlClient and registers a WITSMLConnection. maybeGetWitsmlClient parses the ProtocolVersion
 * and WitsmlVersion strings into enums; a bad value or pairing is logged and returns null, so only
 * that connection is skipped. Initialize ends with SaveConfig so that defaults and generated ids
 * are persisted; each WITSMLConnection calls back into SaveConfig as well.
 */
using System;
using System.Linq;
using log4net;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.Connector.WITSML.Clients;
using Telneria.Link.Connector.WITSML.Config;
using Telneria.Link.Connector.WITSML.Utilities;
using System.Net;

namespace Telneria.Link.Connector.WITSML
{
  public class WITSMLConnector : IConnectorV2
  {
    /// <summary>
    /// WITSMLConnection.Connect checks this feature with the connection service before connecting.
    /// </summary>
    public static readonly string LICENSED_FEATURE = "WITSML_Connector";

    /// <summary>
    /// This name and the version below are passed to every Energistics.EtpClient built in
    /// maybeGetWitsmlClient.
    /// </summary>
    private static readonly string etpApplicationName = $"Telneria WITSML Connector EtpClient";
    private static readonly string etpApplicationVersion = "20200424";

    #region Private declarations

    // Global logger
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// maybeGetWitsmlClient uses this to resolve password secrets, so it must be set by Initialize
    /// before any client is built.
    /// </summary>
    internal IConnectorServiceV2 connectorService;
    private WITSMLConnectorConfigV1 connectorConfig;

    #endregion Private declarations

    #region Configuration

    public string Name => "WITSML Connector";

    #endregion Configuration

    #region Constructor

    public WITSMLConnector()
    {
    }

    #endregion Constructor

    #region Initialization

    public void Initialize(IConnectorServiceV2 connectorService)
    {
      this.connectorService = connectorService;
      connectorService.SetConnectorDeveloperName("Telneria");
      // A fresh default object is handed to LoadConfig, and the result goes through MigrateConfig
      // before use.
      var configObject = connectorService.LoadConfig(new WITSMLConnectorConfigV1());
      connectorConfig = MigrateConfig(configObject);

      // For fresh installs, just create a default configuration.
      if (connectorConfig.Connections.Count == 0)
      {
        // All defaults are disabled so a fresh install does not connect to the localhost
        // placeholders; ids are new GUIDs in "D" form (hyphenated groups) uppercased.
        var defaultSoapConfig = new WITSMLConnectionConfigV1
        {
          Name = $"WITSML 1.4.1.1 SOAP Server Connection",
          ServerUri = "https://localhost/soap",
          Enabled = false,
          Id = Guid.NewGuid().ToString("D").ToUpper(),
          ProtocolVersion = WitsmlUtilities.WitsmlProtocol.SOAP.ToString(),
          WitsmlVersion = WitsmlUtilities.WitsmlSchemaVersion.WITSML1411.ToString(),
          BuildAssetTree = false
        };
        var defaultETP141Config = new WITSMLConnectionConfigV1
        {
          Name = $"WITSML 1.4.1.1 ETP Server Connection",
          ServerUri = "wss://localhost/etp",
          Enabled = false,
          MaxConcurrentRequests = 1,
          Id = Guid.NewGuid().ToString("D").ToUpper(),
          ProtocolVersion = WitsmlUtilities.WitsmlProtocol.ETP11.ToString(),
          WitsmlVersion = WitsmlUtilities.WitsmlSchemaVersion.WITSML1411.ToString(),
          BuildAssetTree = false
        };
        // This WITSML 2.0.0 default pairs the ETP11 protocol with the WITSML200 schema.
        var defaultETP200Config = new WITSMLConnectionConfigV1
        {
          Name = $"WITSML 2.0.0 ETP Server Connection",
          ServerUri = "wss://localhost/etp",
          Enabled = false,
          MaxConcurrentRequests = 1,
          Id = Guid.NewGuid().ToString("D").ToUpper(),
          ProtocolVersion = WitsmlUtilities.WitsmlProtocol.ETP11.ToString(),
          WitsmlVersion = WitsmlUtilities.WitsmlSchemaVersion.WITSML200.ToString(),
          BuildAssetTree = false
        };
        connectorConfig.Connections.Add(defaultSoapConfig);
        connectorConfig.Connections.Add(defaultETP141Config);
        connectorConfig.Connections.Add(defaultETP200Config);
      }

      // Prevent repetition in server column/witsml version
      if (connectorConfig.Connections
                         .GroupBy(c => c.ServerUri + c.WitsmlVersion)
                         .Where(grp => grp.Count() > 1)
                         .Count() > 0)
      {
        throw new ArgumentException("Repeated ServerUri/WITSML-Version combination in " + Name +
            " configuration; cannot initialize connector");
      }

      // One helper instance is used for every connection in the loop.
      var connectionHelper = new ConnectorHelper();

      foreach (var connectionConfig in connectorConfig.Connections)
      {
        if (!connectionHelper.IsIdUnique(connectionConfig.Id, connectionConfig.Name, Name, log))
          throw new ArgumentException("Non-unique Id or Name found.  Check previous messages for details.");


        // A null client drops the connection from the SDK, but it stays in the config and is saved
        // below.
        var client = maybeGetWitsmlClient(connectionConfig);
        if (client != null)
          this.connectorService.AddConnection(new WITSMLConnection(this, connectionConfig, client));
      }

      // Saving here persists the seeded defaults and their generated ids.
      SaveConfig();
    }

    internal IWitsmlClient maybeGetWitsmlClient(WITSMLConnectionConfigV1 connectionConfig)
    {
      WitsmlUtilities.WitsmlProtocol witsmlProtocol;
      // Enum.TryParse with no ignoreCase argument is case-sensitive, so "SOAP" parses but "soap"
      // is logged and rejected.
      if (!Enum.TryParse<WitsmlUtilities.WitsmlProtocol>(connectionConfig.ProtocolVersion, out witsmlProtocol))
      {
        log.Error("Invalid ProtocolVersion in configuration for connection with Id " + connectionConfig.Id + ".  Valid choices are: " +
          String.Join(",", Enum.GetNames(typeof(WitsmlUtilities.WitsmlProtocol))));
        return null;
      }

      WitsmlUtilities.WitsmlSchemaVersion witsmlSchemaVersion;
      if (!Enum.TryParse<WitsmlUtilities.WitsmlSchemaVersion>(connectionConfig.WitsmlVersion, out witsmlSchemaVersion))
      {
        log.Error("Invalid WitsmlVersion in configuration for connection with Id " + connectionConfig.Id + ".  Valid choices are: " +
          String.Join(",", Enum.GetNames(typeof(WitsmlUtilities.WitsmlSchemaVersion))));
        return null;
      }

      // SOAP is accepted only with WITSML1411; for example, SOAP with WITSML200 is logged and
      // yields null.
      if (witsmlProtocol == WitsmlUtilities.WitsmlProtocol.SOAP && witsmlSchemaVersion != WitsmlUtilities.WitsmlSchemaVersion.WITSML1411)
      {
        log.Error("Invalid schema/protocol combination for connection with Id " + connectionConfig.Id + "; SOAP protocol may only be used with " +
          $"WitsmlVersion WITSML1411, but the WitsmlVersion in the configuration was {witsmlSchemaVersion.ToString()}");
        return null;
      }

      switch (witsmlProtocol)
      {
        // To create a new witsml client of a new protocol type, implement IWitsmlClient as WitsmlClientType
        // then add a new case for the new protocol type and return new WitsmlClientType in it. Similarly, to
        // permit a new schema version, add it and create a wrapper, and enable it in the switch below here
        // so that other schemas return client(s).
        case WitsmlUtilities.WitsmlProtocol.SOAP:

          // Builds a SOAP proxy for each connection: either default credentials, or a
          // NetworkCredential from Username and the resolved Password, with null values replaced
          // by empty strings.
          var wmls = new Energistics.DataAccess.WITSML141.WMLS.WMLS();
          wmls.Url = connectionConfig.ServerUri;
          if (connectionConfig.UseDefaultCredentials)
          {
            wmls.UseDefaultCredentials = true;
          }
          else
          {
            wmls.UseDefaultCredentials = false;
            wmls.Credentials = new NetworkCredential(connectionConfig.Username ?? "", connectorService.AgentService.ResolveSecret(connectionConfig.Password) ?? "");
          }

          return new WitsmlClient1411(new Wrapper.Wmls(wmls), connectionConfig);

        case WitsmlUtilities.WitsmlProtocol.ETP11:
        case WitsmlUtilities.WitsmlProtocol.ETP12:

          // ETP11 and ETP12 share this path, using Basic authorization from the same username and
          // resolved secret.
          var basicAuth = Energistics.Security.Authorization.Basic(connectionConfig.Username ?? "", connectorService.AgentService.ResolveSecret(connectionConfig.Password) ?? "");
          var etpClient = new Wrapper.EtpClient(new Energistics.EtpClient(
              connectionConfig.ServerUri, etpApplicationName, etpApplicationVersion, basicAuth), connectionConfig.ServerUri);

          // The schema picks the wrapper class; the default case throws, and unlike the null
          // returns above, this propagates out of Initialize.
          switch (witsmlSchemaVersion)
          {
            case WitsmlUtilities.WitsmlSchemaVersion.WITSML1411:
              return new WitsmlClient1411Etp(etpClient, connectionConfig);
            case WitsmlUtilities.WitsmlSchemaVersion.WITSML200:
              return new WitsmlClient200(etpClient, connectionConfig);
            default:
              throw new ArgumentException(String.Format("Received incorrect witsmlSchemaVersion: {0}", witsmlSchemaVersion));
          }
      }

      // Reached for a parsed protocol value that has no case above; the null skips the connection.
      return null;
    }

    /// <summary>
    /// Writes the whole connector config, all connections included.
    /// </summary>
    public virtual void SaveConfig()
    {
      connectorService.SaveConfig(connectorConfig);
    }

    /// <summary>
    /// Per-connection clients are cleaned up in WITSMLConnection.Destroy, not here.
    /// </summary>
    public void Destroy()
    {
    }

    /// <summary>
    /// Returns the loaded object as is when it is already WITSMLConnectorConfigV1; any other config
    /// type yields null.
    /// </summary>
    public WITSMLConnectorConfigV1 MigrateConfig(ConfigObject configObject)
    {
      if (configObject is WITSMLConnectorConfigV1 configV1)
      {
        return configV1;
      }

      // Some day, we may end up with different versions of configuration
      // and we need to convert between them. Not today, so we just return
      // the only configuration we have.

      return null;
    }

    #endregion Initialization
  }
}
