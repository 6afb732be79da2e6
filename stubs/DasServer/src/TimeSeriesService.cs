// Stand-in for the plant Data Access Service's WCF time-series service (IWCFTimeSeries): finds, browses, reads and
// writes the tags of the data file's tag sources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using DataAccessServiceClients.WCFTimeSeries;

namespace DasServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TimeSeriesService : IWCFTimeSeries
    {
        public const string NoResults = "No results were returned by plugins";

        private readonly DasData data;
        private readonly object sync = new object();

        /// <summary>Requests served, by operation name (a retried call counts twice).</summary>
        public readonly Dictionary<string, int> Calls = new Dictionary<string, int>();

        /// <summary>The session (one per client channel) of each request served, in order.</summary>
        public readonly List<string> Sessions = new List<string>();

        public TimeSeriesService(DasData data)
        {
            this.data = data;
        }

        private void Count(string operation)
        {
            lock (sync)
            {
                Calls.TryGetValue(operation, out var n);
                Calls[operation] = n + 1;
                Sessions.Add(OperationContext.Current?.SessionId);
            }
        }

        public GetSupportedAggregationsResponseMessage GetSupportedAggregations(GetSupportedAggregationsRequestMessage request)
        {
            Count("GetSupportedAggregations");
            var key = request.ItemKey ?? "";
            var source = data.FindSource(key.Split(':')[0]);
            if (source == null)
            {
                throw Fault("Unknown tag source '" + key + "'");
            }
            return new GetSupportedAggregationsResponseMessage(source.Aggregations.ToArray());
        }

        public GetTimeSeriesValuesResponseMessage GetTimeSeriesValues(GetTimeSeriesValuesRequestMessage request)
        {
            Count("GetTimeSeriesValues");
            var lists = Read(request.Filter);
            if (lists.All(l => l.Values == null || l.Values.Length == 0) && lists.All(l => l.ErrorInformation == null))
            {
                throw Fault(NoResults);
            }
            return new GetTimeSeriesValuesResponseMessage(lists);
        }

        public BatchGetTimeSeriesValuesResponseMessage BatchGetTimeSeriesValues(BatchGetTimeSeriesValuesRequestMessage request)
        {
            Count("BatchGetTimeSeriesValues");
            var answer = new Dictionary<string, TimeSeriesValueList[]>();
            foreach (var filter in request.Filters ?? new Dictionary<string, GetTimeSeriesValueFilter>())
            {
                answer[filter.Key] = Read(filter.Value);
            }
            // The service answers a read that finds no recorded value in any range with a fault, not an empty list.
            var all = answer.Values.SelectMany(l => l).ToList();
            if (all.All(l => l.Values == null || l.Values.Length == 0) && all.All(l => l.ErrorInformation == null))
            {
                throw Fault(NoResults);
            }
            return new BatchGetTimeSeriesValuesResponseMessage(answer);
        }

        /// <summary>
        /// The recorded values of each item in [StartTime, EndTime], in time order. With IncludesBounds the last value
        /// before the start and the first after the end are added around them (only when the range itself holds
        /// values). At most MaxRows values per item when MaxRows is positive.
        /// </summary>
        private TimeSeriesValueList[] Read(GetTimeSeriesValueFilter filter)
        {
            var start = ToTime(filter.StartTime, DateTime.MinValue);
            var end = ToTime(filter.EndTime, DateTime.MaxValue);
            var lists = new List<TimeSeriesValueList>();
            foreach (var key in filter.ItemKeys ?? new string[0])
            {
                var tag = data.FindTag(key);
                if (tag == null)
                {
                    lists.Add(new TimeSeriesValueList { ItemKey = key, ErrorInformation = "Tag '" + key + "' was not found" });
                    continue;
                }
                List<RecordedValue> values;
                lock (sync)
                {
                    var series = tag.Series.Values;
                    values = series.Where(v => v.Time >= start && v.Time <= end).ToList();
                    if (filter.IncludesBounds && values.Count > 0)
                    {
                        var before = series.LastOrDefault(v => v.Time < start);
                        var after = series.FirstOrDefault(v => v.Time > end);
                        if (before != null) values.Insert(0, before);
                        if (after != null) values.Add(after);
                    }
                }
                if (filter.MaxRows > 0)
                {
                    values = values.Take(filter.MaxRows).ToList();
                }
                lists.Add(new TimeSeriesValueList
                {
                    ItemKey = key,
                    UnitOfMeasure = tag.UnitOfMeasure,
                    Values = values.Select(v => new TimeSeriesValue
                    {
                        Timestamp = v.Time,
                        Value = v.Value,
                        Quality = (Quality)Enum.Parse(typeof(Quality), v.Quality, true),
                        HistorianQuality = HistorianQuality.Raw
                    }).ToArray()
                });
            }
            return lists.ToArray();
        }

        private static DateTime ToTime(object value, DateTime otherwise)
        {
            switch (value)
            {
                case DateTime time:
                    return time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
                case string text when !string.IsNullOrWhiteSpace(text):
                    return DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
                default:
                    return otherwise;
            }
        }

        public WriteTimeSeriesValuesResponseMessage WriteTimeSeriesValues(WriteTimeSeriesValuesRequestMessage request)
        {
            Count("WriteTimeSeriesValues");
            var answer = new Dictionary<string, TimeSeriesWriteStatusList>();
            foreach (var item in request.TimeSeriesTagWriteValueList ?? new Dictionary<string, TimeSeriesWriteValueList>())
            {
                var tag = data.FindTag(item.Key);
                var statuses = new List<TimeSeriesWriteStatus>();
                foreach (var value in item.Value.Values ?? new TimeSeriesWriteValue[0])
                {
                    var status = new TimeSeriesWriteStatus { Timestamp = value.Timestamp, Value = value.Value };
                    if (tag == null)
                    {
                        status.Number = 1;
                        status.Description = "Tag '" + item.Key + "' was not found";
                    }
                    else if (!tag.Source.CanWrite)
                    {
                        status.Number = 2;
                        status.Description = "Tag source '" + tag.Source.Name + "' is read-only";
                    }
                    else
                    {
                        var time = value.Timestamp.Kind == DateTimeKind.Local ? value.Timestamp.ToUniversalTime() : value.Timestamp;
                        lock (sync)
                        {
                            tag.Series[time] = new RecordedValue(time, value.Value, value.Quality.ToString());
                        }
                        status.Number = 0;
                        status.Description = "Written";
                    }
                    statuses.Add(status);
                }
                answer[item.Key] = new TimeSeriesWriteStatusList { Statuses = statuses.ToArray() };
            }
            return new WriteTimeSeriesValuesResponseMessage(answer);
        }

        public FindTagsResponseMessage FindTags(FindTagsRequestMessage request)
        {
            Count("FindTags");
            var found = new List<TimeSeriesTagDetails>();
            foreach (var filter in request.FindTagFilterList ?? new FindTagFilter[0])
            {
                var tags = Match(filter, null);
                if (filter.MaxCount.HasValue && filter.MaxCount.Value > 0)
                {
                    tags = tags.Take(filter.MaxCount.Value);
                }
                found.AddRange(tags.Select(Details));
            }
            return new FindTagsResponseMessage(found.ToArray());
        }

        /// <summary>
        /// Like FindTags, with facet filters (unit, type, time range behaviour), the properties the patterns are
        /// matched in, and paging: SearchIndex is the offset to start at, MaxCount the page size. The answer's
        /// SearchIndex gives, per tag source, the offset of the next page, or -1 when there is none.
        /// </summary>
        public BrowseTagsResponseMessage BrowseTags(BrowseTagsRequestMessage request)
        {
            Count("BrowseTags");
            var found = new List<TimeSeriesTagDetails>();
            var next = new Dictionary<string, int>();
            foreach (var filter in request.BrowseTagsFilterList ?? new BrowseTagsFilter[0])
            {
                var tags = Match(filter, filter.TagPropertyNames).Where(t => MatchesFacets(t, filter.FacetSearch)).ToList();
                var page = tags.Skip(Math.Max(0, filter.SearchIndex));
                if (filter.MaxCount.HasValue && filter.MaxCount.Value > 0)
                {
                    page = page.Take(filter.MaxCount.Value);
                }
                var pageList = page.ToList();
                found.AddRange(pageList.Select(Details));
                var end = Math.Max(0, filter.SearchIndex) + pageList.Count;
                next[filter.TagSource ?? ""] = end < tags.Count ? end : -1;
            }
            return new BrowseTagsResponseMessage(new BrowseTagDetails { TagDetailList = found.ToArray(), SearchIndex = next });
        }

        private IEnumerable<TagData> Match(FindTagFilter filter, TagPropertyNames[] searchIn)
        {
            var source = data.FindSource(filter.TagSource);
            if (source == null)
            {
                return Enumerable.Empty<TagData>();
            }
            IEnumerable<TagData> tags = source.Tags;
            if (filter.ContextFilters != null)
            {
                foreach (var context in filter.ContextFilters)
                {
                    tags = tags.Where(t => t.Attributes.TryGetValue(context.Key, out var v) && string.Equals(Convert.ToString(v), Convert.ToString(context.Value), StringComparison.OrdinalIgnoreCase));
                }
            }
            // Without pattern matching, or with no pattern, the filter stands for every tag of the source.
            if (!filter.IsPatternMatch || filter.NamePatterns == null || filter.NamePatterns.Length == 0)
            {
                return tags.ToList();
            }
            var names = searchIn == null || searchIn.Length == 0 ? new[] { TagPropertyNames.Name } : searchIn;
            return tags.Where(t => filter.NamePatterns.Any(p => names.Any(n => Matches(PropertyOf(t, n), p, filter.SearchCriteria)))).ToList();
        }

        private static string PropertyOf(TagData tag, TagPropertyNames name)
        {
            switch (name)
            {
                case TagPropertyNames.Description: return tag.Description;
                case TagPropertyNames.Label: return tag.Label;
                case TagPropertyNames.UnitOfMeasure: return tag.UnitOfMeasure;
                case TagPropertyNames.Type: return tag.Type;
                case TagPropertyNames.TimeRangeBehavior: return tag.TimeRangeBehavior;
                default: return tag.Name;
            }
        }

        /// <summary>
        /// Contains / StartsWith / EndsWith compare plain text; Custom or none reads the pattern as a wildcard
        /// (* any run, ? one character). Case is ignored.
        /// </summary>
        private static bool Matches(string text, string pattern, SearchPolicy? policy)
        {
            if (text == null || pattern == null) return false;
            switch (policy)
            {
                case SearchPolicy.Contains: return text.IndexOf(pattern, StringComparison.OrdinalIgnoreCase) >= 0;
                case SearchPolicy.StartsWith: return text.StartsWith(pattern, StringComparison.OrdinalIgnoreCase);
                case SearchPolicy.EndsWith: return text.EndsWith(pattern, StringComparison.OrdinalIgnoreCase);
                default:
                    var regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                    return Regex.IsMatch(text, regex, RegexOptions.IgnoreCase);
            }
        }

        private static bool MatchesFacets(TagData tag, PropertyValue[] facets)
        {
            if (facets == null) return true;
            foreach (var facet in facets)
            {
                string actual;
                switch (facet.PropertyName)
                {
                    case SupportedFacets.UnitOfMeasure: actual = tag.UnitOfMeasure; break;
                    case SupportedFacets.Type: actual = tag.Type; break;
                    default: actual = tag.TimeRangeBehavior; break;
                }
                if (!string.Equals(actual, Convert.ToString(facet.Value), StringComparison.OrdinalIgnoreCase)) return false;
            }
            return true;
        }

        private static TimeSeriesTagDetails Details(TagData tag)
        {
            return new TimeSeriesTagDetails
            {
                Name = tag.FullName,
                Label = tag.Label,
                Type = tag.Type,
                UnitOfMeasure = tag.UnitOfMeasure,
                Description = tag.Description,
                TimeRangeBehavior = (TimeRangeBehavior)Enum.Parse(typeof(TimeRangeBehavior), tag.TimeRangeBehavior, true),
                Attributes = new Dictionary<string, object>(tag.Attributes.ToDictionary(a => a.Key, a => (object)Convert.ToString(a.Value)))
            };
        }

        private static FaultException<IWCFTimeSeriesFault> Fault(string message)
        {
            return new FaultException<IWCFTimeSeriesFault>(new IWCFTimeSeriesFault { Message = message }, new FaultReason(message));
        }
    }
}
