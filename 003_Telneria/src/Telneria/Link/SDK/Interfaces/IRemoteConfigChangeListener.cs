namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Receives notification that remote configuration Objects have changed. Used in conjunction with
    /// <see cref="TelneriaRestProvider"/>, which polls Telneria to get current configuration either via the
    /// SDK or via API calls.
    /// </summary>
    public interface IRemoteConfigChangeListener
    {
        /// <summary>
        /// Called by <see cref="TelneriaRestProvider"/> when configuration Objects are modified.
        /// </summary>
        /// <param name="name">Name of the configuration object that has changed.</param>
        void OnConfigChanged(string name);
    }
}
