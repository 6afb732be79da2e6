using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class FormulasApi : IFormulasApi, IApiAccessor
    {
        /// <summary>
        /// Gets full information about all available packages 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset"> (optional, default to 0)</param>
        /// <param name="limit"> (optional, default to 10)</param>
        /// <returns>ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<ItemPreviewListV1> GetPackagesAsync (int? offset, int? limit)
        {
            // Nulls are passed through as they are, so the server's own defaults for offset and
            // limit apply when they are left out.
            ApiResponse<ItemPreviewListV1> localVarResponse = await GetPackagesAsyncWithHttpInfo(offset, limit);
            return localVarResponse.Data;

        }

    }
}
