// Stands in for sqlplusx.exe, the command-line SQLplus client: reads "SET ...;" lines and one
// statement from standard input, runs it on the InfoPlus.21 database file (IP21_DATA) and prints
// the result as fixed-width text: a header line, a line of dashes per column, then the rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AspenTech.SQLplus;
using AspenTech.SQLplus.Engine;

namespace SqlPlusX
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string host = "localhost", port = "10014";
            foreach (var arg in args)
            {
                if (arg.StartsWith("/h=", StringComparison.OrdinalIgnoreCase)) host = arg.Substring(3);
                else if (arg.StartsWith("/p=", StringComparison.OrdinalIgnoreCase)) port = arg.Substring(3);
            }
            try
            {
                var db = Ip21Database.Load();
                if (!db.Hosts.Exists(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase)) || port != db.Port)
                {
                    throw new SQLplusException("Unable to connect to SQLplus service on " + host + ":" + port);
                }
                var engine = new SqlPlusEngine(db);
                var ascending = true;
                var maxRows = 0;
                foreach (var statement in SplitStatements(Console.In.ReadToEnd()))
                {
                    var set = Regex.Match(statement, @"^SET\s+(?<name>\w+)\s*=\s*(?<value>\d+)$", RegexOptions.IgnoreCase);
                    if (set.Success)
                    {
                        var value = int.Parse(set.Groups["value"].Value, CultureInfo.InvariantCulture);
                        switch (set.Groups["name"].Value.ToUpperInvariant())
                        {
                            case "TIME_ASCENDING": ascending = value != 0; break;
                            case "MAX_ROWS": maxRows = value; break;
                            default: throw new SQLplusException("Unknown setting " + set.Groups["name"].Value);
                        }
                        continue;
                    }
                    Print(engine.Execute(statement, ascending, maxRows));
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>Splits on semicolons outside quotes.</summary>
        private static IEnumerable<string> SplitStatements(string script)
        {
            var current = new StringBuilder();
            char quote = '\0';
            foreach (var c in script)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == ';')
                {
                    if (current.ToString().Trim().Length > 0) yield return current.ToString().Trim();
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            if (current.ToString().Trim().Length > 0) yield return current.ToString().Trim();
        }

        private static string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime time) return time.ToString("dd-MMM-yy HH:mm:ss.f", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture).Replace('\n', ' ').Replace('\r', ' ');
        }

        private static void Print(DataTable table)
        {
            var cells = table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Format).ToArray()).ToList();
            var widths = table.Columns.Cast<DataColumn>()
                .Select((c, i) => Math.Max(Math.Max(1, c.ColumnName.Length), cells.Count == 0 ? 0 : cells.Max(r => r[i].Length)))
                .ToArray();
            Console.WriteLine(string.Join(" ", table.Columns.Cast<DataColumn>().Select((c, i) => c.ColumnName.PadRight(widths[i]))));
            Console.WriteLine(string.Join(" ", widths.Select(w => new string('-', w))));
            foreach (var row in cells)
            {
                Console.WriteLine(string.Join(" ", row.Select((v, i) => v.PadRight(widths[i]))));
            }
        }
    }
}
