using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    public interface IAuditApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Returns audit entries
        /// </summary>
        ///  <remarks>
        /// These entries were gathered due the the host\&#39;s configuration with regard to 
        /// auditing. If access to the audit entries is denied, this will fail. If workbench
        /// auditing was disabled during the workbench operation, then there will be no audit 
        /// entries to return. This locationless endpoint is provided as a way to retrieve audit
        /// entries for clients that are not workbench aware and thus, have no workbench context
        /// from which to retrieve audit entries using /workbenches/{workbenchId}/audit-entries
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="startTime">Start time for audit entry search</param>
        /// <param name="endTime">End time for audit entry search</param>
        /// <param name="userID">List of user IDs for audit entry search</param>
        /// <param name="itemID">List of item (content) IDs for audit entry search</param>
        /// <param name="itemType">List of item (content) types for audit entry search</param>
        /// <param name="changeType">List of change type search for audit entry search</param>
        /// <param name="offset">Zero-based offset of the first audit entry to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of audit entries to return (used when paging or limiting output)</param>
        /// <param name="sortAsc">If true, sorts audit entries by timestamp in ascending order</param>
        /// <returns>AuditOutputListV1</returns>
        AuditOutputListV1 GetAuditEntries (string startTime, string endTime, List<string> userID, List<string> itemID, List<string> itemType, List<string> changeType, int? offset, int? limit, bool? sortAsc);

        /// <summary>
        /// Returns audit entries
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="startTime">Start time for audit entry search</param>
        /// <param name="endTime">End time for audit entry search</param>
        /// <param name="userID">List of user IDs for audit entry search</param>
        /// <param name="itemID">List of item (content) IDs for audit entry search</param>
        /// <param name="itemType">List of item (content) types for audit entry search</param>
        /// <param name="changeType">List of change type search for audit entry search</param>
        /// <param name="offset">Zero-based offset of the first audit entry to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of audit entries to return (used when paging or limiting output)</param>
        /// <param name="sortAsc">If true, sorts audit entries by timestamp in ascending order</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AuditOutputListV1</returns>
        ApiResponse<AuditOutputListV1> GetAuditEntriesWithHeadersAndHttpInfo (string startTime, string endTime, List<string> userID, List<string> itemID, List<string> itemType, List<string> changeType, int? offset, int? limit, bool? sortAsc, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Returns audit entries
        /// </summary>
        ///  <remarks>
        /// These entries were gathered due the the host\&#39;s configuration with regard to 
        /// auditing. If access to the audit entries is denied, this will fail. If workbench
        /// auditing was disabled during the workbench operation, then there will be no audit 
        /// entries to return. This locationless endpoint is provided as a way to retrieve audit
        /// entries for clients that are not workbench aware and thus, have no workbench context
        /// from which to retrieve audit entries using /workbenches/{workbenchId}/audit-entries
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="startTime">Start time for audit entry search</param>
        /// <param name="endTime">End time for audit entry search</param>
        /// <param name="userID">List of user IDs for audit entry search</param>
        /// <param name="itemID">List of item (content) IDs for audit entry search</param>
        /// <param name="itemType">List of item (content) types for audit entry search</param>
        /// <param name="changeType">List of change type search for audit entry search</param>
        /// <param name="offset">Zero-based offset of the first audit entry to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of audit entries to return (used when paging or limiting output)</param>
        /// <param name="sortAsc">If true, sorts audit entries by timestamp in ascending order</param>
        /// <returns>ApiResponse of AuditOutputListV1</returns>
        ApiResponse<AuditOutputListV1> GetAuditEntriesWithHttpInfo (string startTime, string endTime, List<string> userID, List<string> itemID, List<string> itemType, List<string> changeType, int? offset, int? limit, bool? sortAsc);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Returns audit entries
        /// </summary>
        ///  <remarks>
        /// These entries were gathered due the the host\&#39;s configuration with regard to 
        /// auditing. If access to the audit entries is denied, this will fail. If workbench
        /// auditing was disabled during the workbench operation, then there will be no audit 
        /// entries to return. This locationless endpoint is provided as a way to retrieve audit
        /// entries for clients that are not workbench aware and thus, have no workbench context
        /// from which to retrieve audit entries using /workbenches/{workbenchId}/audit-entries
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="startTime">Start time for audit entry search</param>
        /// <param name="endTime">End time for audit entry search</param>
        /// <param name="userID">List of user IDs for audit entry search</param>
        /// <param name="itemID">List of item (content) IDs for audit entry search</param>
        /// <param name="itemType">List of item (content) types for audit entry search</param>
        /// <param name="changeType">List of change type search for audit entry search</param>
        /// <param name="offset">Zero-based offset of the first audit entry to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of audit entries to return (used when paging or limiting output)</param>
        /// <param name="sortAsc">If true, sorts audit entries by timestamp in ascending order</param>
        /// <returns>Task of AuditOutputListV1</returns>
        System.Threading.Tasks.Task<AuditOutputListV1> GetAuditEntriesAsync (string startTime, string endTime, List<string> userID, List<string> itemID, List<string> itemType, List<string> changeType, int? offset, int? limit, bool? sortAsc);

        /// <summary>
        /// Returns audit entries
        /// </summary>
        ///  <remarks>
        /// These entries were gathered due the the host\&#39;s configuration with regard to 
        /// auditing. If access to the audit entries is denied, this will fail. If workbench
        /// auditing was disabled during the workbench operation, then there will be no audit 
        /// entries to return. This locationless endpoint is provided as a way to retrieve audit
        /// entries for clients that are not workbench aware and thus, have no workbench context
        /// from which to retrieve audit entries using /workbenches/{workbenchId}/audit-entries
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="startTime">Start time for audit entry search</param>
        /// <param name="endTime">End time for audit entry search</param>
        /// <param name="userID">List of user IDs for audit entry search</param>
        /// <param name="itemID">List of item (content) IDs for audit entry search</param>
        /// <param name="itemType">List of item (content) types for audit entry search</param>
        /// <param name="changeType">List of change type search for audit entry search</param>
        /// <param name="offset">Zero-based offset of the first audit entry to return (used when paging or limiting output)</param>
        /// <param name="limit">Maximum number of audit entries to return (used when paging or limiting output)</param>
        /// <param name="sortAsc">If true, sorts audit entries by timestamp in ascending order</param>
        /// <returns>Task of ApiResponse (AuditOutputListV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<AuditOutputListV1>> GetAuditEntriesAsyncWithHttpInfo (string startTime, string endTime, List<string> userID, List<string> itemID, List<string> itemType, List<string> changeType, int? offset, int? limit, bool? sortAsc);
        #endregion Asynchronous Operations
    }
}
