// Stand-in for the AF SDK attribute model (OSIsoft.AF.Asset): AFAttribute(s), AFAttributeList, AFDataReference.
// An attribute either holds a static value or refers to a stand-in PI point ("PI Point" data reference).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;

namespace OSIsoft.AF.Asset
{
    [Flags]
    public enum AFDataReferenceContext { None = 0, Element = 1, EventFrame = 2, All = 3 }

    [Flags]
    public enum AFDataReferenceMethod { None = 0, GetValue = 1, GetValues = 2, SetValue = 4 }

    public partial class AFAttribute : AFObject
    {
        internal AFAttribute(string name, AFBaseElement element, AFAttribute parent)
        {
            Name = name;
            ID = Guid.NewGuid();
            Element = element;
            Parent = parent;
            Attributes = new AFAttributes(element, this);
            Data = new AFData(this);
        }

        internal object StaticValue;
        internal AFTime StaticTime = AFTime.MinValue;

        public Guid ID { get; internal set; }
        public string UniqueID => ID.ToString();
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string CategoriesString { get; internal set; } = "";
        public bool IsConfigurationItem { get; internal set; }
        public bool IsDeleted { get; internal set; }
        public bool IsExcluded { get; internal set; }
        public bool IsHidden { get; internal set; }
        public bool Step { get; internal set; }
        public int DisplayDigits { get; internal set; } = -5;
        public AFBaseElement Element { get; }
        public AFAttribute Parent { get; }
        public AFAttributes Attributes { get; }
        public AFDataReference DataReference { get; internal set; }
        public AFPlugIn DataReferencePlugIn => DataReference == null ? null : new AFPlugIn(DataReference.Name);
        public UOM DefaultUOM { get; internal set; }
        public UOM SourceUOM { get; internal set; }
        public AFData Data { get; }
        public Type Type { get; internal set; } = typeof(double);
        public object TypeQualifier { get; internal set; }
        public PISystem PISystem => Element?.System;
        public PIPoint PIPoint => DataReference?.PIPoint;

        /// <summary>What the data calls can do: a PI point reference reads recorded values, a static value too.</summary>
        public AFDataMethods SupportedDataMethods => DataReference != null
            ? AFDataMethods.RecordedValue | AFDataMethods.RecordedValues | AFDataMethods.InterpolatedValue | AFDataMethods.InterpolatedValues | AFDataMethods.PlotValues
            : AFDataMethods.None;

        public string GetPath()
        {
            var names = new List<string>();
            for (var a = this; a != null; a = a.Parent)
                names.Insert(0, a.Name);
            var owner = Element is AFElement e ? e.GetPath() : "\\\\" + PISystem?.Name + "\\" + Element?.Database?.Name + "\\" + Element?.Name;
            return owner + "|" + string.Join("|", names);
        }

        public AFValue GetValue() => GetValue(AFTime.Now);

        public AFValue GetValue(AFTime time)
        {
            if (PlugInReference != null)
                return Stamp(PlugInReference.GetValue(Element, time, null, null));
            if (PIPoint != null)
                return Stamp(PIPoint.ValueAt(time));
            return new AFValue(this, StaticValue, StaticTime, DefaultUOM, AFValueStatus.Good);
        }

        public AFValue GetValue(AFTimeRange timeRange) => GetValue(timeRange.EndTime);

        /// <summary>Values evenly spread over the range (numberOfValues &lt;= 0: the recorded values).</summary>
        public AFValues GetValues(AFTimeRange timeRange, int numberOfValues, UOM desiredUOM)
        {
            if (PlugInReference != null)
                return PlugInReference.GetValues(Element, timeRange, numberOfValues, null, null);
            if (PIPoint == null)
                return new AFValues { GetValue(timeRange.StartTime) };
            if (numberOfValues <= 0)
                return Data.RecordedValues(timeRange, AFBoundaryType.Interpolated, desiredUOM, null, false, 0);
            // desiredUOM is ignored on this path, while the AF SDK converts the values into it.
            var result = new AFValues();
            var step = numberOfValues > 1 ? new TimeSpan(timeRange.Span.Ticks / (numberOfValues - 1)) : TimeSpan.Zero;
            for (var i = 0; i < numberOfValues; i++)
                result.Add(Stamp(PIPoint.ValueAt(timeRange.StartTime + new TimeSpan(step.Ticks * i))));
            return result;
        }

