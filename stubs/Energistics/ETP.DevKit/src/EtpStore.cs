// Stand-in for a WITSML store's ETP 1.1 side (Discovery GetResources, Store GetObject, ChannelStreaming
// ChannelDescribe and ChannelRangeRequest) over the store model read from the data file. URIs are
// eml://witsml14/well(W)/wellbore(B)/log(L)[/logCurveInfo(M)] for WITSML 1.4.1.1 and
// eml://witsml20/well(W)/wellbore(B)/log(L)[/ChannelSet(L)/Channel(M)] for WITSML 2.0 (names case-insensitive).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Energistics.DataAccess;
using Energistics.DataAccess.Store;
using Energistics.Datatypes;
using Energistics.Datatypes.ChannelData;
using Energistics.Datatypes.Object;
using Energistics.Protocol.ChannelStreaming;
using Energistics.Protocol.Discovery;
using Energistics.Protocol.Store;

namespace Energistics
{
    internal sealed class EtpStore
    {
        // ETP 1.1 error codes used here.
        private const int InvalidUri = 2;
        private const int NotFound = 11;
        private const int InvalidChannelId = 12;
        private const int NotSupported = 7;

        private static readonly long epochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        private static readonly Regex segmentPattern = new Regex(@"^(?<kind>[A-Za-z]+)(\((?<id>.*)\))?$");
        private static readonly string[] kinds = { "well", "wellbore", "log" };

        private readonly StoreEndpoint endpoint;
        private readonly ConcurrentDictionary<long, Tuple<LogModel, CurveModel>> described = new ConcurrentDictionary<long, Tuple<LogModel, CurveModel>>();

        public EtpStore(StoreEndpoint endpoint)
        {
            this.endpoint = endpoint;
        }

        /// <summary>What a URI names: the objects on its path, the kind of its last segment and whether that has an id.</summary>
        private sealed class Path
        {
            public string Version;
            public string Prefix;
            public WellModel Well;
            public WellboreModel Wellbore;
            public LogModel Log;
            public CurveModel Curve;
            public string LastKind;
            public bool LastHasId;
        }

