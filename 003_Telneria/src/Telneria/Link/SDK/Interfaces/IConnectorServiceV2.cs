using Telneria.Sdk.Model;
using log4net;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Services passed to V2 connectors during Initialize.
    /// </summary>
    public interface IConnectorServiceV2
    {
        IAgentService AgentService { get; }
        ILog Log { get; }
        
        /// <summary>
        /// Retrieve the most recent version of this connector's configuration from storage (file, remote API, etc.)
        /// </summary>
        ConfigObject LoadConfig(params ConfigObject[] supportedObjects);

        /// <summary>
        /// Save the connector's configuration to wherever it was loaded from.
        /// </summary>
        void SaveConfig(ConfigObject configObject);

        /// <summary>
        /// Registers a datasource connection with the agent; the agent then drives its Connect,
        /// Monitor and Disconnect.
        /// </summary>
        void AddConnection(IDatasourceConnectionV2 connection);
        
        /// <summary>
        /// Set the name of the connector developer, to be reported to the server.
        /// </summary>
        void SetConnectorDeveloperName(string connectorDeveloperName);

        /// <summary>
        /// Set the support URL of the connector developer, to be reported to the server.
        /// </summary>
        void SetConnectorDeveloperSupportUrl(string connectorDeveloperSupportUrl);

        /// <summary>
        /// Retrieves the name of the connector developer
        /// </summary>
        string GetConnectorDeveloperName();

        /// <summary>
        /// Retrieves the special support URL of the connector developer
        /// </summary>
        string GetConnectorDeveloperSupportUrl();
    }
}
