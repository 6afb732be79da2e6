/*
 * Simulates a PI point: each instance carries an id, name, type, path, attribute list and step
 * flag, while recorded history comes from shared fixed tables of five values. A recorded-values
 * query picks the table matching the point type, keeps entries inside the time range, optionally
 * trims to a maximum count, then throws the event collection error if the count reaches
 * ArcMaxCollect. Snapshot and current value return whatever SetSnapshot last stored, and value
 * writes are accepted but change nothing.
 */
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using System;
using System.Collections.Generic;
using IPIServer = Telneria.Link.Connector.PI.Common.Interfaces.IPIServer;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIPoint : IPIPoint
    {
        // Note that we're assuming tests are run in the same (PST) time zone so UTC conversions happen correctly.
        private static readonly AFTime afTime1 = AFTime.Parse("2015-10-01 12:00");

        /// <summary>
        /// The five timestamps lie one day apart at noon, and each table below uses all five as
        /// keys in the same order.
        /// </summary>
        private static readonly AFTime afTime2 = AFTime.Parse("2015-10-02 12:00");
        private static readonly AFTime afTime3 = AFTime.Parse("2015-10-03 12:00");
        private static readonly AFTime afTime4 = AFTime.Parse("2015-10-04 12:00");
        private static readonly AFTime afTime5 = AFTime.Parse("2015-10-05 12:00");

        /// <summary>
        /// A SortedDictionary keeps iteration, and so every query result, in ascending time order;
        /// the tables are static, so all points of one type share them.
        /// </summary>
        private static readonly SortedDictionary<AFTime, AFValue> strings = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue("first", afTime1) },
            { afTime2, new AFValue("second", afTime2) },
            { afTime3, new AFValue("middle", afTime3) },
            { afTime4, new AFValue("second-last", afTime4) },
            { afTime5, new AFValue("last", afTime5) }
        };

        private static readonly SortedDictionary<AFTime, AFValue> floats = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue(1.5f, afTime1) },
            { afTime2, new AFValue(2.5f, afTime2) },
            { afTime3, new AFValue(3.5f, afTime3) },
            { afTime4, new AFValue(4.5f, afTime4) },
            { afTime5, new AFValue(5.5f, afTime5) }
        };

        private static readonly SortedDictionary<AFTime,  AFValue> doubles = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue(1.5, afTime1) },
            { afTime2, new AFValue(2.5, afTime2) },
            { afTime3, new AFValue(3.5, afTime3) },
            { afTime4, new AFValue(4.5, afTime4) },
            { afTime5, new AFValue(5.5, afTime5) }
        };

        private static readonly SortedDictionary<AFTime, AFValue> shorts = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue((short) 1, afTime1) },
            { afTime2, new AFValue((short) 2, afTime2) },
            { afTime3, new AFValue((short) 3, afTime3) },
            { afTime4, new AFValue((short) 4, afTime4) },
            { afTime5, new AFValue((short) 5, afTime5) }
        };

        private static readonly SortedDictionary<AFTime, AFValue> ints = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue(1, afTime1) },
            { afTime2, new AFValue(2, afTime2) },
            { afTime3, new AFValue(3, afTime3) },
            { afTime4, new AFValue(4, afTime4) },
            { afTime5, new AFValue(5, afTime5) }
        };

        /// <summary>
        /// Digital values alternate between Low, code 0, and High, code 1, starting and ending on
        /// Low.
        /// </summary>
        private static readonly SortedDictionary<AFTime, AFValue> digitals = new SortedDictionary<AFTime, AFValue>
        {
            { afTime1, new AFValue(new AFEnumerationValue("Low", 0), afTime1) },
            { afTime2, new AFValue(new AFEnumerationValue("High", 1), afTime2) },
            { afTime3, new AFValue(new AFEnumerationValue("Low", 0), afTime3) },
            { afTime4, new AFValue(new AFEnumerationValue("High", 1), afTime4) },
            { afTime5, new AFValue(new AFEnumerationValue("Low", 0), afTime5) }
        };

        private readonly PIPointType pointType;
        private readonly string path;
        /// <summary>
        /// Holds the caller's own SortedList, not a copy, so changes made through this point and
        /// through the caller's reference are seen by both.
        /// </summary>
        private readonly SortedList<string, object> attributes;
        /// <summary>
        /// Null until SetSnapshot is called.
        /// </summary>
        private AFValue snapshot;
        /// <summary>
        /// Static and writable, so one setting applies to every instance; the five-value tables
        /// never reach the default limit, so only a lowered value can trigger the error.
        /// </summary>
        public static int ArcMaxCollect = 1000000;

        public PIPoint(int ID, string Name, PIPointType PointType, string Path, SortedList<string, object> Attributes, bool Step, PIServer Server)
        {
            this.ID = ID;
            this.Name = Name;
            this.pointType = PointType;
            this.path = Path;
            this.attributes = Attributes;
            this.Step = Step;
            this.Server = Server;
        }

        public override int ID { get; }
        public override string Name { get; }
        public override IPIServer Server { get; }
        
        /// <summary>
        /// Loading and saving do nothing, because attributes live only in the in-memory list and
        /// are read and written directly.
        /// </summary>
        public override void LoadAttributes(params string[] names)
        {
        }

        public override void SaveAttributes(params string[] names)
        {
        }

        /// <summary>
        /// A name that was never set throws KeyNotFoundException rather than returning null.
        /// </summary>
        public override object GetAttribute(string name)
        {
            return attributes[name];
        }

        /// <summary>
        /// Adds the name if new, otherwise overwrites its value.
        /// </summary>
        public override void SetAttribute(string name, object newValue)
        {
            attributes[name] = newValue;
        }

        /// <summary>
        /// Returns the whole live list whatever names are passed, so callers see every attribute
        /// and any change they make alters this point.
        /// </summary>
        public override IDictionary<string, object> GetAttributes(params string[] names)
        {
            return attributes;
        }

        public override PIPointType PointType { get { return pointType; }}

        public override string GetPath()
        {
            return path;
        }

        /// <summary>
        /// All four write overloads return null and store nothing, so later RecordedValues calls
        /// still see only the fixed tables.
        /// </summary>
        public override AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values)
        {
            return null;
        }

        public override AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values, string bufferOption)
        {
            return null;
        }

        public override AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption option)
        {
            return null;
        }

        public override AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption option, string bufferOption)
        {
            return null;
        }

        public override bool Step { get; }

        /// <summary>
        /// Throws on reaching the limit, not only on passing it: with ArcMaxCollect set to 5, a
        /// query returning all five values fails, while 6 lets it pass.
        /// </summary>
        private void checkArcMaxCollectViolation(AFValues values)
        {
            // Replicate the behavior of the real PIPoint when the server gets more values than the execution constraint allows (against my
            // better judgment - isn't it better to over- than under-report potential problems?).
            if (values.Count >= ArcMaxCollect)
            {
                throw new PIException(null, "[-11091] Event collection exceeded the maximum allowed", PIConstants.PIStatusCodes.EventCollectionExceededMaximumAllowed);
            }
        }

        /// <summary>
        /// Unlike the overload taking maxCount, nothing trims the result before the limit check.
        /// </summary>
        public override AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues)
        {
            var values = recordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues);
            // The actual RecordedValues() query fails if there are too many values. The real function checks that before trying to apply the filter expression - I don't know if
            // it fails faster that way, or what, so I mimic the behavior (which also means that unit tests can fail appropriately.)
            checkArcMaxCollectViolation(values);
            return values;
        }

        /// <summary>
        /// Float16 and Float32 share the float table, and any type not listed falls to the string
        /// table.
        /// </summary>
        private AFValues recordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues)
        {
            var startTime = timeRange.StartTime;
            var endTime = timeRange.EndTime;
            switch (pointType)
            {
                case PIPointType.Float16:
                case PIPointType.Float32:
                    return QueryExampleValues(startTime, endTime, floats);
                case PIPointType.Float64:
                    return QueryExampleValues(startTime, endTime, doubles);
                case PIPointType.Int16:
                    return QueryExampleValues(startTime, endTime, shorts);
                case PIPointType.Int32:
                    return QueryExampleValues(startTime, endTime, ints);
                case PIPointType.Digital:
                    return QueryExampleValues(startTime, endTime, digitals);
                default:
                    return QueryExampleValues(startTime, endTime, strings);
            }
        }

        /// <summary>
        /// Trims to the earliest maxCount values before the limit check. With ArcMaxCollect at 4, a
        /// full-range ints query with maxCount 3 passes and yields 1, 2 and 3, while maxCount 10
        /// keeps all five and throws.
        /// </summary>
        public override AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression,
            bool includeFilteredValues, int maxCount)
        {
            var values = recordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues);
            if (values.Count > maxCount)
            {
                var newValues = new AFValues(maxCount);
                newValues.AddRange(values.GetRange(0, maxCount));
                values = newValues;
            }

            // The actual RecordedValues() query fails if there are too many values. The real function checks that before trying to apply the filter expression - I don't know if
            // it fails faster that way, or what, so I mimic the behavior (which also means that unit tests can fail appropriately.)
            checkArcMaxCollectViolation(values);
            return values;
        }

        /// <summary>
        /// Adds changedate if absent or replaces its value, so GetAttribute("changedate") then
        /// returns this timestamp.
        /// </summary>
        public void UpdateChangeDate(DateTime Timestamp)
        {
            attributes["changedate"] = Timestamp;
        }

        /// <summary>
        /// No underlying SDK point exists, so any read of Real throws NotImplementedException.
        /// </summary>
        public override OSIsoft.AF.PI.PIPoint Real
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Snapshot and CurrentValue return the same stored value; neither consults the recorded
        /// tables, so they can disagree with RecordedValues.
        /// </summary>
        public override AFValue Snapshot()
        {
            return snapshot;
        }

        public void SetSnapshot(AFValue snapshot)
        {
            this.snapshot = snapshot;
        }

        public override AFValue CurrentValue()
        {
            return snapshot;
        }

        /// <summary>
        /// Keeps timestamps inside the range, inclusive at both ends. A range from the second to
        /// the fourth timestamp yields 2, 3 and 4 from the ints table, and a start after the end
        /// yields an empty result.
        /// </summary>
        private AFValues QueryExampleValues(AFTime startTime, AFTime endTime, SortedDictionary<AFTime, AFValue> valuesByTime)
        {
            var values = new List<AFValue>();
            foreach (var value in valuesByTime)
            {
                if (value.Key >= startTime && value.Key <= endTime)
                {
                    values.Add(value.Value);
                }
            }

            return AFValuesFromList(values);

        }

        /// <summary>
        /// Copies the list into a new AFValues whose capacity is preset to the item count.
        /// </summary>
        private AFValues AFValuesFromList(List<AFValue> afValueList)
        {
            var values = new AFValues(afValueList.Count);
            values.AddRange(afValueList);
            return values;
        }

    }
}
