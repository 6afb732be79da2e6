using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface ILogsApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    void DownloadLogs (string downloadLogsCookie);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> DownloadLogsWithHeadersAndHttpInfo (string downloadLogsCookie, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> DownloadLogsWithHttpInfo (string downloadLogsCookie);
    /// <summary>
    /// Gets a list of the current log file names currently avilable for download
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>List&lt;string&gt;</returns>
    List<string> GetAvailableLogFiles ();

    /// <summary>
    /// Gets a list of the current log file names currently avilable for download
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of List&lt;string&gt;</returns>
    ApiResponse<List<string>> GetAvailableLogFilesWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

    /// <summary>
    /// Gets a list of the current log file names currently avilable for download
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of List&lt;string&gt;</returns>
    ApiResponse<List<string>> GetAvailableLogFilesWithHttpInfo ();
    /// <summary>
    /// Get a list of current Telneria server logs, along with filtering options.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="log"> (optional, default to warn.log)</param>
    /// <param name="startTime"> (optional)</param>
    /// <param name="endTime"> (optional)</param>
    /// <param name="limit"> (optional, default to 500)</param>
    /// <param name="sorted"> (optional, default to desc)</param>
    /// <param name="level"> (optional)</param>
    /// <param name="sourceContains"> (optional, default to null)</param>
    /// <param name="messageContains"> (optional, default to null)</param>
    /// <returns>List&lt;LogMessage&gt;</returns>
    List<LogMessage> GetLogs (string log, string startTime, string endTime, int? limit, string sorted, string level, string sourceContains, string messageContains);

    /// <summary>
    /// Get a list of current Telneria server logs, along with filtering options.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="log"> (optional, default to warn.log)</param>
    /// <param name="startTime"> (optional)</param>
    /// <param name="endTime"> (optional)</param>
    /// <param name="limit"> (optional, default to 500)</param>
    /// <param name="sorted"> (optional, default to desc)</param>
    /// <param name="level"> (optional)</param>
    /// <param name="sourceContains"> (optional, default to null)</param>
    /// <param name="messageContains"> (optional, default to null)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of List&lt;LogMessage&gt;</returns>
    ApiResponse<List<LogMessage>> GetLogsWithHeadersAndHttpInfo (string log, string startTime, string endTime, int? limit, string sorted, string level, string sourceContains, string messageContains, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Get a list of current Telneria server logs, along with filtering options.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="log"> (optional, default to warn.log)</param>
    /// <param name="startTime"> (optional)</param>
    /// <param name="endTime"> (optional)</param>
    /// <param name="limit"> (optional, default to 500)</param>
    /// <param name="sorted"> (optional, default to desc)</param>
    /// <param name="level"> (optional)</param>
    /// <param name="sourceContains"> (optional, default to null)</param>
    /// <param name="messageContains"> (optional, default to null)</param>
    /// <returns>ApiResponse of List&lt;LogMessage&gt;</returns>
    ApiResponse<List<LogMessage>> GetLogsWithHttpInfo (string log, string startTime, string endTime, int? limit, string sorted, string level, string sourceContains, string messageContains);
    /// <summary>
    /// Sends a support request to Telneria Corp
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>SupportRequestOutputV1</returns>
    SupportRequestOutputV1 Send (SupportRequestInputV1 body);

    /// <summary>
    /// Sends a support request to Telneria Corp
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of SupportRequestOutputV1</returns>
    ApiResponse<SupportRequestOutputV1> SendWithHeadersAndHttpInfo (SupportRequestInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Sends a support request to Telneria Corp
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of SupportRequestOutputV1</returns>
    ApiResponse<SupportRequestOutputV1> SendWithHttpInfo (SupportRequestInputV1 body);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of void</returns>
    System.Threading.Tasks.Task DownloadLogsAsync (string downloadLogsCookie);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse</returns>
    System.Threading.Tasks.Task<ApiResponse<object>> DownloadLogsAsyncWithHttpInfo (string downloadLogsCookie);
    /// <summary>
    /// Gets a list of the current log file names currently avilable for download
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of List&lt;string&gt;</returns>
    System.Threading.Tasks.Task<List<string>> GetAvailableLogFilesAsync ();

    /// <summary>
    /// Gets a list of the current log file names currently avilable for download
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
    System.Threading.Tasks.Task<ApiResponse<List<string>>> GetAvailableLogFilesAsyncWithHttpInfo ();
    /// <summary>
    /// Get a list of current Telneria server logs, along with filtering options.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="log"> (optional, default to warn.log)</param>
    /// <param name="startTime"> (optional)</param>
    /// <param name="endTime"> (optional)</param>
    /// <param name="limit"> (optional, default to 500)</param>
    /// <param name="sorted"> (optional, default to desc)</param>
    /// <param name="level"> (optional)</param>
    /// <param name="sourceContains"> (optional, default to null)</param>
    /// <param name="messageContains"> (optional, default to null)</param>
    /// <returns>Task of List&lt;LogMessage&gt;</returns>
    System.Threading.Tasks.Task<List<LogMessage>> GetLogsAsync (string log, string startTime, string endTime, int? limit, string sorted, string level, string sourceContains, string messageContains);

    /// <summary>
    /// Get a list of current Telneria server logs, along with filtering options.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="log"> (optional, default to warn.log)</param>
    /// <param name="startTime"> (optional)</param>
    /// <param name="endTime"> (optional)</param>
    /// <param name="limit"> (optional, default to 500)</param>
    /// <param name="sorted"> (optional, default to desc)</param>
    /// <param name="level"> (optional)</param>
    /// <param name="sourceContains"> (optional, default to null)</param>
    /// <param name="messageContains"> (optional, default to null)</param>
    /// <returns>Task of ApiResponse (List&lt;LogMessage&gt;)</returns>
    System.Threading.Tasks.Task<ApiResponse<List<LogMessage>>> GetLogsAsyncWithHttpInfo (string log, string startTime, string endTime, int? limit, string sorted, string level, string sourceContains, string messageContains);
    /// <summary>
    /// Sends a support request to Telneria Corp
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of SupportRequestOutputV1</returns>
    System.Threading.Tasks.Task<SupportRequestOutputV1> SendAsync (SupportRequestInputV1 body);

    /// <summary>
    /// Sends a support request to Telneria Corp
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (SupportRequestOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<SupportRequestOutputV1>> SendAsyncWithHttpInfo (SupportRequestInputV1 body);
    #endregion Asynchronous Operations
  }
}
