using System;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// The file provider used when configuration files are skipped: it stores nothing, so every
    /// configuration comes from the server.
    /// </summary>
    public class NoOpFileConfigObjectProvider : IFileConfigObjectProvider
    {
        public void Initialize(string dataPath)
        {
        }

        public ConfigObjectWrapper LoadConfigObject(string name, ConfigObject[] supportedConfigObjects)
        {
            return new ConfigObjectWrapper(null, this);
        }

        public void SaveConfigObject(string name, object configObject)
        {
        }

        public void RegisterChangeCallback(string name, Action<string> callback)
        {
        }

        public void UnregisterChangeCallback(string name)
        {
        }
    }
}
