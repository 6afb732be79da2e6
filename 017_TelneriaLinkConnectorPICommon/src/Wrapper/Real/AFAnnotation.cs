/*
 * Wraps an OSIsoft AFAnnotation, exposing it through the explicit Real property. The static wrap
 * returns null for null input.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAnnotation : IAFAnnotation
    {
        readonly OSIsoft.AF.Data.AFAnnotation real;

        OSIsoft.AF.Data.AFAnnotation IAFAnnotation.Real => real;


        public AFAnnotation( OSIsoft.AF.Data.AFAnnotation _real )
        {
            this.real = _real;

        } // constructor


        public static AFAnnotation wrap( OSIsoft.AF.Data.AFAnnotation _real )
        {
            return _real == null
                       ? null
                       : new AFAnnotation( _real );

        } // static wrap


        /// <summary>
        /// Reached only through an IAFAnnotation reference, because it is an explicit interface
        /// implementation.
        /// </summary>
        string IAFAnnotation.ToString()
        {
            return this.real.ToString();

        } // method ToString


    } // class AFAnnotation
} // wrapper namespace
