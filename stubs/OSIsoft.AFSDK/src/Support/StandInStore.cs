// Stand-in registry of the AF SDK (no counterpart in the real library): loads the PI servers (points, attributes,
// archives, identities, mappings, database securities) and AF systems (databases, element trees) once from a JSON
// file and keeps the same objects for every `new PIServers()` / `new PISystems()`.
// The file is the one named by the environment variable AFSDK_STANDIN_DATA, else data/afsdk.json beside this assembly.
// Format: {"version": client version, "piServers": [{"name", "id", "uniqueId", "default", "reachable", "archiveOffline",
// "arcMaxCollect", "serverVersion", "timeZoneOffsetHours", "serverTimeOffsetMinutes", "collective", "features", "users":
// {user: password}, "points": [{"id", "name", "type", "step", "attributes": {...}, "values": [[time, value]...],
// "generate": {...}}], "identities": [...], "mappings": [...], "databaseSecurities": [...]}], "piSystems": [{"name", "id",
// "default", "reachable", "identities", "mappings", "databases": [{"name", "default", "templates", "elements": [{"name",
// "template", "categories", "attributes": [{"name", "type", "uom", "value" | "piPoint": "\\server\\tag"}], "elements"}]}]}]}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;

namespace OSIsoft.AF.Support
{
    internal static partial class StandInStore
    {
        public const string DataPathVariable = "AFSDK_STANDIN_DATA";

        private static readonly object sync = new object();
        private static bool loaded;

        public static string Version { get; private set; } = "2.10.5.0";
        public static string ApplicationIdentity { get; set; }
        public static List<PIServer> PIServers { get; } = new List<PIServer>();
        public static List<PISystem> PISystems { get; } = new List<PISystem>();

        public static void EnsureLoaded()
        {
            lock (sync)
            {
                if (loaded) return;
                loaded = true;
                var path = Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Path.GetDirectoryName(typeof(StandInStore).Assembly.Location) ?? ".", "data", "afsdk.json");
                if (!File.Exists(path))
                    throw new FileNotFoundException("AF SDK stand-in data file not found (set " + DataPathVariable + ")", path);
                Load(JObject.Parse(File.ReadAllText(path)));
            }
        }

        private static void Load(JObject root)
        {
            Version = (string)root["version"] ?? Version;
            foreach (JObject server in (JArray)root["piServers"] ?? new JArray())
                PIServers.Add(LoadServer(server));
            foreach (JObject system in (JArray)root["piSystems"] ?? new JArray())
                PISystems.Add(LoadSystem(system));
        }

        private static DateTime ParseTime(JToken token) =>
            token.Type == JTokenType.Date
                ? ((DateTime)token).ToUniversalTime()
                : new AFTime((string)token).UtcTime;

        private static Guid IdOf(JObject item, string name) =>
            item["id"] != null ? Guid.Parse((string)item["id"]) : GuidFromName(name);

