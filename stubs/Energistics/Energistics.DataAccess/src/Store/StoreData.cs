// Stand-in for a WITSML store's contents (the server behind the WMLS proxy and the ETP client): the stores read from
// the data file whose path the environment variable WITSML_STORE_DATA gives (default: data/witsml-store.xml beside
// Energistics.DataAccess.dll). Only loopback URLs (localhost, 127.x.x.x, [::1]) are served.
//
// Format (see data/witsml-store.xml):
//   <WitsmlStores>
//     <Store [maxDataNodes="N"] [user=".." password=".."]>
//       <Url [gzip="true"]>https://localhost/soap</Url>     one or more URLs (SOAP or ETP) this store answers on
//       <Well uid=".." name="..">
//         <Wellbore uid=".." name="..">
//           <Log uid=".." name=".." indexType="date time|measured depth" [direction="increasing|decreasing"]
//                indexCurve="..">
//             <Curve mnemonic=".." type="date time|double|long|integer|string|..." [unit] [description] [source]/>
//             <Data> one row a line: index,value,value,... in curve order; an empty field is a missing value </Data>
//           </Log> ...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Energistics.DataAccess.Store
{
    internal sealed class StoreModel
    {
        public int MaxDataNodes = 10000;
        public string User;
        public string Password;
        public List<WellModel> Wells = new List<WellModel>();
    }

    internal sealed class StoreEndpoint
    {
        public string Url;
        public bool Gzip;
        public StoreModel Store;
    }

    internal sealed class WellModel
    {
        public string Uid, Name;
        public List<WellboreModel> Wellbores = new List<WellboreModel>();
    }

    internal sealed class WellboreModel
    {
        public string Uid, Name;
        public List<LogModel> Logs = new List<LogModel>();
    }

    internal sealed class LogModel
    {
        public string Uid, Name, IndexType, Direction, IndexCurve;
        public List<CurveModel> Curves = new List<CurveModel>();
        public List<RowModel> Rows = new List<RowModel>();

        public bool IsTimeIndexed => IndexType == "date time";

        /// <summary>The index curve first, then the others in file order.</summary>
        public IEnumerable<CurveModel> CurvesIndexFirst =>
            Curves.Where(c => c.Mnemonic == IndexCurve).Concat(Curves.Where(c => c.Mnemonic != IndexCurve));

        public CurveModel Curve(string mnemonic) =>
            Curves.FirstOrDefault(c => string.Equals(c.Mnemonic, mnemonic, StringComparison.OrdinalIgnoreCase));
    }

    internal sealed class CurveModel
    {
        public string Mnemonic, Type, Unit, Description, Source;
        public int Column;
        public long ChannelId;
    }

    internal sealed class RowModel
    {
        public DateTimeOffset? Time;
        public double? Depth;
        public string[] Fields;

        public string IndexText => Time.HasValue
            ? Time.Value.UtcDateTime.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture)
            : Depth.Value.ToString(CultureInfo.InvariantCulture);

        public string Value(CurveModel curve) => curve.Column < Fields.Length ? Fields[curve.Column] : "";
    }

    internal static class StoreData
    {
        public const string EnvironmentVariable = "WITSML_STORE_DATA";

        private static readonly object sync = new object();
        private static string loadedPath;
        private static DateTime loadedWriteTime;
        private static List<StoreEndpoint> endpoints = new List<StoreEndpoint>();

        public static string DataFilePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                if (!string.IsNullOrEmpty(path))
                    return path;
                var dir = Path.GetDirectoryName(new Uri(typeof(StoreData).Assembly.CodeBase).LocalPath) ?? ".";
                return Path.Combine(dir, "data", "witsml-store.xml");
            }
        }

        /// <summary>
        /// The store answering at this URL. A URL off this machine cannot be reached, and a loopback URL that no store
        /// lists answers 404, as an HTTP server would.
        /// </summary>
        public static StoreEndpoint Find(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                throw new WebException($"Invalid URL '{url}'", WebExceptionStatus.NameResolutionFailure);
            if (!uri.IsLoopback)
                throw new WebException($"Unable to connect to the remote server {uri.Host}: only stores on this machine are served",
                    WebExceptionStatus.ConnectFailure);

            var found = load().FirstOrDefault(e => sameUrl(e.Url, url));
            if (found == null)
                throw new WebException($"The remote server returned an error: (404) Not Found. No WITSML store at {url}",
                    WebExceptionStatus.ProtocolError);
            return found;
        }

        private static bool sameUrl(string a, string b) =>
            string.Equals(a.TrimEnd('/'), b.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);

        private static List<StoreEndpoint> load()
        {
            lock (sync)
            {
                var path = DataFilePath;
                if (!File.Exists(path))
                    throw new FileNotFoundException($"WITSML store data file not found (set {EnvironmentVariable})", path);
                var writeTime = File.GetLastWriteTimeUtc(path);
                if (path == loadedPath && writeTime == loadedWriteTime)
                    return endpoints;

                var result = new List<StoreEndpoint>();
                long channelId = 1;
                foreach (var storeElement in XDocument.Load(path).Root.Elements("Store"))
                {
                    var store = new StoreModel
                    {
                        MaxDataNodes = (int?)storeElement.Attribute("maxDataNodes") ?? 10000,
                        User = (string)storeElement.Attribute("user"),
                        Password = (string)storeElement.Attribute("password")
                    };
                    foreach (var wellElement in storeElement.Elements("Well"))
                    {
                        var well = new WellModel { Uid = (string)wellElement.Attribute("uid"), Name = (string)wellElement.Attribute("name") };
                        foreach (var wellboreElement in wellElement.Elements("Wellbore"))
                        {
                            var wellbore = new WellboreModel { Uid = (string)wellboreElement.Attribute("uid"), Name = (string)wellboreElement.Attribute("name") };
                            foreach (var logElement in wellboreElement.Elements("Log"))
                                wellbore.Logs.Add(readLog(logElement, ref channelId));
                            well.Wellbores.Add(wellbore);
                        }
                        store.Wells.Add(well);
                    }
                    foreach (var urlElement in storeElement.Elements("Url"))
                        result.Add(new StoreEndpoint { Url = urlElement.Value.Trim(), Gzip = (bool?)urlElement.Attribute("gzip") ?? false, Store = store });
                }

                endpoints = result;
                loadedPath = path;
                loadedWriteTime = writeTime;
                return endpoints;
            }
        }

        private static LogModel readLog(XElement logElement, ref long channelId)
        {
            var log = new LogModel
            {
                Uid = (string)logElement.Attribute("uid"),
                Name = (string)logElement.Attribute("name"),
                IndexType = (string)logElement.Attribute("indexType") ?? "date time",
                Direction = (string)logElement.Attribute("direction"),
                IndexCurve = (string)logElement.Attribute("indexCurve")
            };
            var column = 0;
            foreach (var curveElement in logElement.Elements("Curve"))
            {
                log.Curves.Add(new CurveModel
                {
                    Mnemonic = (string)curveElement.Attribute("mnemonic"),
                    Type = (string)curveElement.Attribute("type"),
                    Unit = (string)curveElement.Attribute("unit"),
                    Description = (string)curveElement.Attribute("description"),
                    Source = (string)curveElement.Attribute("source"),
                    Column = column++,
                    ChannelId = channelId++
                });
            }
            if (log.IndexCurve == null && log.Curves.Count > 0)
                log.IndexCurve = log.Curves[0].Mnemonic;

            var lines = ((string)logElement.Element("Data") ?? "")
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim()).Where(l => l.Length > 0);
            foreach (var line in lines)
            {
                var fields = line.Split(',').Select(f => f.Trim()).ToArray();
                var row = new RowModel { Fields = fields };
                if (log.IsTimeIndexed)
                    row.Time = DateTimeOffset.Parse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
                else
                    row.Depth = double.Parse(fields[0], CultureInfo.InvariantCulture);
                log.Rows.Add(row);
            }
            // A store keeps a log's rows in index order.
            log.Rows = log.IsTimeIndexed ? log.Rows.OrderBy(r => r.Time).ToList() : log.Rows.OrderBy(r => r.Depth).ToList();
            return log;
        }

        public static DateTimeOffset? TimeRange(IEnumerable<RowModel> rows, CurveModel curve, bool max)
        {
            var times = rows.Where(r => r.Time.HasValue && r.Value(curve) != "").Select(r => r.Time.Value).ToList();
            if (times.Count == 0)
                return null;
            return max ? times.Max() : times.Min();
        }
    }
}
