namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Marks an indexing connection that indexes only when asked, never on a schedule.
    /// </summary>
    public interface INonSchedulableIndexingConnection
    {
    }
}
