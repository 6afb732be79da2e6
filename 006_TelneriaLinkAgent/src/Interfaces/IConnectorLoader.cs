/*
 * Initialize takes the connector search paths, and LoadConnectorDLLs then returns the loaded
 * connectors.
 */
using Telneria.Link.SDK.Interfaces;
using System.Collections.Generic;

namespace Telneria.Link.Agent.Interfaces
{
    public interface IConnectorLoader
    {
        void Initialize(string[] connectorSearchPaths);
        List<IConnector> LoadConnectorDLLs();
    }
}
