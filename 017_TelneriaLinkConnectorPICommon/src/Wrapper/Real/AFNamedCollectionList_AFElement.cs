/*
 * Presents an SDK named list of elements as an enumerable of IAFElement, converting each item with
 * GetAFElement as it is read rather than all at once. The generic and non-generic enumerators walk
 * the same list in the same order. Real gives the unwrapped list for direct SDK calls.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFNamedCollectionList_AFElement : IAFNamedCollectionList_AFElement
    {
        readonly OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Asset.AFElement> real;

        public AFNamedCollectionList_AFElement(OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Asset.AFElement> _real)
        {
            real = _real;
        }

        public OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Asset.AFElement> Real => real;

        /// <summary>
        /// ElementAt here is LINQ over the SDK list, and the item is converted on each call.
        /// </summary>
        public IAFElement ElementAt(int i)
        {
            return real.ElementAt(i).GetAFElement();
        }

        public IEnumerator<IAFElement> GetEnumerator()
        {
            // Iterator: each item is converted only when the caller moves on to it.
            foreach (OSIsoft.AF.Asset.AFElement e in real)
            {
                yield return e.GetAFElement();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (OSIsoft.AF.Asset.AFElement e in real)
            {
                yield return e.GetAFElement();
            }
        }

        public int Count => real.Count;
    }
}
