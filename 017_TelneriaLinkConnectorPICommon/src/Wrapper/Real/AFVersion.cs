/*
 * Wraps an SDK version object, exposing its modify time and the original object and forwarding
 * ToString.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFVersion : IAFVersion
    {
        private readonly OSIsoft.AF.Asset.AFVersion real;

        public OSIsoft.AF.Asset.AFVersion Real => real;

        public AFVersion(OSIsoft.AF.Asset.AFVersion _real)
        {
            real = _real;
        }

        /// <summary>
        /// Null in gives null out, so an element whose SDK version is null reports a null Version.
        /// </summary>
        public static AFVersion wrap(OSIsoft.AF.Asset.AFVersion _real)
        {
            if (_real == null)
            {
                return null;
            }
            return new AFVersion(_real);
        }

        public OSIsoft.AF.Time.AFTime ModifyDate => real.ModifyDate;

        public override string ToString()
        {
            return real.ToString();
        }
    }
}
