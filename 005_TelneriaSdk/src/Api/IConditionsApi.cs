using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    public interface IConditionsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Add capsules to a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to be added</param>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase AddCapsules (string id, CapsulesInputV1 body);

        /// <summary>
        /// Add capsules to a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to be added</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> AddCapsulesWithHeadersAndHttpInfo (string id, CapsulesInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Add capsules to a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to be added</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> AddCapsulesWithHttpInfo (string id, CapsulesInputV1 body);
        /// <summary>
        /// Archives a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ArchiveOutputV1</returns>
        ArchiveOutputV1 ArchiveCondition (string id);

        /// <summary>
        /// Archives a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        ApiResponse<ArchiveOutputV1> ArchiveConditionWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Archives a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        ApiResponse<ArchiveOutputV1> ArchiveConditionWithHttpInfo (string id);
        /// <summary>
        /// Creates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition inputs</param>
        /// <returns>ConditionOutputV1</returns>
        ConditionOutputV1 CreateCondition (ConditionInputV1 body);

        /// <summary>
        /// Creates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition inputs</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> CreateConditionWithHeadersAndHttpInfo (ConditionInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Creates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition inputs</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> CreateConditionWithHttpInfo (ConditionInputV1 body);
        /// <summary>
        /// Delete capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="clearCapsuleProperties">Clear capsule properties after deleting capsules</param>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase DeleteCapsules (string id, bool? clearCapsuleProperties);

        /// <summary>
        /// Delete capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="clearCapsuleProperties">Clear capsule properties after deleting capsules</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeleteCapsulesWithHeadersAndHttpInfo (string id, bool? clearCapsuleProperties, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Delete capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="clearCapsuleProperties">Clear capsule properties after deleting capsules</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeleteCapsulesWithHttpInfo (string id, bool? clearCapsuleProperties);
        /// <summary>
        /// Get capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start time of capsules</param>
        /// <param name="end">End time of capsules</param>
        /// <param name="unitOfMeasure">Unit of Measure of input start and end times</param>
        /// <param name="timeFormat">Telneria timestamp or ISO iso8601 format</param>
        /// <param name="offset">Zero-based offset of the first capsule to return (used when paging)</param>
        /// <param name="limit">Maximum number of capsules to return after the offset (used when paging)</param>
        /// <returns>CapsulesOutputV1</returns>
        CapsulesOutputV1 GetCapsules (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit);

        /// <summary>
        /// Get capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start time of capsules</param>
        /// <param name="end">End time of capsules</param>
        /// <param name="unitOfMeasure">Unit of Measure of input start and end times</param>
        /// <param name="timeFormat">Telneria timestamp or ISO iso8601 format</param>
        /// <param name="offset">Zero-based offset of the first capsule to return (used when paging)</param>
        /// <param name="limit">Maximum number of capsules to return after the offset (used when paging)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CapsulesOutputV1</returns>
        ApiResponse<CapsulesOutputV1> GetCapsulesWithHeadersAndHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start time of capsules</param>
        /// <param name="end">End time of capsules</param>
        /// <param name="unitOfMeasure">Unit of Measure of input start and end times</param>
        /// <param name="timeFormat">Telneria timestamp or ISO iso8601 format</param>
        /// <param name="offset">Zero-based offset of the first capsule to return (used when paging)</param>
        /// <param name="limit">Maximum number of capsules to return after the offset (used when paging)</param>
        /// <returns>ApiResponse of CapsulesOutputV1</returns>
        ApiResponse<CapsulesOutputV1> GetCapsulesWithHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit);
        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ConditionOutputV1</returns>
        ConditionOutputV1 GetCondition (string id);

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> GetConditionWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> GetConditionWithHttpInfo (string id);
        /// <summary>
        /// Get all conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Zero-based offset of the first condition to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of conditions to return after the offset (used when paging or limiting output)</param>
        /// <returns>ItemPreviewListV1</returns>
        ItemPreviewListV1 GetConditions (int? offset, int? limit);

        /// <summary>
        /// Get all conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Zero-based offset of the first condition to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of conditions to return after the offset (used when paging or limiting output)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetConditionsWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get all conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Zero-based offset of the first condition to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of conditions to return after the offset (used when paging or limiting output)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetConditionsWithHttpInfo (int? offset, int? limit);
        /// <summary>
        /// Overwrite capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to add and remove</param>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase PutCapsules (string id, CapsulesOverwriteInputV1 body);

        /// <summary>
        /// Overwrite capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to add and remove</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> PutCapsulesWithHeadersAndHttpInfo (string id, CapsulesOverwriteInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Overwrite capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to add and remove</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> PutCapsulesWithHttpInfo (string id, CapsulesOverwriteInputV1 body);
        /// <summary>
        /// Creates or updates condition(s)
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition(s) inputs</param>
        /// <returns>ItemBatchOutputV1</returns>
        ItemBatchOutputV1 PutConditions (ConditionBatchInputV1 body);

        /// <summary>
        /// Creates or updates condition(s)
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition(s) inputs</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        ApiResponse<ItemBatchOutputV1> PutConditionsWithHeadersAndHttpInfo (ConditionBatchInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Creates or updates condition(s)
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition(s) inputs</param>
        /// <returns>ApiResponse of ItemBatchOutputV1</returns>
        ApiResponse<ItemBatchOutputV1> PutConditionsWithHttpInfo (ConditionBatchInputV1 body);
        /// <summary>
        /// Updates a condition
        /// </summary>
        /// <remarks>
        /// Updates existing condition. Cannot change condition type. Only include properties
        /// that should be changed. For example, if updating name, only include name in the
        /// input.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition inputs</param>
        /// <returns>ConditionOutputV1</returns>
        ConditionOutputV1 UpdateExistingCondition (string id, ConditionUpdateInputV1 body);

        /// <summary>
        /// Updates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition inputs</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> UpdateExistingConditionWithHeadersAndHttpInfo (string id, ConditionUpdateInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Updates a condition
        /// </summary>
        /// <remarks>
        /// Updates existing condition. Cannot change condition type. Only include properties
        /// that should be changed. For example, if updating name, only include name in the
        /// input.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition inputs</param>
        /// <returns>ApiResponse of ConditionOutputV1</returns>
        ApiResponse<ConditionOutputV1> UpdateExistingConditionWithHttpInfo (string id, ConditionUpdateInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Add capsules to a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to be added</param>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> AddCapsulesAsync (string id, CapsulesInputV1 body);

        /// <summary>
        /// Add capsules to a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to be added</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> AddCapsulesAsyncWithHttpInfo (string id, CapsulesInputV1 body);
        /// <summary>
        /// Archives a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ArchiveOutputV1</returns>
        System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveConditionAsync (string id);

        /// <summary>
        /// Archives a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ApiResponse (ArchiveOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ArchiveOutputV1>> ArchiveConditionAsyncWithHttpInfo (string id);
        /// <summary>
        /// Creates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition inputs</param>
        /// <returns>Task of ConditionOutputV1</returns>
        System.Threading.Tasks.Task<ConditionOutputV1> CreateConditionAsync (ConditionInputV1 body);

        /// <summary>
        /// Creates a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition inputs</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> CreateConditionAsyncWithHttpInfo (ConditionInputV1 body);
        /// <summary>
        /// Delete capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="clearCapsuleProperties">Clear capsule properties after deleting capsules</param>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> DeleteCapsulesAsync (string id, bool? clearCapsuleProperties);

        /// <summary>
        /// Delete capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="clearCapsuleProperties">Clear capsule properties after deleting capsules</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeleteCapsulesAsyncWithHttpInfo (string id, bool? clearCapsuleProperties);
        /// <summary>
        /// Get capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start time of capsules</param>
        /// <param name="end">End time of capsules</param>
        /// <param name="unitOfMeasure">Unit of Measure of input start and end times</param>
        /// <param name="timeFormat">Telneria timestamp or ISO iso8601 format</param>
        /// <param name="offset">Zero-based offset of the first capsule to return (used when paging)</param>
        /// <param name="limit">Maximum number of capsules to return after the offset (used when paging)</param>
        /// <returns>Task of CapsulesOutputV1</returns>
        System.Threading.Tasks.Task<CapsulesOutputV1> GetCapsulesAsync (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit);

        /// <summary>
        /// Get capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="start">Start time of capsules</param>
        /// <param name="end">End time of capsules</param>
        /// <param name="unitOfMeasure">Unit of Measure of input start and end times</param>
        /// <param name="timeFormat">Telneria timestamp or ISO iso8601 format</param>
        /// <param name="offset">Zero-based offset of the first capsule to return (used when paging)</param>
        /// <param name="limit">Maximum number of capsules to return after the offset (used when paging)</param>
        /// <returns>Task of ApiResponse (CapsulesOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<CapsulesOutputV1>> GetCapsulesAsyncWithHttpInfo (string id, string start, string end, string unitOfMeasure, string timeFormat, int? offset, int? limit);
        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ConditionOutputV1</returns>
        System.Threading.Tasks.Task<ConditionOutputV1> GetConditionAsync (string id);

        /// <summary>
        /// Get a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> GetConditionAsyncWithHttpInfo (string id);
        /// <summary>
        /// Get all conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Zero-based offset of the first condition to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of conditions to return after the offset (used when paging or limiting output)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        System.Threading.Tasks.Task<ItemPreviewListV1> GetConditionsAsync (int? offset, int? limit);

        /// <summary>
        /// Get all conditions
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Zero-based offset of the first condition to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of conditions to return after the offset (used when paging or limiting output)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetConditionsAsyncWithHttpInfo (int? offset, int? limit);
        /// <summary>
        /// Overwrite capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to add and remove</param>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> PutCapsulesAsync (string id, CapsulesOverwriteInputV1 body);

        /// <summary>
        /// Overwrite capsules for a condition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Capsules to add and remove</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> PutCapsulesAsyncWithHttpInfo (string id, CapsulesOverwriteInputV1 body);
        /// <summary>
        /// Creates or updates condition(s)
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition(s) inputs</param>
        /// <returns>Task of ItemBatchOutputV1</returns>
        System.Threading.Tasks.Task<ItemBatchOutputV1> PutConditionsAsync (ConditionBatchInputV1 body);

        /// <summary>
        /// Creates or updates condition(s)
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Condition(s) inputs</param>
        /// <returns>Task of ApiResponse (ItemBatchOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutConditionsAsyncWithHttpInfo (ConditionBatchInputV1 body);
        /// <summary>
        /// Updates a condition
        /// </summary>
        /// <remarks>
        /// Updates existing condition. Cannot change condition type. Only include properties
        /// that should be changed. For example, if updating name, only include name in the
        /// input.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition inputs</param>
        /// <returns>Task of ConditionOutputV1</returns>
        System.Threading.Tasks.Task<ConditionOutputV1> UpdateExistingConditionAsync (string id, ConditionUpdateInputV1 body);

        /// <summary>
        /// Updates a condition
        /// </summary>
        /// <remarks>
        /// Updates existing condition. Cannot change condition type. Only include properties
        /// that should be changed. For example, if updating name, only include name in the
        /// input.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the condition</param>
        /// <param name="body">Condition inputs</param>
        /// <returns>Task of ApiResponse (ConditionOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ConditionOutputV1>> UpdateExistingConditionAsyncWithHttpInfo (string id, ConditionUpdateInputV1 body);
        #endregion Asynchronous Operations
    }
}
