using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface INotificationConfigurationsApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    void DeleteNotificationConfiguration (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> DeleteNotificationConfigurationWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> DeleteNotificationConfigurationWithHttpInfo (string id);
    /// <summary>
    /// Gets a list of ConditionNotifications
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="creatorIds"> (optional, default to null)</param>
    /// <param name="nameSearch"> (optional, default to null)</param>
    /// <param name="workbookSearch"> (optional, default to null)</param>
    /// <param name="conditionIds"> (optional, default to null)</param>
    /// <param name="enabledFilter"> (optional, default to false)</param>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 25)</param>
    /// <param name="sortField"> (optional, default to name)</param>
    /// <param name="sortAsc"> (optional, default to true)</param>
    /// <returns>ConditionNotificationOutputListV1</returns>
    ConditionNotificationOutputListV1 GetConditionNotifications (List<string> creatorIds, string nameSearch, string workbookSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);

    /// <summary>
    /// Gets a list of ConditionNotifications
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="creatorIds"> (optional, default to null)</param>
    /// <param name="nameSearch"> (optional, default to null)</param>
    /// <param name="workbookSearch"> (optional, default to null)</param>
    /// <param name="conditionIds"> (optional, default to null)</param>
    /// <param name="enabledFilter"> (optional, default to false)</param>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 25)</param>
    /// <param name="sortField"> (optional, default to name)</param>
    /// <param name="sortAsc"> (optional, default to true)</param>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of ConditionNotificationOutputListV1</returns>
    ApiResponse<ConditionNotificationOutputListV1> GetConditionNotificationsWithHeadersAndHttpInfo (List<string> creatorIds, string nameSearch, string workbookSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Gets a list of ConditionNotifications
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="creatorIds"> (optional, default to null)</param>
    /// <param name="nameSearch"> (optional, default to null)</param>
    /// <param name="workbookSearch"> (optional, default to null)</param>
    /// <param name="conditionIds"> (optional, default to null)</param>
    /// <param name="enabledFilter"> (optional, default to false)</param>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 25)</param>
    /// <param name="sortField"> (optional, default to name)</param>
    /// <param name="sortAsc"> (optional, default to true)</param>
    /// <returns>ApiResponse of ConditionNotificationOutputListV1</returns>
    ApiResponse<ConditionNotificationOutputListV1> GetConditionNotificationsWithHttpInfo (List<string> creatorIds, string nameSearch, string workbookSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>NotificationConfigurationOutputV1</returns>
    NotificationConfigurationOutputV1 GetNotificationConfiguration (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> GetNotificationConfigurationWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> GetNotificationConfigurationWithHttpInfo (string id);
    /// <summary>
    /// Sets a notification configuration that watches for changes of a condition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>NotificationConfigurationOutputV1</returns>
    NotificationConfigurationOutputV1 SetNotificationConfigurationForConditionMonitor (string id, ConditionMonitorNotificationConfigurationInputV1 body);

    /// <summary>
    /// Sets a notification configuration that watches for changes of a condition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> SetNotificationConfigurationForConditionMonitorWithHeadersAndHttpInfo (string id, ConditionMonitorNotificationConfigurationInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Sets a notification configuration that watches for changes of a condition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> SetNotificationConfigurationForConditionMonitorWithHttpInfo (string id, ConditionMonitorNotificationConfigurationInputV1 body);
    /// <summary>
    /// Sets a notification configuration for a budget report
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>NotificationConfigurationOutputV1</returns>
    NotificationConfigurationOutputV1 SetNotificationConfigurationForReport (string id, ReportNotificationConfigurationInputV1 body);

    /// <summary>
    /// Sets a notification configuration for a budget report
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> SetNotificationConfigurationForReportWithHeadersAndHttpInfo (string id, ReportNotificationConfigurationInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Sets a notification configuration for a budget report
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of NotificationConfigurationOutputV1</returns>
    ApiResponse<NotificationConfigurationOutputV1> SetNotificationConfigurationForReportWithHttpInfo (string id, ReportNotificationConfigurationInputV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    void UnsubscribeFromItem (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> UnsubscribeFromItemWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of Object(void)</returns>
    ApiResponse<object> UnsubscribeFromItemWithHttpInfo (string id);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of void</returns>
    System.Threading.Tasks.Task DeleteNotificationConfigurationAsync (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse</returns>
    System.Threading.Tasks.Task<ApiResponse<object>> DeleteNotificationConfigurationAsyncWithHttpInfo (string id);
    /// <summary>
    /// Gets a list of ConditionNotifications
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="creatorIds"> (optional, default to null)</param>
    /// <param name="nameSearch"> (optional, default to null)</param>
    /// <param name="workbookSearch"> (optional, default to null)</param>
    /// <param name="conditionIds"> (optional, default to null)</param>
    /// <param name="enabledFilter"> (optional, default to false)</param>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 25)</param>
    /// <param name="sortField"> (optional, default to name)</param>
    /// <param name="sortAsc"> (optional, default to true)</param>
    /// <returns>Task of ConditionNotificationOutputListV1</returns>
    System.Threading.Tasks.Task<ConditionNotificationOutputListV1> GetConditionNotificationsAsync (List<string> creatorIds, string nameSearch, string workbookSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);

    /// <summary>
    /// Gets a list of ConditionNotifications
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="creatorIds"> (optional, default to null)</param>
    /// <param name="nameSearch"> (optional, default to null)</param>
    /// <param name="workbookSearch"> (optional, default to null)</param>
    /// <param name="conditionIds"> (optional, default to null)</param>
    /// <param name="enabledFilter"> (optional, default to false)</param>
    /// <param name="offset"> (optional, default to 0)</param>
    /// <param name="limit"> (optional, default to 25)</param>
    /// <param name="sortField"> (optional, default to name)</param>
    /// <param name="sortAsc"> (optional, default to true)</param>
    /// <returns>Task of ApiResponse (ConditionNotificationOutputListV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<ConditionNotificationOutputListV1>> GetConditionNotificationsAsyncWithHttpInfo (List<string> creatorIds, string nameSearch, string workbookSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of NotificationConfigurationOutputV1</returns>
    System.Threading.Tasks.Task<NotificationConfigurationOutputV1> GetNotificationConfigurationAsync (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (NotificationConfigurationOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<NotificationConfigurationOutputV1>> GetNotificationConfigurationAsyncWithHttpInfo (string id);
    /// <summary>
    /// Sets a notification configuration that watches for changes of a condition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of NotificationConfigurationOutputV1</returns>
    System.Threading.Tasks.Task<NotificationConfigurationOutputV1> SetNotificationConfigurationForConditionMonitorAsync (string id, ConditionMonitorNotificationConfigurationInputV1 body);

    /// <summary>
    /// Sets a notification configuration that watches for changes of a condition
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (NotificationConfigurationOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<NotificationConfigurationOutputV1>> SetNotificationConfigurationForConditionMonitorAsyncWithHttpInfo (string id, ConditionMonitorNotificationConfigurationInputV1 body);
    /// <summary>
    /// Sets a notification configuration for a budget report
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of NotificationConfigurationOutputV1</returns>
    System.Threading.Tasks.Task<NotificationConfigurationOutputV1> SetNotificationConfigurationForReportAsync (string id, ReportNotificationConfigurationInputV1 body);

    /// <summary>
    /// Sets a notification configuration for a budget report
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (NotificationConfigurationOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<NotificationConfigurationOutputV1>> SetNotificationConfigurationForReportAsyncWithHttpInfo (string id, ReportNotificationConfigurationInputV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of void</returns>
    System.Threading.Tasks.Task UnsubscribeFromItemAsync (string id);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse</returns>
    System.Threading.Tasks.Task<ApiResponse<object>> UnsubscribeFromItemAsyncWithHttpInfo (string id);
    #endregion Asynchronous Operations
  }
}
