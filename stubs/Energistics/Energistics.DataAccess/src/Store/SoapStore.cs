// Stand-in for a WITSML 1.4.1.1 store's SOAP methods (WMLS_GetVersion, WMLS_GetCap, WMLS_GetFromStore) over the
// store model read from the data file: queries are read as WITSML query templates; log data is cut at the store's
// maxDataNodes rows and then answered with return code 2 (partial), so that the client queries on from the last row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Energistics.DataAccess.WITSML141;
using Energistics.DataAccess.WITSML141.ComponentSchemas;

namespace Energistics.DataAccess.Store
{
    internal static class SoapStore
    {
        private static readonly XNamespace wits = "http://www.witsml.org/schemas/1series";

        public const string Version = "1.4.1.1";

        public static short GetCap(string optionsIn, out string capabilitiesOut, out string suppMsgOut)
        {
            var options = parseOptions(optionsIn);
            if (options.TryGetValue("dataVersion", out var version) && version != Version)
            {
                capabilitiesOut = null;
                suppMsgOut = $"Data version {version} is not supported; this store supports {Version}";
                return -424;
            }
            // The capabilities are fixed at WMLS_GetFromStore for well, wellbore and log, whatever
            // the data file holds, whereas a WITSML store's capServers lists each function and
            // object it actually serves.
            var function = new Function { Name = "WMLS_GetFromStore" };
            foreach (var type in new[] { "well", "wellbore", "log" })
                function.DataObject.Add(new ObjectWithConstraint { Value = type });
            capabilitiesOut = EnergisticsConverter.ObjectToXml(new CapServers { CapServer = new CapServer { Function = { function } } });
            suppMsgOut = "";
            return 1;
        }

        public static short GetFromStore(StoreModel store, string wmlTypeIn, string queryIn, string optionsIn,
            out string xmlOut, out string suppMsgOut)
        {
            xmlOut = null;
            suppMsgOut = "";
            XElement root;
            try
            {
                root = XElement.Parse(queryIn);
            }
            catch (XmlException e)
            {
                suppMsgOut = "The query template is not well-formed XML: " + e.Message;
                return -409;
            }
            var type = (wmlTypeIn ?? "").ToLowerInvariant();
            if (root.Name != wits + (type + "s"))
            {
                suppMsgOut = $"The query template's root {root.Name.LocalName} does not match the object type '{wmlTypeIn}'";
                return -407;
            }
            var options = parseOptions(optionsIn);
            options.TryGetValue("returnElements", out var returnElements);
            returnElements = returnElements ?? "requested";

            switch (type)
            {
                // Wells, and wellbores below, come back with ids and names only, whatever
                // returnElements asks for, unlike a WITSML store, which returns every stored
                // element for all.
                case "well":
                    var wells = new WellList();
                    foreach (var q in root.Elements(wits + "well"))
                        foreach (var well in store.Wells.Where(w => matches(q, "uid", w.Uid) && matchesName(q, w.Name)))
                            wells.Well.Add(new Well { Uid = well.Uid, Name = well.Name });
                    xmlOut = EnergisticsConverter.ObjectToXml(wells);
                    return 1;

                case "wellbore":
                    var wellbores = new WellboreList();
                    foreach (var q in root.Elements(wits + "wellbore"))
                        foreach (var well in store.Wells.Where(w => matches(q, "uidWell", w.Uid)))
                            foreach (var wellbore in well.Wellbores.Where(b => matches(q, "uid", b.Uid) && matchesName(q, b.Name)))
                                wellbores.Wellbore.Add(new Wellbore { UidWell = well.Uid, Uid = wellbore.Uid, NameWell = well.Name, Name = wellbore.Name });
                    xmlOut = EnergisticsConverter.ObjectToXml(wellbores);
                    return 1;

                case "log":
                    return getLogs(store, root, returnElements, out xmlOut, out suppMsgOut);

                default:
                    suppMsgOut = $"Object type '{wmlTypeIn}' is not supported by this store";
                    return -487;
            }
        }

