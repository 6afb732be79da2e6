// Stand-in registry of the AF SDK (no counterpart in the real library), AF part: the further data of databases,
// elements and attributes read from the data file, and the event frames of a database.
// Element: "id", "security": [{"identity", "rights": "r,w,rd,wd,a", "deny": bool}], "canRead", "type",
// "extendedProperties": {k: v}, "notifications": [name], "annotations": [text], "analyses": [name],
// "references": ["A\\B" (path below the database of another parent: an element reference)], "modified".
// Attribute: "id", "categories" ("a;b"), "hidden", "excluded", "configItem", "step", "displayDigits", "sourceUom",
// "enumerationSet" (name; the attribute's type qualifier).
// Database: "security", "categories": [name], "eventFrames": [{"name", "id", "template" (an element template of the
// database), "element" (path below the database of the primary referenced element), "categories", "description",
// "start", "end" (absent: still running), "attributes" (as above), "extendedProperties", "eventFrames" (children)}],
// "generateEventFrames": [{"template", "element", "name" (prefix), "start", "every" (TimeSpan), "duration" (TimeSpan),
// "count", "attributes": {name: value}}].
// Ids missing from the data are derived from the paths, so they stay the same from run to run.
// Edits to the data file while the program runs are read back when changes are searched for (FindChangedItems): an
// element whose own entry changed takes the new description, categories and static attribute values, a template whose
// "modified" changed counts as changed, and both count as changed now.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using OSIsoft.AF.Analysis;
using OSIsoft.AF.Asset;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.Notification;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;

namespace OSIsoft.AF.Support
{
    internal static partial class StandInStore
    {
        /// <summary>
        /// Adds what StandInStore.cs leaves to these hooks and records each element's JSON entry in
        /// elementData. LoadDatabaseExtras runs once a database's templates and element tree are
        /// built. It derives the missing element and attribute ids from paths, attaches element
        /// references, and then adds listed and generated event frames. RefreshFromFile later
        /// compares the file's last-write time with the one recorded at load. If the time differs,
        /// it compares each element's own entry with the stored one, re-reads changed descriptions,
        /// categories and static values, and stamps them with the current time.
        /// </summary>
        static partial void LoadElementExtras(JObject data, AFElement element);
        static partial void LoadAttributeExtras(JObject data, AFAttribute attribute);
        static partial void LoadDatabaseExtras(JObject data, AFDatabase database);

        private static readonly Dictionary<AFElement, JObject> elementData = new Dictionary<AFElement, JObject>();

        private static string loadedFile;
        private static DateTime loadedFileTime;

        static partial void LoadElementExtras(JObject data, AFElement element)
        {
            elementData[element] = data;
            LoadSecurity(data, element.Security, element.Database?.PISystem);
            if (data["canRead"] != null) element.Security.CanRead = (bool)data["canRead"];
            if (data["type"] != null) element.Type = (AFElementType)Enum.Parse(typeof(AFElementType), (string)data["type"], true);
            foreach (var p in ((JObject)data["extendedProperties"] ?? new JObject()).Properties())
                element.ExtendedProperties[p.Name] = Plain(p.Value);
            foreach (var n in (JArray)data["notifications"] ?? new JArray())
                element.Notifications.Add(new AFNotification((string)n));
            foreach (var a in (JArray)data["annotations"] ?? new JArray())
                element.Annotations.Add(new Data.AFAnnotation((string)a));
            foreach (var a in (JArray)data["analyses"] ?? new JArray())
                element.Analyses.Items.Add(new AFAnalysis((string)a));
        }

        static partial void LoadAttributeExtras(JObject data, AFAttribute attribute)
        {
            attribute.CategoriesString = (string)data["categories"] ?? "";
            attribute.IsHidden = (bool?)data["hidden"] ?? false;
            attribute.IsExcluded = (bool?)data["excluded"] ?? false;
            attribute.IsConfigurationItem = (bool?)data["configItem"] ?? false;
            attribute.Step = (bool?)data["step"] ?? attribute.PIPoint?.Step ?? false;
            if (data["displayDigits"] != null) attribute.DisplayDigits = (int)data["displayDigits"];
            if (data["sourceUom"] != null) attribute.SourceUOM = new UOM((string)data["sourceUom"], (string)data["sourceUom"]);
            if (data["enumerationSet"] != null) attribute.TypeQualifier = new AFEnumerationSet((string)data["enumerationSet"]);
            // A missing id is reset to empty so that SetAttributeIds can derive it after the
            // element's own id is final.
            if (data["id"] == null) attribute.ID = Guid.Empty;
        }

