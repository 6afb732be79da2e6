using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface INetworksApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 1000)</param>
    /// <returns>ItemPreviewListV1</returns>
    ItemPreviewListV1 GetAllNetworkTypes (int? offset, int? limit);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 1000)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ItemPreviewListV1</returns>
    ApiResponse<ItemPreviewListV1> GetAllNetworkTypesWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 1000)</param>
    /// <returns>ApiResponse of ItemPreviewListV1</returns>
    ApiResponse<ItemPreviewListV1> GetAllNetworkTypesWithHttpInfo (int? offset, int? limit);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 1000)</param>
    /// <returns>Task of ItemPreviewListV1</returns>
    System.Threading.Tasks.Task<ItemPreviewListV1> GetAllNetworkTypesAsync (int? offset, int? limit);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 1000)</param>
    /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetAllNetworkTypesAsyncWithHttpInfo (int? offset, int? limit);
    #endregion Asynchronous Methods
  }
}
