// Stand-in for the AF SDK PI point (OSIsoft.AF.PI.PIPoint, PIPointList, PIPointType, PIPointQuery,
// PICommonPointAttributes): an archive of time-sorted values and a set of point attributes held in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Search;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.PI
{
    public enum PIPointType { Null, Int16, Int32, Float16, Float32, Float64, Digital, Timestamp, String, Blob }

    /// <summary>Names of the common point attributes.</summary>
    public static class PICommonPointAttributes
    {
        public const string ChangeDate = "changedate";
        public const string Descriptor = "descriptor";
        public const string ExtendedDescriptor = "exdesc";
        public const string EngineeringUnits = "engunits";
        public const string PointSource = "pointsource";
        public const string InstrumentTag = "instrumenttag";
        public const string ExceptionMaximum = "excmax";
        public const string Compressing = "compressing";
        public const string CompressionMaximum = "compmax";
        public const string DisplayDigits = "displaydigits";
        public const string Step = "step";
        public const string DataSecurity = "datasecurity";
        public const string PointSecurity = "ptsecurity";
        public const string PointType = "pointtype";
    }

    /// <summary>One condition on a point attribute, e.g. changedate &gt;= an ISO time.</summary>
    public class PIPointQuery
    {
        public PIPointQuery(string attributeName, AFSearchOperator op, string attributeValue)
        {
            AttributeName = attributeName;
            Operator = op;
            AttributeValue = attributeValue;
        }

        public string AttributeName { get; }
        public AFSearchOperator Operator { get; }
        public string AttributeValue { get; }

        public override string ToString() => AttributeName + " " + Operator + " " + AttributeValue;

        internal bool Matches(PIPoint point)
        {
            var stored = point.StoredAttribute(AttributeName);
            int? comparison = null;
            switch (stored)
            {
                case null:
                    return Operator == AFSearchOperator.NotEqual;
                case DateTime date:
                    comparison = date.ToUniversalTime().CompareTo(DateTime.Parse(AttributeValue, CultureInfo.InvariantCulture,
                        DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal));
                    break;
                case string text:
                    if (Operator == AFSearchOperator.Equal) return AFWildcard.IsMatch(AttributeValue, text);
                    if (Operator == AFSearchOperator.NotEqual) return !AFWildcard.IsMatch(AttributeValue, text);
                    comparison = string.Compare(text, AttributeValue, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    comparison = Convert.ToDouble(stored, CultureInfo.InvariantCulture)
                        .CompareTo(double.Parse(AttributeValue, CultureInfo.InvariantCulture));
                    break;
            }
            switch (Operator)
            {
                case AFSearchOperator.Equal: return comparison == 0;
                case AFSearchOperator.NotEqual: return comparison != 0;
                case AFSearchOperator.LessThan: return comparison < 0;
                case AFSearchOperator.LessThanOrEqual: return comparison <= 0;
                case AFSearchOperator.GreaterThan: return comparison > 0;
                case AFSearchOperator.GreaterThanOrEqual: return comparison >= 0;
            }
            throw new NotSupportedException("Operator " + Operator + " is not supported in point queries");
        }
    }

    /// <summary>
    /// A PI point. The server side keeps the attributes and the archive (values sorted by time); this object also
    /// keeps the attributes loaded into it (GetAttribute reads only those) and those set but not saved yet.
    /// </summary>
    public class PIPoint
    {
        internal PIPoint(PIServer server, int id, string name, PIPointType type)
        {
            Server = server;
            ID = id;
            Name = name;
            PointType = type;
            foreach (var pair in Defaults)
                stored[pair.Key] = pair.Value;
            stored[PICommonPointAttributes.PointType] = type.ToString();
        }

        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>
        {
            { PICommonPointAttributes.Descriptor, "" },
            { PICommonPointAttributes.ExtendedDescriptor, "" },
            { PICommonPointAttributes.EngineeringUnits, "" },
            { PICommonPointAttributes.PointSource, "L" },
            { PICommonPointAttributes.InstrumentTag, "" },
            { PICommonPointAttributes.ExceptionMaximum, 600 },
            { PICommonPointAttributes.Compressing, 1 },
            { PICommonPointAttributes.CompressionMaximum, 28800 },
            { PICommonPointAttributes.DisplayDigits, -5 },
            { PICommonPointAttributes.Step, 0 },
            { PICommonPointAttributes.DataSecurity, "piadmins: A(r,w) | PIWorld: A(r)" },
            { PICommonPointAttributes.PointSecurity, "piadmins: A(r,w) | PIWorld: A(r)" },
            { PICommonPointAttributes.ChangeDate, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) },
        };

        private readonly Dictionary<string, object> stored = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<AFValue> archive = new List<AFValue>();

        public int ID { get; }
        public string Name { get; private set; }
        public PIServer Server { get; }
        public PIPointType PointType { get; private set; }
        public bool Step => Convert.ToInt32(stored[PICommonPointAttributes.Step], CultureInfo.InvariantCulture) != 0;

        public string GetPath() => "\\\\" + Server.Name + "\\" + Name;
        public override string ToString() => Name;

        // ----- attributes -----

        internal object StoredAttribute(string name)
        {
            if (string.Equals(name, "tag", StringComparison.OrdinalIgnoreCase)) return Name;
            if (string.Equals(name, "pointid", StringComparison.OrdinalIgnoreCase)) return ID;
            lock (Server.Sync)
                return stored.TryGetValue(name, out var value) ? value : null;
        }

        /// <summary>Sets an attribute on the server side (loading the data and creating points).</summary>
        internal void Store(string name, object value)
        {
            if (string.Equals(name, PICommonPointAttributes.PointType, StringComparison.OrdinalIgnoreCase))
            {
                PointType = (PIPointType)Enum.Parse(typeof(PIPointType), value.ToString(), true);
                value = PointType.ToString();
            }
            else if (string.Equals(name, PICommonPointAttributes.Step, StringComparison.OrdinalIgnoreCase) && value is bool flag)
                value = flag ? 1 : 0;
            stored[name] = value;
        }

        /// <summary>Loads the named attributes (none named: all of them) from the server into this point.</summary>
        public void LoadAttributes(params string[] names)
        {
            Server.CheckReachable();
            lock (Server.Sync)
            {
                var wanted = names == null || names.Length == 0 ? stored.Keys.ToArray() : names;
                foreach (var name in wanted)
                {
                    if (stored.TryGetValue(name, out var value))
                        loaded[name] = value;
                }
            }
        }

        /// <summary>A loaded attribute; KeyNotFoundException when it was not loaded (or does not exist).</summary>
        public object GetAttribute(string name)
        {
            lock (Server.Sync)
            {
                if (loaded.TryGetValue(name, out var value))
                    return value;
            }
            throw new KeyNotFoundException("The attribute '" + name + "' is not loaded for PI point '" + Name + "'");
        }

        /// <summary>The loaded attributes among those named (none named: all loaded ones).</summary>
        public IDictionary<string, object> GetAttributes(params string[] names)
        {
            lock (Server.Sync)
            {
                var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                var wanted = names == null || names.Length == 0 ? loaded.Keys.ToArray() : names;
                foreach (var name in wanted)
                {
                    if (loaded.TryGetValue(name, out var value))
                        result[name] = value;
                }
                return result;
            }
        }

        /// <summary>Changes an attribute in this point only; SaveAttributes sends it to the server.</summary>
        public void SetAttribute(string name, object value)
        {
            lock (Server.Sync)
            {
                loaded[name] = value;
                pending.Add(name);
            }
        }

        private readonly HashSet<string> pending = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Saves the named changed attributes (none named: all changed) and stamps changedate.</summary>
        public void SaveAttributes(params string[] names)
        {
            Server.CheckReachable();
            lock (Server.Sync)
            {
                var toSave = names == null || names.Length == 0 ? pending.ToArray() : names;
                foreach (var name in toSave)
                {
                    if (!loaded.TryGetValue(name, out var value))
                        throw new PIException(null, "[-10403] Attribute '" + name + "' was not set on PI point '" + Name + "'", -10403);
                    Store(name, value);
                    loaded[name] = stored[name];
                    pending.Remove(name);
                }
                Store(PICommonPointAttributes.ChangeDate, Server.ServerTime.UtcTime);
                if (loaded.ContainsKey(PICommonPointAttributes.ChangeDate))
                    loaded[PICommonPointAttributes.ChangeDate] = stored[PICommonPointAttributes.ChangeDate];
            }
        }

        // ----- archive -----

        /// <summary>Adds a value from the data file (no checks).</summary>
        internal void AddArchived(AFValue value)
        {
            var index = UpperBound(value.Timestamp);
            archive.Insert(index, value);
        }

        private int LowerBound(AFTime time)
        {
            int lo = 0, hi = archive.Count;
            while (lo < hi)
            {
                var mid = (lo + hi) / 2;
                if (archive[mid].Timestamp < time) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        private int UpperBound(AFTime time)
        {
            int lo = 0, hi = archive.Count;
            while (lo < hi)
            {
                var mid = (lo + hi) / 2;
                if (archive[mid].Timestamp <= time) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        private static AFValue Copy(AFValue value, AFTime? at = null) =>
            new AFValue(null, value.Value, at ?? value.Timestamp, null, value.Status);

        private static AFValue NoData(AFTime time) => AFValue.CreateSystemStateValue(AFSystemStateCode.NoData, time);

        /// <summary>The value at a time: recorded there, else interpolated (step or non-numeric: the one before).</summary>
        internal AFValue ValueAt(AFTime time)
        {
            Server.CheckArchive();
            lock (Server.Sync)
            {
                var after = LowerBound(time);
                if (after < archive.Count && archive[after].Timestamp == time)
                    return Copy(archive[after]);
                if (after == 0)
                    return NoData(time);
                var before = archive[after - 1];
                if (after == archive.Count || Step || !before.IsGood || !archive[after].IsGood || !IsNumeric(before.Value) || !IsNumeric(archive[after].Value))
                    return Copy(before, time);
                var next = archive[after];
                var fraction = (time.UtcTime - before.Timestamp.UtcTime).Ticks / (double)(next.Timestamp.UtcTime - before.Timestamp.UtcTime).Ticks;
                var a = Convert.ToDouble(before.Value, CultureInfo.InvariantCulture);
                var b = Convert.ToDouble(next.Value, CultureInfo.InvariantCulture);
                return new AFValue(null, ConvertTo(a + (b - a) * fraction), time, null, AFValueStatus.Good);
            }
        }

        private static bool IsNumeric(object value) =>
            value is double || value is float || value is int || value is short || value is long || value is decimal;

        internal AFValue RecordedValueAt(AFTime time, AFRetrievalMode mode)
        {
            Server.CheckArchive();
            lock (Server.Sync)
            {
                switch (mode)
                {
                    case AFRetrievalMode.AtOrAfter:
                    case AFRetrievalMode.After:
                        var i = mode == AFRetrievalMode.After ? UpperBound(time) : LowerBound(time);
                        return i < archive.Count ? Copy(archive[i]) : null;
                    case AFRetrievalMode.Exact:
                        var j = LowerBound(time);
                        return j < archive.Count && archive[j].Timestamp == time ? Copy(archive[j]) : null;
                    case AFRetrievalMode.Before:
                        var k = LowerBound(time);
                        return k > 0 ? Copy(archive[k - 1]) : null;
                    default:
                        var m = UpperBound(time);
                        return m > 0 ? Copy(archive[m - 1]) : null;
                }
            }
        }

        /// <summary>
        /// Values recorded in the range (a backwards range returns them newest first). Outside adds the value before
        /// the start and the one after the end; Interpolated adds values at both ends. maxCount &gt; 0 keeps the first
        /// maxCount. Collecting more values than the server's arc max collect fails with status -11091.
        /// </summary>
        public AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues, int maxCount)
        {
            // filterExpression and includeFilteredValues are never read here, so every recorded
            // value in the range is returned, whereas the AF SDK drops values that fail the
            // expression and, when asked, marks the removed spans.
            Server.CheckArchive();
            var backwards = timeRange.StartTime > timeRange.EndTime;
            var start = backwards ? timeRange.EndTime : timeRange.StartTime;
            var end = backwards ? timeRange.StartTime : timeRange.EndTime;
            var result = new List<AFValue>();
            lock (Server.Sync)
            {
                var first = LowerBound(start);
                var last = UpperBound(end);
                for (var i = first; i < last; i++)
                    result.Add(Copy(archive[i]));
                if (boundaryType == AFBoundaryType.Outside)
                {
                    if (first > 0) result.Insert(0, Copy(archive[first - 1]));
                    if (last < archive.Count) result.Add(Copy(archive[last]));
                }
                else if (boundaryType == AFBoundaryType.Interpolated)
                {
                    if (result.Count == 0 || result[0].Timestamp != start) result.Insert(0, ValueAt(start));
                    if (result[result.Count - 1].Timestamp != end) result.Add(ValueAt(end));
                }
            }
            if (backwards) result.Reverse();
            var collected = maxCount > 0 ? Math.Min(maxCount, result.Count) : result.Count;
            if (Server.ArcMaxCollect > 0 && collected > Server.ArcMaxCollect)
                throw new PIException(null, "[-11091] Event collection exceeded the maximum allowed", -11091);
            return new AFValues(result.Take(collected));
        }

        /// <summary>The newest value (No Data at 1970 when the archive is empty).</summary>
        public AFValue Snapshot()
        {
            Server.CheckArchive();
            lock (Server.Sync)
                return archive.Count == 0 ? NoData(AFTime.MinValue) : Copy(archive[archive.Count - 1]);
        }

        public AFValue CurrentValue() => Snapshot();

        /// <summary>Deletes every value in the range, then writes the given ones.</summary>
        public AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values) =>
            ReplaceValues(timeRange, values, AFBufferOption.BufferIfPossible);

        public AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values, AFBufferOption bufferOption)
        {
            Server.CheckArchive();
            var start = timeRange.StartTime <= timeRange.EndTime ? timeRange.StartTime : timeRange.EndTime;
            var end = timeRange.StartTime <= timeRange.EndTime ? timeRange.EndTime : timeRange.StartTime;
            lock (Server.Sync)
            {
                var first = LowerBound(start);
                archive.RemoveRange(first, UpperBound(end) - first);
            }
            return UpdateValues(values, AFUpdateOption.Insert, bufferOption);
        }

        public AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption updateOption) =>
            UpdateValues(values, updateOption, AFBufferOption.BufferIfPossible);

        /// <summary>Writes values: Replace overwrites a value at the same time, Insert adds beside it, NoReplace keeps the
        /// old one, ReplaceOnly and Remove need one there. Values that do not fit the point type are reported.</summary>
        public AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption updateOption, AFBufferOption bufferOption)
        {
            // bufferOption is never read, so values go straight into the in-memory archive,
            // whereas the AF SDK may send them through the PI buffer when buffering is asked for
            // or possible.
            Server.CheckArchive();
            var errors = new AFErrors<AFValue>();
            lock (Server.Sync)
            {
                foreach (var value in values)
                {
                    AFValue toStore;
                    try
                    {
                        toStore = ToArchived(value);
                    }
                    catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                    {
                        errors.Errors[value] = new PIException(e, "[-11046] Target Date in Future or value of wrong type for point '" + Name + "': " + e.Message, -11046);
                        continue;
                    }
                    var first = LowerBound(value.Timestamp);
                    var existing = first < archive.Count && archive[first].Timestamp == value.Timestamp;
                    switch (updateOption)
                    {
                        case AFUpdateOption.Replace:
                            if (existing) archive[first] = toStore; else archive.Insert(first, toStore);
                            break;
                        case AFUpdateOption.Insert:
                        // No compression runs on any write here, so InsertNoCompression stores
                        // exactly as Insert does, whereas on a PI server Insert may pass through
                        // compression and InsertNoCompression skips it.
                        case AFUpdateOption.InsertNoCompression:
                            archive.Insert(UpperBound(value.Timestamp), toStore);
                            break;
                        case AFUpdateOption.NoReplace:
                            if (!existing) archive.Insert(first, toStore);
                            break;
                        case AFUpdateOption.ReplaceOnly:
                        case AFUpdateOption.Remove:
                            if (!existing)
                            {
                                errors.Errors[value] = new PIException(null, "[-11059] No Good Data For Calculation / no event at " + value.Timestamp, -11059);
                                break;
                            }
                            if (updateOption == AFUpdateOption.Remove) archive.RemoveAt(first); else archive[first] = toStore;
                            break;
                    }
                }
            }
            return errors;
        }

        /// <summary>The value as the archive keeps it: system states become bad enumeration values, others the point type.</summary>
        private AFValue ToArchived(AFValue value)
        {
            switch (value.Value)
            {
                case AFSystemStateCode code:
                    return new AFValue(null, new AFEnumerationValue(code.ToString(), (int)code), value.Timestamp, null, AFValueStatus.Bad);
                case AFEnumerationValue state:
                    return new AFValue(null, state, value.Timestamp, null, value.Status);
                case null:
                    return AFValue.CreateSystemStateValue(AFSystemStateCode.NoData, value.Timestamp);
            }
            if (!value.IsGood)
                return new AFValue(null, value.Value, value.Timestamp, null, value.Status);
            return new AFValue(null, ConvertTo(value.Value), value.Timestamp, null, AFValueStatus.Good);
        }

        internal object ConvertTo(object raw)
        {
            var c = CultureInfo.InvariantCulture;
            switch (PointType)
            {
                case PIPointType.Float16:
                case PIPointType.Float32: return Convert.ToSingle(raw, c);
                case PIPointType.Float64: return Convert.ToDouble(raw, c);
                case PIPointType.Int16: return Convert.ToInt16(raw, c);
                case PIPointType.Int32: return Convert.ToInt32(raw, c);
                case PIPointType.Timestamp: return raw is DateTime d ? d : DateTime.Parse(Convert.ToString(raw, c), c, DateTimeStyles.AdjustToUniversal);
                case PIPointType.String: return Convert.ToString(raw, c);
                default: return raw;
            }
        }

        // ----- searches -----

        public static PIPoint FindPIPoint(PIServer server, string name)
        {
            server.CheckReachable();
            lock (server.Sync)
            {
                var point = server.Points.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (point == null)
                    throw new PIPointInvalidException(null, "[-12011] PI Point not found '" + name + "'.", -12011, name);
                return point;
            }
        }

        public static PIPoint FindPIPoint(PIServer server, int id)
        {
            server.CheckReachable();
            lock (server.Sync)
            {
                var point = server.Points.FirstOrDefault(p => p.ID == id);
                if (point == null)
                    throw new PIPointInvalidException(null, "[-12011] PI Point not found, id " + id + ".", -12011, id.ToString(CultureInfo.InvariantCulture));
                return point;
            }
        }

        /// <summary>Points whose name and point source match the wildcard filters (null: any), with the attributes loaded.</summary>
        public static IEnumerable<PIPoint> FindPIPoints(PIServer server, string nameFilter, string sourceFilter, IEnumerable<string> attributeNames)
        {
            server.CheckReachable();
            List<PIPoint> found;
            lock (server.Sync)
                found = server.Points.Where(p => AFWildcard.IsMatch(nameFilter, p.Name) &&
                    (sourceFilter == null || AFWildcard.IsMatch(sourceFilter, Convert.ToString(p.StoredAttribute(PICommonPointAttributes.PointSource))))).ToList();
            return LoadAll(found, attributeNames);
        }

        /// <summary>Points matching every query, with the attributes loaded.</summary>
        public static IEnumerable<PIPoint> FindPIPoints(PIServer server, IEnumerable<PIPointQuery> queries, IEnumerable<string> attributeNames)
        {
            server.CheckReachable();
            var conditions = queries.ToList();
            List<PIPoint> found;
            lock (server.Sync)
                found = server.Points.Where(p => conditions.All(q => q.Matches(p))).ToList();
            return LoadAll(found, attributeNames);
        }

        private static IEnumerable<PIPoint> LoadAll(List<PIPoint> points, IEnumerable<string> attributeNames)
        {
            var names = attributeNames?.ToArray() ?? new string[0];
            if (names.Length > 0)
            {
                foreach (var point in points)
                    point.LoadAttributes(names);
            }
            return points;
        }

        internal void UnloadAttributes(ICollection<string> except)
        {
            lock (Server.Sync)
            {
                foreach (var name in loaded.Keys.ToList())
                {
                    if (except == null || !except.Contains(name))
                        loaded.Remove(name);
                }
            }
        }
    }

    public class PIPointList : List<PIPoint>
    {
        public PIPointList()
        {
        }

        public PIPointList(IEnumerable<PIPoint> points) : base(points)
        {
        }

        public void LoadAttributes(params string[] names)
        {
            foreach (var point in this)
                point.LoadAttributes(names);
        }

        public void UnloadAllAttributes(params string[] except)
        {
            var keep = new HashSet<string>(except ?? new string[0], StringComparer.OrdinalIgnoreCase);
            foreach (var point in this)
                point.UnloadAttributes(keep);
        }
    }
}
