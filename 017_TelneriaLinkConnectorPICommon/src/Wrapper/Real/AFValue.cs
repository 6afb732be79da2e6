/*
 * Wraps an SDK value, giving its raw Value object and its attribute as an IAFAttribute wrapper.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFValue : IAFValue
    {
        private readonly OSIsoft.AF.Asset.AFValue real;

        #region Static methods for wrapping standard OSI items 

        /// <summary>
        /// A null SDK value becomes null, and AFValues returns that for a null item.
        /// </summary>
        public static AFValue wrap(
            OSIsoft.AF.Asset.AFValue _real
        )
        {
            if (_real == null)
            {
                return null;
            }

            return new AFValue(_real);
        }

        #endregion

        public AFValue(OSIsoft.AF.Asset.AFValue _real)
        {
            real = _real;
        }

        /// <summary>
        /// AFAttribute.wrap is applied again on every read.
        /// </summary>
        public IAFAttribute Attribute => AFAttribute.wrap(real.Attribute);

        public object Value => real.Value;
    }
}
