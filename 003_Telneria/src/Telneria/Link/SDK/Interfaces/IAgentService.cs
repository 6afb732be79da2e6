using System;
using System.Collections.Generic;
using com.telneria.link.messages.agent;
using Telneria.Link.SDK.Export;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Agent-wide services shared by every connector and datasource connection.
    /// </summary>
    public interface IAgentService
    {
        bool IsTelneriaServerConnected { get; }

        IConfigService ConfigService { get; }
        ITelneriaApiProvider ApiProvider { get; }
        /// <summary>
        /// Kept apart from ApiProvider so indexing traffic can use its own client settings.
        /// </summary>
        ITelneriaApiProvider IndexingApiProvider { get; }
        string DisplayName { get; }
        string AgentIdentification { get; }
        string DataFolder { get; }
        bool RemoteAgent { get; }
        string TelneriaServerURL { get; }

        /// <summary>
        /// The overload without arguments leaves the initial size and maximum duration to the
        /// implementation.
        /// </summary>
        BatchSizeHelper CreateBatchSizeHelper();
        BatchSizeHelper CreateBatchSizeHelper(
            int initialSize,
            TimeSpan maximumDuration);
        /// <summary>
        /// Sends a data document on behalf of the given datasource connection.
        /// </summary>
        void SendMessage(IDatasourceConnection datasourceConnection, DataDocument dataDocument);
        void SendAgentInfoToServer();

        /// <summary>
        /// Sends a request to the agent service to restart Link
        /// </summary>
        void RequestRestart();

        /// <summary>
        /// Request that an indexing synchronization be performed for the given datasource connection.
        /// </summary>
        void RequestIndex(IDatasourceConnection connection);
        /// <summary>
        /// Index the given datasource, using the given sync mode.  If syncMode is passed as SyncMode.None, the
        /// sync mode will be decided heuristically.
        /// </summary>
        void RequestIndex(IDatasourceConnection connection, SyncMode syncMode);

        /// <summary>
        /// Given a string that may be a literal value or a key to a stored secret, determine the appropriate
        /// secret value.
        /// </summary>
        /// <param name="secretInputString">the literal or key for a stored secret</param>
        /// <returns>the corresponding real value for the given input string</returns>
        string ResolveSecret(string secretInputString);

        /// <summary>
        /// Mark link agent connections as reinitialized. This is required after telneria restart.
        /// The method is expected to only be called on the telneria side. 
        /// </summary>
        /// <param name="connectionIds">link agent connection ids that need to be marked</param>
        void MarkConnectionsAsReinitialized(IEnumerable<string> connectionIds);

        #region Export
        /// <summary>
        /// Scheduler that runs export tasks for connections set up for export.
        /// </summary>
        ExportTaskScheduler ExportTaskScheduler { get; }
        #endregion
    }
}
