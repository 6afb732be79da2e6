// Stand-in for Minimatch.Minimatcher of the Minimatch library: matches '/'-separated paths against a glob. '*' and '?'
// stay within one segment, '**' as a whole segment matches any number of segments (none too), '[...]' is a character
// class ('!' or '^' negates), '\' escapes the next character and {a,b} expands to alternatives. As in minimatch, a
// segment starting with '.' is matched by a wildcard only when the pattern's segment also starts with '.'.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Minimatch
{
    public class Minimatcher
    {
        private readonly List<Regex> patterns;

        public Minimatcher(string pattern)
        {
            if (pattern == null)
                throw new ArgumentNullException(nameof(pattern));
            // Only the pattern is read here. Unlike Minimatch, a leading '!' does not negate the
            // pattern, and extglob groups such as +(a|b) are not parsed, so these characters are
            // matched literally.
            patterns = expandBraces(pattern).Select(p => new Regex("^" + toRegex(p) + "$", RegexOptions.Singleline)).ToList();
        }

        public bool IsMatch(string input)
        {
            return input != null && patterns.Any(p => p.IsMatch(input));
        }

        /// <summary>Expands the first {a,b,...} group (and so on recursively); a group without a comma stays literal.</summary>
        private static IEnumerable<string> expandBraces(string pattern)
        {
            for (var open = 0; open < pattern.Length; open++)
            {
                if (pattern[open] == '\\')
                {
                    open++;
                    continue;
                }
                if (pattern[open] != '{')
                    continue;

                var depth = 0;
                var parts = new List<string>();
                var partStart = open + 1;
                for (var i = open; i < pattern.Length; i++)
                {
                    var c = pattern[i];
                    if (c == '\\')
                        i++;
                    else if (c == '{')
                        depth++;
                    else if (c == ',' && depth == 1)
                    {
                        parts.Add(pattern.Substring(partStart, i - partStart));
                        partStart = i + 1;
                    }
                    else if (c == '}' && --depth == 0)
                    {
                        if (parts.Count == 0)
                            break;
                        parts.Add(pattern.Substring(partStart, i - partStart));
                        var prefix = pattern.Substring(0, open);
                        var suffix = pattern.Substring(i + 1);
                        return parts.SelectMany(part => expandBraces(prefix + part + suffix)).ToList();
                    }
                }
            }
            return new[] { pattern };
        }

        private static string toRegex(string pattern)
        {
            var segments = pattern.Split('/');
            var result = new StringBuilder();
            for (var s = 0; s < segments.Length; s++)
            {
                var segment = segments[s];
                var last = s == segments.Length - 1;
                if (segment == "**")
                {
                    // Any number of segments not starting with '.', each followed by '/' (or ending the path).
                    result.Append(last ? @"(?:(?!\.)[^/]*(?:/(?!\.)[^/]*)*)?" : @"(?:(?!\.)[^/]*/)*");
                    continue;
                }
                if (segment.Length > 0 && segment[0] != '.')
                    result.Append(@"(?!\.)");
                result.Append(segmentToRegex(segment));
                if (!last)
                    result.Append('/');
            }
            return result.ToString();
        }

        private static string segmentToRegex(string segment)
        {
            var result = new StringBuilder();
            for (var i = 0; i < segment.Length; i++)
            {
                var c = segment[i];
                switch (c)
                {
                    case '\\':
                        if (i + 1 < segment.Length)
                            result.Append(Regex.Escape(segment[++i].ToString()));
                        else
                            result.Append(@"\\");
                        break;
                    case '*':
                        while (i + 1 < segment.Length && segment[i + 1] == '*')
                            i++;
                        result.Append("[^/]*");
                        break;
                    case '?':
                        result.Append("[^/]");
                        break;
                    case '[':
                        var close = segment.IndexOf(']', i + 2);
                        if (close < 0)
                        {
                            result.Append(@"\[");
                            break;
                        }
                        var body = segment.Substring(i + 1, close - i - 1);
                        var negate = body.Length > 0 && (body[0] == '!' || body[0] == '^');
                        if (negate)
                            body = body.Substring(1);
                        result.Append(negate ? "[^/" : "[").Append(body.Replace(@"\", @"\\").Replace("[", @"\[")).Append(']');
                        i = close;
                        break;
                    default:
                        result.Append(Regex.Escape(c.ToString()));
                        break;
                }
            }
            return result.ToString();
        }
    }
}
