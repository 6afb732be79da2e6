// Stands in for the GE Proficy historian client library: a connection to one historian server
// that browses tags and reads raw samples by count. The servers, users, tags and samples come from
// a JSON file named by the environment variable PROFICY_DATA, or else data/proficy.json beside
// this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace Proficy.Historian.ClientAccess.API
{
    public class HistorianException : Exception
    {
        public HistorianException(string message) : base(message) { }
    }

    public class TagInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string EngineeringUnits { get; set; }
        /// <summary>"Float", "Integer" or "String".</summary>
        public string DataType { get; set; }
    }

    public class RawValue
    {
        /// <summary>UTC.</summary>
        public DateTime Time { get; set; }
        public object Value { get; set; }
        /// <summary>0-100 percent good.</summary>
        public int Quality { get; set; }
    }

    internal class HistorianData
    {
        public List<string> Hosts = new List<string>();
        /// <summary>User name to password; empty means any login is accepted.</summary>
        public Dictionary<string, string> Users = new Dictionary<string, string>();
        public List<TagData> Tags = new List<TagData>();

        public static HistorianData Load()
        {
            var path = Environment.GetEnvironmentVariable("PROFICY_DATA");
            if (string.IsNullOrWhiteSpace(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(HistorianData).Assembly.Location), "data", "proficy.json");
            }
            if (!File.Exists(path))
            {
                throw new HistorianException("Historian data file not found: " + path);
            }
            var data = JsonConvert.DeserializeObject<HistorianData>(File.ReadAllText(path));
            foreach (var tag in data.Tags)
            {
                tag.Samples = tag.Samples.OrderBy(s => s.Time).ToList();
            }
            return data;
        }
    }

    internal class TagData : TagInfo
    {
        public List<RawValue> Samples = new List<RawValue>();
    }

    /// <summary>
    /// One login to a historian server. Every call after Connect needs the connection open.
    /// </summary>
    public class ServerConnection
    {
        private readonly string host;
        private readonly string user;
        private readonly string password;
        private HistorianData data;

        public ServerConnection(string host, string user, string password)
        {
            this.host = host;
            this.user = user;
            this.password = password;
        }

        /// <summary>Throws HistorianException for an unknown host or a refused login.</summary>
        public void Connect()
        {
            var loaded = HistorianData.Load();
            if (string.IsNullOrWhiteSpace(host) || !loaded.Hosts.Any(h => string.Equals(h, host, StringComparison.OrdinalIgnoreCase)))
            {
                throw new HistorianException("Historian server '" + host + "' not found");
            }
            if (loaded.Users.Count > 0 && !(user != null && loaded.Users.TryGetValue(user, out var expected) && expected == password))
            {
                throw new HistorianException("Login refused for user '" + user + "'");
            }
            data = loaded;
        }

        public bool IsConnected()
        {
            return data != null;
        }

        public void Disconnect()
        {
            data = null;
        }

        private HistorianData Open()
        {
            if (data == null)
            {
                throw new HistorianException("Not connected");
            }
            return data;
        }

        /// <summary>Tags whose name matches the mask ('*' any run, '?' one character, no case); null or "*" lists all.</summary>
        public IList<TagInfo> BrowseTags(string mask)
        {
            var regex = new Regex("^" + Regex.Escape(string.IsNullOrEmpty(mask) ? "*" : mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
            return Open().Tags.Where(t => regex.IsMatch(t.Name))
                .Select(t => new TagInfo { Name = t.Name, Description = t.Description, EngineeringUnits = t.EngineeringUnits, DataType = t.DataType })
                .ToList();
        }

        /// <summary>
        /// Up to count raw samples of a tag. Forward: oldest first, from start inclusive. Backward:
        /// newest first, at or before start. Throws HistorianException for an unknown tag.
        /// </summary>
        public IList<RawValue> ReadRaw(string tag, DateTime start, int count, bool forward)
        {
            var tagData = Open().Tags.FirstOrDefault(t => string.Equals(t.Name, tag, StringComparison.OrdinalIgnoreCase));
            if (tagData == null)
            {
                throw new HistorianException("Tag '" + tag + "' not found");
            }
            var at = start.ToUniversalTime();
            var selected = forward
                ? tagData.Samples.Where(s => s.Time >= at)
                : tagData.Samples.Where(s => s.Time <= at).Reverse();
            return selected.Take(Math.Max(0, count))
                .Select(s => new RawValue { Time = DateTime.SpecifyKind(s.Time, DateTimeKind.Utc), Value = s.Value, Quality = s.Quality })
                .ToList();
        }
    }
}
