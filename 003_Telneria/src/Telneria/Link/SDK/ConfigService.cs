/*
 * Loads a named configuration from the file provider first, and asks the remote provider only when
 * the file gives no object and a remote provider exists. The provider that supplied each name is
 * kept in a shared map, so a later save of that name goes back to it. When nothing is stored, the
 * caller's first supported object is returned, and the save target becomes the file provider
 * unless files are the no-op kind and a remote provider exists. Initialize must run first, because
 * the other methods use the providers it sets.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using log4net;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Loads each configuration object from the file provider, or from the server when no file
    /// holds it, and saves it back to where it came from. A name found nowhere gets the first
    /// supported object (the caller's defaults), kept in files unless files are skipped.
    /// </summary>
    public class ConfigService : IConfigService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Keyed by configuration name; each later load of the same name overwrites its entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, IConfigObjectProvider> sources = new ConcurrentDictionary<string, IConfigObjectProvider>();
        private IFileConfigObjectProvider fileProvider;
        private IRemoteConfigObjectProvider remoteProvider;

        public void Initialize(IFileConfigObjectProvider fileConfigObjectProvider, IRemoteConfigObjectProvider remoteConfigObjectProvider)
        {
            fileProvider = fileConfigObjectProvider;
            remoteProvider = remoteConfigObjectProvider;
        }

        public ConfigObject LoadConfigObject(string name, ConfigObject[] supportedConfigObjects)
        {
            var wrapper = fileProvider.LoadConfigObject(name, supportedConfigObjects);
            if (wrapper.ConfigObject == null && remoteProvider != null)
            {
                wrapper = remoteProvider.LoadConfigObject(name, supportedConfigObjects);
            }

            if (wrapper.ConfigObject != null)
            {
                sources[name] = wrapper.Source;
                return wrapper.ConfigObject;
            }

            log.InfoFormat("No stored configuration '{0}', using defaults", name);
            sources[name] = fileProvider is NoOpFileConfigObjectProvider && remoteProvider != null
                ? (IConfigObjectProvider)remoteProvider
                : fileProvider;
            // An empty supported array gives null rather than failing on index zero.
            return supportedConfigObjects.Length > 0 ? supportedConfigObjects[0] : null;
        }

        public void SaveConfigObject(string name, object configObject)
        {
            // A name that was never loaded is saved through the file provider.
            var source = sources.TryGetValue(name, out var loadedFrom) ? loadedFrom : fileProvider;
            source.SaveConfigObject(name, configObject);
        }

        [Obsolete("All configuration should now come from configuration files.")]
        public string GetGlobalArgument(string argumentName)
        {
            // Returns null for every argument name.
            return null;
        }

        public void RegisterChangeCallback(string name, Action<string> callback)
        {
            fileProvider.RegisterChangeCallback(name, callback);
            // Registered with both providers, so the caller hears about a change from either one.
            remoteProvider?.RegisterChangeCallback(name, callback);
        }

        public void UnregisterChangeCallback(string name)
        {
            fileProvider.UnregisterChangeCallback(name);
            remoteProvider?.UnregisterChangeCallback(name);
        }
    }
}
