/*
 * Declares the contract for reading an agent's connections through one connector. The call comes
 * as a plain form, two synchronous forms that return an ApiResponse wrapper (one of which also
 * takes extra request headers) and two Task-based asynchronous forms.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the agents API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IAgentsApi : IApiAccessor
    {
        #region Synchronous Operations
        ConnectionsOutputV1 GetConnections(string agentName, string connectorName);
        /// <summary>
        /// This is the only form that accepts customHeaders. No asynchronous overload takes a
        /// header dictionary, so a caller that needs extra headers must use this synchronous form.
        /// </summary>
        Telneria.Sdk.Client.ApiResponse<ConnectionsOutputV1> GetConnectionsWithHeadersAndHttpInfo(string agentName, string connectorName, Dictionary<string, string> customHeaders);
        Telneria.Sdk.Client.ApiResponse<ConnectionsOutputV1> GetConnectionsWithHttpInfo(string agentName, string connectorName);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<ConnectionsOutputV1> GetConnectionsAsync(string agentName, string connectorName);
        System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ConnectionsOutputV1>> GetConnectionsAsyncWithHttpInfo(string agentName, string connectorName);
        #endregion Asynchronous Operations
    }
}
