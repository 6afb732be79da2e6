/*
 * Switches a PI collective to another member according to an AF connection preference.
 */
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPICollective
    {
        void SwitchMember(AFConnectionPreference preference);
    }
}
