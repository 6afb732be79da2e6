/*
 * Exposes an SDK named list of notifications as IAFNotification items, wrapping each one through
 * AFNotification.wrap when it is read. Both enumerators yield the same sequence, Count reads
 * straight through, and Real returns the unwrapped list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFNamedCollectionList_AFNotification : IAFNamedCollectionList_AFNotification
    {
        readonly OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Notification.AFNotification> real;

        public AFNamedCollectionList_AFNotification(OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Notification.AFNotification> _real)
        {
            real = _real;
        }

        public OSIsoft.AF.AFNamedCollectionList<OSIsoft.AF.Notification.AFNotification> Real => real;

        /// <summary>
        /// A null entry in the SDK list comes back as null, because wrap turns null into null.
        /// </summary>
        public IAFNotification ElementAt(int i)
        {
            return AFNotification.wrap(real.ElementAt(i));
        }

        public IEnumerator<IAFNotification> GetEnumerator()
        {
            // Lazy iterator: each wrapper is made only when the caller moves on to it, so
            // enumerating twice makes new wrapper objects.
            foreach (OSIsoft.AF.Notification.AFNotification e in real)
            {
                yield return AFNotification.wrap(e);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (OSIsoft.AF.Notification.AFNotification e in real)
            {
                yield return AFNotification.wrap(e);
            }
        }

        public int Count => real.Count;
    }
}
