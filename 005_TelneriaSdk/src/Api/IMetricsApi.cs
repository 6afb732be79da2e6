using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface IMetricsApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase ArchiveMetric (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> ArchiveMetricWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> ArchiveMetricWithHttpInfo (string id);
    /// <summary>
    /// Creates a scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ThresholdMetricOutputV1</returns>
    ThresholdMetricOutputV1 CreateThresholdMetric (ThresholdMetricInputV1 body);

    /// <summary>
    /// Creates a scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> CreateThresholdMetricWithHeadersAndHttpInfo (ThresholdMetricInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Creates a scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> CreateThresholdMetricWithHttpInfo (ThresholdMetricInputV1 body);
    /// <summary>
    /// Gets a metric definition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>ThresholdMetricOutputV1</returns>
    ThresholdMetricOutputV1 GetMetric (string id);

    /// <summary>
    /// Gets a metric definition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> GetMetricWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Gets a metric definition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> GetMetricWithHttpInfo (string id);
    /// <summary>
    /// Gets a list of threshold metrics
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <returns>GetMetricsOutputV1</returns>
    GetMetricsOutputV1 GetMetrics (int? offset, int? limit);

    /// <summary>
    /// Gets a list of threshold metrics
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of GetMetricsOutputV1</returns>
    ApiResponse<GetMetricsOutputV1> GetMetricsWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Gets a list of threshold metrics
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <returns>ApiResponse of GetMetricsOutputV1</returns>
    ApiResponse<GetMetricsOutputV1> GetMetricsWithHttpInfo (int? offset, int? limit);
    /// <summary>
    /// Updates an existing scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ThresholdMetricOutputV1</returns>
    ThresholdMetricOutputV1 PutThresholdMetric (string id, ThresholdMetricInputV1 body);

    /// <summary>
    /// Updates an existing scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> PutThresholdMetricWithHeadersAndHttpInfo (string id, ThresholdMetricInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Updates an existing scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of ThresholdMetricOutputV1</returns>
    ApiResponse<ThresholdMetricOutputV1> PutThresholdMetricWithHttpInfo (string id, ThresholdMetricInputV1 body);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> ArchiveMetricAsync (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ArchiveMetricAsyncWithHttpInfo (string id);
    /// <summary>
    /// Creates a scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ThresholdMetricOutputV1</returns>
    System.Threading.Tasks.Task<ThresholdMetricOutputV1> CreateThresholdMetricAsync (ThresholdMetricInputV1 body);

    /// <summary>
    /// Creates a scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (ThresholdMetricOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ThresholdMetricOutputV1>> CreateThresholdMetricAsyncWithHttpInfo (ThresholdMetricInputV1 body);
    /// <summary>
    /// Gets a metric definition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>Task of ThresholdMetricOutputV1</returns>
    System.Threading.Tasks.Task<ThresholdMetricOutputV1> GetMetricAsync (string id);

    /// <summary>
    /// Gets a metric definition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="id">Id of the Group</param>
    /// <returns>Task of ApiResponse (ThresholdMetricOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ThresholdMetricOutputV1>> GetMetricAsyncWithHttpInfo (string id);
    /// <summary>
    /// Gets a list of threshold metrics
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <returns>Task of GetMetricsOutputV1</returns>
    System.Threading.Tasks.Task<GetMetricsOutputV1> GetMetricsAsync (int? offset, int? limit);

    /// <summary>
    /// Gets a list of threshold metrics
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <returns>Task of ApiResponse (GetMetricsOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<GetMetricsOutputV1>> GetMetricsAsyncWithHttpInfo (int? offset, int? limit);
    /// <summary>
    /// Updates an existing scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ThresholdMetricOutputV1</returns>
    System.Threading.Tasks.Task<ThresholdMetricOutputV1> PutThresholdMetricAsync (string id, ThresholdMetricInputV1 body);

    /// <summary>
    /// Updates an existing scalar threshold metric
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (ThresholdMetricOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ThresholdMetricOutputV1>> PutThresholdMetricAsyncWithHttpInfo (string id, ThresholdMetricInputV1 body);
    #endregion Asynchronous Operations
  }
}
