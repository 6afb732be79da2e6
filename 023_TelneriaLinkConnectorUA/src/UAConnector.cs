/*
 * Sets up the connector: Initialize loads the saved config, creates one OPC UA client sized for
 * the largest per-connection sample limit, checks the client's own certificate, and then validates
 * each configured server before registering a UAConnection for it. All connections share the
 * single wrapper created in the constructor, and Destroy tears that wrapper down for all of them.
 * Entries that fail validation are disabled and skipped but stay in the config, which is saved at
 * the end of Initialize along with any generated ids and filled-in limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.UA
{
    public class UAConnector : IConnectorV2
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        private IConnectorServiceV2 connectorService;
        private UAConnectorConfigV1 config;

        /// <summary>
        /// Created in the constructor and handed to every UAConnection, so the client settings
        /// chosen in Initialize apply to all servers.
        /// </summary>
        public IUAWrapper UAClientWrapper;

        public string Name => "OPC-UA Connector";
        public string OpcApplicationName => $"Telneria {Name}";

        /// <summary>
        /// Headroom added to sample counts: UAConnection adds it to each request's SampleLimit, and
        /// Initialize adds it to the largest configured limit.
        /// </summary>
        public static readonly int ExpandSampleLimitBy = 2;
        /// <summary>
        /// The default when no connection sets a limit: 131072 - 2 = 131070, which becomes 131072
        /// again once the headroom is added.
        /// </summary>
        internal static readonly int maxSamplesDefault = 131072 - ExpandSampleLimitBy;

        public UAConnector()
        {
            UAClientWrapper = new UAWrapper();
        }

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");
            config = (UAConnectorConfigV1) connectorService.LoadConfig(new ConfigObject[] { new UAConnectorConfigV1() });
            // True only when no connection is UaServerType.DATAPARC, and also when the list is
            // empty.
            bool mightUseSecureCommunications = config.Connections.All(x => x.ServerType != UaServerType.DATAPARC);
            
            // add some headroom to the sample limit
            var overLimitSampleCount = GetMaxSamplesPerRequest() + ExpandSampleLimitBy;
            // Example: limits of 5000 and unset give GetMaxSamplesPerRequest 5000 and a client
            // count of 5002; with no limits set, the count is 131072.
            TimeSpan stackOperations = TimeSpan.FromHours(1);

            UAClientWrapper.CreateOpcClient(OpcApplicationName, overLimitSampleCount, config.MaxMessageSizeInBytes, stackOperations, mightUseSecureCommunications);
            try
            {
                // A certificate failure is logged and rethrown, so no connection is registered and
                // the config is not saved.
                UAClientWrapper.VerifyOwnCertificate();
            }
            catch (Exception ex)
            {
                log.Error("Error getting OPC-UA Connector certificate: ", ex);
                throw;
            }

            foreach (UAConnectionConfigV1 newServerConfig in config.Connections)
            {
                if (newServerConfig.Id == null)
                {
                    // Generated ids are written back into the config and persisted by the
                    // SaveConfig call at the end.
                    newServerConfig.Id = Guid.NewGuid().ToString();
                }

                if(newServerConfig.MaxResultsPerRequest == null)
                {
                    // A missing per-connection limit is filled with the unpadded maximum,
                    // not the padded client-wide count.
                    newServerConfig.MaxResultsPerRequest = overLimitSampleCount - ExpandSampleLimitBy;
                }
                
                // These three checks reject settings allowed only for UaServerType.DATAPARC. The
                // first match disables the entry and skips its registration, but the entry stays
                // in the saved config.
                if (newServerConfig.ServerType != UaServerType.DATAPARC &&
                    newServerConfig.CreateAssetTree == true)
                {
                    newServerConfig.Enabled = false;
                    log.WarnFormat("Connection Id: '{0}' has an invalid value for '{1}', asset tree creation is not supported for your server type",
                        newServerConfig.Id, nameof(newServerConfig.CreateAssetTree));
                    continue;
                }

                if (newServerConfig.ServerType != UaServerType.DATAPARC &&
                    newServerConfig.MaxNodesPerServerRequest !=null)
                {
                    newServerConfig.Enabled = false;
                    log.WarnFormat("Connection Id: '{0}' has an invalid value for '{1}', batched node retrieval is not supported for your server type",
                        newServerConfig.Id, nameof(newServerConfig.MaxNodesPerServerRequest));
                    continue;
                }

                if (newServerConfig.ServerType != UaServerType.DATAPARC &&
                    newServerConfig.RootNodeIds != null)
                {
                    newServerConfig.Enabled = false;
                    log.WarnFormat("Connection Id: '{0}' has an invalid value for '{1}', root node specification is not supported for your server type",
                        newServerConfig.Id, nameof(newServerConfig.RootNodeIds));
                    continue;
                }
                // Runs after the server-type checks, so a bad id on an entry already rejected is
                // not reported; ids generated above always pass.
                if (!Guid.TryParse(newServerConfig.Id, out var _))
                {
                    newServerConfig.Enabled = false;
                    log.WarnFormat("Connection Id '{0}' is not a valid GUID; skipping connection", newServerConfig.Id);
                    continue;
                }
                
                // Only entries that pass every check get a UAConnection, and all of them share
                // this connector's wrapper.
                var connection = new UAConnection(this, UAClientWrapper, newServerConfig);
                this.connectorService.AddConnection(connection);
            }

            // An empty list gets a disabled template entry. The loop has already run, so the entry
            // is saved but never registered.
            if (config.Connections.Count == 0)
            {
                // Add a dummy entry to the config to show formatting.
                var defaultServerConfig = new UAConnectionConfigV1
                {
                    Name = "OPC-UA Server",
                    URL = "opc.tcp://Hostname:PortNumber",
                    ServerType = UaServerType.PCS7,
                    Username = null,
                    Password = null,
                    Id = Guid.NewGuid().ToString(),
                    Enabled = false,
                    ExcludedObjects = new List<string>() {"message", "archive"},
                    IncludeSignalTypeDefinitions = new List<string>() {"VirtualTagType", "TagType", "PCS7RetiredTagHistory"},
                };
                config.Connections.Add(defaultServerConfig);
            }

            SaveConfig();
        }

        public void Destroy()
        {
            // Destroys the shared wrapper, which affects every connection created from this
            // connector.
            UAClientWrapper.Destroy();
        }

        public void SaveConfig()
        {
            connectorService.SaveConfig(config);
        }

        /// <summary>
        /// Returns the largest non-null MaxResultsPerRequest across all connections, or
        /// maxSamplesDefault when none is set. It reads config, so it works only once Initialize
        /// has loaded it.
        /// </summary>
        internal int GetMaxSamplesPerRequest()
        {
            int? maxValue = null;
            foreach (var connection in config.Connections)
            {
                if (connection.MaxResultsPerRequest != null)
                {
                    var value = connection.MaxResultsPerRequest.Value;
                    if (maxValue == null || value > maxValue)
                    {
                        maxValue = value;
                    }
                }
            }

            return maxValue ?? maxSamplesDefault;
        }
    }
}
