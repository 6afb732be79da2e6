/*
 * Exposes the agent key path and credential, listens for file changes, and raises
 * AgentKeyModified. Initialize and Destroy bracket its use.
 */
using System;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Agent.Interfaces
{
    public interface IAgentKeyReader : IFileChangeListener
    {
        event EventHandler AgentKeyModified;
        string AgentKeyPath { get; }

        AgentKeyCredential AgentKeyCredential { get; }

        void Initialize();
        void Destroy();
    }
}