        public void SetValue(AFValue value)
        {
            if (PIPoint != null)
                PIPoint.UpdateValues(new List<AFValue> { value }, AFUpdateOption.Replace);
            else
            {
                StaticValue = value.Value;
                StaticTime = value.Timestamp;
            }
        }

        internal AFValue Stamp(AFValue value)
        {
            value.Attribute = this;
            return value;
        }

        public static AFAttribute FindAttribute(AFElement element, Guid id)
        {
            IEnumerable<AFAttribute> all(AFAttributes attributes) => attributes.SelectMany(a => new[] { a }.Concat(all(a.Attributes)));
            return all(element.Attributes).FirstOrDefault(a => a.ID == id);
        }

        public override string ToString() => Name;
    }

    public class AFAttributes : IEnumerable<AFAttribute>
    {
        internal AFAttributes(AFBaseElement element, AFAttribute parent)
        {
            this.element = element;
            this.parent = parent;
        }

        private readonly AFBaseElement element;
        private readonly AFAttribute parent;
        internal readonly List<AFAttribute> Items = new List<AFAttribute>();

        public int Count => Items.Count;
        public AFAttribute this[int index] => Items[index];
        public AFAttribute this[string name] => Items.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));

        public AFAttribute Add(string name)
        {
            var attribute = new AFAttribute(name, element, parent);
            Items.Add(attribute);
            return attribute;
        }

        /// <summary>The value of every attribute at the end of the range, each carrying its attribute.</summary>
        public AFValues GetValue(AFTimeRange timeRange) => new AFValues(Items.Select(a => a.GetValue(timeRange)));

        public IEnumerator<AFAttribute> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class AFAttributeList : List<AFAttribute>
    {
        public AFAttributeList()
        {
        }

        public AFAttributeList(IEnumerable<AFAttribute> attributes) : base(attributes)
        {
        }

        /// <summary>The PI point behind each attribute that has one.</summary>
        public AFKeyedResults<AFAttribute, PIPoint> GetPIPoint()
        {
            var results = new AFKeyedResults<AFAttribute, PIPoint>();
            foreach (var attribute in this)
            {
                if (attribute.PIPoint != null)
                    results.Results[attribute] = attribute.PIPoint;
            }
            return results;
        }
    }

    /// <summary>How an attribute gets its data; the stand-in knows the "PI Point" kind.</summary>
    public abstract partial class AFDataReference
    {
        protected AFDataReference()
        {
            ID = Guid.NewGuid();
        }

        protected AFDataReference(string name, string description) : this()
        {
            Name = name;
            Description = description;
        }

        public string Name { get; protected set; }
        public string Description { get; protected set; }
        public Guid ID { get; protected set; }
        public PIPoint PIPoint { get; protected internal set; }
        public UOM UOM { get; protected internal set; }
        public virtual AFAttribute Attribute { get; set; }
        public PISystem PISystem => Attribute?.PISystem;
        public virtual string ConfigString { get; set; }
    }

    /// <summary>The "PI Point" data reference: reads the values of one stand-in PI point.</summary>
    internal class PIPointDataReference : AFDataReference
    {
        public PIPointDataReference(PIPoint point, UOM uom) : base("PI Point", "Values of a PI point")
        {
            PIPoint = point;
            UOM = uom;
            ConfigString = point == null ? "" : "\\\\" + point.Server.Name + "\\" + point.Name;
        }
    }
}
