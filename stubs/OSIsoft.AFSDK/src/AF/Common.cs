// Stand-in for shared OSIsoft.AF types of the AF SDK: base object, enums, named collection lists, error and
// keyed-result holders, plug-ins, connection info and categories.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OSIsoft.AF
{
    /// <summary>Base of every AF object.</summary>
    public class AFObject
    {
    }

    public enum AFIdentity { Element, ElementTemplate, Attribute, EventFrame, Database }
    public enum AFSearchField { Name, Description }
    public enum AFSortField { Name, ID, StartTime, EndTime, CheckInTime }
    public enum AFSortOrder { Ascending, Descending }
    public enum AFEncodeType { Name, ID }
    public enum AFConnectionPreference { Any, PreferPrimary, RequirePrimary }

    /// <summary>A read-only list of named AF objects as returned by the searches.</summary>
    public class AFNamedCollectionList<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        public AFNamedCollectionList()
        {
            items = new List<T>();
        }

        public AFNamedCollectionList(IEnumerable<T> source)
        {
            items = new List<T>(source);
        }

        public int Count => items.Count;
        public T this[int index] => items[index];
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Per-item and per-server errors of a bulk call; empty dictionaries when all went well.</summary>
    public class AFErrors<T>
    {
        public AFErrors()
        {
            Errors = new Dictionary<T, Exception>();
            PIServerErrors = new Dictionary<PI.PIServer, Exception>();
            PISystemErrors = new Dictionary<PISystem, Exception>();
        }

        public IDictionary<T, Exception> Errors { get; }
        public IDictionary<PI.PIServer, Exception> PIServerErrors { get; }
        public IDictionary<PISystem, Exception> PISystemErrors { get; }
        public bool HasErrors => Errors.Count > 0 || PIServerErrors.Count > 0 || PISystemErrors.Count > 0;

        public override string ToString() =>
            string.Join("; ", Errors.Values.Concat(PIServerErrors.Values).Concat(PISystemErrors.Values).Select(e => e.Message));
    }

    /// <summary>Results of a bulk call keyed by the object asked about.</summary>
    public class AFKeyedResults<TKey, TResult>
    {
        public AFKeyedResults()
        {
            Results = new Dictionary<TKey, TResult>();
            Errors = new Dictionary<TKey, Exception>();
        }

        public IDictionary<TKey, TResult> Results { get; }
        public IDictionary<TKey, Exception> Errors { get; }
        public bool HasErrors => Errors.Count > 0;
    }

    /// <summary>A plug-in (such as a data reference kind), known by its name.</summary>
    public class AFPlugIn
    {
        public AFPlugIn(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public override string ToString() => Name;
    }

    /// <summary>Connection state and preference of a PI system.</summary>
    public class AFConnectionInfo
    {
        internal AFConnectionInfo(Func<bool> isConnected)
        {
            this.isConnected = isConnected;
        }

        private readonly Func<bool> isConnected;
        public bool IsConnected => isConnected();
        public AFConnectionPreference Preference { get; set; } = AFConnectionPreference.Any;
    }

    public class AFCategory
    {
        public AFCategory(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public override string ToString() => Name;
    }

    /// <summary>Categories of a database, looked up by name (case-insensitive).</summary>
    public class AFCategories : IEnumerable<AFCategory>
    {
        private readonly List<AFCategory> items = new List<AFCategory>();

        internal void Add(AFCategory category) => items.Add(category);

        public AFCategory this[string name] =>
            items.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Contains(string name) => this[name] != null;
        public int Count => items.Count;
        public IEnumerator<AFCategory> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>Wildcard matching as the AF searches use it: '*' any run, '?' one character, case-insensitive.</summary>
    internal static class AFWildcard
    {
        public static bool IsMatch(string pattern, string text)
        {
            if (string.IsNullOrEmpty(pattern) || pattern == "*") return true;
            var regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text ?? "", regex,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }
    }
}
