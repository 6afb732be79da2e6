/*
 * One access entry: a wrapped identity, its AF rights flags, and whether access is allowed or
 * denied.
 */
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurityEntry
    {
        IAFSecurityIdentity Identity { get; }

        AFSecurityRights Rights { get; }

        bool AllowAccess { get; }
    }
}
