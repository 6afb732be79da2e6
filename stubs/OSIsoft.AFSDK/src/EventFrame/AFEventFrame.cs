// Stand-in for OSIsoft.AF.EventFrame of the AF SDK: event frames of a database (a time range with template,
// referenced element, categories, attributes, children) and the typed event-frame search.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.EventFrame
{
    public class AFEventFrame : AFBaseElement
    {
        public AFEventFrame(string name)
        {
            Name = name;
            ID = Guid.NewGuid();
            Attributes = new AFAttributes(this, null);
            EventFrames = new AFEventFrames();
        }

        public string UniqueID => ID.ToString();
        public string Description { get; internal set; }
        public string CategoriesString { get; internal set; } = "";
        public AFTime StartTime { get; internal set; }
        public AFTime EndTime { get; internal set; } = AFTime.MaxValue;
        public AFTimeRange TimeRange => new AFTimeRange(StartTime, EndTime);
        public AFEventFrame Parent { get; internal set; }
        public AFElement PrimaryReferencedElement { get; internal set; }
        public AFElementTemplate Template { get; internal set; }
        public IDictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();
        public AFEventFrames EventFrames { get; }

        public string GetPath()
        {
            var names = new List<string>();
            for (var e = this; e != null; e = e.Parent)
                names.Insert(0, e.Name);
            // The root frame in brackets, then the names of the frames below it: "\\sys\db\EventFrames[Root]\Child".
            return "\\\\" + System?.Name + "\\" + Database?.Name + "\\EventFrames[" + names[0] + "]" + string.Concat(names.Skip(1).Select(n => "\\" + n));
        }

        internal bool InWindow(AFSearchMode mode, AFTime start, AFTime end)
        {
            switch (mode)
            {
                case AFSearchMode.Inclusive: return StartTime >= start && EndTime <= end;
                case AFSearchMode.StartInclusive: return StartTime >= start && StartTime <= end;
                case AFSearchMode.EndInclusive: return EndTime >= start && EndTime <= end;
                // Every other mode, the forward, backward and in-progress ones included, is tested
                // here as an overlap of the window, whereas the AF SDK gives each of them its own
                // search, such as finding only frames still in progress.
                default: return StartTime <= end && EndTime >= start;
            }
        }

        internal IEnumerable<AFEventFrame> SelfAndDescendants() => new[] { this }.Concat(EventFrames.SelectMany(e => e.SelfAndDescendants()));

        public static AFEventFrame FindEventFrame(PISystem system, Guid id)
        {
            system.CheckReachable();
            return system.Databases.SelectMany(d => d.EventFrames).SelectMany(e => e.SelfAndDescendants()).FirstOrDefault(e => e.ID == id);
        }

        /// <summary>Event frames in the window whose name, referenced element, category and template match, sorted and paged.</summary>
        public static AFNamedCollectionList<AFEventFrame> FindEventFrames(AFDatabase database, AFBaseElement searchRoot, AFSearchMode searchMode,
            AFTime startTime, AFTime endTime, string nameFilter, string referencedElementNameFilter, AFCategory eventFrameCategory,
            AFElementTemplate eventFrameTemplate, object valueQueries, bool searchFullHierarchy, AFSortField sortField, AFSortOrder sortOrder,
            int startIndex, int maxCount)
        {
            database.PISystem.CheckReachable();
            var roots = searchRoot is AFEventFrame root ? root.EventFrames.ToList() : database.EventFrames;
            var candidates = searchFullHierarchy ? roots.SelectMany(e => e.SelfAndDescendants()) : roots;
            // valueQueries is never read, so no attribute value condition narrows the result here,
            // unlike the AF SDK.
            var found = candidates.Where(e => e.InWindow(searchMode, startTime, endTime)
                && AFWildcard.IsMatch(nameFilter, e.Name)
                && (string.IsNullOrEmpty(referencedElementNameFilter) || AFWildcard.IsMatch(referencedElementNameFilter, e.PrimaryReferencedElement?.Name))
                && (eventFrameCategory == null || e.CategoriesString.Split(';').Contains(eventFrameCategory.Name))
                && (eventFrameTemplate == null || e.Template == eventFrameTemplate));
            return new AFNamedCollectionList<AFEventFrame>(Sort(found, sortField, sortOrder).Skip(startIndex).Take(maxCount > 0 ? maxCount : int.MaxValue));
        }

        internal static IEnumerable<AFEventFrame> Sort(IEnumerable<AFEventFrame> frames, AFSortField field, AFSortOrder order)
        {
            Func<AFEventFrame, IComparable> key;
            switch (field)
            {
                case AFSortField.StartTime: key = e => e.StartTime; break;
                case AFSortField.EndTime: key = e => e.EndTime; break;
                case AFSortField.ID: key = e => e.ID; break;
                default: key = e => e.Name; break;
            }
            return order == AFSortOrder.Ascending ? frames.OrderBy(key) : frames.OrderByDescending(key);
        }

        public override string ToString() => Name;
    }

    public class AFEventFrames : IEnumerable<AFEventFrame>
    {
        internal readonly List<AFEventFrame> Items = new List<AFEventFrame>();
        public int Count => Items.Count;
        public AFEventFrame this[int index] => Items[index];
        public IEnumerator<AFEventFrame> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
