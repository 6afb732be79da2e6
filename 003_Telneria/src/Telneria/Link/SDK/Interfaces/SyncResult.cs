/*
 * Outcomes a metadata sync can report, including still in progress.
 */
namespace Telneria.Link.SDK.Interfaces
{
    public enum SyncResult
    {
        InProgress,
        Success,
        Failed,
        Interrupted
    }
}
