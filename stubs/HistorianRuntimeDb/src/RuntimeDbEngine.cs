// Stands in for SQL Server answering the historian "Runtime" database: it recognises the
// statement shapes the Wonderware connector sends and answers them from RuntimeData.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace HistorianRuntimeDb
{
    /// <summary>
    /// This derives from DbException directly, so code that catches SqlException, or reads its
    /// Number or Errors, does not see these errors, which SQL Server would raise as SqlException.
    /// </summary>
    public class RuntimeDbException : System.Data.Common.DbException
    {
        public RuntimeDbException(string message) : base(message) { }
    }

    public class RuntimeDbEngine
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        /// <summary>
        /// Only these exact statement shapes are answered, and anything else throws. SQL Server
        /// would also accept equivalent text, such as TOP 10 without parentheses or clauses in
        /// another order.
        /// </summary>
        private static readonly Regex CountTags = new Regex(@"^SELECT COUNT\(\*\) FROM Tag$", Options);
        private static readonly Regex EngineeringUnits = new Regex(@"^SELECT TOP\s?\((?<top>\d+)\) \* FROM EngineeringUnit$", Options);
        private static readonly Regex TagList = new Regex(@"^SELECT (?<cols>.+) FROM Tag LEFT JOIN AnalogTag ON Tag\.TagName = AnalogTag\.TagName$", Options);
        private static readonly Regex HierarchicalColumn = new Regex(@"^\(SELECT TOP 1 \(HierarchicalName\) FROM faaGetHierarchicalAttributeNames\(Tag\.TagName\)\) AS (?<alias>\w+)$", Options);
        private static readonly Regex History = new Regex(
            @"^SELECT TOP\s?\((?<top>\d+)\) (?<cols>[\w, ]+) FROM History WHERE TagName = '(?<tag>(?:[^']|'')*)'" +
            @" AND DateTime > '(?<start>[^']*)' AND DateTime < '(?<end>[^']*)'" +
            @" AND wwRetrievalMode = '(?<mode>[^']*)' AND wwTimeZone = '(?<tz>[^']*)' AND QualityDetail <> (?<qd>\d+)$", Options);
        private static readonly Regex NameSpace = new Regex(
            @"^SELECT TOP\s?\((?<top>\d+)\) \[NameKey\],\s?\[Name\],\s?\[ParentKey\] FROM (\[Runtime\]\.\[dbo\]\.)?\[PublicNameSpace\] ORDER BY \[ParentKey\], \[NameKey\]$", Options);
        private static readonly Regex GroupTags = new Regex(
            @"^SELECT TR\.TagName AS TagName FROM PublicNameSpace PN LEFT JOIN PublicGroupTag PG ON PN\.NameKey = PG\.NameKey" +
            @" LEFT JOIN TagRef TR ON PG\.wwDomainTagKey = TR\.wwDomainTagKey WHERE PN\.ParentKey >= 0 AND PN\.NameKey = (?<key>-?\d+) ORDER BY TagName$", Options);

        private readonly RuntimeData data;

        public RuntimeDbEngine(RuntimeData data)
        {
            this.data = data;
        }

        public DataTable Execute(string sql)
        {
            // Runs of whitespace are collapsed inside quoted literals too, so a tag name
            // containing two spaces in a row is looked up with one space. SQL Server keeps
            // literals as written.
            var text = Regex.Replace(sql ?? "", @"\s+", " ").Trim().TrimEnd(';').Trim();
            Match m;
            if ((m = CountTags.Match(text)).Success)
            {
                // DataTable gives a column added with an empty name the default name Column1, so
                // the reader reports that name where SQL Server reports an unnamed column as an
                // empty string.
                var table = NewTable(new[] { "" }, typeof(int));
                table.Rows.Add(data.Tags.Count);
                return table;
            }
            if ((m = EngineeringUnits.Match(text)).Success)
            {
                var table = new DataTable("EngineeringUnit");
                table.Columns.Add("EUKey", typeof(int));
                table.Columns.Add("Unit", typeof(string));
                foreach (var eu in data.EngineeringUnits.Take(Top(m)))
                {
                    table.Rows.Add(eu.EUKey, eu.Unit);
                }
                return table;
            }
            if ((m = History.Match(text)).Success)
            {
                return HistoryTable(m);
            }
            if ((m = NameSpace.Match(text)).Success)
            {
                var table = new DataTable("PublicNameSpace");
                table.Columns.Add("NameKey", typeof(int));
                table.Columns.Add("Name", typeof(string));
                table.Columns.Add("ParentKey", typeof(int));
                foreach (var row in data.PublicNameSpace.OrderBy(r => r.ParentKey).ThenBy(r => r.NameKey).Take(Top(m)))
                {
                    table.Rows.Add(row.NameKey, row.Name, row.ParentKey);
                }
                return table;
            }
            if ((m = GroupTags.Match(text)).Success)
            {
                return GroupTagTable(int.Parse(m.Groups["key"].Value, CultureInfo.InvariantCulture));
            }
            if ((m = TagList.Match(text)).Success)
            {
                return TagTable(m.Groups["cols"].Value);
            }
            throw new RuntimeDbException("Incorrect syntax or unsupported statement: " + text);
        }

        private static int Top(Match m)
        {
            return int.Parse(m.Groups["top"].Value, CultureInfo.InvariantCulture);
        }

        private static DataTable NewTable(string[] names, Type type)
        {
            var table = new DataTable();
            foreach (var name in names)
            {
                table.Columns.Add(name, type);
            }
            return table;
        }

        private DataTable TagTable(string columnList)
        {
            var columns = SplitColumns(columnList);
            var table = new DataTable("Tag");
            var getters = new List<Func<TagRow, object>>();
            foreach (var column in columns)
            {
                var hierarchical = HierarchicalColumn.Match(column);
                if (hierarchical.Success)
                {
                    table.Columns.Add(hierarchical.Groups["alias"].Value, typeof(string));
                    getters.Add(t => (object)t.HierarchicalName ?? DBNull.Value);
                    continue;
                }
                var parts = column.Split('.');
                if (parts.Length != 2)
                {
                    throw new RuntimeDbException("Invalid column name '" + column + "'");
                }
                var owner = parts[0];
                var name = parts[1];
                if (owner.Equals("Tag", StringComparison.OrdinalIgnoreCase))
                {
                    switch (name.ToLowerInvariant())
                    {
                        case "tagname": table.Columns.Add("TagName", typeof(string)); getters.Add(t => t.TagName); break;
                        case "description": table.Columns.Add("Description", typeof(string)); getters.Add(t => (object)t.Description ?? DBNull.Value); break;
                        case "tagtype": table.Columns.Add("TagType", typeof(int)); getters.Add(t => t.TagType); break;
                        default: throw new RuntimeDbException("Invalid column name '" + column + "'");
                    }
                }
                else if (owner.Equals("AnalogTag", StringComparison.OrdinalIgnoreCase))
                {
                    switch (name.ToLowerInvariant())
                    {
                        case "eukey": table.Columns.Add("EUKey", typeof(int)); getters.Add(t => t.Analog == null ? DBNull.Value : (object)t.Analog.EUKey); break;
                        case "interpolationtype": table.Columns.Add("InterpolationType", typeof(int)); getters.Add(t => t.Analog == null ? DBNull.Value : (object)t.Analog.InterpolationType); break;
                        case "rawtype": table.Columns.Add("RawType", typeof(int)); getters.Add(t => t.Analog == null ? DBNull.Value : (object)t.Analog.RawType); break;
                        default: throw new RuntimeDbException("Invalid column name '" + column + "'");
                    }
                }
                else
                {
                    throw new RuntimeDbException("The multi-part identifier '" + column + "' could not be bound");
                }
            }
            foreach (var tag in data.Tags)
            {
                table.Rows.Add(getters.Select(g => g(tag)).ToArray());
            }
            return table;
        }

        /// <summary>Splits a select list on the commas outside parentheses.</summary>
        private static List<string> SplitColumns(string list)
        {
            var result = new List<string>();
            var depth = 0;
            var start = 0;
            for (var i = 0; i < list.Length; i++)
            {
                if (list[i] == '(') depth++;
                else if (list[i] == ')') depth--;
                else if (list[i] == ',' && depth == 0)
                {
                    result.Add(list.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            result.Add(list.Substring(start).Trim());
            return result;
        }

        private DataTable HistoryTable(Match m)
        {
            // Only the UTC time zone and the Full and Delta retrieval modes are accepted. The
            // historian itself also offers other time zones and modes such as Cyclic and
            // Interpolated.
            if (!m.Groups["tz"].Value.Equals("UTC", StringComparison.OrdinalIgnoreCase))
            {
                throw new RuntimeDbException("Unsupported time zone '" + m.Groups["tz"].Value + "'");
            }
            var mode = m.Groups["mode"].Value.ToUpperInvariant();
            if (mode != "FULL" && mode != "DELTA")
            {
                throw new RuntimeDbException("Invalid retrieval mode '" + mode + "'");
            }
            var start = ParseDate(m.Groups["start"].Value);
            var end = ParseDate(m.Groups["end"].Value);
            var excluded = int.Parse(m.Groups["qd"].Value, CultureInfo.InvariantCulture);
            var tag = m.Groups["tag"].Value.Replace("''", "'");

            var table = new DataTable("History");
            var getters = new List<Func<HistoryRow, object>>();
            foreach (var column in m.Groups["cols"].Value.Split(',').Select(c => c.Trim()))
            {
                switch (column.ToLowerInvariant())
                {
                    case "datetime": table.Columns.Add("DateTime", typeof(DateTime)); getters.Add(r => DateTime.SpecifyKind(r.DateTime, DateTimeKind.Unspecified)); break;
                    case "value": table.Columns.Add("Value", typeof(double)); getters.Add(r => r.Value.HasValue ? (object)r.Value.Value : DBNull.Value); break;
                    case "vvalue": table.Columns.Add("vValue", typeof(string)); getters.Add(r => (object)r.vValue ?? DBNull.Value); break;
                    case "opcquality": table.Columns.Add("OPCQuality", typeof(int)); getters.Add(r => r.OPCQuality); break;
                    case "qualitydetail": table.Columns.Add("QualityDetail", typeof(int)); getters.Add(r => r.QualityDetail); break;
                    default: throw new RuntimeDbException("Invalid column name '" + column + "'");
                }
            }
            foreach (var row in data.Retrieve(tag, start, end, mode).Where(r => r.QualityDetail != excluded).Take(Top(m)))
            {
                table.Rows.Add(getters.Select(g => g(row)).ToArray());
            }
            return table;
        }

        private static DateTime ParseDate(string text)
        {
            // Only these four layouts are read. SQL Server converts many more date strings, for
            // example ISO 8601 text with a T between the date and the time.
            if (DateTime.TryParseExact(text, new[] { "yyyyMMdd HH:mm:ss.fff", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var value))
            {
                return value;
            }
            throw new RuntimeDbException("Conversion failed when converting date and/or time from character string '" + text + "'");
        }

        private DataTable GroupTagTable(int nameKey)
        {
            var table = new DataTable("TagRef");
            table.Columns.Add("TagName", typeof(string));
            var names = new List<object>();
            foreach (var group in data.PublicNameSpace.Where(n => n.ParentKey >= 0 && n.NameKey == nameKey))
            {
                var links = data.PublicGroupTag.Where(g => g.NameKey == group.NameKey).ToList();
                if (links.Count == 0)
                {
                    names.Add(DBNull.Value);
                    continue;
                }
                foreach (var link in links)
                {
                    var refs = data.TagRef.Where(r => r.wwDomainTagKey == link.wwDomainTagKey).ToList();
                    if (refs.Count == 0) names.Add(DBNull.Value);
                    foreach (var r in refs) names.Add(r.TagName);
                }
            }
            // NULLs sort first, as in SQL Server.
            foreach (var name in names.OrderBy(n => n is DBNull ? 0 : 1).ThenBy(n => n as string, StringComparer.OrdinalIgnoreCase))
            {
                table.Rows.Add(name);
            }
            return table;
        }
    }
}
