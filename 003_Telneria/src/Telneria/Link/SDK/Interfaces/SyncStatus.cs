/*
 * Stages of a sync; SYNC_UNKNOWN is fixed at zero, so it is the enum's default value.
 */
namespace Telneria.Link.SDK.Interfaces
{
    public enum SyncStatus
    {
        SYNC_UNKNOWN = 0,
        SYNC_INITIALIZING,
        SYNC_IN_PROGRESS,
        SYNC_ARCHIVING_DELETED_ITEMS,
        SYNC_COMPLETE,
        SYNC_SUCCESS,
        SYNC_FAILED
    }
}
