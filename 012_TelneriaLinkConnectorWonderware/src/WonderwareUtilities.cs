/*
 * Static helpers shared by the commanders. They widen a requested sample window into the DateTime
 * bounds used in history queries, turn raw history rows into Samples, and map tags to points and
 * points to signal inputs. The boundary arithmetic works on TimeInstant timestamps in multiples of
 * 1000000 and assumes the strict greater-than and less-than bounds of the SQL history query.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.Connector.Wonderware.Resources;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using log4net;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareUtilities
    {

        protected static readonly ILog log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Example: an expanded start of 5000000 sits on a boundary, so it becomes 4999999 and
        /// rounds down to 4000000. The strict greater-than in the query then still includes a row
        /// at 5000000. A start of 5300000 only rounds down to 5000000.
        /// </summary>
        public static DateTime AdjustedStartTime(GetSamplesParameters getSamplesParameters,
            TimeInstant tightStart)
        {
            var startDateTimeOriginalRaw = getSamplesParameters.ExpandedStartTime.Timestamp;
            startDateTimeOriginalRaw =
                startDateTimeOriginalRaw % 1000000 == 0 ? startDateTimeOriginalRaw - 1 : startDateTimeOriginalRaw;
            long startDateTimeInclusiveRaw;
            // tightStart replaces the expanded start only when it lies after it and no later than
            // the requested StartTime.
            if (tightStart != null && startDateTimeOriginalRaw < tightStart.Timestamp &&
                tightStart.Timestamp <= getSamplesParameters.StartTime.Timestamp)
            {
                startDateTimeInclusiveRaw = tightStart.Timestamp % 1000000 == 0
                    ? tightStart.Timestamp - 1
                    : tightStart.Timestamp;
            }
            else
            {
                startDateTimeInclusiveRaw = startDateTimeOriginalRaw;
            }

            return new TimeInstant(startDateTimeInclusiveRaw).RoundDown(1000000).ToDateTimeRoundDownTo100ns();
        }

        /// <summary>
        /// Example: an end of 5000000 becomes 5000001 and rounds up to 6000000, so the strict
        /// less-than still keeps a row at 5000000. An end of 5300000 also rounds up to 6000000.
        /// </summary>
        public static DateTime AdjustedEndTime(GetSamplesParameters getSamplesParameters)
        {
            var endDateTimeOriginalRaw = getSamplesParameters.ExpandedEndTime.Timestamp;
            endDateTimeOriginalRaw = endDateTimeOriginalRaw % 1000000 == 0 ? endDateTimeOriginalRaw + 1 : endDateTimeOriginalRaw;
            var endDateTimeExclusiveRoundUp =
                new TimeInstant(endDateTimeOriginalRaw)
                    .RoundUp(1000000)
                    .ToDateTimeRoundUpTo100ns();
            return endDateTimeExclusiveRoundUp;
        }

        public static Sample SampleFromWonderwareSample(WonderwareSample wonderwareSample)
        {
            // A null row yields a null sample instead of throwing.
            if (wonderwareSample == null) return null;
            var sample = new Sample
            {
                Key = new TimeInstant(wonderwareSample.Timestamp)
            };
            
            // && binds before ||. The value is null when the status is anything other than GOOD,
            // or when all three values are empty. Otherwise an integer wins over a double, and a
            // double wins over a string.
            if (wonderwareSample.Status != "GOOD" || !wonderwareSample.DoubleValue.HasValue &&
                !wonderwareSample.IntegerValue.HasValue &&
                string.IsNullOrWhiteSpace(wonderwareSample.StringValue))
            {
                sample.Value = null;
            }
            else if (wonderwareSample.IntegerValue.HasValue)
            {
                sample.Value = wonderwareSample.IntegerValue.Value;
            }
            else if (wonderwareSample.DoubleValue.HasValue)
            {
                sample.Value = wonderwareSample.DoubleValue.Value;
            }
            else if (!string.IsNullOrWhiteSpace(wonderwareSample.StringValue))
            {
                sample.Value = wonderwareSample.StringValue;
            }

            return sample;
        }

        /// <summary>
        /// Returns a long only for finite whole numbers. For example, 3.0 gives 3, while 3.5, NaN,
        /// infinity and values outside the long range (whose conversion throws and is caught) give
        /// null.
        /// </summary>
        public static long? GetLongOrNullForDouble(double? maybeDouble)
        {
            if (maybeDouble == null || double.IsInfinity((double) maybeDouble) ||
                double.IsNaN((double) maybeDouble)) return null;
            long? returnValue = null;
            if (maybeDouble % 1 == 0)
            {
                try
                {
                    returnValue = Convert.ToInt64(maybeDouble);
                }
                catch
                {
                    returnValue = null;
                }
            }

            return returnValue;
        }

        public static WonderwarePoint WonderwarePointFromTag(WonderwareTag tag,
            Dictionary<string, string> unitsDictionary, bool importHierarchy, string connectionMode)
        {
            var id = tag.TagName;
            var name = tag.TagName;
            var description = tag.TagDescription;
            var hierarchicalName = importHierarchy ? tag.HierarchicalName : null;
            string dataType = null;
            string interpolationMethod = null;
            var tagType = tag.TagType;
            // Any TagType other than these three codes leaves both the data type and the
            // interpolation null.
            switch (tagType)
            {
                case "3":
                    dataType = "String";
                    interpolationMethod = "Step";
                    break;
                case "2":
                    dataType = "Integer";
                    interpolationMethod = "Step";
                    break;
                case "1":
                    // InSQL queries return no RawType or InterpolationType, so these analog tags
                    // are always Float and Linear.
                    if (connectionMode == TelneriaConnectionModes.InSQL)
                    {
                        dataType = "Float";
                        interpolationMethod = "Linear";
                    }
                    else
                    {
                        var rawTagType = tag.RawType;
                        if (rawTagType == "3")
                            dataType = "Integer";
                        else dataType = "Float";
                        // Only an InterpolationType of "0" means Step. Null or any other value
                        // gives Linear.
                        interpolationMethod = tag.InterpolationType == "0" ? "Step" : "Linear";
                    }

                    break;
            }

            var euKey = tag.EUKey;
            string units;
            // A missing or unknown EUKey leaves the units null instead of throwing.
            if (euKey != null && unitsDictionary.ContainsKey(euKey))
            {
                units = unitsDictionary[euKey];
            }
            else
            {
                units = null;
            }

            var wonderwarePoint = new WonderwarePoint(id, name, hierarchicalName, description, dataType,
                interpolationMethod, units);
            return wonderwarePoint;
        }

        public static SignalWithIdInputV1 SignalFromWonderwarePoint(WonderwarePoint wonderwarePoint)
        {
            // When there is a hierarchical name, it is put in front of the description with a " :
            // " separator.
            var signalInput = new SignalWithIdInputV1
            {
                Name = wonderwarePoint.Name,
                Description = string.IsNullOrWhiteSpace(wonderwarePoint.HierarchicalName)
                    ? wonderwarePoint.Description
                    : $"{wonderwarePoint.HierarchicalName} : {wonderwarePoint.Description}",
                DataId = wonderwarePoint.ID.ToString(),
                ValueUnitOfMeasure = wonderwarePoint.Units,
            };

            // Besides the names set by WonderwarePointFromTag, this accepts the wider set of type
            // names listed under the first case. Unrecognized or null types fall back to string,
            // and the explicit string types also replace the unit of measure with "string".
            switch (wonderwarePoint.DataType)
            {
                // Archestra data types
                case "Float":
                case "Double":
                    signalInput.TypeLabel = "double";
                    break;
                case "Int1":
                case "Int2":
                case "Int4":
                case "UInt2":
                case "UInt4":
                case "Integer":
                    signalInput.TypeLabel = "integer";
                    break;
                case "SingleByteString":
                case "DoubleByteString":
                case "String":
                    signalInput.TypeLabel = "string";
                    signalInput.ValueUnitOfMeasure = "string";
                    break;
                default:
                    signalInput.TypeLabel = "string";
                    break;
            }

            // Doubles are linear unless the point's own interpolation method is step, and
            // everything else is step.
            if (signalInput.TypeLabel == "double" && wonderwarePoint.TagInterpolation != "Step")
            {
                signalInput.InterpolationMethod = "Linear";
            }
            else
            {
                signalInput.InterpolationMethod = "Step";
            }

            return signalInput;
        }
    }
}
