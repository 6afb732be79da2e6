/*
 * Wraps an AF element: its identity, state flags, paths, hierarchy, attributes, template,
 * security, notifications, annotations and analyses. Related objects are returned as wrapper types
 * from this namespace, so callers reach the SDK only through Real. Parent, Elements, GetAllParents
 * and LoadChildrenToDepth let a caller walk the tree up and down.
 */
using System;
using System.Collections.Generic;
using OSIsoft.AF;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFElement : IAFBaseElement
    {
        string UniqueId { get; }
        string Name { get; }
        string Description { get; }
        string CategoriesString { get; }
        double LastModified { get; }
        bool IsRoot { get; }
        bool IsDeleted { get; }
        bool IsNew { get; }
        bool IsAnnotated { get; }
        bool HasAnalyses { get; }
        bool HasNotifications { get; }
        bool HasChildren { get; }
        IAFElement Parent { get; }
        string GetPath();
        string[] GetPaths();
        /// <summary>
        /// Builds the path as a list of ID strings, resolved against the database that is passed
        /// in.
        /// </summary>
        List<string> GetPathOfIDs(IAFDatabase afDatabase);

        /// <summary>
        /// Parents are returned one page at a time. startIndex and maxCount choose the page, and
        /// totalCount gives the full count.
        /// </summary>
        IAFNamedCollectionList_AFElement GetAllParents(int startIndex, int maxCount, out int totalCount);

        /// <summary>
        /// depth and maxCount bound how much of the subtree below this element is loaded.
        /// </summary>
        IAFNamedCollectionList_AFElement LoadChildrenToDepth(int depth, int maxCount);

        IAFNamedCollectionList_AFNotification GetNotifications();
        IList<string> GetAnnotations();

        AFElementType Type { get; }

        IAFVersion Version { get; }

        IAFElements Elements { get; }

        IAFAttributes Attributes { get; }

        IAFSecurity Security { get; }

        IAFElementTemplate Template { get; }

        /// <summary>
        /// Analyses are returned as plain strings, not as IAFAnalysis wrappers.
        /// </summary>
        IList<string> Analyses { get; }

        IDictionary<string, object> ExtendedProperties { get; }
        AFElement Real { get; }
    }
}
