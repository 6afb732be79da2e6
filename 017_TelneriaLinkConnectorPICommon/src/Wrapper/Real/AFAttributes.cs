/*
 * Wraps an OSIsoft attribute collection. Every way of reaching an element goes through
 * AFAttribute.wrap: the name indexer, the position indexer, ElementAt, and both enumerators. So a
 * null element comes back as null, and every access builds a fresh wrapper. Count and GetValue
 * forward to the underlying collection, and GetValue's result is wrapped through AFValues.wrap.
 */
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF.Time;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFAttributes : IAFAttributes
    {
        readonly OSIsoft.AF.Asset.AFAttributes real;


        public IAFAttribute       this[string s] => AFAttribute.wrap( this.real[s] );
        public IAFAttribute this[int i] => AFAttribute.wrap( this.real[i] );


        public static AFAttributes wrap( OSIsoft.AF.Asset.AFAttributes _real )
        {
            return _real == null
                       ? null
                       : new AFAttributes( _real );

        } // static wrap


        public AFAttributes( OSIsoft.AF.Asset.AFAttributes _real )
        {
            this.real = _real;

        } // constructor


        public IAFValues GetValue(AFTimeRange timeRange)
        {
            return AFValues.wrap( this.real.GetValue( timeRange ) );

        } // method GetValue


        /// <summary>
        /// Behaves like the int indexer: position i is read from the underlying collection and
        /// wrapped.
        /// </summary>
        public IAFAttribute ElementAt( int i )
        {
            return AFAttribute.wrap( this.real[i] );

        } // method ElementAt


        public int Count => this.real.Count;


        /// <summary>
        /// A lazy iterator. Each pass builds new wrappers, so the objects from two passes are not
        /// reference-equal.
        /// </summary>
        public IEnumerator<IAFAttribute> GetEnumerator()
        {
            foreach (OSIsoft.AF.Asset.AFAttribute attribute in this.real)
                yield return AFAttribute.wrap( attribute );
        }


        /// <summary>
        /// The non-generic enumerator, which yields the same wrapped attributes as the generic one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (OSIsoft.AF.Asset.AFAttribute attribute in this.real)
                yield return AFAttribute.wrap( attribute );
        }


    } // class AFAttributes
} // wrapper namespace