        private Path resolve(string uri, out string error)
        {
            error = null;
            var match = Regex.Match(uri ?? "", @"^eml://(?<version>witsml14|witsml20)(?<rest>(/[^/]+)*)/?$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                error = $"Invalid URI {uri}";
                return null;
            }
            var path = new Path { Version = match.Groups["version"].Value.ToLowerInvariant() };
            path.Prefix = "eml://" + path.Version;
            var segments = match.Groups["rest"].Value.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var segment in segments)
            {
                var part = segmentPattern.Match(segment);
                if (!part.Success)
                {
                    error = $"Invalid URI segment {segment} in {uri}";
                    return null;
                }
                var kind = part.Groups["kind"].Value.ToLowerInvariant();
                var id = part.Groups["id"].Success ? part.Groups["id"].Value : null;
                var found = true;
                switch (kind)
                {
                    case "well":
                        if (path.LastKind != null) { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = (path.Well = endpoint.Store.Wells.FirstOrDefault(w => w.Uid == id)) != null;
                        break;
                    case "wellbore":
                        if (path.Well == null) { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = (path.Wellbore = path.Well.Wellbores.FirstOrDefault(b => b.Uid == id)) != null;
                        break;
                    case "log":
                        if (path.Wellbore == null) { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = (path.Log = path.Wellbore.Logs.FirstOrDefault(l => l.Uid == id)) != null;
                        break;
                    case "logcurveinfo":
                        if (path.Log == null || path.Version != "witsml14") { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = (path.Curve = path.Log.Curve(id)) != null;
                        break;
                    case "channelset":
                        if (path.Log == null || path.Version != "witsml20") { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = id == path.Log.Uid;
                        break;
                    case "channel":
                        if (path.LastKind != "channelset") { error = $"Invalid URI {uri}"; return null; }
                        if (id != null) found = (path.Curve = path.Log.Curve(id)) != null;
                        break;
                    default:
                        error = $"Unsupported object type {kind} in {uri}";
                        return null;
                }
                if (!found)
                {
                    error = $"Not found: {uri}";
                    return null;
                }
                if (id != null)
                    path.Prefix += "/" + kind + "(" + id + ")";
                path.LastKind = kind;
                path.LastHasId = id != null;
            }
            return path;
        }

        public void GetResources(DiscoveryCustomerHandler handler, long id, string uri)
        {
            var path = resolve(uri, out var error);
            if (path == null)
            {
                handler.Exception(id, error.StartsWith("Not found") ? NotFound : InvalidUri, error);
                return;
            }

            // The kind of object listed: the folder named last, else the children of the object named last.
            string kind;
            if (path.LastKind == null)
                kind = "well";
            else if (!path.LastHasId)
                kind = path.LastKind;
            else
            {
                var index = Array.IndexOf(kinds, path.LastKind);
                kind = index >= 0 && index + 1 < kinds.Length ? kinds[index + 1] : null;
            }

            var resources = new List<Resource>();
            switch (kind)
            {
                case "well":
                    resources.AddRange(endpoint.Store.Wells.Select(w => resource(path.Prefix, "well", w.Uid, w.Name)));
                    break;
                case "wellbore":
                    resources.AddRange(path.Well.Wellbores.Select(b => resource(path.Prefix, "wellbore", b.Uid, b.Name)));
                    break;
                case "log":
                    resources.AddRange(path.Wellbore.Logs.Select(l => resource(path.Prefix, "log", l.Uid, l.Name)));
                    break;
            }

            if (resources.Count == 0)
            {
                handler.Acknowledge(id);
                return;
            }
            for (var i = 0; i < resources.Count; i++)
            {
                var flags = i == resources.Count - 1 ? MessageFlags.MultiPartAndFinalPart : MessageFlags.MultiPart;
                handler.Response(id, resources[i], uri, (int)flags);
            }
        }

        private static Resource resource(string prefix, string kind, string uid, string name) =>
            new Resource { Uri = prefix + "/" + kind + "(" + uid + ")", Uuid = uid, Name = name };

        public void GetObject(StoreCustomerHandler handler, long id, string uri)
        {
            var path = resolve(uri, out var error);
            if (path == null)
            {
                handler.Exception(id, error.StartsWith("Not found") ? NotFound : InvalidUri, error);
                return;
            }
            if (path.LastKind != "log" || !path.LastHasId)
            {
                handler.Exception(id, NotSupported, $"GetObject is served for logs only: {uri}");
                return;
            }

            var xml = path.Version == "witsml14"
                ? EnergisticsConverter.ObjectToXml(new DataAccess.WITSML141.LogList { Log = { ObjectBuilder.Log141(path.Well, path.Wellbore, path.Log, true) } })
                : EnergisticsConverter.ObjectToXml(ObjectBuilder.Log200(path.Log));
            var data = Encoding.UTF8.GetBytes(xml);
            if (endpoint.Gzip)
            {
                using (var compressed = new MemoryStream())
                {
                    using (var gzip = new GZipStream(compressed, CompressionMode.Compress))
                        gzip.Write(data, 0, data.Length);
                    data = compressed.ToArray();
                }
            }
            // Only the encoding and the bytes are set; an ETP 1.1 DataObject also carries the
            // Resource that describes the object.
            handler.SendObject(id, new DataObject { ContentEncoding = endpoint.Gzip ? "gzip" : "", Data = data });
        }

        public void ChannelDescribe(ChannelStreamingConsumerHandler handler, long id, IList<string> uris)
        {
            var records = new List<ChannelMetadataRecord>();
            foreach (var uri in uris)
            {
                var path = resolve(uri, out var error);
                if (path == null || path.Curve == null || !path.LastHasId)
                    continue;
                described[path.Curve.ChannelId] = Tuple.Create(path.Log, path.Curve);
                // Only the URI, the id and one index with a null time datum are filled in; an ETP
                // 1.1 ChannelMetadataRecord also carries the channel's name, data type, unit of
                // measure and more.
                records.Add(new ChannelMetadataRecord
                {
                    ChannelUri = uri,
                    ChannelId = path.Curve.ChannelId,
                    Indexes = new List<IndexMetadataRecord> { new IndexMetadataRecord { TimeDatum = null } }
                });
            }
            if (records.Count == 0)
            {
                handler.Exception(id, NotFound, "No channel found for " + string.Join(", ", uris));
                return;
            }
            handler.Metadata(id, new ChannelMetadata { Channels = records });
        }

        /// <summary>
        /// The values of the described channels within [StartIndex, EndIndex] (µs since the epoch), in ChannelData
        /// messages of at most the consumer's maxDataItems items: flags MultiPart, the last MultiPartAndFinalPart.
        /// </summary>
        public void ChannelRangeRequest(ChannelStreamingConsumerHandler handler, long id, IList<ChannelRangeInfo> ranges)
        {
            var items = new List<DataItem>();
            foreach (var range in ranges)
            {
                foreach (var channelId in range.ChannelId)
                {
                    if (!described.TryGetValue(channelId, out var channel))
                    {
                        handler.Exception(id, InvalidChannelId, $"Channel id {channelId} has not been described");
                        return;
                    }
                    var log = channel.Item1;
                    var curve = channel.Item2;
                    foreach (var row in log.Rows)
                    {
                        if (!row.Time.HasValue)
                            continue;
                        var micros = (row.Time.Value.UtcTicks - epochTicks) / 10;
                        var text = row.Value(curve);
                        if (micros < range.StartIndex || micros > range.EndIndex || text == "")
                            continue;
                        items.Add(new DataItem
                        {
                            Indexes = new List<long> { micros },
                            Value = new DataValue { Item = ObjectBuilder.TypedValue(curve, text) }
                        });
                    }
                }
            }

            if (items.Count == 0)
            {
                handler.Acknowledge(id);
                return;
            }
            // The first part goes at once, each later one as a message of its own, a little later.
            var size = handler.MaxDataItems;
            for (var start = 0; start < items.Count; start += size)
            {
                var last = start + size >= items.Count;
                var part = new ChannelData { Data = items.Skip(start).Take(size).ToList() };
                var flags = (int)(last ? MessageFlags.MultiPartAndFinalPart : MessageFlags.MultiPart);
                if (start == 0)
                    handler.Data(id, part, flags);
                else
                    handler.Session.Post(() => handler.Data(id, part, flags), EtpSession.PartInterval);
            }
        }
    }
}
