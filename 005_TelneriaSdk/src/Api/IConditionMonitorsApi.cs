using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    public interface IConditionMonitorsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Archives a Condition Monitor
        /// </summary>
        /// <remarks>
        /// The condition monitor will be disabled first, then archived.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        void ArchiveConditionMonitor (string id);

        /// <summary>
        /// Archives a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ArchiveConditionMonitorWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Archives a Condition Monitor
        /// </summary>
        /// <remarks>
        /// The condition monitor will be disabled first, then archived.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ArchiveConditionMonitorWithHttpInfo (string id);
        /// <summary>
        /// Creates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition Monitor</param>
        /// <returns>ConditionMonitorOutputV1</returns>
        ConditionMonitorOutputV1 CreateConditionMonitor (ConditionMonitorInputV1 body);

        /// <summary>
        /// Creates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition Monitor</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> CreateConditionMonitorWithHeadersAndHttpInfo (ConditionMonitorInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Creates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition Monitor</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> CreateConditionMonitorWithHttpInfo (ConditionMonitorInputV1 body);
        /// <summary>
        /// Get a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>ConditionMonitorOutputV1</returns>
        ConditionMonitorOutputV1 GetConditionMonitor (string id);

        /// <summary>
        /// Get a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> GetConditionMonitorWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> GetConditionMonitorWithHttpInfo (string id);
        /// <summary>
        /// Gets all Condition Monitors
        /// </summary>
        /// <remarks>
        /// Results can be filtered by parameters and sorted by field. Resource scoping
        /// rules apply even if not explicitly stated.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="executorIds">Only show Condition Monitors that match the given executorIds</param>
        /// <param name="nameSearch">Only show Condition Monitors whose name starts with the given string</param>
        /// <param name="conditionIds">Only show Condition Monitors that match the given conditionIds</param>
        /// <param name="enabledFilter">Only show Condition Monitors that are enabled</param>
        /// <param name="offset">Zero-based offset of the first item to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of items to return after the offset (used when paging or limiting output)</param>
        /// <param name="sortField">Results can be sorted according to fields on GetBatchConditionMonitorItemsOutputV1</param>
        /// <param name="sortAsc">Results are sorted in ascending order if true; otherwise they are ordered descending. true by default.</param>
        /// <returns>GetConditionMonitorItemsOutputV1</returns>
        GetConditionMonitorItemsOutputV1 GetConditionMonitors (List<string> executorIds, string nameSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);

        /// <summary>
        /// Gets all Condition Monitors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="executorIds">Only show Condition Monitors that match the given executorIds</param>
        /// <param name="nameSearch">Only show Condition Monitors whose name starts with the given string</param>
        /// <param name="conditionIds">Only show Condition Monitors that match the given conditionIds</param>
        /// <param name="enabledFilter">Only show Condition Monitors that are enabled</param>
        /// <param name="offset">Zero-based offset of the first item to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of items to return after the offset (used when paging or limiting output)</param>
        /// <param name="sortField">Results can be sorted according to fields on GetBatchConditionMonitorItemsOutputV1</param>
        /// <param name="sortAsc">Results are sorted in ascending order if true; otherwise they are ordered descending. true by default.</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of GetConditionMonitorItemsOutputV1</returns>
        ApiResponse<GetConditionMonitorItemsOutputV1> GetConditionMonitorsWithHeadersAndHttpInfo (List<string> executorIds, string nameSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Gets all Condition Monitors
        /// </summary>
        /// <remarks>
        /// Results can be filtered by parameters and sorted by field. Resource scoping
        /// rules apply even if not explicitly stated.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="executorIds">Only show Condition Monitors that match the given executorIds</param>
        /// <param name="nameSearch">Only show Condition Monitors whose name starts with the given string</param>
        /// <param name="conditionIds">Only show Condition Monitors that match the given conditionIds</param>
        /// <param name="enabledFilter">Only show Condition Monitors that are enabled</param>
        /// <param name="offset">Zero-based offset of the first item to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of items to return after the offset (used when paging or limiting output)</param>
        /// <param name="sortField">Results can be sorted according to fields on GetBatchConditionMonitorItemsOutputV1</param>
        /// <param name="sortAsc">Results are sorted in ascending order if true; otherwise they are ordered descending. true by default.</param>
        /// <returns>ApiResponse of GetConditionMonitorItemsOutputV1</returns>
        ApiResponse<GetConditionMonitorItemsOutputV1> GetConditionMonitorsWithHttpInfo (List<string> executorIds, string nameSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);
        /// <summary>
        /// Updates a Condition Monitor
        /// </summary>
        /// <remarks>
        /// Existing properties that are missing in the PUT body will be cleared
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="body">Condition Monitor</param>
        /// <returns>ConditionMonitorOutputV1</returns>
        ConditionMonitorOutputV1 UpdateConditionMonitor (string id, ConditionMonitorInputV1 body);

        /// <summary>
        /// Updates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="body">Condition Monitor</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> UpdateConditionMonitorWithHeadersAndHttpInfo (string id, ConditionMonitorInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Updates a Condition Monitor
        /// </summary>
        /// <remarks>
        /// Existing properties that are missing in the PUT body will be cleared
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="body">Condition Monitor</param>
        /// <returns>ApiResponse of ConditionMonitorOutputV1</returns>
        ApiResponse<ConditionMonitorOutputV1> UpdateConditionMonitorWithHttpInfo (string id, ConditionMonitorInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Archives a Condition Monitor
        /// </summary>
        /// <remarks>
        /// The condition monitor will be disabled first, then archived.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task ArchiveConditionMonitorAsync (string id);

        /// <summary>
        /// Archives a Condition Monitor
        /// </summary>
        /// <remarks>
        /// The condition monitor will be disabled first, then archived.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> ArchiveConditionMonitorAsyncWithHttpInfo (string id);
        /// <summary>
        /// Creates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition Monitor</param>
        /// <returns>Task of ConditionMonitorOutputV1</returns>
        System.Threading.Tasks.Task<ConditionMonitorOutputV1> CreateConditionMonitorAsync (ConditionMonitorInputV1 body);

        /// <summary>
        /// Creates a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition Monitor</param>
        /// <returns>Task of ApiResponse (ConditionMonitorOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionMonitorOutputV1>> CreateConditionMonitorAsyncWithHttpInfo (ConditionMonitorInputV1 body);
        /// <summary>
        /// Get a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>Task of ConditionMonitorOutputV1</returns>
        System.Threading.Tasks.Task<ConditionMonitorOutputV1> GetConditionMonitorAsync (string id);

        /// <summary>
        /// Get a Condition Monitor
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <returns>Task of ApiResponse (ConditionMonitorOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionMonitorOutputV1>> GetConditionMonitorAsyncWithHttpInfo (string id);
        /// <summary>
        /// Gets all Condition Monitors
        /// </summary>
        /// <remarks>
        /// Results can be filtered by parameters and sorted by field. Resource scoping
        /// rules apply even if not explicitly stated.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="executorIds">Only show Condition Monitors that match the given executorIds</param>
        /// <param name="nameSearch">Only show Condition Monitors whose name starts with the given string</param>
        /// <param name="conditionIds">Only show Condition Monitors that match the given conditionIds</param>
        /// <param name="enabledFilter">Only show Condition Monitors that are enabled</param>
        /// <param name="offset">Zero-based offset of the first item to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of items to return after the offset (used when paging or limiting output)</param>
        /// <param name="sortField">Results can be sorted according to fields on GetBatchConditionMonitorItemsOutputV1</param>
        /// <param name="sortAsc">Results are sorted in ascending order if true; otherwise they are ordered descending. true by default.</param>
        /// <returns>Task of GetConditionMonitorItemsOutputV1</returns>
        System.Threading.Tasks.Task<GetConditionMonitorItemsOutputV1> GetConditionMonitorsAsync (List<string> executorIds, string nameSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);

        /// <summary>
        /// Gets all Condition Monitors
        /// </summary>
        /// <remarks>
        /// Results can be filtered by parameters and sorted by field. Resource scoping
        /// rules apply even if not explicitly stated.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="executorIds">Only show Condition Monitors that match the given executorIds</param>
        /// <param name="nameSearch">Only show Condition Monitors whose name starts with the given string</param>
        /// <param name="conditionIds">Only show Condition Monitors that match the given conditionIds</param>
        /// <param name="enabledFilter">Only show Condition Monitors that are enabled</param>
        /// <param name="offset">Zero-based offset of the first item to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of items to return after the offset (used when paging or limiting output)</param>
        /// <param name="sortField">Results can be sorted according to fields on GetBatchConditionMonitorItemsOutputV1</param>
        /// <param name="sortAsc">Results are sorted in ascending order if true; otherwise they are ordered descending. true by default.</param>
        /// <returns>Task of ApiResponse (GetConditionMonitorItemsOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetConditionMonitorItemsOutputV1>> GetConditionMonitorsAsyncWithHttpInfo (List<string> executorIds, string nameSearch, List<string> conditionIds, bool? enabledFilter, int? offset, int? limit, string sortField, bool? sortAsc);
        /// <summary>
        /// Updates a Condition Monitor
        /// </summary>
        /// <remarks>
        /// Existing properties that are missing in the PUT body will be cleared
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="body">Condition Monitor</param>
        /// <returns>Task of ConditionMonitorOutputV1</returns>
        System.Threading.Tasks.Task<ConditionMonitorOutputV1> UpdateConditionMonitorAsync (string id, ConditionMonitorInputV1 body);

        /// <summary>
        /// Updates a Condition Monitor
        /// </summary>
        /// <remarks>
        /// Existing properties that are missing in the PUT body will be cleared
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the Condition Monitor</param>
        /// <param name="body">Condition Monitor</param>
        /// <returns>Task of ApiResponse (ConditionMonitorOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionMonitorOutputV1>> UpdateConditionMonitorAsyncWithHttpInfo (string id, ConditionMonitorInputV1 body);
        #endregion Asynchronous Operations
    }
}
