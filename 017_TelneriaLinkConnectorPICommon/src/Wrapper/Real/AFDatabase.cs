/*
 * Wraps an OSIsoft AF database. Its elements, element categories and security are wrapped anew on
 * each read. Element searches and change queries are forwarded to the OSIsoft API, and their
 * result collections are wrapped. GetPath and Persist return the underlying strings unchanged.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFDatabase : IAFDatabase
    {
        readonly OSIsoft.AF.AFDatabase real;

        public AFDatabase( OSIsoft.AF.AFDatabase _real )
        {
            this.real = _real;

        } // constructor


        public IAFElements Elements => new AFElements( this.real.Elements );


        /// <summary>
        /// Paged change tracking: the cookie returned through nextCookie is handed back on the next
        /// call to continue from where this one stopped. The changes come back wrapped as a
        /// List_AFChangeInfo.
        /// </summary>
        public IList<IAFChangeInfo> FindChangedItems( AFIdentity identity, bool searchSandbox, int maxCount, object cookie, out object nextCookie )
        {
            return new List_AFChangeInfo( this.real.FindChangedItems( identity, searchSandbox, maxCount, cookie, out nextCookie ) );

        } // method FindChangedItems


        public IAFNamedCollectionList_AFElement FindElements( IAFElement searchRoot, string query, AFSearchField field, bool searchFullHierarchy, AFSortField sortField, AFSortOrder sortOrder, int startIndex, int maxCount, out int totalCount )
        {
            // A null searchRoot is passed on as null, so the search is not tied to an element.
            // totalCount reports the full number of matches, not just those in this page.
            return new AFNamedCollectionList_AFElement( OSIsoft.AF.Asset.AFElement.FindElements( this.real, searchRoot == null ? null : searchRoot.Real, query, field, searchFullHierarchy, sortField, sortOrder, startIndex, maxCount, out totalCount ) );

        } // method FindElements


        public string Name => this.real.Name;


        public string Description => this.real.Description;


        public IAFCategories ElementCategories => AFCategories.wrap(this.real.ElementCategories);

        public OSIsoft.AF.AFDatabase Real => this.real;
        public Guid ID => this.real.ID;

        /// <summary>
        /// AFSecurity.wrap receives the database's security object, so what happens on null follows
        /// that wrap.
        /// </summary>
        public IAFSecurity Security => AFSecurity.wrap(this.real.Security);

        public string GetPath()
        {
            return this.real.GetPath();

        } // method GetPath


        public string Persist()
        {
            return this.real.Persist();

        } // method Persist
    } // class AFDatabase
} // wrapper namespace
