namespace Telneria.Link.SDK.Interfaces
{
    /*
     * Flags to specify sync mode for indexing
     */
    public enum SyncMode
    {
        /// <summary>
        /// None lets the agent choose the mode heuristically.
        /// </summary>
        None,
        Full,
        Incremental
    }
}
