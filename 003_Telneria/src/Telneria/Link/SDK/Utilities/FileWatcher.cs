using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using log4net;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Watches one file, or every file, of a directory by polling, and tells a listener about
    /// files that were written or deleted. Polling works where file system events are unreliable
    /// (network shares, Mono) and copes with a directory that does not exist yet.
    /// </summary>
    public class FileWatcher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string directory;
        private readonly string fileName;
        private readonly IFileChangeListener listener;
        private readonly TimeSpan pollPeriod;
        private readonly TimeSpan settleTime;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread thread;

        /// <param name="directory">the directory to watch</param>
        /// <param name="fileName">the one file to watch, or null for every file in the directory</param>
        /// <param name="listener">told the full path of each changed or deleted file</param>
        /// <param name="pollPeriod">how often the directory is looked at</param>
        /// <param name="settleTime">how long a changed file must stay unchanged before it is reported,
        /// so that a file still being written is reported once</param>
        public FileWatcher(string directory, string fileName, IFileChangeListener listener, TimeSpan pollPeriod, TimeSpan settleTime)
        {
            this.directory = directory;
            this.fileName = fileName;
            this.listener = listener;
            this.pollPeriod = pollPeriod;
            this.settleTime = settleTime;
        }

        /// <summary>
        /// Starts watching. Files present now are taken as they are; only later changes are
        /// reported.
        /// </summary>
        public void Start()
        {
            lock (stopEvent)
            {
                if (thread != null)
                {
                    return;
                }
                stopEvent.Reset();
                var known = snapshot();
                thread = new Thread(() => watch(known));
                thread.Name = "File watcher: " + Path.Combine(directory, fileName ?? "*");
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            Thread running;
            lock (stopEvent)
            {
                running = thread;
                thread = null;
                stopEvent.Set();
            }
            if (running != null && running != Thread.CurrentThread)
            {
                running.Join();
            }
        }

        private void watch(Dictionary<string, FileStamp> known)
        {
            // Changed files waiting to settle, with the stamp seen and when it was first seen
            var pending = new Dictionary<string, KeyValuePair<FileStamp, DateTime>>();
            while (!stopEvent.WaitOne(pollPeriod))
            {
                try
                {
                    var current = snapshot();
                    var now = DateTime.UtcNow;

                    foreach (var deleted in known.Keys.Where(path => !current.ContainsKey(path)).ToList())
                    {
                        known.Remove(deleted);
                        pending.Remove(deleted);
                        notify(() => listener.OnFileDelete(deleted));
                    }

                    foreach (var entry in current)
                    {
                        if (known.TryGetValue(entry.Key, out var stamp) && stamp.Equals(entry.Value))
                        {
                            pending.Remove(entry.Key);
                            continue;
                        }
                        if (!pending.TryGetValue(entry.Key, out var seen) || !seen.Key.Equals(entry.Value))
                        {
                            pending[entry.Key] = seen = new KeyValuePair<FileStamp, DateTime>(entry.Value, now);
                        }
                        if (now - seen.Value >= settleTime)
                        {
                            known[entry.Key] = entry.Value;
                            pending.Remove(entry.Key);
                            var path = entry.Key;
                            notify(() => listener.OnFileModify(path));
                        }
                    }
                }
                catch (Exception e)
                {
                    log.Error("Error watching " + directory, e);
                }
            }
        }

        private void notify(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                log.Error("File change listener failed", e);
            }
        }

        private Dictionary<string, FileStamp> snapshot()
        {
            var result = new Dictionary<string, FileStamp>();
            if (!Directory.Exists(directory))
            {
                return result;
            }
            IEnumerable<string> files = fileName != null
                ? new[] { Path.Combine(directory, fileName) }.Where(File.Exists)
                : Directory.EnumerateFiles(directory, "*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                try
                {
                    var info = new FileInfo(file);
                    result[Path.GetFullPath(file)] = new FileStamp(info.LastWriteTimeUtc, info.Length);
                }
                catch (IOException)
                {
                    // Deleted while listing: it will show as deleted on this or the next pass.
                }
            }
            return result;
        }

        private struct FileStamp
        {
            private readonly DateTime lastWrite;
            private readonly long length;

            public FileStamp(DateTime lastWrite, long length)
            {
                this.lastWrite = lastWrite;
                this.length = length;
            }
        }
    }
}
