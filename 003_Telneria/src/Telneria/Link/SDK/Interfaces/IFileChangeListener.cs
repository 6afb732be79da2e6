namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Response to file change messages. Used in conjunction with <see cref="FileChangeMonitor"/>.
    /// </summary>
    public interface IFileChangeListener
    {
        /// <summary>
        /// Called by <see cref="FileChangeMonitor"/> when files are modified on disk.
        /// </summary>
        /// <param name="filePath">Full path to the modified file.</param>
        void OnFileModify(string filePath);

        /// <summary>
        /// Called by <see cref="FileChangeMonitor"/> when files are deleted from disk.
        /// </summary>
        /// <param name="filePath">Full path to the deleted file.</param>
        void OnFileDelete(string filePath);
    }
}
