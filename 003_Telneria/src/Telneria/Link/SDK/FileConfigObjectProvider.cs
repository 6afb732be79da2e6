using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Keeps each configuration object as JSON in "&lt;name&gt;.json" in the configuration
    /// directory, and watches registered files so that an edit reloads the object.
    /// </summary>
    public class FileConfigObjectProvider : IFileConfigObjectProvider
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly TimeSpan PollPeriod = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan SettleTime = TimeSpan.FromMilliseconds(500);

        private readonly ConcurrentDictionary<string, FileWatcher> watchers = new ConcurrentDictionary<string, FileWatcher>();
        private readonly ConcurrentDictionary<string, string> lastSaved = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, object> locks = new ConcurrentDictionary<string, object>();
        private string directory;

        public void Initialize(string dataPath)
        {
            directory = dataPath;
            Directory.CreateDirectory(directory);
        }

        public ConfigObjectWrapper LoadConfigObject(string name, ConfigObject[] supportedConfigObjects)
        {
            var path = pathOf(name);
            if (!File.Exists(path))
            {
                return new ConfigObjectWrapper(null, this);
            }
            log.DebugFormat("Loading configuration '{0}' from {1}", name, path);
            return new ConfigObjectWrapper(ConfigObjectSerialization.Read(name, File.ReadAllText(path), supportedConfigObjects), this);
        }

        /// <summary>
        /// Writes the file through a temporary file that replaces it in one step, so the watcher and
        /// readers never see half of it nor a missing file; saves of one name run one at a time.
        /// Writing the same content again leaves the file untouched, so saving an unchanged object
        /// does not look like an edit.
        /// </summary>
        public void SaveConfigObject(string name, object configObject)
        {
            var path = pathOf(name);
            var json = ConfigObjectSerialization.Write(configObject);
            lock (lockOf(name))
            {
                lastSaved[name] = json;
                if (File.Exists(path) && File.ReadAllText(path) == json)
                {
                    return;
                }
                var temporary = path + ".tmp";
                File.WriteAllText(temporary, json);
                if (File.Exists(path))
                {
                    File.Replace(temporary, path, null);
                }
                else
                {
                    File.Move(temporary, path);
                }
            }
            log.DebugFormat("Saved configuration '{0}' to {1}", name, path);
        }

        /// <summary>
        /// Calls back with the name when the file is edited or deleted. A file holding what this
        /// provider last saved is not a change, so a save does not reload the object it saved; once
        /// the file held something else, that content is a change again.
        /// </summary>
        public void RegisterChangeCallback(string name, Action<string> callback)
        {
            var watcher = new FileWatcher(directory, name + ".json", new ChangeListener(this, name, callback), PollPeriod, SettleTime);
            UnregisterChangeCallback(name);
            if (watchers.TryAdd(name, watcher))
            {
                watcher.Start();
            }
        }

        public void UnregisterChangeCallback(string name)
        {
            if (watchers.TryRemove(name, out var watcher))
            {
                watcher.Stop();
            }
        }

        private object lockOf(string name)
        {
            return locks.GetOrAdd(name, _ => new object());
        }

        private string pathOf(string name)
        {
            if (directory == null)
            {
                throw new InvalidOperationException("FileConfigObjectProvider used before Initialize");
            }
            return Path.Combine(directory, name + ".json");
        }

        private class ChangeListener : IFileChangeListener
        {
            private readonly FileConfigObjectProvider provider;
            private readonly string name;
            private readonly Action<string> callback;

            public ChangeListener(FileConfigObjectProvider provider, string name, Action<string> callback)
            {
                this.provider = provider;
                this.name = name;
                this.callback = callback;
            }

            public void OnFileModify(string filePath)
            {
                lock (provider.lockOf(name))
                {
                    if (provider.lastSaved.TryGetValue(name, out var saved) && File.ReadAllText(filePath) == saved)
                    {
                        return;
                    }
                    provider.lastSaved.TryRemove(name, out _);
                }
                log.InfoFormat("Configuration file {0} changed", filePath);
                callback(name);
            }

            public void OnFileDelete(string filePath)
            {
                provider.lastSaved.TryRemove(name, out _);
                log.InfoFormat("Configuration file {0} deleted", filePath);
                callback(name);
            }
        }
    }
}
