/*
 * Connector contract: it is initialized with the agent service, exposes its datasource
 * connections, raises connection state changes, and accepts messages addressed by connector
 * instance id, returning a bool from ProcessMessage.
 */
using System.Collections.Generic;
using com.telneria.link.messages.agent;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IConnector
    {
        string Name { get; }
        void Initialize(IAgentService agentService);
        void Destroy();
        IEnumerable<IDatasourceConnection> Connections { get; }
        event ConnectionStateChangedHandler ConnectionStateChanged;
        
        bool ProcessMessage(string destinationConnectorInstanceId, DataDocument document);

        void SaveConfig();
    }
}
