/*
 * Wraps an AF element template and pages through the elements created from it.
 */
using System.Collections.Generic;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFElementTemplate : IAFBaseElement
    {
        string Name { get; }
        AFElementTemplate Real { get; }

        /// <summary>
        /// includeDerived also takes in derived templates. Results are paged by startIndex and
        /// maxCount, and totalCount gives the full count.
        /// </summary>
        IList<IAFBaseElement> FindInstantiatedElements(bool includeDerived, AFSortField sortField, AFSortOrder sortOrder, int startIndex, int maxCount, out int totalCount);

        string ToString();
    }
}