        private static short getLogs(StoreModel store, XElement root, string returnElements, out string xmlOut, out string suppMsgOut)
        {
            suppMsgOut = "";
            var logs = new LogList();
            var truncated = false;
            foreach (var q in root.Elements(wits + "log"))
            {
                foreach (var well in store.Wells.Where(w => matches(q, "uidWell", w.Uid)))
                foreach (var wellbore in well.Wellbores.Where(b => matches(q, "uidWellbore", b.Uid)))
                foreach (var log in wellbore.Logs.Where(l => matches(q, "uid", l.Uid) && matchesName(q, l.Name)))
                {
                    var dataQuery = q.Element(wits + "logData");
                    switch (returnElements)
                    {
                        case "id-only":
                            logs.Log.Add(ObjectBuilder.Log141(well, wellbore, log, false));
                            break;
                        case "header-only":
                            logs.Log.Add(ObjectBuilder.Log141(well, wellbore, log, true));
                            break;
                        case "all":
                        case "data-only":
                        case "requested":
                            if (!logWithData(store, well, wellbore, log, q, dataQuery, logs, ref truncated, out suppMsgOut))
                            {
                                xmlOut = null;
                                return -416;
                            }
                            break;
                        default:
                            xmlOut = null;
                            suppMsgOut = $"returnElements={returnElements} is not supported";
                            return -402;
                    }
                }
            }
            xmlOut = EnergisticsConverter.ObjectToXml(logs);
            if (truncated)
                suppMsgOut = $"Partial result: more than {store.MaxDataNodes} data nodes were requested";
            return (short)(truncated ? 2 : 1);
        }

        /// <summary>
        /// Adds the log with the rows of the requested curves (index first) within the requested range, at most
        /// maxDataNodes of them; rows with no value in any requested curve are left out, as WITSML stores do.
        /// </summary>
        private static bool logWithData(StoreModel store, WellModel well, WellboreModel wellbore, LogModel log, XElement q,
            XElement dataQuery, LogList logs, ref bool truncated, out string suppMsgOut)
        {
            suppMsgOut = "";
            var requested = ((string)dataQuery?.Element(wits + "mnemonicList") ?? "")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToList();
            var curves = new List<CurveModel> { log.Curve(log.IndexCurve) };
            if (requested.Count == 0)
                curves.AddRange(log.Curves.Where(c => c.Mnemonic != log.IndexCurve));
            else
                curves.AddRange(requested.Select(log.Curve).Where(c => c != null && c.Mnemonic != log.IndexCurve));

            // Only the time range is read: startIndex and endIndex, which a WITSML client uses to
            // bound a depth-indexed log, are not looked at, so a depth range in the query does not
            // narrow the rows.
            DateTimeOffset? start, end;
            try
            {
                start = time(q.Element(wits + "startDateTimeIndex"));
                end = time(q.Element(wits + "endDateTimeIndex"));
            }
            catch (FormatException e)
            {
                suppMsgOut = "startDateTimeIndex/endDateTimeIndex must be date and time text: " + e.Message;
                return false;
            }

            var result = ObjectBuilder.Log141(well, wellbore, log, true, curves);
            var valueCurves = curves.Skip(1).ToList();
            var rows = log.Rows
                .Where(r => (start == null && end == null) || (r.Time.HasValue && (start == null || r.Time >= start) && (end == null || r.Time <= end)))
                .Where(r => valueCurves.Count == 0 || valueCurves.Any(c => r.Value(c) != ""))
                .ToList();
            if (rows.Count > store.MaxDataNodes)
            {
                rows = rows.Take(store.MaxDataNodes).ToList();
                truncated = true;
            }
            if (rows.Count > 0 && curves.Count > 1)
            {
                result.LogData.Add(new LogData
                {
                    MnemonicList = string.Join(",", curves.Select(c => c.Mnemonic)),
                    UnitList = string.Join(",", curves.Select(c => c.Unit ?? "")),
                    Data = rows.Select(r => string.Join(",", new[] { r.IndexText }.Concat(valueCurves.Select(r.Value)))).ToList()
                });
            }
            logs.Log.Add(result);
            return true;
        }

        /// <summary>
        /// A UTC time as the client sends it: DateTime.ToString() text in the current culture, or a row's
        /// index text (xsd:dateTime) when it queries on from the last row.
        /// </summary>
        private static DateTimeOffset? time(XElement element)
        {
            var text = ((string)element)?.Trim();
            if (string.IsNullOrEmpty(text))
                return null;
            return new DateTimeOffset(DateTime.Parse(text, CultureInfo.CurrentCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));
        }

        /// <summary>An empty or absent attribute in the template selects every object.</summary>
        private static bool matches(XElement q, string attribute, string value)
        {
            var wanted = (string)q.Attribute(attribute);
            return string.IsNullOrEmpty(wanted) || wanted == value;
        }

        private static bool matchesName(XElement q, string name)
        {
            var wanted = (string)q.Element(wits + "name");
            return string.IsNullOrEmpty(wanted) || wanted == name;
        }

        private static Dictionary<string, string> parseOptions(string optionsIn)
        {
            var options = new Dictionary<string, string>();
            foreach (var pair in (optionsIn ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                options[parts[0].Trim()] = parts.Length > 1 ? parts[1].Trim() : "";
            }
            return options;
        }
    }
}
