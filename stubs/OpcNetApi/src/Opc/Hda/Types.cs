// Stand-in for the Opc.Hda data types of the OPC .NET API: server status, attributes, items, values and qualities,
// kept XmlSerializer-friendly (public parameterless constructors, public get/set properties, no two sharing a name).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Opc.Hda
{
    public enum ServerState
    {
        Unknown,
        Running,
        Failed,
        NoConfig,
        Suspended,
        Test,
        CommFault
    }

    /// <summary>Historian qualities of an HDA value; flags that may be combined.</summary>
    [Flags]
    public enum Quality
    {
        ExtraData = 0x00010000,
        Interpolated = 0x00020000,
        Raw = 0x00040000,
        Calculated = 0x00080000,
        NoBound = 0x00100000,
        NoData = 0x00200000,
        DataLost = 0x00400000,
        Conversion = 0x00800000,
        Partial = 0x01000000
    }

    public class ServerStatus
    {
        public string VendorInfo { get; set; }
        public string ProductVersion { get; set; }
        public DateTime CurrentTime { get; set; }
        public DateTime StartTime { get; set; }
        public int MaxReturnValues { get; set; }
        public ServerState ServerState { get; set; }
        public string StatusInfo { get; set; }
    }

    public class Attribute
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Type DataType { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class AttributeCollection : List<Attribute>
    {
    }

    public class AttributeValue
    {
        public object Value { get; set; }
        public DateTime Timestamp { get; set; }
    }

    /// <summary>The values read for one attribute of an item.</summary>
    public class AttributeValueCollection : IEnumerable
    {
        private readonly List<AttributeValue> values = new List<AttributeValue>();

        public AttributeValueCollection()
        {
        }

        public int AttributeID { get; set; }
        public ResultID ResultID { get; set; }
        public string DiagnosticInfo { get; set; }

        public int Count
        {
            get { return values.Count; }
        }

        public AttributeValue this[int index]
        {
            get { return values[index]; }
        }

        public void Add(AttributeValue value)
        {
            values.Add(value);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }

    /// <summary>The attribute values read for one item, one collection per attribute asked for.</summary>
    public class ItemAttributeCollection : ItemIdentifier, IEnumerable
    {
        private readonly List<AttributeValueCollection> attributes = new List<AttributeValueCollection>();

        public ItemAttributeCollection()
        {
        }

        public ResultID ResultID { get; set; }

        public int Count
        {
            get { return attributes.Count; }
        }

        public AttributeValueCollection this[int index]
        {
            get { return attributes[index]; }
        }

        public void Add(AttributeValueCollection value)
        {
            attributes.Add(value);
        }

        public IEnumerator GetEnumerator()
        {
            return attributes.GetEnumerator();
        }
    }

    public class BrowseElement : ItemIdentifier
    {
        public string Name { get; set; }
        public bool IsItem { get; set; }
        public bool HasChildren { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A condition on attribute values that limits a browse; this server keeps them without applying them.</summary>
    public class BrowseFilter
    {
        /// <summary>
        /// This stub's filter holds only an attribute ID, while the BrowseFilter of the OPC .NET
        /// API also carries an operator and a filter value to compare against.
        /// </summary>
        public int AttributeID { get; set; }
    }

    public class BrowseFilterCollection : List<BrowseFilter>
    {
    }

    public interface IBrowser : IDisposable
    {
        BrowseFilterCollection Filters { get; }
        BrowseElement[] Browse(ItemIdentifier itemID);
        BrowseElement[] Browse(ItemIdentifier itemID, int maxElements, out IBrowsePosition position);
        BrowseElement[] BrowseNext(int maxElements, ref IBrowsePosition position);
    }

    public class Item : ItemIdentifier
    {
        public Item()
        {
        }

        public Item(ItemIdentifier item) : base(item)
        {
            if (item is Item other)
                AggregateID = other.AggregateID;
        }

        public int AggregateID { get; set; }
    }

    public class ItemCollection : IEnumerable
    {
        private readonly List<Item> items = new List<Item>();

        public int Count
        {
            get { return items.Count; }
        }

        public Item this[int index]
        {
            get { return items[index]; }
        }

        public void Add(Item item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ItemValue
    {
        public object Value { get; set; }
        public DateTime Timestamp { get; set; }
        public Opc.Da.Quality Quality { get; set; }
        public Quality HistorianQuality { get; set; }
    }

    /// <summary>The values read for one item, with the result of the read.</summary>
    public class ItemValueCollection : Item, IEnumerable
    {
        private readonly List<ItemValue> values = new List<ItemValue>();

        public ItemValueCollection()
        {
        }

        public ItemValueCollection(ItemIdentifier item) : base(item)
        {
        }

        public ResultID ResultID { get; set; }

        public int Count
        {
            get { return values.Count; }
        }

        public ItemValue this[int index]
        {
            get { return values[index]; }
        }

        public void Add(ItemValue value)
        {
            values.Add(value);
        }

        public void RemoveAt(int index)
        {
            values.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}
