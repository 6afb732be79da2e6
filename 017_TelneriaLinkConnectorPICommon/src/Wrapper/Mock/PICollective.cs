/*
 * Test collective whose member switch does nothing except hand the preference to a callback that a
 * test can set.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSI = OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    internal class PICollective : IPICollective
    {
        public delegate void SwitchMemberHookDelegate(OSI.AFConnectionPreference preference);

        public SwitchMemberHookDelegate SwitchMemberHookCallback;

        public void SwitchMember(OSI.AFConnectionPreference preference)
        {
            // With no callback set, the call is a no-op.
            SwitchMemberHookCallback?.Invoke(preference);
        }
    }
}
