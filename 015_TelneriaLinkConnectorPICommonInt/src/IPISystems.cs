/*
 * Lists wrapped PI systems, refreshes them, reports a version string and sets the application
 * identity.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPISystems
    {
        string Version { get; }
        List<IPISystem> GetSystems();

        void Refresh(bool refreshConnectedPISystems);

        void SetApplicationIdentity(string appIdentity);
        
    }
}
