/*
 * Holds an OSIsoft category in Real. It can only be created through wrap, which returns null for
 * null input.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFCategory : IAFCategory
    {
        public OSIsoft.AF.AFCategory Real { get; }

        public static AFCategory wrap( OSIsoft.AF.AFCategory _real )
        {
            return _real == null
                       ? null
                       : new AFCategory( _real );

        } // static wrap


        private AFCategory( OSIsoft.AF.AFCategory _real )
        {
            this.Real = _real;

        } // constructor


    } // wrapper class
} // wrapper namespace
