// Stand-in for OSIsoft.AF.Search of the AF SDK: search tokens, the query-string parser/printer
// ("Name:'a*' TemplateName:T Parent:{...}") and the token-based event-frame search.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OSIsoft.AF.Asset;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.Search
{
    /// <summary>
    /// Query strings are parsed by recursive descent over a shared position into filter tokens,
    /// nested Parent:{…} tokens and OR tokens, and each token prints back to the query syntax,
    /// quoting values that hold blanks, quotes, colons or braces. AFEventFrameSearch parses its
    /// query once when built. FindObjects then takes the database's event frames, or those frames
    /// with all their descendants when full hierarchy or a Parent condition is asked for. It keeps
    /// the frames in the time window that satisfy every token, then sorts and pages them.
    /// </summary>
    public enum AFSearchFilter
    {
        Name, Template, EventFrameTemplateName, ReferencedElementName, SearchFullHierarchy, RootPath, EventFrameCategoryName,
        SortOrder, SortField, Parent
    }

    public enum AFSearchOperator { Equal, NotEqual, LessThan, LessThanOrEqual, GreaterThan, GreaterThanOrEqual, In }

    public abstract class AFSearchTokenBase
    {
        public AFSearchFilter Filter { get; protected set; }

        /// <summary>The tokens as one query string, separated by blanks.</summary>
        public static string ToString(IEnumerable<AFSearchTokenBase> tokens) => string.Join(" ", tokens.Select(t => t.ToString()));

        internal static readonly Dictionary<AFSearchFilter, string> Keywords = new Dictionary<AFSearchFilter, string>
        {
            { AFSearchFilter.Name, "Name" },
            { AFSearchFilter.Template, "Template" },
            { AFSearchFilter.EventFrameTemplateName, "TemplateName" },
            { AFSearchFilter.ReferencedElementName, "ElementName" },
            { AFSearchFilter.SearchFullHierarchy, "SearchFullHierarchy" },
            { AFSearchFilter.RootPath, "RootPath" },
            { AFSearchFilter.EventFrameCategoryName, "CategoryName" },
            { AFSearchFilter.SortOrder, "SortOrder" },
            { AFSearchFilter.SortField, "SortField" },
            { AFSearchFilter.Parent, "Parent" },
        };

        internal static string Quote(string value)
        {
            if (string.IsNullOrEmpty(value)) return "''";
            return value.Any(c => char.IsWhiteSpace(c) || c == '\'' || c == '"' || c == ':' || c == '{' || c == '}')
                ? "'" + value.Replace("'", "''") + "'"
                : value;
        }
    }

    /// <summary>One "Keyword:value" condition.</summary>
    public class AFSearchFilterToken : AFSearchTokenBase
    {
        public AFSearchFilterToken(AFSearchFilter filter, string value)
        {
            Filter = filter;
            Value = value;
        }

        public string Value { get; }
        public override string ToString() => Keywords[Filter] + ":" + Quote(Value);
    }

    /// <summary>A "Parent:{…}" condition: a nested query the parent event frame must satisfy.</summary>
    public class AFSearchNestedToken : AFSearchTokenBase
    {
        public AFSearchNestedToken(AFSearchFilter filter, IList<AFSearchTokenBase> tokens)
        {
            Filter = filter;
            Tokens = tokens;
        }

        public IList<AFSearchTokenBase> Tokens { get; }
        public override string ToString() => Keywords[Filter] + ":{" + ToString(Tokens) + "}";
    }

    /// <summary>An "OR" between neighbouring conditions (not a filter).</summary>
    public class AFSearchOrToken : AFSearchTokenBase
    {
        public AFSearchOrToken(AFSearchTokenBase left, AFSearchTokenBase right)
        {
            Left = left;
            Right = right;
            Filter = left.Filter;
        }

        public AFSearchTokenBase Left { get; }
        public AFSearchTokenBase Right { get; }
        public override string ToString() => "(" + Left + " OR " + Right + ")";
    }

    /// <summary>The older token form, printed the same way.</summary>
    public class AFSearchToken
    {
        public AFSearchToken(AFSearchFilter filter, string value, IList<AFSearchToken> tokens)
        {
            Filter = filter;
            Value = value;
            Tokens = tokens;
        }

        public AFSearchFilter Filter { get; }
        public string Value { get; }
        public IList<AFSearchToken> Tokens { get; }

        public override string ToString() => Tokens != null
            ? AFSearchTokenBase.Keywords[Filter] + ":{" + ToString(Tokens) + "}"
            : AFSearchTokenBase.Keywords[Filter] + ":" + AFSearchTokenBase.Quote(Value);

        public static string ToString(IList<AFSearchToken> tokens) => string.Join(" ", tokens.Select(t => t.ToString()));
    }

    public abstract class AFSearch
    {
        /// <summary>Parses "Keyword:value" conditions (values bare, 'quoted' or "quoted"), "Keyword:{…}" and "a OR b".</summary>
        public static IList<AFSearchTokenBase> ParseQueryString(string query)
        {
            var position = 0;
            var tokens = ParseList(query ?? "", ref position, false);
            return tokens;
        }

        private static List<AFSearchTokenBase> ParseList(string text, ref int position, bool nested)
        {
            var tokens = new List<AFSearchTokenBase>();
            while (true)
            {
                SkipBlanks(text, ref position);
                if (position >= text.Length)
                {
                    if (nested) throw new FormatException("Missing '}' in search '" + text + "'");
                    return tokens;
                }
                if (text[position] == '}')
                {
                    if (!nested) throw new FormatException("Unexpected '}' at " + position + " in search '" + text + "'");
                    position++;
                    return tokens;
                }
                if (string.Compare(text, position, "OR", 0, 2, StringComparison.OrdinalIgnoreCase) == 0 &&
                    position + 2 < text.Length && char.IsWhiteSpace(text[position + 2]))
                {
                    if (tokens.Count == 0) throw new FormatException("'OR' without a left side in search '" + text + "'");
                    position += 2;
                    SkipBlanks(text, ref position);
                    var right = ParseOne(text, ref position);
                    tokens[tokens.Count - 1] = new AFSearchOrToken(tokens[tokens.Count - 1], right);
                    continue;
                }
                tokens.Add(ParseOne(text, ref position));
            }
        }

        private static AFSearchTokenBase ParseOne(string text, ref int position)
        {
            var colon = text.IndexOf(':', position);
            if (colon < 0) throw new FormatException("Expected 'Keyword:value' at " + position + " in search '" + text + "'");
            var keyword = text.Substring(position, colon - position).Trim();
            var filter = AFSearchTokenBase.Keywords.FirstOrDefault(k => string.Equals(k.Value, keyword, StringComparison.OrdinalIgnoreCase));
            if (filter.Value == null) throw new FormatException("Unknown search keyword '" + keyword + "' in search '" + text + "'");
            position = colon + 1;
            if (position < text.Length && text[position] == '{')
            {
                position++;
                return new AFSearchNestedToken(filter.Key, ParseList(text, ref position, true));
            }
            return new AFSearchFilterToken(filter.Key, ReadValue(text, ref position));
        }

        private static string ReadValue(string text, ref int position)
        {
            if (position < text.Length && (text[position] == '\'' || text[position] == '"'))
            {
                var quote = text[position++];
                var value = new StringBuilder();
                while (true)
                {
                    if (position >= text.Length) throw new FormatException("Unclosed quote in search '" + text + "'");
                    if (text[position] == quote)
                    {
                        if (position + 1 < text.Length && text[position + 1] == quote)
                        {
                            value.Append(quote);
                            position += 2;
                            continue;
                        }
                        position++;
                        return value.ToString();
                    }
                    value.Append(text[position++]);
                }
            }
            var start = position;
            while (position < text.Length && !char.IsWhiteSpace(text[position]) && text[position] != '}')
                position++;
            return text.Substring(start, position - start);
        }

        private static void SkipBlanks(string text, ref int position)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }
    }

    public abstract class AFSearch<T> : AFSearch
    {
        public abstract IEnumerable<T> FindObjects(int startIndex, bool fullLoad, int pageSize);
    }

    /// <summary>Event frames of a database in a time window that satisfy a query string, sorted and paged.</summary>
    public class AFEventFrameSearch : AFSearch<AFEventFrame>
    {
        /// <summary>
        /// name is ignored in this stub, whereas the AF SDK keeps it as the search's Name.
        /// </summary>
        public AFEventFrameSearch(AFDatabase database, string name, AFSearchMode searchMode, AFTime startTime, AFTime endTime, string query)
        {
            this.database = database;
            this.searchMode = searchMode;
            this.startTime = startTime;
            this.endTime = endTime;
            tokens = ParseQueryString(query);
        }

        private readonly AFDatabase database;
        private readonly AFSearchMode searchMode;
        private readonly AFTime startTime;
        private readonly AFTime endTime;
        private readonly IList<AFSearchTokenBase> tokens;

        /// <summary>
        /// fullLoad is ignored, and the result is a finished list of at most pageSize frames, or of
        /// all of them when pageSize is not positive. In the AF SDK, pageSize only sets how many
        /// objects each server round trip fetches, and the enumeration goes on to the last match.
        /// </summary>
        public override IEnumerable<AFEventFrame> FindObjects(int startIndex, bool fullLoad, int pageSize)
        {
            database.PISystem.CheckReachable();
            string value(AFSearchFilter filter) => tokens.OfType<AFSearchFilterToken>().LastOrDefault(t => t.Filter == filter)?.Value;
            var fullHierarchy = string.Equals(value(AFSearchFilter.SearchFullHierarchy), "true", StringComparison.OrdinalIgnoreCase)
                || tokens.Any(t => t.Filter == AFSearchFilter.Parent);
            var candidates = fullHierarchy ? database.EventFrames.SelectMany(e => e.SelfAndDescendants()) : database.EventFrames;
            var found = candidates.Where(e => e.InWindow(searchMode, startTime, endTime) && tokens.All(t => Satisfies(e, t)));
            var sortField = Enum.TryParse<AFSortField>(value(AFSearchFilter.SortField), true, out var field) ? field : AFSortField.Name;
            var sortOrder = Enum.TryParse<AFSortOrder>(value(AFSearchFilter.SortOrder), true, out var order) ? order : AFSortOrder.Ascending;
            return AFEventFrame.Sort(found, sortField, sortOrder).Skip(startIndex).Take(pageSize > 0 ? pageSize : int.MaxValue).ToList();
        }

        public IEnumerable<AFEventFrame> FindEventFrames(int startIndex, bool fullLoad, int pageSize) => FindObjects(startIndex, fullLoad, pageSize);

        private static bool Satisfies(AFEventFrame frame, AFSearchTokenBase token)
        {
            switch (token)
            {
                case AFSearchOrToken or:
                    return Satisfies(frame, or.Left) || Satisfies(frame, or.Right);
                case AFSearchNestedToken nested:
                    return frame.Parent != null && nested.Tokens.All(t => Satisfies(frame.Parent, t));
                case AFSearchFilterToken filter:
                    switch (filter.Filter)
                    {
                        case AFSearchFilter.Name: return AFWildcard.IsMatch(filter.Value, frame.Name);
                        case AFSearchFilter.Template:
                        case AFSearchFilter.EventFrameTemplateName: return AFWildcard.IsMatch(filter.Value, frame.Template?.Name);
                        case AFSearchFilter.ReferencedElementName: return AFWildcard.IsMatch(filter.Value, frame.PrimaryReferencedElement?.Name);
                        case AFSearchFilter.EventFrameCategoryName:
                            return frame.CategoriesString.Split(';').Any(c => AFWildcard.IsMatch(filter.Value, c));
                        case AFSearchFilter.RootPath:
                            // Frames below the event frame at that path.
                            return frame.GetPath().StartsWith(filter.Value.TrimEnd('\\') + "\\", StringComparison.OrdinalIgnoreCase);
                        default: return true;
                    }
            }
            return true;
        }
    }
}
