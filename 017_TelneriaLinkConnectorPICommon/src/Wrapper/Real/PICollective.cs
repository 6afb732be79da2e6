/*
 * Wraps an SDK PI collective and exposes only SwitchMember, which is passed the connection
 * preference unchanged.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class PICollective : IPICollective
    {
        private OSIsoft.AF.PI.PICollective real;

        public PICollective(OSIsoft.AF.PI.PICollective _real)
        {
            real = _real;
        }

        public void SwitchMember(AFConnectionPreference preference)
        {
            real.SwitchMember(preference);
        }
    }
}
