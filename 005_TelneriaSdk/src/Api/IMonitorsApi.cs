using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api {
  /// <summary>
  /// Represents a collection of functions to interact with the API endpoints
  /// </summary>
  public interface IMonitorsApi : IApiAccessor {
    #region Synchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>MonitorOutputV1</returns>
    MonitorOutputV1 GetMonitor (string monitorPath);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of MonitorOutputV1</returns>
    ApiResponse<MonitorOutputV1> GetMonitorWithHeadersAndHttpInfo (string monitorPath, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of MonitorOutputV1</returns>
    ApiResponse<MonitorOutputV1> GetMonitorWithHttpInfo (string monitorPath);
    /// <summary>
    /// Retrieves documentation for available monitor types and their data requirements.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>MonitorDefinitionsOutputV1</returns>
    MonitorDefinitionsOutputV1 GetMonitorDocumentation ();

    /// <summary>
    /// Retrieves documentation for available monitor types and their data requirements.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of MonitorDefinitionsOutputV1</returns>
    ApiResponse<MonitorDefinitionsOutputV1> GetMonitorDocumentationWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

    /// <summary>
    /// Retrieves documentation for available monitor types and their data requirements.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of MonitorDefinitionsOutputV1</returns>
    ApiResponse<MonitorDefinitionsOutputV1> GetMonitorDocumentationWithHttpInfo ();
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>MonitorsOutputV1</returns>
    MonitorsOutputV1 GetMonitors ();

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of MonitorsOutputV1</returns>
    ApiResponse<MonitorsOutputV1> GetMonitorsWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of MonitorsOutputV1</returns>
    ApiResponse<MonitorsOutputV1> GetMonitorsWithHttpInfo ();
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase PostGaugeData (GaugeDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostGaugeDataWithHeadersAndHttpInfo (GaugeDatumV1 body, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostGaugeDataWithHttpInfo (GaugeDatumV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase PostMeterData (MeterDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostMeterDataWithHeadersAndHttpInfo (MeterDatumV1 body, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostMeterDataWithHttpInfo (MeterDatumV1 body);
    /// <summary>
    /// Sends event data to update a monitor and its notification configurations
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase PostMonitorData (MonitorInputV1 body);

    /// <summary>
    /// Sends event data to update a monitor and its notification configurations
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostMonitorDataWithHeadersAndHttpInfo (MonitorInputV1 body, Dictionary<string, string> customHeaders);

    /// <summary>
    /// Sends event data to update a monitor and its notification configurations
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostMonitorDataWithHttpInfo (MonitorInputV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>StatusMessageBase</returns>
    StatusMessageBase PostTimerData (TimerDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="customHeaders">Additional request headers</param>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostTimerDataWithHeadersAndHttpInfo (TimerDatumV1 body, Dictionary<string, string> customHeaders);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>ApiResponse of StatusMessageBase</returns>
    ApiResponse<StatusMessageBase> PostTimerDataWithHttpInfo (TimerDatumV1 body);
    #endregion Synchronous Operations
    #region Asynchronous Operations
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of MonitorOutputV1</returns>
    System.Threading.Tasks.Task<MonitorOutputV1> GetMonitorAsync (string monitorPath);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (MonitorOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<MonitorOutputV1>> GetMonitorAsyncWithHttpInfo (string monitorPath);
    /// <summary>
    /// Retrieves documentation for available monitor types and their data requirements.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of MonitorDefinitionsOutputV1</returns>
    System.Threading.Tasks.Task<MonitorDefinitionsOutputV1> GetMonitorDocumentationAsync ();

    /// <summary>
    /// Retrieves documentation for available monitor types and their data requirements.
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (MonitorDefinitionsOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<MonitorDefinitionsOutputV1>> GetMonitorDocumentationAsyncWithHttpInfo ();
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of MonitorsOutputV1</returns>
    System.Threading.Tasks.Task<MonitorsOutputV1> GetMonitorsAsync ();

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (MonitorsOutputV1)</returns>
    System.Threading.Tasks.Task<ApiResponse<MonitorsOutputV1>> GetMonitorsAsyncWithHttpInfo ();
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> PostGaugeDataAsync (GaugeDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PostGaugeDataAsyncWithHttpInfo (GaugeDatumV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> PostMeterDataAsync (MeterDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PostMeterDataAsyncWithHttpInfo (MeterDatumV1 body);
    /// <summary>
    /// Sends event data to update a monitor and its notification configurations
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> PostMonitorDataAsync (MonitorInputV1 body);

    /// <summary>
    /// Sends event data to update a monitor and its notification configurations
    /// </summary>
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PostMonitorDataAsyncWithHttpInfo (MonitorInputV1 body);
    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of StatusMessageBase</returns>
    System.Threading.Tasks.Task<StatusMessageBase> PostTimerDataAsync (TimerDatumV1 body);

    /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
    /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
    System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PostTimerDataAsyncWithHttpInfo (TimerDatumV1 body);
    #endregion Asynchronous Operations
  }
}
