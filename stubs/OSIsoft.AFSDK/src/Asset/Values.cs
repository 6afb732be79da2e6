// Stand-in for the AF SDK value types (OSIsoft.AF.Asset): AFValue, AFValues, enumeration values, system states.
using System;
using System.Collections.Generic;
using OSIsoft.AF.Time;
using OSIsoft.AF.UnitsOfMeasure;

namespace OSIsoft.AF.Asset
{
    /// <summary>System state codes carried by bad values (numbers as the archive stores them).</summary>
    public enum AFSystemStateCode
    {
        NoData = 248,
        NoResult = 249,
        CalcFailed = 250,
        ConfigureError = 252,
        Shutdown = 254,
    }

    public enum AFValueStatus { Good, Bad, Questionable, Substituted, Annotated }

    public enum AFSearchMode { None, StartInclusive, EndInclusive, Inclusive, Overlapped, ForwardFromStartTime, ForwardFromEndTime, BackwardFromStartTime, BackwardFromEndTime, ForwardInProgress, BackwardInProgress }

    /// <summary>One state of an enumeration set (a digital state), or a system state when carried by a bad value.</summary>
    public class AFEnumerationValue
    {
        public AFEnumerationValue(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public int Value { get; }
        public override string ToString() => Name;
        public override bool Equals(object obj) => obj is AFEnumerationValue e && e.Name == Name && e.Value == Value;
        public override int GetHashCode() => (Name ?? "").GetHashCode() ^ Value;
    }

    public class AFEnumerationSet
    {
        public AFEnumerationSet(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<AFEnumerationValue> Values { get; } = new List<AFEnumerationValue>();
        public override string ToString() => Name;
    }

    /// <summary>A value at a time, with its status.</summary>
    public class AFValue
    {
        public AFValue()
        {
        }

        public AFValue(object value) : this(value, AFTime.Now)
        {
        }

        public AFValue(object value, AFTime timestamp)
        {
            Value = value;
            Timestamp = timestamp;
            Status = value is Exception ? AFValueStatus.Bad : AFValueStatus.Good;
        }

        public AFValue(AFAttribute attribute, object value, AFTime timestamp, UOM uom, AFValueStatus status)
        {
            Attribute = attribute;
            Value = value;
            Timestamp = timestamp;
            UOM = uom;
            Status = status;
        }

        public AFAttribute Attribute { get; set; }
        public object Value { get; set; }
        public AFTime Timestamp { get; set; }
        public UOM UOM { get; set; }
        public AFValueStatus Status { get; set; }
        public bool IsGood
        {
            get => Status == AFValueStatus.Good;
            set => Status = value ? AFValueStatus.Good : AFValueStatus.Bad;
        }

        public static AFValue CreateSystemStateValue(AFSystemStateCode code, AFTime timestamp)
        {
            return new AFValue(null, new AFEnumerationValue(code.ToString(), (int)code), timestamp, null, AFValueStatus.Bad);
        }

        /// <summary>The value as text (callers compare it with filter values).</summary>
        public override string ToString() => Value?.ToString() ?? "";
    }

    public class AFValues : List<AFValue>
    {
        public AFValues()
        {
        }

        public AFValues(int capacity) : base(capacity)
        {
        }

        public AFValues(IEnumerable<AFValue> values) : base(values)
        {
        }
    }
}
