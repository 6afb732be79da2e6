/*
 * Declares the agent lifecycle on top of IAgentService. Initialize receives the name, the
 * WebSocket and HTTP server connections, the connector loader, the config service, the data
 * folder, the remote flag, the log appender, the config-change listener and the external URL.
 * Destroy tears the agent down, and Connections lists the datasource connections.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Telneria.Link.SDK.Interfaces;
using Telneria.Utilities;

namespace Telneria.Link.Agent.Interfaces
{
    public interface IAgent : IAgentService
    {
        List<IDatasourceConnection> Connections { get; }

        void Initialize(
            string name,
            ITelneriaWsConnection telneriaWsConnection,
            ITelneriaHttpConnection telneriaHttpConnection, 
            IConnectorLoader connectorLoader, 
            IConfigService configService, 
            string dataFolder, 
            bool isRemoteAgent, 
            RemoteAppender remoteAppender, 
            IRemoteConfigChangeListener remoteConfigChangeListener,
            Uri telneriaExternalUrl);

        void Destroy();
    }
}
