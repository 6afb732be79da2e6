/*
 * Adapts an SDK value list to IAFValues, wrapping each value when it is accessed. The indexer and
 * ElementAt both read by position and wrap through AFValue.wrap. Enumeration maps the list through
 * the same wrap with LINQ.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFValues : IAFValues
    {
        readonly OSIsoft.AF.Asset.AFValues real;

        public AFValues(OSIsoft.AF.Asset.AFValues _real)
        {
            real = _real;
        }

        public IAFValue this[int i] => AFValue.wrap(real[i]);

        #region Static methods for wrapping standard OSI items 

        public static AFValues wrap(OSIsoft.AF.Asset.AFValues _real)
        {
            if (_real == null)
            {
                return null;
            }

            return new AFValues(_real);
        }

        #endregion

        public IAFValue ElementAt(int i)
        {
            return AFValue.wrap(real[i]);
        }

        public int Count => real.Count;

        public IEnumerator<IAFValue> GetEnumerator()
        {
            // Select is deferred, so each value is wrapped as the enumerator moves forward. The
            // non-generic enumerator below reuses this one, so both give the same items.
            return real.Select(e => AFValue.wrap(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
