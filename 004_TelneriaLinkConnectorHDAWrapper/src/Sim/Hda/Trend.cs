/*
 * Replays recorded trend behaviour from the server's ServerInstance. AddItem looks up the
 * TrendInstance by item path and name and returns the recorded Item. ReadAttributes and ReadRaw
 * look that instance up again by the Item's client handle, then rebuild results or rethrow the
 * recorded error. ReadRaw filters recorded values to the StartTime/EndTime window, can add one
 * boundary value on each side, truncates to MaxValues and sets the HDA result codes. Dispose marks
 * every added item's instance as disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc;
using Opc.Hda;
using Telneria.Link.Connector.HDA.Wrapper.Instrumentation;
using Telneria.Link.Connector.HDA.Wrapper.GalneLin.Hda;

namespace Telneria.Link.Connector.HDA.Wrapper.Sim.Hda
{
    public class Trend : GalneLin.Hda.Trend
    {
        /// <summary>
        /// Supplies the recorded ServerInstance and the IgnoreMaxValues switch used by ReadRaw.
        /// </summary>
        private readonly Server server;
        /// <summary>
        /// Holds the recorded Item objects returned by AddItem; Items exposes this collection and
        /// ReadRaw iterates it.
        /// </summary>
        private readonly ItemCollection items = new ItemCollection();

        public Trend(Server server) : base()
        {
            this.server = server;
        }

        /// <summary>
        /// Each item is found by client handle; an item with no matching instance makes this throw
        /// E_INVALIDHANDLE.
        /// </summary>
        public void Dispose()
        {
            foreach (Item item in items)
            {
                findTrendInstanceFromAddedItem(item).WasDisposeCalled = true;
            }
        }

        /// <summary>
        /// Matches on item path and name only, first match wins. No match throws
        /// E_UNKNOWN_ITEM_NAME, and a recorded failure is rethrown with the recorded result name
        /// and message. The returned Item is the recorded one, so its client handle is what later
        /// lookups match on.
        /// </summary>
        public new Item AddItem(ItemIdentifier itemID)
        {
            var instance = server.ServerInstance.TrendInstances.Find(trend => trend.AddItemCall.Value != null && 
                                                                              trend.AddItemCall.Value.ItemName == itemID.ItemName &&
                                                                              trend.AddItemCall.Value.ItemPath == itemID.ItemPath);
            if (instance == null)
                throw new ResultIDException(ResultID.Da.E_UNKNOWN_ITEM_NAME);
            if (instance.AddItemCall.Error != null)
                throw new ResultIDException(new ResultID(instance.AddItemCall.Error.ResultID.Name), instance.AddItemCall.Error.Message);
            instance.WasDisposeCalled = false;
            items.Add(instance.AddItemCall.Value);
            return instance.AddItemCall.Value;
        }

        /// <summary>
        /// These members hide the base trend's properties with plain auto-properties; ReadRaw reads
        /// only these values.
        /// </summary>
        public new Time StartTime { get; set; }
        public new Time EndTime { get; set; }
        public new ItemCollection Items
        {
            get { return items; }
        }

        public new int MaxValues { get; set; }
        public new int AggregateID { get; set; }
        public new bool IncludeBounds { get; set; }

        /// <summary>
        /// Rebuilds an ItemAttributeCollection from the recorded collections in their recorded
        /// order; the requested attribute IDs only matter for the error cases below.
        /// </summary>
        public new ItemAttributeCollection ReadAttributes(ItemIdentifier item, int[] attributeIDs)
        {
            var instance = findTrendInstanceFromAddedItem(item);

            // certain cases in TrendInstrumentationServerTest need to throw custom exception
            if (instance.ReadAttributesCall.Error != null)
            {
                if (item.ItemName == "PassesWithoutValidationAndOnlyCoreAttributes")
                {
                    // only throw error for core attributes
                    if (attributeIDs.Contains(-2147483598))
                        throw new ResultIDException(new ResultID(instance.ReadAttributesCall.Error.ResultID.Name), instance.ReadAttributesCall.Error.Message);
                }
                else if (item.ItemName == "PassesWithValidationAndAllAttributes")
                {
                    // only throw error for too many attributes
                    if (!(item is IdentifiedResult))
                        throw new ResultIDException(new ResultID(instance.ReadAttributesCall.Error.ResultID.Name), instance.ReadAttributesCall.Error.Message);
                }
                else if (item.ItemName == "PassesWithValidationAndOnlyCoreAttributes")
                {
                    // only throw error for too many attributes or core attributes
                    if (!(item is IdentifiedResult) || attributeIDs.Contains(-2147483598))
                        throw new ResultIDException(new ResultID(instance.ReadAttributesCall.Error.ResultID.Name), instance.ReadAttributesCall.Error.Message);
                }
                else
                {
                    // For any other item name, a recorded error is rethrown on every call,
                    // whatever IDs are asked for.
                    throw new ResultIDException(new ResultID(instance.ReadAttributesCall.Error.ResultID.Name), instance.ReadAttributesCall.Error.Message);
                }
            }

            var attributeValueCollectionInstances = instance.ReadAttributesCall.Value;
            var itemAttributeCollection = new ItemAttributeCollection();

            foreach (var attributeValueCollectionInstance in attributeValueCollectionInstances)
            {
                var attributeValueCollection = new AttributeValueCollection();
                attributeValueCollection.AttributeID = attributeValueCollectionInstance.AttributeID;
                attributeValueCollection.ResultID = attributeValueCollectionInstance.ResultID;
                attributeValueCollection.DiagnosticInfo = attributeValueCollectionInstance.DiagnosticInfo;

                foreach (var attributeValue in attributeValueCollectionInstance.AttributeValues)
                {
                    attributeValueCollection.Add(attributeValue);
                }
                itemAttributeCollection.Add(attributeValueCollection);
            }

            return itemAttributeCollection;
        }

        /// <summary>
        /// Matches on the recorded Item's client handle; if several instances share a handle, the
        /// first in recording order is used.
        /// </summary>
        private TrendInstance findTrendInstanceFromAddedItem(ItemIdentifier item)
        {
            var instance = server.ServerInstance.TrendInstances.Find(trend => trend.AddItemCall.Value != null && trend.AddItemCall.Value.ClientHandle == item.ClientHandle);
            if (instance == null)
                throw new ResultIDException(ResultID.Da.E_INVALIDHANDLE);
            return instance;
        }

        public new ItemValueCollection[] ReadRaw()
        {
            var itemValueCollections = new List<ItemValueCollection>();

            // Compared directly against the UTC-converted recorded timestamps below.
            var startTimeDateTime = StartTime.AbsoluteTime;
            var endTimeDateTime = EndTime.AbsoluteTime;
            var includeBounds = IncludeBounds;

            // A zero-width window gets no boundary values, only a value stamped exactly at that
            // instant.
            if (endTimeDateTime == startTimeDateTime)
                includeBounds = false;

            foreach (Item item in items)
            {
                var instance = findTrendInstanceFromAddedItem(item);

                var itemValueCollection = new ItemValueCollection();

                // A recorded failure is rethrown with its recorded code and ends the whole read,
                // including for items not yet processed.
                if (instance.ReadRawCall.Error != null)
                {
                    throw new ResultIDException(new ResultID(instance.ReadRawCall.Error.ResultID.Code), instance.ReadRawCall.Error.Message);
                }

                var resultIDInstance = instance.ReadRawCall.Value.ResultIDInstance;
                // Last recorded timestamp in UTC, or DateTime.MinValue when nothing was recorded.
                // Example: values recorded up to 10:00 with S_MOREDATA; a request for 09:00–11:00
                // keeps S_MOREDATA, while 09:00–09:30 or 10:00–11:00 gets S_OK. Either can still
                // be replaced by S_MOREDATA or S_NODATA below.
                var recordedEnd = instance.ReadRawCall.Value.ItemValueInstances.Select(v => v.Timestamp.ToUniversalTime()).LastOrDefault();
                // The recorded result (such as S_MOREDATA) tells of values past the last recorded one, which a
                // replay never has: it stands only for a range from before that value to past it.
                if (resultIDInstance != null && recordedEnd > startTimeDateTime && recordedEnd < endTimeDateTime)
                    itemValueCollection.ResultID = new ResultID(new ResultID(resultIDInstance.Name), resultIDInstance.Code);
                else
                    itemValueCollection.ResultID = ResultID.S_OK;
                
                // Latest value seen before the start time, kept as the candidate start boundary.
                ItemValue previousValue = null;

                foreach (var itemValueInstance in instance.ReadRawCall.Value.ItemValueInstances)
                {
                    var itemValue = new ItemValue();
                    itemValue.HistorianQuality = itemValueInstance.HistorianQuality;
                    // create a new Quality and assign the QualityBits from instrumentation
                    itemValue.Quality = new Opc.Da.Quality(itemValueInstance.QualityInstance.QualityBits);
                    itemValue.Timestamp = itemValueInstance.Timestamp.ToUniversalTime();

                    if (itemValueInstance.ValueType != null)
                    {
                        // Type.GetType resolves core names such as "System.Double"; an unresolved
                        // name gives null and falls to the string branch.
                        var type = Type.GetType(itemValueInstance.ValueType);

                        if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                        {
                            // Every floating or decimal type comes back as double.
                            itemValue.Value = System.Convert.ToDouble(itemValueInstance.Value);
                        }
                        else if (type == typeof(bool) || type == typeof(byte) || type == typeof(DateTime) ||
                                 type == typeof(short) || type == typeof(int) || type == typeof(long) ||
                                 type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong))
                        {
                            // Read back as the recorded type first, so a bool (recorded as "True")
                            // also comes back as a long.
                            itemValue.Value = System.Convert.ToInt64(System.Convert.ChangeType(itemValueInstance.Value, type));
                        }
                        else
                        {
                            // Any other recorded type is replayed as its recorded text.
                            itemValue.Value = System.Convert.ToString(itemValueInstance.Value);
                        }
                    }

                    // Values are assumed to be in ascending time order: earlier ones only update
                    // the boundary candidate, and the loop stops at the first value at or past the
                    // end.
                    if (itemValue.Timestamp < startTimeDateTime)
                    {
                        // save value in case we eventually get to one that isn't out of bounds
                        previousValue = itemValue;
                        continue;
                    }

                    // get the value right before the start time if it exists, so a point for the start boundary can be created
                    if (includeBounds)
                    {
                        // Example with values at 08:00, 09:30, 10:30 and 12:00 and a 09:00–11:00
                        // window with bounds: 08:00 is added before 09:30, then 09:30 and 10:30,
                        // then 12:00 as the end bound, giving 4 values. Without bounds only 09:30
                        // and 10:30 are returned.
                        if (previousValue != null)
                        {
                            // A value exactly at the start already covers the boundary, so the
                            // earlier value is dropped.
                            if (itemValue.Timestamp != startTimeDateTime)
                            {
                                itemValueCollection.Add(previousValue);
                            }
                            // flag it as used
                            previousValue = null;
                        }
                    }

                    if (itemValue.Timestamp >= startTimeDateTime &&
                        itemValue.Timestamp <= endTimeDateTime)
                    {
                        itemValueCollection.Add(itemValue);

                        // exit the loop after EndTime is added
                        if (itemValue.Timestamp == endTimeDateTime)
                            break;

                        continue;
                    }

                    // Only the first value after the end is reached, because both branches leave
                    // the loop.
                    if (itemValue.Timestamp > endTimeDateTime)
                    {
                        // store the current itemValue and exit the loop if we don't need an end boundary
                        if (!includeBounds)
                        {
                            break;
                        }
                        else
                        {
                            itemValueCollection.Add(itemValue);
                            break;
                        }
                    }
                }

                // Truncates from the end, e.g. 4 values with MaxValues 3 drops the last one and
                // reports S_MOREDATA. MaxValues 0 or less, or IgnoreMaxValues, leaves every value
                // in the window.
                if (!server.IgnoreMaxValues && MaxValues > 0 && itemValueCollection.Count > MaxValues)
                {
                    while (itemValueCollection.Count > MaxValues)
                    {
                        itemValueCollection.RemoveAt(itemValueCollection.Count - 1);
                    }

                    itemValueCollection.ResultID = ResultID.Hda.S_MOREDATA;
                }

                // Checked last, so an empty result always reports S_NODATA, replacing any recorded
                // or computed code.
                if (itemValueCollection.Count == 0)
                    itemValueCollection.ResultID = ResultID.Hda.S_NODATA;

                itemValueCollections.Add(itemValueCollection);
            }

            return itemValueCollections.ToArray();
        }
    }
}
