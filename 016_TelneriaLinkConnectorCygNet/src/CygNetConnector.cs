using System;
using System.Security.Cryptography.X509Certificates;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Utilities;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.CygNet
{
    public class CygNetConnector : IConnectorV2
    {
        private IConnectorServiceV2 connectorService;

        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region IConnector Members

        public static string CygNetName = "CygNet"; //Breaking this out to make it easier to change in the future.

        CygNetConnectorConfigV1 connectorConfig;
        public string Name
        {
            get
            {
                return CygNetName + " Connector";
            }
        }

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("ExampleSoft");

            // The fresh instance passed in supplies the defaults used when no saved settings
            // exist.
            connectorConfig = (CygNetConnectorConfigV1)this.connectorService.LoadConfig(new CygNetConnectorConfigV1());
            
            // The default connection is added disabled, so it is registered but inactive until its
            // settings are filled in and it is turned on.
            if (connectorConfig.Connections.Count == 0)
            {
                //First time running, use default settings for name and ID.
                CygNetConnectionConfigV1 newConfig = new CygNetConnectionConfigV1()
                {
                    Name = CygNetConnector.CygNetName,
                    Id = Guid.NewGuid().ToString(),
                    Enabled = false
                };
                connectorConfig.Connections.Add(newConfig);
            }
            // Saves on every start, not only on first run, so a newly added default connection is
            // written out before any connection is registered.
            SaveConfig();

            ConnectorHelper connectorHelper = new ConnectorHelper();
            foreach (CygNetConnectionConfigV1 connection in connectorConfig.Connections)
            {
                // A null ID gets a new GUID before the uniqueness check, which cannot look up a
                // null ID, and the settings are saved again so the generated ID persists across
                // restarts.
                if(connection.Id==null)
                {
                    connection.Id = Guid.NewGuid().ToString();
                    SaveConfig();
                }
                // A connection whose ID is reported as not unique is skipped entirely, so it is
                // not registered.
                if(connectorHelper.IsIdUnique(connection.Id,connection.Name,this.Name,log))
                {
                    this.connectorService.AddConnection(new CygNetConnection(this,connection));
                }
            }
        }

        public void Destroy()
        {
        }

        public void SaveConfig()
        {
            connectorService.SaveConfig(connectorConfig);
        }
        #endregion
    }

    public class CygNetConnectorConfigV1 : ConnectorConfig<CygNetConnectionConfigV1>
    {

    }

}
