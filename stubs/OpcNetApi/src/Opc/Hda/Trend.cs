// Stand-in for Opc.Hda.Trend of the OPC .NET API: a set of items on a server with a time range, read for attributes
// and raw values. Values come from the stand-in's data file through the connected Opc.Hda.Server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OpcCom;

namespace Opc.Hda
{
    public class Trend
    {
        private static int nextClientHandle;

        private readonly Server server;
        private readonly ItemCollection items = new ItemCollection();

        public Trend(Server server)
        {
            this.server = server ?? throw new ArgumentNullException(nameof(server));
        }

        public Server Server
        {
            get { return server; }
        }

        public Time StartTime { get; set; }
        public Time EndTime { get; set; }
        public bool IncludeBounds { get; set; }
        public int MaxValues { get; set; }
        public int AggregateID { get; set; }

        public ItemCollection Items
        {
            get { return items; }
        }

        /// <summary>Adds an item the server knows; an unknown one (or a branch that is no item) throws E_UNKNOWN_ITEM_NAME.</summary>
        public Item AddItem(ItemIdentifier itemID)
        {
            var node = server.Data.Find(itemID);
            if (node == null || !node.IsItem)
                throw new ResultIDException(ResultID.Da.E_UNKNOWN_ITEM_NAME, "Unknown item " + itemID);
            var item = new Item(itemID)
            {
                ClientHandle = Interlocked.Increment(ref nextClientHandle),
                ServerHandle = node.Handle
            };
            items.Add(item);
            return item;
        }

        public void ClearItems()
        {
            items.Clear();
        }

        /// <summary>The item of this trend with the same server handle, or E_INVALIDHANDLE.</summary>
        private HdaNode nodeOf(HdaServerData data, ItemIdentifier item)
        {
            if (item?.ServerHandle != null && items.Cast<Item>().Any(i => Equals(i.ServerHandle, item.ServerHandle)) &&
                data.ByHandle.TryGetValue((int)item.ServerHandle, out var node))
                return node;
            throw new ResultIDException(ResultID.Da.E_INVALIDHANDLE, "The item " + item + " has no valid handle in this trend");
        }

        /// <summary>
        /// One collection per attribute ID: S_OK with the value, S_NODATA when the item has none, E_INVALIDATTRID for an ID
        /// the server does not define. An attribute the data file marks with an error fails the whole call with it.
        /// </summary>
        public ItemAttributeCollection ReadAttributes(ItemIdentifier item, int[] attributeIDs)
        {
            var data = server.Data;
            var node = nodeOf(data, item);
            foreach (var id in attributeIDs)
            {
                if (node.AttributeErrors.TryGetValue(id, out var error))
                    throw new ResultIDException(error, "Cannot read attribute " + id + " of " + node.ItemName);
            }

            var result = new ItemAttributeCollection { ItemName = item.ItemName, ItemPath = item.ItemPath, ResultID = ResultID.S_OK };
            foreach (var id in attributeIDs)
            {
                var values = new AttributeValueCollection { AttributeID = id };
                if (data.Attributes.All(a => a.ID != id))
                    values.ResultID = ResultID.Hda.E_INVALIDATTRID;
                else if (node.AttributeValues.TryGetValue(id, out var value))
                {
                    values.ResultID = ResultID.S_OK;
                    values.Add(new AttributeValue { Value = value, Timestamp = data.LoadTime });
                }
                else
                    values.ResultID = ResultID.Hda.S_NODATA;
                result.Add(values);
            }
            return result;
        }

        /// <summary>
        /// Raw values of each item between StartTime and EndTime (both included), with IncludeBounds also the last value
        /// before and the first after the range. At most MaxValues (and the server's MaxReturnValues) come back; the
        /// result is then S_MOREDATA. S_NODATA when there are none.
        /// </summary>
        public ItemValueCollection[] ReadRaw()
        {
            var data = server.Data;
            if (StartTime == null)
                throw new ResultIDException(ResultID.E_INVALIDARG, "No start time");
            var start = utc(StartTime.AbsoluteTime);
            var end = EndTime == null ? DateTime.UtcNow : utc(EndTime.AbsoluteTime);
            if (end < start)
                throw new ResultIDException(ResultID.E_INVALIDARG, "The end time is before the start time");

            var limit = MaxValues > 0 ? MaxValues : int.MaxValue;
            if (data.MaxReturnValues > 0)
                limit = Math.Min(limit, data.MaxReturnValues);

            var results = new List<ItemValueCollection>();
            foreach (Item item in items)
            {
                var node = nodeOf(data, item);
                var values = node.Values;
                var first = values.FindIndex(v => v.Timestamp >= start);
                if (first < 0)
                    first = values.Count;
                var last = values.FindLastIndex(v => v.Timestamp <= end);
                if (IncludeBounds)
                {
                    if (first > 0 && (first == values.Count || values[first].Timestamp != start))
                        first--;
                    if (last + 1 < values.Count && (last < 0 || values[last].Timestamp != end))
                        last++;
                }

                var collection = new ItemValueCollection(item) { ResultID = ResultID.S_OK };
                for (var i = first; i <= last; i++)
                {
                    if (collection.Count == limit)
                    {
                        collection.ResultID = ResultID.Hda.S_MOREDATA;
                        break;
                    }
                    var value = values[i];
                    collection.Add(new ItemValue { Timestamp = value.Timestamp, Value = value.Value, Quality = value.Quality, HistorianQuality = value.HistorianQuality });
                }
                if (collection.Count == 0)
                    collection.ResultID = ResultID.Hda.S_NODATA;
                results.Add(collection);
            }
            return results.ToArray();
        }

        private static DateTime utc(DateTime time)
        {
            return time.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(time, DateTimeKind.Utc) : time.ToUniversalTime();
        }
    }
}
