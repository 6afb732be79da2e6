/*
 * Two enumerable wrappers over AF SDK named collection lists, one of elements and one of
 * notifications. Each gives positional access and a count.
 */
using System.Collections.Generic;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Notification;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    /// <summary>
    /// Returned by element searches, parent lookups and child loading in the database and element
    /// wrappers, and passed to IPISystem.LoadElements.
    /// </summary>
    public interface IAFNamedCollectionList_AFElement : IEnumerable<IAFElement>
    {
        AFNamedCollectionList<AFElement> Real { get; }
        IAFElement ElementAt(int i);
        int Count { get; }
    }

    /// <summary>
    /// Returned by IAFElement.GetNotifications.
    /// </summary>
    public interface IAFNamedCollectionList_AFNotification : IEnumerable<IAFNotification>
    {
        AFNamedCollectionList<AFNotification> Real { get; }
        IAFNotification ElementAt(int i);
        int Count { get; }
    }
}
