// Stands in for an InfoPlus.21 database behind the SQLplus service: definition branches, map
// records, tag records with RECIDs and history per tag. Loaded from the JSON file named by the
// environment variable IP21_DATA, or else data/ip21.json beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace AspenTech.SQLplus.Engine
{
    public class Ip21Database
    {
        /// <summary>Host names the SQLplus service answers on.</summary>
        public List<string> Hosts = new List<string>();
        public string Port = "10014";
        public string Version;
        /// <summary>Rows of IP_TagsBranch: the definition records whose tags are indexed.</summary>
        public List<string> Branches = new List<string>();
        public List<MapRecord> Maps = new List<MapRecord>();
        /// <summary>Definition record name to its field names and tag records.</summary>
        public Dictionary<string, DefinitionTable> Tables = new Dictionary<string, DefinitionTable>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Tag record name to its history, oldest first.</summary>
        public Dictionary<string, List<HistoryRow>> History = new Dictionary<string, List<HistoryRow>>(StringComparer.OrdinalIgnoreCase);

        public static string DataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("IP21_DATA");
                return string.IsNullOrWhiteSpace(path)
                    ? Path.Combine(Path.GetDirectoryName(typeof(Ip21Database).Assembly.Location), "data", "ip21.json")
                    : path;
            }
        }

        public static Ip21Database Load()
        {
            var path = DataPath;
            if (!File.Exists(path))
            {
                throw new SQLplusException("InfoPlus.21 database file not found: " + path);
            }
            var db = JsonConvert.DeserializeObject<Ip21Database>(File.ReadAllText(path));
            db.Tables = new Dictionary<string, DefinitionTable>(db.Tables, StringComparer.OrdinalIgnoreCase);
            db.History = new Dictionary<string, List<HistoryRow>>(db.History, StringComparer.OrdinalIgnoreCase);
            foreach (var rows in db.History.Values)
            {
                rows.Sort((a, b) => a.Time.CompareTo(b.Time));
            }
            return db;
        }

        /// <summary>The definition table holding a tag record, or null.</summary>
        public DefinitionTable TableOfRecord(string name)
        {
            return Tables.Values.FirstOrDefault(t => t.Rows.Any(r => string.Equals(Convert.ToString(r.TryGet("NAME")), name, StringComparison.OrdinalIgnoreCase)));
        }
    }

    public class MapRecord
    {
        public string Name;
        public string DefinitionRecord;
        public bool Usable = true;
        public string TimeStamp;
        public string Status;
        public string HistoryValue;
        public string Units;
        public string Type;
        public string Description;
    }

    public class DefinitionTable
    {
        /// <summary>Field names in record order (RECID is implicit).</summary>
        public List<string> Fields = new List<string>();
        /// <summary>Tag records; each has RECID and the fields.</summary>
        public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
    }

    public class HistoryRow
    {
        /// <summary>UTC.</summary>
        public DateTime Time;
        public object Value;
        public string Quality;
    }

    internal static class DictionaryExtensions
    {
        public static object TryGet(this Dictionary<string, object> row, string key)
        {
            foreach (var pair in row)
            {
                if (string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase)) return pair.Value;
            }
            return null;
        }
    }
}
