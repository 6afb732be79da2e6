/*
 * Expands a wildcard path pattern into matching files by walking it one segment at a time. Find
 * normalizes separators and chooses a starting directory, either the pattern's root or baseDir. It
 * then keeps the directories matching each segment except the last, and finally matches the last
 * segment against files only. matchChildren resolves one segment inside one directory, either by a
 * direct existence check or by a regex over the entries in that directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telneria.Link.SDK.Utilities
{
    /// <summary>
    /// Finds files by a path pattern whose segments may hold '*' and '?' wildcards, e.g.
    /// "plugins/connectors/*/Telneria.Link.Connector.*.dll". Both '/' and '\' separate segments.
    /// </summary>
    public static class FileSystemGlob
    {
        /// <summary>
        /// Returns the full paths of the files matching the pattern. A relative pattern is taken
        /// from baseDir. Directories that do not exist simply match nothing.
        /// </summary>
        public static IEnumerable<string> Find(string pattern, string baseDir)
        {
            // Both separators become the platform one, so patterns written with either style split
            // the same way.
            var normalized = pattern.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            string start;
            if (Path.IsPathRooted(normalized))
            {
                // For example, on Windows "C:\x\*.dll" yields the start "C:\" and the remaining
                // pattern "x\*.dll".
                start = Path.GetPathRoot(normalized);
                normalized = normalized.Substring(start.Length);
            }
            else
            {
                start = baseDir;
            }

            // Empty entries are dropped, so "a//b" and trailing separators do no harm. Patterns
            // like "" or "/" leave no segments.
            var segments = normalized.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
            {
                return Enumerable.Empty<string>();
            }

            IEnumerable<string> directories = new[] { start };
            for (int i = 0; i < segments.Length - 1; i++)
            {
                var segment = segments[i];
                // ToList runs each level's directory listing now rather than deferring it.
                directories = directories.SelectMany(d => matchChildren(d, segment, true)).ToList();
            }
            var last = segments[segments.Length - 1];
            return directories.SelectMany(d => matchChildren(d, last, false)).Select(Path.GetFullPath).Distinct().ToList();
        }

        private static IEnumerable<string> matchChildren(string directory, string segment, bool wantDirectories)
        {
            if (!Directory.Exists(directory))
            {
                return Enumerable.Empty<string>();
            }
            // A segment without wildcards needs no listing. Its case sensitivity follows the file
            // system.
            if (segment.IndexOfAny(new[] { '*', '?' }) < 0)
            {
                var path = Path.Combine(directory, segment);
                bool exists = wantDirectories ? Directory.Exists(path) : File.Exists(path);
                return exists ? new[] { path } : Enumerable.Empty<string>();
            }

            // Escape turns "*" into "\*" and "?" into "\?", which become ".*" and ".", while dots
            // stay literal. The anchors force a whole-name match, so "a*" matches "a" and "ab" but
            // not "ba".
            var regex = new Regex("^" + Regex.Escape(segment).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            try
            {
                var children = wantDirectories ? Directory.GetDirectories(directory) : Directory.GetFiles(directory);
                return children.Where(c => regex.IsMatch(Path.GetFileName(c))).ToList();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A directory that cannot be read is treated as empty instead of failing the whole
                // search.
                return Enumerable.Empty<string>();
            }
        }
    }
}
