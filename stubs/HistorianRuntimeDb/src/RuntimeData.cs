// Stands in for the contents of the historian's SQL Server "Runtime" database (tags, analog tag
// info, engineering units, public namespace groups, history). Loaded from the JSON file named by
// the environment variable WONDERWARE_RUNTIME_DB; setting that variable is also what makes the
// connector use RuntimeDbConnection instead of SqlConnection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace HistorianRuntimeDb
{
    public class RuntimeData
    {
        public const string EnvironmentVariable = "WONDERWARE_RUNTIME_DB";

        /// <summary>Server host names that accept connections.</summary>
        public List<string> Hosts = new List<string>();
        public List<TagRow> Tags = new List<TagRow>();
        public List<EngineeringUnitRow> EngineeringUnits = new List<EngineeringUnitRow>();
        public List<NameSpaceRow> PublicNameSpace = new List<NameSpaceRow>();
        public List<GroupTagRow> PublicGroupTag = new List<GroupTagRow>();
        public List<TagRefRow> TagRef = new List<TagRefRow>();
        /// <summary>Tag name to its stored values.</summary>
        public Dictionary<string, List<HistoryRow>> History = new Dictionary<string, List<HistoryRow>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The data file path, or null when the variable is not set.</summary>
        public static string DataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                return string.IsNullOrWhiteSpace(path) ? null : path;
            }
        }

        public static RuntimeData Load()
        {
            var path = DataPath ?? Path.Combine(Path.GetDirectoryName(typeof(RuntimeData).Assembly.Location), "data", "runtime.json");
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Runtime database data file not found", path);
            }
            var data = JsonConvert.DeserializeObject<RuntimeData>(File.ReadAllText(path));
            data.History = new Dictionary<string, List<HistoryRow>>(data.History, StringComparer.OrdinalIgnoreCase);
            foreach (var rows in data.History.Values)
            {
                rows.Sort((a, b) => a.DateTime.CompareTo(b.DateTime));
            }
            return data;
        }

        public bool AcceptsHost(string host)
        {
            return Hosts.Any(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Stored values of a tag with start &lt; time &lt; end, oldest first. "DELTA" keeps only
        /// values whose value or quality differs from the value before; "FULL" keeps all.
        /// </summary>
        public IEnumerable<HistoryRow> Retrieve(string tag, DateTime start, DateTime end, string mode)
        {
            if (!History.TryGetValue(tag, out var rows))
            {
                yield break;
            }
            HistoryRow previous = null;
            foreach (var row in rows)
            {
                if (row.DateTime <= start || row.DateTime >= end)
                {
                    continue;
                }
                var changed = previous == null || !Equals(previous.Value, row.Value) || previous.vValue != row.vValue || previous.OPCQuality != row.OPCQuality;
                previous = row;
                if (string.Equals(mode, "FULL", StringComparison.OrdinalIgnoreCase) || changed)
                {
                    yield return row;
                }
            }
        }
    }

    public class TagRow
    {
        public string TagName;
        public string Description;
        /// <summary>1 analog, 2 discrete/integer, 3 string.</summary>
        public int TagType;
        /// <summary>First hierarchical attribute name, or null.</summary>
        public string HierarchicalName;
        /// <summary>Analog tag info; null for a tag with no AnalogTag row.</summary>
        public AnalogRow Analog;
    }

    public class AnalogRow
    {
        public int EUKey;
        /// <summary>0 stair-step, 1 linear, 254 system default.</summary>
        public int InterpolationType;
        /// <summary>1 Euro float, 2 MS float, 3 integer, 4 double.</summary>
        public int RawType;
    }

    public class EngineeringUnitRow
    {
        public int EUKey;
        public string Unit;
    }

    public class NameSpaceRow
    {
        public int NameKey;
        public string Name;
        public int ParentKey;
    }

    public class GroupTagRow
    {
        public int NameKey;
        public int wwDomainTagKey;
    }

    public class TagRefRow
    {
        public int wwDomainTagKey;
        public string TagName;
    }

    public class HistoryRow
    {
        /// <summary>UTC.</summary>
        public DateTime DateTime;
        public double? Value;
        public string vValue;
        public int OPCQuality;
        public int QualityDetail;
    }
}
