/*
 * Wraps an AF database: its elements, element categories, security and path, plus two searches.
 * FindChangedItems and FindElements return part of their result through out parameters as well as
 * through the return value.
 */
using System;
using System.Collections.Generic;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFDatabase
    {
        IAFElements Elements { get; }

        /// <summary>
        /// Pass the nextCookie from one call as cookie to the next to continue the change scan.
        /// maxCount limits each batch.
        /// </summary>
        IList<IAFChangeInfo> FindChangedItems(AFIdentity identity, bool searchSandbox, int maxCount, object cookie, out object nextCookie);

        /// <summary>
        /// startIndex and maxCount select one page of matches. totalCount reports the size of the
        /// full match set.
        /// </summary>
        IAFNamedCollectionList_AFElement FindElements(IAFElement searchRoot, string query, AFSearchField field, bool searchFullHierarchy, AFSortField sortField, AFSortOrder sortOrder, int startIndex, int maxCount, out int totalCount);

        Guid ID { get; }

        string Name { get; }

        string Description { get; }

        IAFSecurity Security { get; }

        string GetPath();

        IAFCategories ElementCategories { get; }

        AFDatabase Real { get; }
    }
}
