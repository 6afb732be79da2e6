/*
 * Holds the agent key credential read from a two-line UTF-8 file, and keeps it current by watching
 * that file. Initialize reads the file once and starts a watcher that calls back into OnFileModify
 * and OnFileDelete, which refresh or clear the credential and then raise AgentKeyModified. Each
 * method that touches the credential or the watcher is Synchronized, so reads, callbacks and
 * teardown take the same instance lock and never interleave, and event handlers run while that
 * lock is held.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using JetBrains.Annotations;
using log4net;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Agent
{
    [UsedImplicitly]
    public class AgentKeyReader : IAgentKeyReader, IFileChangeListener
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public AgentKeyReader(string apiKeyPath)
        {
            AgentKeyPath = apiKeyPath;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void Initialize()
        {
            ReadAgentKey();
            
            // The watcher is created once per Initialize/Destroy cycle, so a second Initialize
            // rereads the key and restarts the existing watcher; Destroy nulls it so the next
            // Initialize builds a new one.
            if (agentKeyWatcher == null)
            {
                agentKeyWatcher = new FileWatcher(Path.GetDirectoryName(AgentKeyPath), Path.GetFileName(AgentKeyPath), this, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(1));
            }
            
            agentKeyWatcher.Start();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void Destroy()
        {
            if (agentKeyWatcher != null)
            {
                agentKeyWatcher.Stop();
                agentKeyWatcher = null;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void ReadAgentKey()
        {
            try
            {
                // Cleared first so that every early return or caught error leaves no stale
                // credential behind.
                AgentKeyCredential = null;
                if (!File.Exists(AgentKeyPath))
                {
                    log.InfoFormat("REST API key not found at '{0}'. If this is a local agent, then Telneria Server has likely just not booted yet. If this is a remote agent, you need to copy the key to this machine from the Telneria Server machine.", AgentKeyPath);
                    return;
                }

                var lines = File.ReadAllLines(AgentKeyPath, Encoding.UTF8);
                // ReadAllLines yields no empty entry for a final newline, so "a\nb\n" gives 2
                // lines and is accepted, while "a\nb\n\n" gives 3 and leaves the credential null.
                if (lines.Length != 2)
                {
                    log.Error("Agent key file is not the correct format, number of lines: " + lines.Length);
                    return;
                }

                AgentKeyCredential = new AgentKeyCredential(lines[0], lines[1]);
            }

            catch (IOException e)
            {
                // Only IOException is handled here; other exceptions from the read reach the
                // caller with the credential already null.
                log.Error("Error reading agent key file '" + AgentKeyPath + "'", e);
            }
        }

        public virtual string AgentKeyPath { get; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void OnFileModify(string filePath)
        {
            ReadAgentKey();
            AgentKeyModified?.Invoke(this, new EventArgs());
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void OnFileDelete(string filePath)
        {
            AgentKeyCredential = null;
            AgentKeyModified?.Invoke(this, new EventArgs());
        }

        public virtual AgentKeyCredential AgentKeyCredential { get; private set; }

        public event EventHandler AgentKeyModified;

        private FileWatcher agentKeyWatcher;
    }
}
