/*
 * Adapts an SDK asset element to IAFElement. Most members read straight through to the wrapped
 * element, while related objects such as the parent, template, security, attributes, child
 * elements and version come back as wrappers. Checks for annotations, analyses, notifications and
 * security entries go to one static PIVersioningUtilities instance, which is given this wrapper.
 * GetPathOfIDs turns the SDK's ID-encoded path into a list of GUID strings. The collection methods
 * page or load elements through SDK calls and wrap the lists that come back.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class AFElement : IAFElement
    {
        private readonly OSIsoft.AF.Asset.AFElement real;

        /// <summary>
        /// One instance is shared by every AFElement wrapper, and each per-element query below
        /// passes it this wrapper rather than the SDK element.
        /// </summary>
        static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();

        #region Static methods for wrapping standard OSI items 

        /// <summary>
        /// A null input gives null rather than a wrapper, so a wrapper made here always holds a
        /// non-null element.
        /// </summary>
        public static AFElement wrap(
            OSIsoft.AF.Asset.AFElement _real)
        {
            if (_real == null)
            {
                return null;
            }

            return new AFElement(_real);
        }

        #endregion


        public AFElement(OSIsoft.AF.Asset.AFElement _real)
        {
            real = _real;
        }

        public Guid ID => real.ID;

        public string UniqueId => real.UniqueID;

        public bool IsRoot => real.IsRoot;

        public bool IsDeleted => real.IsDeleted;

        public string Name => real.Name;

        public string Description => real.Description;

        public string CategoriesString => real.CategoriesString;

        public AFElementType Type => real.Type;

        /// <summary>
        /// The modify time of the element's current version, read as the SDK time's UtcSeconds
        /// value (a double).
        /// </summary>
        public double LastModified => real.Version.ModifyDate.UtcSeconds;

        /// <summary>
        /// The SDK parent is converted through GetAFElement, the same conversion the element
        /// collection wrappers use for their items.
        /// </summary>
        public IAFElement Parent => real.Parent.GetAFElement();

        public IAFElementTemplate Template => AFElementTemplate.wrap(real.Template);

        public string GetPath()
        {
            return real.GetPath();
        }

        public string[] GetPaths()
        {
            return real.GetPaths();
        }

        /// <summary>
        /// The SDK is asked for the path encoded by ID relative to the given database. Every token
        /// shaped 8-4-4-4-12 word characters is then taken out in the order it appears. A path
        /// holding three IDs gives a three-entry list.
        /// </summary>
        public List<string> GetPathOfIDs(IAFDatabase afDatabase)
        {
            var path = real.GetPath(AFEncodeType.ID, afDatabase.Real);
            var re = new System.Text.RegularExpressions.Regex("(\\w{8}-(\\w{4}-){3}\\w{12})");
            var results = new List<string>();
            foreach (System.Text.RegularExpressions.Match match in re.Matches(path))
            {
                // Group 0 is the whole GUID match, and the inner capture groups are not used.
                results.Add(match.Groups[0].Value.ToString());
            }
            return results;
        }

        public IAFNamedCollectionList_AFElement GetAllParents(int startIndex, int maxCount, out int totalCount)
        {
            // Parents are sorted by name in ascending order and paged by startIndex and maxCount,
            // and totalCount is filled by this SDK call.
            var realParents = real.GetParents(AFSortField.Name, AFSortOrder.Ascending, startIndex, maxCount, out totalCount);
            return new AFNamedCollectionList_AFElement(realParents);
        }
        public IAFNamedCollectionList_AFElement LoadChildrenToDepth(int depth, int maxCount)
        {
            // Loads this element's descendants down to the given depth in one SDK call, starting
            // from a one-item list holding only this element, and wraps the list that comes back.
            return new AFNamedCollectionList_AFElement(
                OSIsoft.AF.Asset.AFElement.LoadElementsToDepth(
                    new List<OSIsoft.AF.Asset.AFElement> { real },
                    true,
                    depth,
                    maxCount));
        }

        public IAFNamedCollectionList_AFNotification GetNotifications()
        {
            // At most 100 notifications are fetched, newest check-in time first, and any beyond
            // that are not returned.
            return new AFNamedCollectionList_AFNotification(
                real.GetNotifications(
                    AFSortField.CheckInTime,
                    AFSortOrder.Descending,
                    100));
        }

        public IList<string> GetAnnotations()
        {
            // Goes to the shared utilities instance, passing this wrapper rather than the SDK
            // element.
            return piVersioningUtilities.GetAnnotations(this);
        }

        public IAFSecurity Security => AFSecurity.wrap(real.Security);

        public IAFAttributes Attributes => new AFAttributes(real.Attributes);

        public IAFElements Elements => new AFElements(real.Elements);

        public IDictionary<string, object> ExtendedProperties => real.ExtendedProperties;

        public IList<string> Analyses => piVersioningUtilities.Analyses(this);

        public bool IsNew => real.IsNew;

        public bool HasAnalyses => piVersioningUtilities.HasAnalyses(this);

        public bool HasChildren => real.HasChildren;

        public bool HasNotifications => piVersioningUtilities.HasNotifications(this);

        public bool IsAnnotated => piVersioningUtilities.IsAnnotated(this);

        public IAFVersion Version => AFVersion.wrap(real.Version);

        public OSIsoft.AF.Asset.AFElement Real => real;
    }
}
