// Stand-in for the plant Data Access Service: the tag sources, tags, recorded values and OData entity sets it
// serves, loaded from a JSON data file (DAS_SERVER_DATA or --data).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DasServer
{
    public class DasData
    {
        public string InstanceName { get; set; } = "DAS";
        public List<TagSourceData> TagSources { get; set; } = new List<TagSourceData>();
        public ODataData OData { get; set; } = new ODataData();

        public static DasData Load(string path)
        {
            var data = JsonConvert.DeserializeObject<DasData>(File.ReadAllText(path));
            foreach (var source in data.TagSources)
            {
                foreach (var tag in source.Tags)
                {
                    tag.Source = source;
                    tag.Expand();
                }
            }
            return data;
        }

        public TagData FindTag(string itemKey)
        {
            return TagSources.SelectMany(s => s.Tags).FirstOrDefault(t => t.FullName.Equals(itemKey, StringComparison.OrdinalIgnoreCase));
        }

        public TagSourceData FindSource(string name)
        {
            return TagSources.FirstOrDefault(s => s.Name.Equals(name ?? "", StringComparison.OrdinalIgnoreCase));
        }
    }

    public class TagSourceData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Application { get; set; }
        public string ConnectionName { get; set; }
        public string PluginType { get; set; }
        public bool CanWrite { get; set; }
        public string[] ContextNames { get; set; } = new string[0];
        public string[] Aggregations { get; set; } = new string[0];
        public List<TagData> Tags { get; set; } = new List<TagData>();
    }

    public class TagData
    {
        [JsonIgnore] public TagSourceData Source { get; set; }
        /// <summary>The tag's name inside its source; on the wire it is "Source:Name".</summary>
        public string Name { get; set; }
        public string Label { get; set; }
        public string Type { get; set; } = "System.Double";
        public string UnitOfMeasure { get; set; }
        public string Description { get; set; }
        public string TimeRangeBehavior { get; set; } = "Sequenced";
        public Dictionary<string, object> Attributes { get; set; } = new Dictionary<string, object>();
        /// <summary>Recorded values: [ISO time, value, quality], quality Good (default), Uncertain or Bad.</summary>
        public List<JArray> Values { get; set; } = new List<JArray>();
        /// <summary>A longer series given as a ramp: start, step, count, first value and increment.</summary>
        public RampData Ramp { get; set; }

        [JsonIgnore] public string FullName => Source.Name + ":" + Name;
        [JsonIgnore] public SortedList<DateTime, RecordedValue> Series { get; } = new SortedList<DateTime, RecordedValue>();

        internal void Expand()
        {
            foreach (var row in Values)
            {
                var time = DateTime.Parse((string)row[0], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                var value = row.Count > 1 ? row[1].ToObject<object>() : null;
                var quality = row.Count > 2 ? (string)row[2] : "Good";
                Series[time] = new RecordedValue(time, value, quality);
            }
            if (Ramp != null)
            {
                var start = DateTime.Parse(Ramp.Start, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                for (int i = 0; i < Ramp.Count; i++)
                {
                    var time = start.AddSeconds(Ramp.StepSeconds * i);
                    var bad = Ramp.BadEvery > 0 && i % Ramp.BadEvery == Ramp.BadEvery - 1;
                    Series[time] = new RecordedValue(time, bad ? null : (object)(Ramp.From + Ramp.Increment * i), bad ? "Bad" : "Good");
                }
            }
        }
    }

    public class RampData
    {
        public string Start { get; set; }
        public double StepSeconds { get; set; } = 60;
        public int Count { get; set; }
        public double From { get; set; }
        public double Increment { get; set; } = 1;
        /// <summary>Every n-th value is recorded as Bad with no value (0: none).</summary>
        public int BadEvery { get; set; }
    }

    public class RecordedValue
    {
        public RecordedValue(DateTime time, object value, string quality)
        {
            Time = time;
            Value = value;
            Quality = quality;
        }

        public DateTime Time { get; }
        public object Value { get; }
        public string Quality { get; }
    }

    public class ODataData
    {
        public string Namespace { get; set; } = "Plant";
        public List<EntitySetData> EntitySets { get; set; } = new List<EntitySetData>();
        public List<OperationData> Operations { get; set; } = new List<OperationData>();
    }

    public class EntitySetData
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Key { get; set; } = "Id";
        public string Description { get; set; }
        public bool IsRoot { get; set; }
        public bool IsHidden { get; set; }
        public List<PropertyData> Properties { get; set; } = new List<PropertyData>();
        public List<ReferenceData> References { get; set; } = new List<ReferenceData>();
        public List<JObject> Rows { get; set; } = new List<JObject>();
    }

    public class PropertyData
    {
        public string Name { get; set; }
        public string Type { get; set; } = "System.String";
        /// <summary>Primitive, Key, BindableTag or SemanticUri.</summary>
        public string Kind { get; set; } = "Primitive";
    }

    /// <summary>
    /// A reference from a row to rows of another set. Single: this row's Via property holds the target's key.
    /// Many: the targets' Via property holds this row's key.
    /// </summary>
    public class ReferenceData
    {
        public string Name { get; set; }
        public string Target { get; set; }
        public bool Many { get; set; }
        public string Via { get; set; }
    }

    /// <summary>A service operation returning the values of one property of a set's rows.</summary>
    public class OperationData
    {
        public string Name { get; set; }
        public string EntitySet { get; set; }
        public string Property { get; set; }
    }
}
