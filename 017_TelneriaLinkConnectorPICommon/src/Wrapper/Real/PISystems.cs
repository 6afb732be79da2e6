/*
 * Wraps the SDK's list of known PI systems. Each GetSystems call produces a new PISystem wrapper
 * for every system, and refresh, version and application identity are forwarded to the SDK.
 */
using System.Collections.Generic;
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class PISystems : IPISystems
    {
        readonly OSIsoft.AF.PISystems real;

        public PISystems(OSIsoft.AF.PISystems _real)
        {
            real = _real;
        }

        public List<IPISystem> GetSystems()
        {
            var systems = new List<IPISystem>();
            // Wrappers are created directly, not through the class factory, in the SDK
            // collection's order.
            foreach (var s in real)
            {
                systems.Add(new PISystem(s));
            }

            return systems;
        }

        public void Refresh(bool refreshConnectedPISystems)
        {
            real.Refresh(refreshConnectedPISystems);
        }

        public string Version => real.Version;

        public void SetApplicationIdentity(string appIdentity)
        {
            real.SetApplicationIdentity(appIdentity);
        }
    }
}
