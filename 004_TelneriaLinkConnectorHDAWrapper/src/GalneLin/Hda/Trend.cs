/*
 * Describes a historical-data query. Callers add items and set the time range, bounds flag, value
 * limit and aggregate, then read raw values or item attributes, and dispose the trend when done.
 */
using System;
using Opc;
using Opc.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda
{
    public interface Trend : IDisposable
    {
        Opc.Hda.Item AddItem(ItemIdentifier itemID);
        Opc.Hda.Time StartTime { get; set;}
        Opc.Hda.Time EndTime { get; set; }
        bool IncludeBounds { get; set; }
        int MaxValues { get; set; }
        int AggregateID { get; set; }
        ItemCollection Items { get; }
        ItemAttributeCollection ReadAttributes(ItemIdentifier item, int[] attributeIDs);
        ItemValueCollection[] ReadRaw();
    }
}
