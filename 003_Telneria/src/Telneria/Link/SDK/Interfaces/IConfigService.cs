using log4net;
using System;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Storage backend shared by file and remote configuration providers.
    /// </summary>
    public interface IConfigObjectProvider
    {
        /// <summary>
        /// supportedConfigObjects lists the config types a loaded object may deserialize into.
        /// </summary>
        ConfigObjectWrapper LoadConfigObject(string name, ConfigObject[] supportedConfigObjects);

        void SaveConfigObject(string name, object configObject);
    }

    /// <summary>
    /// Front for configuration; Initialize must run before load, save or callback calls.
    /// </summary>
    public interface IConfigService
    {
        /// <summary>
        /// Both providers are supplied here, and each load or save picks one of them.
        /// </summary>
        void Initialize(IFileConfigObjectProvider fileConfigObjectProvider, IRemoteConfigObjectProvider remoteConfigObjectProvider);

        /// <summary>
        /// Loads configuration either from file or from the Telneria API, depending on the value of RemoteAgent in the agent configuration.
        /// </summary>
        ConfigObject LoadConfigObject(string name, ConfigObject[] supportedConfigObjects);

        /// <summary>
        /// Saves configuration either to file or to the Telneria API, depending on the value of RemoteAgent in the agent configuration.
        /// </summary>
        void SaveConfigObject(string name, object configObject);

        /// <summary>
        /// Retrieve un-named text blobs from files. Unused because config files are now Link's native form.
        /// </summary>
        [Obsolete("All configuration should now come from configuration files.")]
        string GetGlobalArgument(string argumentName);

        /// <summary>
        /// Monitors the specified config object for changes.  When the remote config provider reports a change, this
        /// method will call the specified callback.
        /// </summary>
        void RegisterChangeCallback(string name, Action<string> callback);

        /// <summary>
        /// Stop monitoring the specified config object for changes.
        /// </summary>
        void UnregisterChangeCallback(string name);
    }
}
