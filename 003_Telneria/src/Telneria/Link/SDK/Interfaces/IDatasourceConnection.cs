/*
 * Extends IConnection with datasource identity, the services the connection offers and message
 * handling. A metadata sync can either be spawned with a callback that takes a SyncResult or run
 * directly. The indexing schedule, the indexing state and the sync mode of the current request are
 * also exposed.
 */
using com.telneria.link.messages.agent;

namespace Telneria.Link.SDK.Interfaces
{

    public interface IDatasourceConnection: IConnection
    {
        string ConnectionId { get;  }
        string DatasourceName { get;  }
        string DatasourceId { get;  }
        string DatasourceClass { get;  }

        DatasourceService[] Services { get; }

        void ProcessMessage(DataDocument data);

        void SpawnMetadataSync(SyncMode syncMode, System.Action<SyncResult> callback);
        void MetadataSync(SyncMode syncMode);

        bool IsPullDatasourceConnection();
        bool IsIndexingDatasourceConnection();

        bool IsIndexingScheduleSupported();
        IndexingSchedule IndexingSchedule { get; }
        IndexingState IndexingState { get; }

        SyncMode CurrentIndexingRequestSyncMode { get; set; }

        void SaveConfig();
    }
}