        static partial void LoadDatabaseExtras(JObject data, AFDatabase database)
        {
            if (loadedFile == null)
            {
                loadedFile = Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(loadedFile))
                    loadedFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(StandInStore).Assembly.Location) ?? ".", "data", "afsdk.json");
                loadedFileTime = System.IO.File.GetLastWriteTimeUtc(loadedFile);
            }
            LoadSecurity(data, database.Security, database.PISystem);
            foreach (var template in database.ElementTemplates)
                template.LastLoadedModifyDate = template.ModifyDate;
            foreach (var c in (JArray)data["categories"] ?? new JArray())
                database.ElementCategories.Add(new AFCategory((string)c));

            // Ids from the paths where the data gives none; then the element references.
            foreach (var element in database.AllElements().ToList())
            {
                elementData.TryGetValue(element, out var e);
                if (e?["id"] == null)
                    element.ID = GuidFromName("EL:" + database.ID + element.GetPath());
                SetAttributeIds(element.Attributes, element.ID.ToString());
            }
            // References are resolved in a second pass so that a reference can point to an element
            // loaded later in the file. The element is added under each extra parent as well as
            // under its primary one.
            foreach (var element in database.AllElements().ToList())
            {
                if (!elementData.TryGetValue(element, out var e)) continue;
                foreach (var reference in (JArray)e["references"] ?? new JArray())
                {
                    var parent = FindByPath(database, (string)reference)
                                 ?? throw new InvalidOperationException("Element reference '" + reference + "' of '" + element.GetPath() + "' not found");
                    element.ExtraParents.Add(parent);
                    parent.Elements.Items.Add(element);
                }
            }

            foreach (JObject f in (JArray)data["eventFrames"] ?? new JArray())
                database.EventFrames.Add(LoadEventFrame(f, database, null));
            foreach (JObject g in (JArray)data["generateEventFrames"] ?? new JArray())
                GenerateEventFrames(g, database);
        }

        private static void SetAttributeIds(AFAttributes attributes, string owner)
        {
            foreach (var attribute in attributes)
            {
                if (attribute.ID == Guid.Empty)
                    attribute.ID = GuidFromName("AT:" + owner + "|" + attribute.GetPath().Split(new[] { '|' }, 2)[1]);
                SetAttributeIds(attribute.Attributes, owner);
            }
        }

        /// <summary>An element by its path below the database ("A\B"), through the primary parents.</summary>
        internal static AFElement FindByPath(AFDatabase database, string path)
        {
            AFElement found = null;
            var children = database.Elements;
            foreach (var name in (path ?? "").Trim('\\').Split('\\'))
            {
                found = children[name];
                if (found == null) return null;
                children = found.Elements;
            }
            return found;
        }

        private static void LoadSecurity(JObject data, AFSecurity security, PISystem system)
        {
            foreach (JObject s in (JArray)data["security"] ?? new JArray())
            {
                var name = (string)s["identity"];
                var identity = system?.SecurityIdentities[name] ?? new AFSecurityIdentity { ID = GuidFromName("AFID:" + name), Name = name };
                var rights = AFSecurityRights.None;
                foreach (var r in ((string)s["rights"] ?? "r").Split(','))
                {
                    switch (r.Trim().ToLowerInvariant())
                    {
                        case "r": rights |= AFSecurityRights.Read; break;
                        case "w": rights |= AFSecurityRights.Write; break;
                        case "rd": rights |= AFSecurityRights.ReadData; break;
                        case "wd": rights |= AFSecurityRights.WriteData; break;
                        case "a": rights |= AFSecurityRights.Admin; break;
                        default: throw new FormatException("Unknown AF right '" + r + "'");
                    }
                }
                // "deny" inverts into the allow flag, and rights default to "r". For example,
                // "rd,wd" gives ReadData plus WriteData.
                security.Entries.Add(new AFSecurityEntry(identity, rights, !((bool?)s["deny"] ?? false)));
            }
        }

        private static AFEventFrame LoadEventFrame(JObject data, AFDatabase database, AFEventFrame parent)
        {
            var frame = new AFEventFrame((string)data["name"])
            {
                Description = (string)data["description"] ?? "",
                CategoriesString = (string)data["categories"] ?? "",
                StartTime = new AFTime(ParseTime(data["start"])),
                EndTime = data["end"] != null ? new AFTime(ParseTime(data["end"])) : AFTime.MaxValue,
                Parent = parent,
            };
            frame.Database = database;
            frame.ID = IdOf(data, "EF:" + database.ID + (parent == null ? "" : parent.ID.ToString()) + "\\" + frame.Name + "@" + frame.StartTime.UtcTime.Ticks);
            SetFrameTemplateAndElement(frame, database, (string)data["template"], (string)data["element"]);
            foreach (JObject a in (JArray)data["attributes"] ?? new JArray())
                LoadAttribute(a, frame.Attributes);
            SetAttributeIds(frame.Attributes, frame.ID.ToString());
            foreach (var p in ((JObject)data["extendedProperties"] ?? new JObject()).Properties())
                frame.ExtendedProperties[p.Name] = Plain(p.Value);
            foreach (JObject c in (JArray)data["eventFrames"] ?? new JArray())
                frame.EventFrames.Items.Add(LoadEventFrame(c, database, frame));
            return frame;
        }

        private static void SetFrameTemplateAndElement(AFEventFrame frame, AFDatabase database, string template, string element)
        {
            if (template != null)
                frame.Template = database.ElementTemplates.FirstOrDefault(t => t.Name == template)
                                 ?? throw new InvalidOperationException("Event frame template '" + template + "' not found");
            if (element != null)
                frame.PrimaryReferencedElement = FindByPath(database, element)
                                                 ?? throw new InvalidOperationException("Referenced element '" + element + "' not found");
        }

        /// <summary>A series of event frames, one every "every" for "duration", each with static attribute values.</summary>
        private static void GenerateEventFrames(JObject data, AFDatabase database)
        {
            var start = ParseTime(data["start"]);
            var every = TimeSpan.Parse((string)data["every"] ?? "01:00:00", CultureInfo.InvariantCulture);
            var duration = TimeSpan.Parse((string)data["duration"] ?? "00:30:00", CultureInfo.InvariantCulture);
            var count = (int?)data["count"] ?? 10;
            var prefix = (string)data["name"] ?? "EF";
            for (var i = 0; i < count; i++)
            {
                // Names are the prefix plus a 4-digit counter. With start 00:00, every 01:00:00,
                // duration 00:30:00 and count 3, the frames are EF0001 00:00–00:30, EF0002
                // 01:00–01:30 and EF0003 02:00–02:30.
                var frame = new AFEventFrame(prefix + (i + 1).ToString("D4", CultureInfo.InvariantCulture))
                {
                    Description = "",
                    CategoriesString = (string)data["categories"] ?? "",
                    StartTime = new AFTime(start + new TimeSpan(every.Ticks * i)),
                };
                frame.EndTime = frame.StartTime + duration;
                frame.Database = database;
                frame.ID = GuidFromName("EF:" + database.ID + "\\" + frame.Name + "@" + frame.StartTime.UtcTime.Ticks);
                SetFrameTemplateAndElement(frame, database, (string)data["template"], (string)data["element"]);
                foreach (var p in ((JObject)data["attributes"] ?? new JObject()).Properties())
                {
                    var attribute = frame.Attributes.Add(p.Name);
                    attribute.StaticValue = Plain(p.Value);
                    attribute.StaticTime = frame.StartTime;
                    attribute.Type = attribute.StaticValue?.GetType() ?? typeof(string);
                }
                SetAttributeIds(frame.Attributes, frame.ID.ToString());
                database.EventFrames.Add(frame);
            }
        }
    
        /// <summary>Reads the data file again if it was written since it was loaded, and applies the AF edits.</summary>
        internal static void RefreshFromFile()
        {
            lock (elementData)
            {
                if (loadedFile == null || !System.IO.File.Exists(loadedFile)) return;
                var time = System.IO.File.GetLastWriteTimeUtc(loadedFile);
                // Only the last-write time decides whether the file is read again, so an unchanged
                // time skips the whole refresh.
                if (time == loadedFileTime) return;
                loadedFileTime = time;
                var root = JObject.Parse(System.IO.File.ReadAllText(loadedFile));
                foreach (JObject s in (JArray)root["piSystems"] ?? new JArray())
                {
                    var system = PISystems.FirstOrDefault(x => x.Name == (string)s["name"]);
                    foreach (JObject d in (JArray)s["databases"] ?? new JArray())
                    {
                        var database = system?.Databases[(string)d["name"]];
                        if (database == null) continue;
                        foreach (JObject t in (JArray)d["templates"] ?? new JArray())
                        {
                            var template = database.ElementTemplates.FirstOrDefault(x => x.Name == (string)t["name"]);
                            var modified = t["modified"] != null ? new AFTime(ParseTime(t["modified"])) : AFTime.MinValue;
                            // A changed "modified" does not set ModifyDate to the file's value; it
                            // sets it to the current time, so the template counts as changed now.
                            if (template != null && template.LastLoadedModifyDate != modified)
                            {
                                template.LastLoadedModifyDate = modified;
                                template.ModifyDate = AFTime.Now;
                            }
                        }
                        foreach (JObject e in (JArray)d["elements"] ?? new JArray())
                            RefreshElement(e, database, "");
                    }
                }
            }
        }

        private static void RefreshElement(JObject data, AFDatabase database, string parentPath)
        {
            var path = parentPath + (string)data["name"];
            var element = FindByPath(database, path);
            // Children are removed before the comparison, so an edit to a child marks only that
            // child, which the recursive call handles.
            if (element != null && elementData.TryGetValue(element, out var old) && !JToken.DeepEquals(Own(old), Own(data)))
            {
                elementData[element] = data;
                element.Description = (string)data["description"] ?? "";
                element.CategoriesString = (string)data["categories"] ?? "";
                foreach (JObject a in (JArray)data["attributes"] ?? new JArray())
                {
                    var attribute = element.Attributes[(string)a["name"]];
                    // Only attributes that already exist, are named in the entry and have no data
                    // reference take new static values.
                    if (attribute != null && a["value"] != null && attribute.DataReference == null)
                        attribute.StaticValue = Plain(a["value"]);
                }
                element.Version.ModifyDate = AFTime.Now;
            }
            foreach (JObject c in (JArray)data["elements"] ?? new JArray())
                RefreshElement(c, database, path + "\\");
        }

        /// <summary>An element's entry without its children.</summary>
        private static JObject Own(JObject data)
        {
            var own = (JObject)data.DeepClone();
            own.Remove("elements");
            return own;
        }
    }
}
