/*
 * Supplies the token and optional identity path that the WebSocket headers use, and signals key
 * changes.
 */
using System;

namespace Telneria.Link.Agent.Interfaces
{
    public interface ILoginAuthManager
    {
        event EventHandler AgentKeyModified;
        string AuthToken { get; }
        string IdentityPath { get; }
        void Logout();
    }
}
