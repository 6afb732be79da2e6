// Stand-in for the AF SDK element model (OSIsoft.AF.Asset): AFBaseElement, AFElement(s), AFElementTemplate,
// AFVersion; held in memory as loaded from the data file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF.Analysis;
using OSIsoft.AF.Data;
using OSIsoft.AF.Notification;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.Asset
{
    /// <summary>
    /// Holds the element tree in memory. AFElements.Add sets each child's parent and database, and
    /// those links drive paths, parents and searches. The find and load calls filter the database's
    /// elements with LINQ and the wildcard matcher, and sort by ID or name. They give the total
    /// before paging, and treat a maxCount of zero or less as no limit. The AF SDK runs these
    /// searches on the AF server and loads the results in pages.
    /// </summary>
    public enum AFElementType { Any, None, Other, Boundary, Equipment, Node, Measurement, Facility, Flow, Transfer, Rollup, PIPoint }

    public class AFBaseElement : AFObject
    {
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public AFAttributes Attributes { get; internal set; }

        internal AFDatabase Database;
        internal PISystem System => Database?.PISystem;
    }

    /// <summary>Version information of an element: its last change time.</summary>
    public class AFVersion
    {
        internal AFVersion(AFTime modifyDate)
        {
            ModifyDate = modifyDate;
        }

        public AFTime ModifyDate { get; internal set; }
        public override string ToString() => ModifyDate.ToString();
    }

    public partial class AFElementTemplate : AFBaseElement
    {
        internal AFElementTemplate()
        {
            Attributes = new AFAttributes(this, null);
        }

        internal AFTime ModifyDate = AFTime.MinValue;

        /// <summary>Elements built from this template (and from derived ones when asked), by name.</summary>
        public AFNamedCollectionList<AFBaseElement> FindInstantiatedElements(bool includeDerived, AFSortField sortField, AFSortOrder sortOrder,
            int startIndex, int maxCount, out int totalCount)
        {
            var all = Database.AllElements().Where(e => e.Template == this).Cast<AFBaseElement>();
            var sorted = AFElement.Sort(all, sortField, sortOrder).ToList();
            totalCount = sorted.Count;
            return new AFNamedCollectionList<AFBaseElement>(sorted.Skip(startIndex).Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        public static AFNamedCollectionList<AFElementTemplate> FindElementTemplates(AFDatabase database, string query, AFSearchField searchField,
            AFSortField sortField, AFSortOrder sortOrder, int maxCount)
        {
            var found = database.ElementTemplates.Where(t => AFWildcard.IsMatch(query, t.Name));
            found = sortOrder == AFSortOrder.Ascending ? found.OrderBy(t => t.Name) : found.OrderByDescending(t => t.Name);
            return new AFNamedCollectionList<AFElementTemplate>(found.Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        public override string ToString() => Name;
    }

    /// <summary>An element of a database tree, with attributes, children and (for references) extra parents.</summary>
    public partial class AFElement : AFBaseElement
    {
        public AFElement(string name)
        {
            Name = name;
            ID = Guid.NewGuid();
            Attributes = new AFAttributes(this, null);
            Elements = new AFElements(this, null);
            Version = new AFVersion(AFTime.Now);
        }

        internal readonly List<AFElement> ExtraParents = new List<AFElement>();
        internal readonly List<AFNotification> Notifications = new List<AFNotification>();
        internal readonly List<Data.AFAnnotation> Annotations = new List<Data.AFAnnotation>();

        public string UniqueID => ID.ToString();
        public string Description { get; set; }
        public string CategoriesString { get; internal set; } = "";
        public bool IsRoot => Parent == null;
        public bool IsDeleted { get; internal set; }
        public bool IsNew { get; internal set; }
        public bool HasChildren => Elements.Count > 0;
        public bool HasAnalyses => Analyses.Count > 0;
        public bool HasNotifications => Notifications.Count > 0;
        public bool IsAnnotated => Annotations.Count > 0;
        public AFElementType Type { get; internal set; } = AFElementType.None;
        public AFVersion Version { get; internal set; }
        public AFElement Parent { get; internal set; }
        public AFElementTemplate Template { get; internal set; }
        public AFSecurity Security { get; } = new AFSecurity();
        public AFElements Elements { get; internal set; }
        public IDictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();
        public AFAnalyses Analyses { get; } = new AFAnalyses();

        public string GetPath() => PathOf(this, e => e.Name);

        public string GetPath(AFEncodeType encodeType, AFObject relativeTo)
        {
            if (encodeType == AFEncodeType.ID)
                return (relativeTo is AFDatabase ? "" : "\\\\" + System?.ID + "\\" + Database?.ID) + PathTail(this, e => e.ID.ToString());
            return GetPath();
        }

        /// <summary>Path through the primary parent and through every extra parent.</summary>
        public string[] GetPaths()
        {
            var paths = new List<string> { GetPath() };
            foreach (var parent in ExtraParents)
                paths.Add(parent.GetPath() + "\\" + Name);
            return paths.ToArray();
        }

        private static string PathOf(AFElement element, Func<AFElement, string> part) =>
            "\\\\" + element.System?.Name + "\\" + element.Database?.Name + PathTail(element, part);

        private static string PathTail(AFElement element, Func<AFElement, string> part)
        {
            var parts = new List<string>();
            for (var e = element; e != null; e = e.Parent)
                parts.Insert(0, part(e));
            return "\\" + string.Join("\\", parts);
        }

        public AFNamedCollectionList<AFElement> GetParents(AFSortField sortField, AFSortOrder sortOrder, int startIndex, int maxCount, out int totalCount)
        {
            var parents = new List<AFElement>();
            if (Parent != null) parents.Add(Parent);
            parents.AddRange(ExtraParents);
            var sorted = Sort(parents, sortField, sortOrder).ToList();
            totalCount = sorted.Count;
            return new AFNamedCollectionList<AFElement>(sorted.Skip(startIndex).Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        public AFNamedCollectionList<AFNotification> GetNotifications(AFSortField sortField, AFSortOrder sortOrder, int maxCount)
        {
            var sorted = sortOrder == AFSortOrder.Ascending ? Notifications.OrderBy(n => n.Name) : Notifications.OrderByDescending(n => n.Name);
            return new AFNamedCollectionList<AFNotification>(sorted.Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        public IList<Data.AFAnnotation> GetAnnotations() => Annotations.ToList();

        internal static IEnumerable<T> Sort<T>(IEnumerable<T> items, AFSortField field, AFSortOrder order) where T : AFBaseElement
        {
            Func<T, object> key = field == AFSortField.ID ? (Func<T, object>)(e => e.ID) : e => e.Name;
            return order == AFSortOrder.Ascending ? items.OrderBy(key) : items.OrderByDescending(key);
        }

        /// <summary>Elements of the database (under searchRoot when given) whose name matches the query, paged.</summary>
        public static AFNamedCollectionList<AFElement> FindElements(AFDatabase database, AFElement searchRoot, string query, AFSearchField searchField,
            bool searchFullHierarchy, AFSortField sortField, AFSortOrder sortOrder, int startIndex, int maxCount, out int totalCount)
        {
            database.PISystem.CheckReachable();
            IEnumerable<AFElement> candidates;
            if (searchRoot == null)
                candidates = searchFullHierarchy ? database.AllElements() : database.Elements;
            else
                candidates = searchFullHierarchy
                    ? database.AllElements().Where(e => e != searchRoot && e.GetPath().StartsWith(searchRoot.GetPath() + "\\"))
                    : searchRoot.Elements;
            var matched = candidates.Where(e => AFWildcard.IsMatch(query, searchField == AFSearchField.Description ? e.Description : e.Name));
            var sorted = Sort(matched, sortField, sortOrder).ToList();
            totalCount = sorted.Count;
            return new AFNamedCollectionList<AFElement>(sorted.Skip(startIndex).Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        /// <summary>The given elements and their descendants down to the depth, at most maxCount in all.</summary>
        public static AFNamedCollectionList<AFElement> LoadElementsToDepth(IList<AFElement> elements, bool fullLoad, int depth, int maxCount)
        {
            var result = new List<AFElement>();
            void walk(AFElement element, int level)
            {
                if (level > depth || (maxCount > 0 && result.Count >= maxCount)) return;
                foreach (var child in element.Elements)
                {
                    if (maxCount > 0 && result.Count >= maxCount) return;
                    result.Add(child);
                    walk(child, level + 1);
                }
            }
            foreach (var element in elements)
                walk(element, 1);
            return new AFNamedCollectionList<AFElement>(result);
        }

        /// <summary>
        /// Does nothing here, because every element is already in memory; the AF SDK call fetches
        /// the full data of the listed elements from the server.
        /// </summary>
        public static void LoadElements(AFNamedCollectionList<AFElement> elements)
        {
        }

        public static AFElement FindElement(PISystem system, Guid id)
        {
            system.CheckReachable();
            return system.Databases.SelectMany(d => d.AllElements()).FirstOrDefault(e => e.ID == id);
        }

        public override string ToString() => Name;
    }

    /// <summary>Children of an element (or the root elements of a database).</summary>
    public class AFElements : IEnumerable<AFElement>
    {
        internal AFElements(AFElement owner, AFDatabase database)
        {
            this.owner = owner;
            this.database = database;
        }

        private readonly AFElement owner;
        private readonly AFDatabase database;
        internal readonly List<AFElement> Items = new List<AFElement>();

        public int Count => Items.Count;
        public AFElement this[int index] => Items[index];
        public AFElement this[string name] => Items.FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));

        public void Add(AFElement element)
        {
            element.Parent = owner;
            element.Database = owner?.Database ?? database;
            Items.Add(element);
        }

        public IEnumerator<AFElement> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
