using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface IJobsApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>JobOutputV1</returns>
    JobOutputV1 CreateContentJob (string body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> CreateContentJobWithHeadersAndHttpInfo (string body, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> CreateContentJobWithHttpInfo (string body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>JobOutputV1</returns>
    JobOutputV1 CreateDateRangeJob (string body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> CreateDateRangeJobWithHeadersAndHttpInfo (string body, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> CreateDateRangeJobWithHttpInfo (string body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase DeleteJob (string group, string id, string schedulerType);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> DeleteJobWithHeadersAndHttpInfo (string group, string id, string schedulerType, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> DeleteJobWithHttpInfo (string group, string id, string schedulerType);
    /// <summary>
    /// Gets information about a running job
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>JobOutputV1</returns>
    JobOutputV1 GetJob (string group, string id, string schedulerType);

    /// <summary>
    /// Gets information about a running job
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> GetJobWithHeadersAndHttpInfo (string group, string id, string schedulerType, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Gets information about a running job
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>ApiResponse of JobOutputV1</returns>
    ApiResponse<JobOutputV1> GetJobWithHttpInfo (string group, string id, string schedulerType);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="schedulerType"> (optional)</param>
    /// <returns>GetJobsOutputV1</returns>
    GetJobsOutputV1 GetJobs (int? offset, int? limit, string schedulerType);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="schedulerType"> (optional)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of GetJobsOutputV1</returns>
    ApiResponse<GetJobsOutputV1> GetJobsWithHeadersAndHttpInfo (int? offset, int? limit, string schedulerType, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="schedulerType"> (optional)</param>
    /// <returns>ApiResponse of GetJobsOutputV1</returns>
    ApiResponse<GetJobsOutputV1> GetJobsWithHttpInfo (int? offset, int? limit, string schedulerType);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ScreenshotOutputV1</returns>
    ScreenshotOutputV1 GetScreenshotFromContent (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ScreenshotOutputV1</returns>
    ApiResponse<ScreenshotOutputV1> GetScreenshotFromContentWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of ScreenshotOutputV1</returns>
    ApiResponse<ScreenshotOutputV1> GetScreenshotFromContentWithHttpInfo (string id);
    /// <summary>
    /// Determines if a cron string is valid
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ValidateCronListOutputV1</returns>
    ValidateCronListOutputV1 ValidateCron (ValidateCronListInputV1 body);

    /// <summary>
    /// Determines if a cron string is valid
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ValidateCronListOutputV1</returns>
    ApiResponse<ValidateCronListOutputV1> ValidateCronWithHeadersAndHttpInfo (ValidateCronListInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Determines if a cron string is valid
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of ValidateCronListOutputV1</returns>
    ApiResponse<ValidateCronListOutputV1> ValidateCronWithHttpInfo (ValidateCronListInputV1 body);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of JobOutputV1</returns>
    System.Threading.Tasks.Task<JobOutputV1> CreateContentJobAsync (string body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (JobOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<JobOutputV1>> CreateContentJobAsyncWithHttpInfo (string body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of JobOutputV1</returns>
    System.Threading.Tasks.Task<JobOutputV1> CreateDateRangeJobAsync (string body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (JobOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<JobOutputV1>> CreateDateRangeJobAsyncWithHttpInfo (string body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> DeleteJobAsync (string group, string id, string schedulerType);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeleteJobAsyncWithHttpInfo (string group, string id, string schedulerType);
    /// <summary>
    /// Gets information about a running job
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>Task of JobOutputV1</returns>
    System.Threading.Tasks.Task<JobOutputV1> GetJobAsync (string group, string id, string schedulerType);

    /// <summary>
    /// Gets information about a running job
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="group">Name of the Group</param>
    /// <param name="id">Id of the Group</param>
    /// <param name="schedulerType">Type of the scheduler (optional)</param>
    /// <returns>Task of ApiResponse (JobOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<JobOutputV1>> GetJobAsyncWithHttpInfo (string group, string id, string schedulerType);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="schedulerType"> (optional)</param>
    /// <returns>Task of GetJobsOutputV1</returns>
    System.Threading.Tasks.Task<GetJobsOutputV1> GetJobsAsync (int? offset, int? limit, string schedulerType);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 10)</param>
    /// <param name="schedulerType"> (optional)</param>
    /// <returns>Task of ApiResponse (GetJobsOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<GetJobsOutputV1>> GetJobsAsyncWithHttpInfo (int? offset, int? limit, string schedulerType);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ScreenshotOutputV1</returns>
    System.Threading.Tasks.Task<ScreenshotOutputV1> GetScreenshotFromContentAsync (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (ScreenshotOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ScreenshotOutputV1>> GetScreenshotFromContentAsyncWithHttpInfo (string id);
    /// <summary>
    /// Determines if a cron string is valid
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ValidateCronListOutputV1</returns>
    System.Threading.Tasks.Task<ValidateCronListOutputV1> ValidateCronAsync (ValidateCronListInputV1 body);

    /// <summary>
    /// Determines if a cron string is valid
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (ValidateCronListOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ValidateCronListOutputV1>> ValidateCronAsyncWithHttpInfo (ValidateCronListInputV1 body);
    #endregion Asynchronous Operations
  }
}
