using System;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class AgentsApi : IAgentsApi
    {
        /// <summary>
        /// Returns the connectors offered by an agent
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="agentName">Name of the Agent</param>
        /// <returns></returns>
        public async Task<ConnectorsOutputV1> GetConnectorsAsync(string agentName)
        {
            // Returns only the body; the status code and headers stay on the ApiResponse.
            ApiResponse<ConnectorsOutputV1> localVarResponse = await GetConnectorsAsyncWithHttpInfo(agentName);
            return localVarResponse.Data;

        }

    }
}
