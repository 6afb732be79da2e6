using System;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// An <see cref="IFileConfigObjectProvider"/> is an <see cref="IConfigObjectProvider"/> that loads and saves
    /// configuration from the local filesystem.  Multiple <see cref="ConfigObject"/> subclasses can be stored
    /// in one directory.  The specific subclass for a file is determined by its <see cref="ConfigObject.ConfigType"/>
    /// property, which must match the result of that instance's <see cref="System.Type.Name"/> property.  If only one
    /// <see cref="ConfigObject"/> subclass is to be stored in a directory, the convention is to use a directory named
    /// <see cref="ConfigObject.ConfigType"/>.  Additionally, <see cref="IFileConfigObjectProvider"/> implementations
    /// can allow configuration files to be monitored for changes, to be overridden on a per-agent basis, and/or
    /// to be immutable.
    /// </summary>
    public interface IFileConfigObjectProvider : IConfigObjectProvider
    {
        /// <summary>
        /// Initializes the provider by setting its base data directory.
        /// </summary>
        /// <param name="dataPath">Full path to the appropriate base data directory, which should be one of
        ///   <see cref="Configuration.IConfiguration.GlobalDataDirectory"/> or <see cref="Configuration.IConfiguration.AgentDataDirectory"/>.</param>
        void Initialize(string dataPath);

        /// <summary>
        /// Monitors the specified config object's filesystem folder for changes.  When the provider reports a change, this
        /// method will call the specified callback.
        /// </summary>
        void RegisterChangeCallback(string name, Action<string> callback);
            /// <summary>
        /// Stop monitoring the specified config object's filesystem folder for changes.
        /// </summary>
        void UnregisterChangeCallback(string name);
    }
}
