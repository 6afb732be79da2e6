using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common.Utilities
{
    public class PISeriesRequestUtilities
    {
        /// <summary>
        /// Not all Attributes support RecordedValues. This allows us to gracefully fall back to InterpolatedValues
        /// when RecordedValues is not appropriate.
        /// </summary>
        private static bool supportsRecordedValues(IAFAttribute afAttribute)
        {
            return (afAttribute.SupportedDataMethods & AFDataMethods.RecordedValues) != 0;
        }

        private static DateTime afOrPiServerTime(IAFAttribute afAttribute)
        {
            // Points served through a PI Point data reference use their own data server's clock.
            // Everything else uses the PI system's clock.
            return afAttribute.DataReference?.Name == PI_POINT ? afAttribute.DataReference.PIPoint.Server.ServerTime.UtcTime : afAttribute.PISystem.ServerTime.UtcTime;
        }

        /// <summary>
        /// Attempt to retrieve the current PI value. If that's not possible, then get the snapshot value.
        /// </summary>
        private static DateTime? getCurrentValueOrSnapshot(IPIPoint piPoint)
        {
            AFValue piValue;
            try
            {
                piValue = piPoint.CurrentValue();
            }
            catch (MissingMethodException)
            {
                // PI SDK < 2.9, does not have CurrentValue() method
                piValue = piPoint.Snapshot();
            }

            // Null when neither call returned a value.
            return piValue?.Timestamp.UtcTime;
        }

        public static TimeInstant GetLastCertainTime(IPIPoint piPoint)
        {
            var snapshotTime = getCurrentValueOrSnapshot(piPoint);

            // One unit before the latest value's time. Null means the point has no value.
            return snapshotTime == null ? null : new TimeInstant(snapshotTime.Value).Decrement();
        }

        public static TimeInstant GetLastCertainTime(IAFAttribute afAttribute)
        {
            if (!supportsRecordedValues(afAttribute))
            {
                // Null signals that a last certain time cannot be found without RecordedValues.
                return null;
            }
            var lastValueFrom = afAttribute.RecordedValue(afOrPiServerTime(afAttribute))?.Timestamp.UtcTime;

            // Zero when nothing is recorded up to server time. One unit before the last recorded
            // value otherwise.
            return lastValueFrom == null ? new TimeInstant(0) : new TimeInstant(lastValueFrom.Value).Decrement();
        }

        public static IEnumerable<Sample> HandleSeriesRequest(
            GetSamplesParameters samplesParameters,
            IAFAttribute afAttribute,
            TimeInstant lastCertainSignalKey,
            ArcMaxCollectHelper arcMaxCollectHelper)
        {
            var isPiPoint = afAttribute.DataReference?.Name == PI_POINT;
            var supportsRecordedValues = PISeriesRequestUtilities.supportsRecordedValues(afAttribute);

            ValuesFunction valuesFn;
            if (supportsRecordedValues)
            {
                valuesFn = (timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount) =>
                {
                    return afAttribute.Data.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount);
                };
            }
            else
            {
                valuesFn = (timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount) =>
                {
                    // Falls back to GetValues, which only takes the range and count; the boundary
                    // type and filter arguments are ignored.
                    return afAttribute.GetValues(timeRange, maxCount);
                };
            }
            
            var convertValueFn = getConvertValueFn(afAttribute.Type);
            // The first moment after the last certain key, rounded down to a 100 ns tick. NoData
            // markers at or after this time are treated as "no data yet" and are dropped.
            var expandedKeyAsAFTime = (AFTime)lastCertainSignalKey.Increment().ToDateTimeRoundDownTo100ns();
            return handleSeriesRequest(
                samplesParameters, 
                valuesFn, 
                convertValueFn, 
                arcMaxCollectHelper, 
                afOrPiServerTime(afAttribute), 
                expandedKeyAsAFTime, 
                isPiPoint, 
                supportsRecordedValues);
        }

        public static IEnumerable<Sample> HandleSeriesRequest(
            GetSamplesParameters samplesParameters,
            IPIServer piServer,
            TimeInstant lastCertainSignalKey,
            ArcMaxCollectHelper arcMaxCollectHelper)
        {
            var pi = PIUtilities.PIPointFromDataID(piServer, samplesParameters.DataId);

            getCurrentValueOrSnapshot(pi);

            var valuesFn = new ValuesFunction((timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount) =>
            {
                return pi.RecordedValues(timeRange, boundaryType, filterExpression, includeFilteredValues, maxCount);
            });
            var convertValueFn = getConvertValueFn(pi.PointType);
            var expandedKeyAsAFTime = (AFTime)lastCertainSignalKey.Increment().ToDateTimeRoundDownTo100ns();
            // A PI point always goes down the RecordedValues branch, because queryPiPoint is true.
            return handleSeriesRequest(samplesParameters, valuesFn, convertValueFn, arcMaxCollectHelper, piServer.ServerTime.UtcTime, expandedKeyAsAFTime, true, false);
        }

        /// <summary>
        /// Handle a request for samples from one AFAttribute or PIPoint.
        /// </summary>
        private static IEnumerable<Sample> handleSeriesRequest(
            GetSamplesParameters samplesParameters, 
            ValuesFunction valuesFn, 
            ConvertValueFunction convertValueFn, 
            ArcMaxCollectHelper arcMaxCollectHelper,
            DateTime serverTimeUtc,
            AFTime lastCertainTime,
            bool queryPiPoint,
            bool useRecordedValues = false)
        {
            var stopwatch = StopwatchExtensions.StartNew();
            // Widen both ends by NANOSECONDS_TO_EXPAND and round outward to whole 100 ns ticks, so
            // samples at the very edges are returned. For example, a start of 1,000,050,000 ns
            // becomes 1,000,034,000 ns, which rounds down to 1,000,034,000 ns, a multiple of 100.
            var requestStart =
                new TimeInstant(samplesParameters.StartTime.Timestamp - NANOSECONDS_TO_EXPAND).ToDateTimeRoundDownTo100ns();
            var requestEnd =
                new TimeInstant(samplesParameters.EndTime.Timestamp + NANOSECONDS_TO_EXPAND).ToDateTimeRoundUpTo100ns();
            if (requestStart < PIConstants.PiMinimumTime)
            {
                requestStart = PIConstants.PiMinimumTime;
            }

            if (requestEnd < PIConstants.PiMinimumTime)
            {
                requestEnd = PIConstants.PiMinimumTime;
            }

            // AFTime.MinValue is how the server reports that its time is unknown.
            if (serverTimeUtc == AFTime.MinValue.UtcTime)
            {
                // The server time cannot be determined. Assume server time is 100 milliseconds in the past
                // just in case, to avoid pushing bogus data points into the future.
                serverTimeUtc = DateTime.UtcNow.AddMilliseconds(-100);
            }

            // A start later than the server clock would ask for the future, so it is pulled back
            // to one tick before server time. The interval then always has at least one tick
            // before "now".
            if (requestStart > serverTimeUtc)
            {
                requestStart = serverTimeUtc.AddTicks(-1);
            }

            var badSampleEnumValues = new List<AFEnumerationValue>();
            var badSamplesOtherTypes = new List<AFValue>();

            try
            {
                var hasMoreSamples = true;

                var queryRangeMax = new TimeSpan();
                var intervalStart = new DateTime(requestStart.Ticks);
                var lastTimestamp = (AFTime) DateTime.MinValue;
                // Twenty more than the caller asked for. The boundary samples on each side, and
                // duplicates that get dropped, would otherwise eat into the requested count.
                var inflatedSampleLimit = samplesParameters.SampleLimit + 20;

                // A SampleLimit of zero or less makes no request at all and yields nothing.
                while (hasMoreSamples && samplesParameters.SampleLimit > 0)
                {
                    AFTimeRange interval;
                    // queryRangeMax is zero until an interpolated request proves too large. Only
                    // the interpolated branch ever sets it.
                    if (queryRangeMax.Ticks == 0)
                    {
                        // When queryRangeMax is unset we want to do one request for the whole time range.  Hopefully the
                        // data isn't too dense and we're done!
                        interval = new AFTimeRange(requestStart, requestEnd);
                    }
                    else
                    {
                        // Otherwise, create an interval of queryRangeMax size
                        interval = new AFTimeRange(intervalStart, intervalStart.Add(queryRangeMax));
                    }

                    AFValues afValues = new AFValues();
                    int currentSampleLimit;
                    // Each pass either breaks with afValues filled, or lowers the limit or the
                    // interval and tries again. The helper must keep shrinking the limit, or this
                    // loop never ends.
                    while(true)
                    {
                        // Asked again on every retry, because ThisSampleLimitIsTooLarge changes
                        // what the helper returns.
                        currentSampleLimit = arcMaxCollectHelper.CalculateSampleLimit(inflatedSampleLimit);
                        RequestCancellation.Check();
                        
                        // We don't know whether or not the data is too dense in advance, so just try making a request
                        // using RecordedValues or GetValues.  In the case of PIPoint, we are always guaranteed one
                        // sample before the interval and one sample after.
                        // In the (common) case of most PI attributes we will get exactly one sample before/one after
                        // but in the case of some calculated attributes, we will only get one sample total.
                        if (queryPiPoint || useRecordedValues)
                        {
                            // A request that exceeds the server's maximum event collection fails and is retried
                            // with a smaller sample limit.
                            try
                            {
                                Func<string> writeLog = () => "Requesting samples from AFSDK for Data ID " +
                                    $"{samplesParameters.DataId} over interval {interval} " +
                                    $"with sample limit {currentSampleLimit}";
                                StopwatchExtensions.LogIfSlow(() =>
                                {
                                    afValues = valuesFn.Invoke(
                                        interval, AFBoundaryType.Outside, "", true, currentSampleLimit);
                                }, writeLog, 10000);
                            }
                            catch (PIException piException)
                            {
                                if (piException.Message.Contains(MAX_COLLECT_EXCEPTION_STATUS_CODE))
                                {
                                    arcMaxCollectHelper.ThisSampleLimitIsTooLarge(currentSampleLimit);
                                    // The server rejected this limit. Record it and retry the same
                                    // interval with the smaller limit the helper now gives.
                                    continue;
                                }

                                throw;
                            }

                            // The max-collect failure can also come back inside the values instead
                            // of as a thrown exception, so both paths back off the same way.
                            if (requestWasTooLarge(afValues))
                            {
                                arcMaxCollectHelper.ThisSampleLimitIsTooLarge(currentSampleLimit);
                                continue;
                            }

                            throwCertainLoneAFValueExceptions(afValues);

                            // If we had to limit the number of samples we fetched, then we can infer that there are
                            // more samples left and we need to shift our request to start from the end of what we
                            // just read.
                            // We can only stop reading in the case where we've fetched all the samples in the read.
                            hasMoreSamples = afValues.Count >= currentSampleLimit;

                            arcMaxCollectHelper.ThisSampleCountWorked(afValues.Count);
                            break;
                        }
                        else
                        {
                            // Because our expanded request will generate a strange-looking series with a value at
                            // the beginning and end we will need to remove those and move intervalStart/request
                            // start appropriately.
                            // remove results at the front and end of the request interval
                            var expandedInterval = 
                                getExpandedInterval(requestStart, interval, samplesParameters.MaxInterpolation);
                            // A maxCount of 0 is passed here, so this branch is limited by
                            // interval size, not by a sample count.
                            var candidateAFValues = valuesFn.Invoke(expandedInterval, AFBoundaryType.Outside, "", true, 0);
                            if (!requestWasTooLarge(candidateAFValues))
                            {
                                throwCertainLoneAFValueExceptions(candidateAFValues);
                                afValues.AddRange(removeDefaultInterpolatedValues(candidateAFValues, expandedInterval));
                                
                                // Our expanded request starts from the previous interval's start, so add the entire interval.
                                intervalStart = intervalStart.Add(queryRangeMax);
                                
                                // Are there more samples, based on this single interval?
                                hasMoreSamples = interval.EndTime.UtcTime < requestEnd;
                                break;
                            }

                            // the request was too large, so back off and try a smaller interval
                            queryRangeMax = new TimeSpan(interval.Span.Ticks / 2);

                            // requestStart may have been adjusted by the server time check above
                            interval = calculateNewInterval(queryRangeMax, requestStart, samplesParameters.DataId);
                        }
                    }

                    for (int i = 0; i < afValues.Count; i++)
                    {
                        var afValue = afValues.ElementAt(i);

                        var isDuplicateTimestamp = false;

                        // Within a run of equal timestamps, only the last one is kept.
                        if (i < afValues.Count - 1 && afValues.ElementAt(i + 1).Timestamp == afValue.Timestamp)
                        {
                            // If the current sample timestamp is exactly equal to the next sample timestamp,
                            // then skip it and use the next one
                            isDuplicateTimestamp = true;
                        }
                        else if (hasMoreSamples && i == afValues.Count - 1)
                        {
                            // Every sample in a full page shares one timestamp, so resuming at
                            // that timestamp would return the same page again. The start is moved
                            // 1 ms past it, and any other samples at that key are lost.
                            if (afValues.ElementAt(0).Timestamp == afValues.ElementAt(afValues.Count - 1).Timestamp)
                            {
                                // If the first sample is the same as the last sample, then return it and move the
                                // request past this timestamp
                                log.WarnFormat("Too many samples at key {0}, returning the last one received from PI with a sample limit of {1}",
                                    afValue.Timestamp, currentSampleLimit);
                                // Rounded up to a 100 ns tick before the millisecond is added, so
                                // the next page starts strictly after this key.
                                requestStart = new TimeInstant((DateTime) afValue.Timestamp).ToDateTimeRoundUpTo100ns().AddMilliseconds(1);
                            }
                            else
                            {
                                // Otherwise, skip it and push the request back to the latest timestamp found so far.
                                isDuplicateTimestamp = true;
                                // The last sample of a full page may be cut off among its
                                // equal-timestamp neighbours. It is skipped here and fetched again
                                // as the start of the next page.
                                requestStart = (DateTime) afValue.Timestamp;
                            }
                        }

                        // lastTimestamp only grows, so a sample at or before one already yielded
                        // is never yielded twice across pages.
                        if (!isDuplicateTimestamp && afValue.Timestamp > lastTimestamp)
                        {
                            // Make sure we always push forward, in case we've fetched disordered data
                            lastTimestamp = afValue.Timestamp;

                            // Resume point for the next page: the latest yielded timestamp.
                            if (afValue.Timestamp.UtcTime > requestStart)
                            {
                                // Same as the line a couple lines above, push the request back to the latest timestamp found so far.
                                requestStart = (DateTime) afValue.Timestamp;
                            }
                            var sample = new Sample {Key = new TimeInstant(afValue.Timestamp.UtcTime)};
                            if (afValue.IsGood)
                            {
                                convertValueFn(sample, afValue.Value);
                            }
                            else
                            {
                                if (afValue.Value is AFEnumerationValue badEnumValue)
                                {
                                    badSampleEnumValues.Add(badEnumValue);
                                    // Trailing NoData after the last certain time only means
                                    // nothing has arrived yet. Emitting it would overwrite real
                                    // data later.
                                    if (isNoDataMarker(badEnumValue) && afValue.Timestamp.CompareTo(lastCertainTime) >= 0)
                                    {
                                        // We don't want to bulldoze PI data in the UI when there's not any data for now
                                        continue;
                                    }
                                    // A NoData marker at or before the start is often just the
                                    // boundary value the server returns "outside" the range.
                                    if (isNoDataMarker(badEnumValue) && afValue.Timestamp.CompareTo(requestStart) <= 0)
                                    {
                                        // A NoData marker at or before the request start is only returned if a value
                                        // is actually recorded at that timestamp around the request start.
                                        var snapshotTimeRange = new AFTimeRange(requestStart.Subtract(TimeSpan.FromSeconds(1)), requestStart.Add(TimeSpan.FromSeconds(1)));
                                        // Extra query of ±1 s around requestStart. The marker is
                                        // kept only if one with the same timestamp is recorded
                                        // there.
                                        if (valuesFn.Invoke(snapshotTimeRange, 
                                                AFBoundaryType.Outside, "", true, currentSampleLimit).Where(s => s.Timestamp == afValue.Timestamp).Count() == 0)
                                        {
                                            // We don't want to bulldoze PI data in the UI when there's not any data for now
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    badSamplesOtherTypes.Add(afValue);
                                    // Exception-valued samples after the last certain time are
                                    // dropped for the same reason as trailing NoData.
                                    if (afValue.Value is InvalidOperationException && afValue.Timestamp.CompareTo(lastCertainTime) >= 0)
                                    {
                                        // We don't want to bulldoze PI data in the UI when there's not any data for now
                                        continue;
                                    }
                                }
                            }

                            yield return sample;
                        }
                    }
                }
            }
            finally
            {
                // This runs in a finally block, so it also runs when the caller stops enumerating
                // early or a request throws. Counts cover only the samples processed so far.
                if (badSampleEnumValues.Count > 0)
                {
                    // Log a nice summary of bad result values we ran into
                    var badEnumValueCounts = string.Join(", ", badSampleEnumValues.GroupBy(badSample => badSample.Value).
                        Select(group => group.First().Name + " x" + group.Count()));
                    log.Debug("Handled AFSystemStateCodes: " + badEnumValueCounts);
                }

                if (badSamplesOtherTypes.Count > 0)
                {
                    // Log a nice summary of bad result values we ran into
                    var badTypeCounts = string.Join(", ", badSamplesOtherTypes.GroupBy(badSample => badSample.Value.GetType()).
                        Select(group => group.First().Value.GetType() + " x" + group.Count()));
                    log.WarnFormat("Included {0} 'bad' samples in result with unexpected types={1}", badSamplesOtherTypes.Count, badTypeCounts);
                }

                stopwatch.Stop("Time to create AF timeseries response");
            }
        }

        internal delegate void ConvertValueFunction(Sample sample, object piValue);
            
        internal static ConvertValueFunction getConvertValueFn(Type pointType)
        {
            ConvertValueFunction convertValueFn;
            switch (Type.GetTypeCode(pointType))
            {
                case TypeCode.DateTime:
                    // DateTime values become TimeInstant timestamps, not strings.
                    convertValueFn = (sample, piValue) => { sample.Value = TimeInstant.DateTimeToTimestamp((DateTime) piValue); };
                    break;
                case TypeCode.Single:
                case TypeCode.Double:
                    convertValueFn = (sample, piValue) => { sample.Value = Convert.ToDouble(piValue); };
                    break;
                case TypeCode.Boolean:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    convertValueFn = (sample, piValue) => { sample.Value = Convert.ToInt64(piValue); };
                    break;
                default:
                    // Attribute types outside the cases above are converted by their runtime
                    // value, so one attribute can produce mixed value kinds.
                    convertValueFn = (sample, piValue) =>
                    {
                        if (piValue is AFEnumerationValue afEnumerationValue)
                        {
                            sample.Value = encodeEnumeration(afEnumerationValue);
                        }
                        else if (piValue is Single || piValue is Double)
                        {
                            sample.Value = Convert.ToDouble(piValue);
                        }
                        else if (piValue is Boolean || piValue is Int16 || piValue is Int32 || piValue is Int64 ||
                                 piValue is UInt16 || piValue is UInt32 || piValue is UInt64)
                        {
                            sample.Value = Convert.ToInt64(piValue);
                        }
                        else
                        {
                            // Default all other types to string
                            sample.Value = Convert.ToString(piValue);
                        }
                    };
                    break;
            }

            return convertValueFn;
        }

        internal static ConvertValueFunction getConvertValueFn(PIPointType pointType)
        {
            ConvertValueFunction convertValueFn;
            switch (pointType)
            {
                case PIPointType.Timestamp:
                    convertValueFn = (sample, piValue) => { sample.Value = TimeInstant.DateTimeToTimestamp((DateTime)piValue); };
                    break;
                case PIPointType.Float64:
                case PIPointType.Float32:
                case PIPointType.Float16:
                    convertValueFn = (sample, piValue) => { sample.Value = Convert.ToDouble(piValue); };
                    break;
                case PIPointType.Int16:
                case PIPointType.Int32:
                    convertValueFn = (sample, piValue) => { sample.Value = Convert.ToInt64(piValue); };
                    break;
                case PIPointType.Digital:
                    convertValueFn = (sample, piValue) => { sample.Value = encodeEnumeration((AFEnumerationValue)piValue); };
                    break;
                case PIPointType.Blob:
                    // Blob contents are never passed on; every blob sample carries an empty
                    // string.
                    convertValueFn = (sample, piValue) => { sample.Value = ""; };
                    break;
                default:
                    convertValueFn = (sample, piValue) => { sample.Value = piValue.ToString(); };
                    break;
            }

            return convertValueFn;
        }
        
        private static string encodeEnumeration(AFEnumerationValue enumValue)
        {
            // The braces are literal, since this is not an interpolated string. For example, Value
            // 3 with Name "On" gives ENUM{{3|On}}.
            return "ENUM{{" + enumValue.Value + "|" + enumValue.Name + "}}";
        }

        /// <summary>
        /// Expand the requested interval by our maxInterpolation so we don't miss any interpolated values
        /// (assuming they are possible within our max interpolation).  Need to expand backward almost an extra
        /// tick so we don't double-count the last value from the previous interval.
        /// </summary>
        internal static AFTimeRange getExpandedInterval(DateTime requestStart, AFTimeRange interval,
            long maxInterpolation)
        {
            // maxInterpolation is in nanoseconds; dividing by 100 gives ticks. For example,
            // 1,000,000 ns becomes 10,000 ticks, plus 1 more. The start is taken from
            // requestStart, not from interval.StartTime.
            var expandedStart = requestStart.AddTicks(maxInterpolation / -100 - 1);
            if (expandedStart < PIConstants.PiMinimumTime)
                expandedStart = PIConstants.PiMinimumTime;
            // The end is widened by the same amount, but it is not capped against server time.
            return new AFTimeRange(expandedStart, interval.EndTime.UtcTime.AddTicks(maxInterpolation / 100 + 1));
        }

        // Default interpolation in PI System for the start/end of a request is to interpolate a value at that
        // exact start/stop; we want to remove these default values before adding them to our timeseries.
        // https://osisoft.atlassian.net/wiki/spaces/PA/pages/16089572/Recorded+and+Interpolated+Data
        private static AFValues removeDefaultInterpolatedValues(
            AFValues candidateAFValues,
            AFTimeRange extendedInterval)
        {
            // The edge value is assumed to be the first element when any value falls on the start,
            // and the last when any falls on the end.
            if (candidateAFValues.Any(t => t.Timestamp == extendedInterval.StartTime))
            {
                candidateAFValues.RemoveAt(0);
            }

            if (candidateAFValues.Any(t => t.Timestamp == extendedInterval.EndTime))
            {
                candidateAFValues.RemoveAt((candidateAFValues.Count) - 1);
            }

            return candidateAFValues;
        }

        private static void throwCertainLoneAFValueExceptions(AFValues afValues)
        {
            // Only a single exception value is thrown. Exceptions mixed in with other values pass
            // on as bad samples, and the one exact message listed here is allowed through.
            if (afValues != null && afValues.Count == 1 && afValues.First().Value is Exception response &&
                !new List<string>() { "Data was not available for Attribute" }.Contains(response.Message))
            {
                throw response;
            }
        }

        private static bool requestWasTooLarge(AFValues afValues)
        {
            // Only the first value is inspected for the max-collect status code.
            return afValues != null && afValues.Any() &&
                   afValues.First().Value is Exception response && response.Message.Contains(MAX_COLLECT_EXCEPTION_STATUS_CODE);
        }

        /// <summary>
        /// Calculates the new request interval by starting from where the last interval began
        /// adding the new maximum interval span size
        /// </summary>
        private static AFTimeRange calculateNewInterval(TimeSpan queryRangeMax, DateTime requestStart, string dataId)
        {
            var interval = new AFTimeRange(requestStart, requestStart.Add(queryRangeMax));
            // The 30 s floor bounds the halving and turns endless back-off into a clear error.
            if (interval.Span.TotalSeconds <= 30)
            {
                // This shouldn't ever happen but is a good saftey in case there's a crazy amount of data in a
                // single second
                throw new InvalidOperationException($"Error getting all samples for {dataId}. The data is likely too dense.");
            }

            return interval;
        }
        
        private static readonly string PI_POINT = "PI Point"; 
        /// <summary>
        /// The status code in square brackets, matched as a substring of exception messages.
        /// </summary>
        private static readonly string MAX_COLLECT_EXCEPTION_STATUS_CODE = $"[{PIConstants.PIStatusCodes.EventCollectionExceededMaximumAllowed}]";
        private static readonly AFSDKVersion piSystemVersion = AFSDKVersionExtensions
            .FromVersionString(new PISystems().Version);
        protected static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /*
        Long story short, PI Server has for years stored timestamps to 100ns accuracy rather than just ticks.
        The AFSDK exposes this 100ns-accuracy value as a UTC DateTime, so we lose some accuracy when converting
        that to a ticks-based TimeInstant.  So, we decided to always expand the requested interval by a tiny bit
        over this 100ns accuracy to make sure we get data at the extreme edges of our requested interval.
        */
        private static readonly long NANOSECONDS_TO_EXPAND = 16000; // 16 microseconds

        private delegate AFValues ValuesFunction(
            AFTimeRange timeRange,
            AFBoundaryType boundaryType,
            string filterExpression,
            bool includeFilteredValues,
            int maxCount);

        /// <summary>
        /// We can utilize RecordedValues() query mode for only those attribute/PIPoint types that are not in this list.
        /// These certain types of Attributes/PIPoints never have samples at exactly the expected time and are
        /// instead guaranteed to only have the samples generated by the AFSDK via Interpolation.
        /// </summary>
        private static bool isAFInt(IAFAttribute afAttribute)
        {
            switch (Type.GetTypeCode(afAttribute.Type))
            {
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// We can utilize RecordedValues() query mode for only those attribute/PIPoint types that are not in this list.
        /// These certain types of Attributes/PIPoints never have samples at exactly the expected time and are
        /// instead guaranteed to only have the samples generated by the AFSDK via Interpolation.
        /// </summary>
        private static bool isPIFloat(IPIPoint piPoint)
        {
            return piPoint.PointType == (PIPointType.Float16) ||
                piPoint.PointType == (PIPointType.Float32) || piPoint.PointType == (PIPointType.Float64);
        }

        /// <summary>
        /// In some cases (specific states of ARC C++ workers) we expect to receive NoData samples from the AFSDK, so we
        /// want to swallow these "Bad" System State codes and return these as no data instead of as error strings.
        /// </summary>
        private static bool isNoDataMarker(AFEnumerationValue value)
        {
            // PI SDK System State Code 248 is NoData
            return value.Value == 248;
        }
    }
}