        /// <summary>A stable id from a name, so data without ids keeps the same ids across runs.</summary>
        private static Guid GuidFromName(string name)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name ?? "")));
        }

        private static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Integer:
                    var l = (long)token;
                    return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l;
                case JTokenType.Float: return (double)token;
                case JTokenType.Boolean: return (bool)token;
                case JTokenType.Date: return ((DateTime)token).ToUniversalTime();
                case JTokenType.Null: return null;
                default: return (string)token;
            }
        }

        // ----- PI -----

        private static PIServer LoadServer(JObject data)
        {
            var name = (string)data["name"];
            var server = new PIServer
            {
                Name = name,
                ID = IdOf(data, "PI:" + name),
                IsDefault = (bool?)data["default"] ?? false,
                Reachable = (bool?)data["reachable"] ?? true,
                ArchiveOffline = (bool?)data["archiveOffline"] ?? false,
                ArcMaxCollect = (int?)data["arcMaxCollect"] ?? 0,
                ServerVersion = (string)data["serverVersion"] ?? "3.4.440.477",
                ServerTimeOffset = TimeSpan.FromMinutes((double?)data["serverTimeOffsetMinutes"] ?? 0),
            };
            server.UniqueID = (string)data["uniqueId"] ?? server.ID.ToString();
            var offset = TimeSpan.FromHours((double?)data["timeZoneOffsetHours"] ?? 0);
            server.ServerTimeZone = AFTimeZone.CreateCustomTimeZone("UTC" + offset, offset, "UTC" + offset, "UTC" + offset);
            if ((bool?)data["collective"] == true)
                server.Collective = new PICollective();
            if (data["features"] is JArray features)
                server.Features = new HashSet<PIServerFeature>(features.Select(f => (PIServerFeature)Enum.Parse(typeof(PIServerFeature), (string)f)));
            if (data["users"] is JObject users)
                server.Users = users.Properties().ToDictionary(p => p.Name, p => (string)p.Value);

            // Points without an "id" are numbered after the highest id seen so far. For example,
            // entries with no id, then id 10, then no id get 1, 10 and 11, because nextId goes 1,
            // 2, 11 and then 12.
            var nextId = 1;
            foreach (JObject p in (JArray)data["points"] ?? new JArray())
            {
                var type = (PIPointType)Enum.Parse(typeof(PIPointType), (string)p["type"] ?? "Float32", true);
                var id = (int?)p["id"] ?? nextId;
                nextId = Math.Max(nextId, id) + 1;
                var point = new PIPoint(server, id, (string)p["name"], type);
                if (p["step"] != null) point.Store(PICommonPointAttributes.Step, (bool)p["step"] ? 1 : 0);
                foreach (var attribute in ((JObject)p["attributes"] ?? new JObject()).Properties())
                {
                    var value = Plain(attribute.Value);
                    // Only a ChangeDate given as text is turned into a UTC DateTime; other
                    // attribute values are stored as Plain returns them.
                    if (attribute.Name.Equals(PICommonPointAttributes.ChangeDate, StringComparison.OrdinalIgnoreCase) && value is string text)
                        value = new AFTime(text).UtcTime;
                    point.Store(attribute.Name, value);
                }
                foreach (JArray v in (JArray)p["values"] ?? new JArray())
                    point.AddArchived(ValueOf(point, ParseTime(v[0]), v[1]));
                if (p["generate"] is JObject generate)
                    Generate(point, generate);
                server.Points.Add(point);
            }

            foreach (JObject i in (JArray)data["identities"] ?? new JArray())
                server.Identities.Items.Add(new PIIdentity
                {
                    Name = (string)i["name"],
                    Description = (string)i["description"] ?? "",
                    IsEnabled = (bool?)i["isEnabled"] ?? true,
                    CanDelete = (bool?)i["canDelete"] ?? true,
                    AllowTrusts = (bool?)i["allowTrusts"] ?? true,
                    AllowMappings = (bool?)i["allowMappings"] ?? true,
                    AllowExplicitLogin = (bool?)i["allowExplicitLogin"] ?? false,
                    IdentityType = (PIIdentityType)Enum.Parse(typeof(PIIdentityType), (string)i["type"] ?? "PIIdentity"),
                });
            foreach (JObject m in (JArray)data["mappings"] ?? new JArray())
                server.IdentityMappings.Items.Add(new PIIdentityMapping
                {
                    Name = (string)m["name"],
                    Description = (string)m["description"] ?? "",
                    Identity = (string)m["identity"],
                    Principal = (string)m["principal"],
                    PrincipalName = (string)m["principalName"],
                    IsEnabled = (bool?)m["isEnabled"] ?? true,
                    IdentityMappingType = (PIIdentityMappingType)Enum.Parse(typeof(PIIdentityMappingType), (string)m["type"] ?? "Windows"),
                });
            foreach (JObject s in (JArray)data["databaseSecurities"] ?? new JArray())
                server.DatabaseSecurities.Items.Add(new PIDatabaseSecurity
                {
                    Name = (string)s["name"],
                    Description = (string)s["description"] ?? "",
                    SecurityString = (string)s["securityString"],
                });
            return server;
        }

        /// <summary>
        /// A listed value: a number/string/bool of the point type, {"state": name, "code": n} for a digital state, or
        /// {"systemState": n} for a bad value (e.g. 248 = No Data).
        /// </summary>
        private static AFValue ValueOf(PIPoint point, DateTime time, JToken token)
        {
            if (token is JObject o)
            {
                if (o["systemState"] != null)
                {
                    var code = (int)o["systemState"];
                    return new AFValue(null, new AFEnumerationValue(((AFSystemStateCode)code).ToString(), code), time, null, AFValueStatus.Bad);
                }
                return new AFValue(null, new AFEnumerationValue((string)o["state"], (int?)o["code"] ?? 0), time, null, AFValueStatus.Good);
            }
            return new AFValue(null, point.ConvertTo(Plain(token)), time, null, AFValueStatus.Good);
        }

        /// <summary>
        /// Generated values: {"start", "end" ("*" = now), "interval" (TimeSpan text), "sine": {"period", "amplitude",
        /// "offset"}} or {"ramp": {"from", "step"}}; at most 200000 values.
        /// </summary>
        private static void Generate(PIPoint point, JObject generate)
        {
            var start = ParseTime(generate["start"]);
            var end = generate["end"] != null ? ParseTime(generate["end"]) : DateTime.UtcNow;
            var interval = TimeSpan.Parse((string)generate["interval"] ?? "00:05:00", CultureInfo.InvariantCulture);
            var sine = generate["sine"] as JObject;
            var ramp = generate["ramp"] as JObject;
            var n = 0;
            // Generation stops at end or after 200000 values, whichever comes first. With the
            // default 5-minute interval, a one-day span gives 289 values, because both ends are
            // included.
            for (var t = start; t <= end && n < 200000; t += interval, n++)
            {
                double value;
                if (sine != null)
                {
                    var period = TimeSpan.Parse((string)sine["period"] ?? "01:00:00", CultureInfo.InvariantCulture);
                    // The phase is measured from start. With a period of 01:00:00, the value 15
                    // minutes in is offset plus amplitude times sin(π/2), so it is offset +
                    // amplitude.
                    value = ((double?)sine["offset"] ?? 0) +
                            ((double?)sine["amplitude"] ?? 1) * Math.Sin(2 * Math.PI * (t - start).Ticks / period.Ticks);
                }
                else
                    value = ((double?)ramp?["from"] ?? 0) + ((double?)ramp?["step"] ?? 1) * n;
                point.AddArchived(new AFValue(null, point.ConvertTo(value), t, null, AFValueStatus.Good));
            }
        }

        // ----- AF -----

        private static PISystem LoadSystem(JObject data)
        {
            var name = (string)data["name"];
            var system = new PISystem
            {
                Name = name,
                ID = IdOf(data, "AF:" + name),
                IsDefault = (bool?)data["default"] ?? false,
                Reachable = (bool?)data["reachable"] ?? true,
                Version = (string)data["serverVersion"] ?? "2.10.5.0",
            };
            foreach (JObject i in (JArray)data["identities"] ?? new JArray())
                system.SecurityIdentities.Items.Add(new AFSecurityIdentity
                {
                    ID = IdOf(i, "AFID:" + (string)i["name"]),
                    Name = (string)i["name"],
                    Description = (string)i["description"] ?? "",
                    IsEnabled = (bool?)i["isEnabled"] ?? true,
                });
            foreach (JObject m in (JArray)data["mappings"] ?? new JArray())
                system.SecurityMappings.Items.Add(new AFSecurityMapping
                {
                    ID = IdOf(m, "AFMAP:" + (string)m["name"]),
                    Name = (string)m["name"],
                    Description = (string)m["description"] ?? "",
                    Account = (string)m["account"],
                    AccountDisplayName = (string)m["accountDisplayName"],
                    SecurityIdentity = system.SecurityIdentities[(string)m["identity"]],
                });
            foreach (JObject d in (JArray)data["databases"] ?? new JArray())
            {
                var database = new AFDatabase(system)
                {
                    Name = (string)d["name"],
                    ID = IdOf(d, "DB:" + name + "\\" + (string)d["name"]),
                    Description = (string)d["description"] ?? "",
                    IsDefault = (bool?)d["default"] ?? false,
                };
                system.Databases.Items.Add(database);
                foreach (JObject t in (JArray)d["templates"] ?? new JArray())
                    database.ElementTemplates.Add(new AFElementTemplate
                    {
                        Name = (string)t["name"],
                        ID = IdOf(t, "TPL:" + database.ID + (string)t["name"]),
                        Database = database,
                        ModifyDate = t["modified"] != null ? new AFTime(ParseTime(t["modified"])) : AFTime.MinValue,
                    });
                foreach (JObject e in (JArray)d["elements"] ?? new JArray())
                    database.Elements.Add(LoadElement(e, database));
                LoadDatabaseExtras(d, database);
            }
            return system;
        }

        private static AFElement LoadElement(JObject data, AFDatabase database)
        {
            var element = new AFElement((string)data["name"])
            {
                Description = (string)data["description"] ?? "",
                CategoriesString = (string)data["categories"] ?? "",
            };
            element.Database = database;
            element.ID = IdOf(data, "EL:" + database.ID + "\\" + (string)data["path"] + (string)data["name"]);
            element.Version = new AFVersion(data["modified"] != null ? new AFTime(ParseTime(data["modified"])) : AFTime.MinValue);
            if (data["template"] != null)
                element.Template = database.ElementTemplates.FirstOrDefault(t => t.Name == (string)data["template"]);
            foreach (JObject a in (JArray)data["attributes"] ?? new JArray())
                LoadAttribute(a, element.Attributes);
            foreach (JObject c in (JArray)data["elements"] ?? new JArray())
                element.Elements.Add(LoadElement(c, database));
            LoadElementExtras(data, element);
            return element;
        }

        private static void LoadAttribute(JObject data, AFAttributes owner)
        {
            var attribute = owner.Add((string)data["name"]);
            attribute.Description = (string)data["description"] ?? "";
            if (data["id"] != null) attribute.ID = Guid.Parse((string)data["id"]);
            if (data["uom"] != null) attribute.DefaultUOM = new UOM((string)data["uom"], (string)data["uom"]);
            if (data["type"] != null) attribute.Type = Type.GetType("System." + (string)data["type"]) ?? typeof(object);
            if (data["value"] != null) attribute.StaticValue = Plain(data["value"]);
            if (data["piPoint"] != null)
            {
                var path = ((string)data["piPoint"]).TrimStart('\\').Split('\\');
                // A "piPoint" whose server or tag is not found still gets a data reference, but
                // with a null point and without an error.
                var server = PIServers.FirstOrDefault(s => string.Equals(s.Name, path[0], StringComparison.OrdinalIgnoreCase));
                var point = server?.Points.FirstOrDefault(p => string.Equals(p.Name, path[1], StringComparison.OrdinalIgnoreCase));
                attribute.DataReference = new PIPointDataReference(point, attribute.DefaultUOM) { Attribute = attribute };
            }
            foreach (JObject c in (JArray)data["attributes"] ?? new JArray())
                LoadAttribute(c, attribute.Attributes);
            LoadAttributeExtras(data, attribute);
        }
    }
}
