/*
 * Wraps an OSIsoft category collection. Lookups by name are returned as AFCategory wrappers, and a
 * membership test is offered. Instances come only from wrap, which returns null for null.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFCategories : IAFCategories
    {
        private OSIsoft.AF.AFCategories real;

        public static AFCategories wrap( OSIsoft.AF.AFCategories _real )
        {
            return _real == null
                       ? null
                       : new AFCategories( _real );

        } // static wrap


        private AFCategories( OSIsoft.AF.AFCategories _real )
        {
            this.real = _real;

        } // constructor


        /// <summary>
        /// A null result from the underlying lookup becomes null through AFCategory.wrap.
        /// </summary>
        public IAFCategory this[string categoryName] => AFCategory.wrap(this.real[categoryName]);

        /// <summary>
        /// Returns false instead of throwing when no underlying collection is held.
        /// </summary>
        public bool Contains(string categoryName) => this.real?.Contains(categoryName) ?? false;
    } // wrapper class
} // wrapper namespace
