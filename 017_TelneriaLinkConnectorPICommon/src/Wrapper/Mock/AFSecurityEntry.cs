/*
 * Plain settable holder that pairs a security identity with its rights and an allow flag, with no
 * logic.
 */
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class AFSecurityEntry : IAFSecurityEntry
    {
        public IAFSecurityIdentity Identity { get; set; }
        public AFSecurityRights Rights { get; set; }
        public bool AllowAccess { get; set; }
    }
}
