// Stand-in for the plant Data Access Service's OData entity service: serves the data file's entity sets over HTTP
// (HttpListener). $metadata is CSDL v4; sets, single entities, references and operations are OData v4 JSON with
// full metadata (ids, types and navigation links), or the v3 JSON-light form when the Accept header asks for
// "odata=..." metadata. Query options: $filter (eq ne gt ge lt le, startswith, endswith, substringof, contains,
// joined by and / or), $orderby, $skip, $top, $select.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DasServer
{
    /// <summary>
    /// A background thread takes each HttpListener request and hands it to the thread pool, so
    /// several requests can be answered at once. Answer strips the root path and either writes CSDL
    /// built from the data for $metadata or resolves the rest: a lone segment naming an operation
    /// is tried before entity sets, then an optional key and one reference segment. Operation and
    /// set results pass through Apply, which tokenizes $filter once and evaluates it for each row
    /// by recursive descent, then orders, skips and takes. A KeyNotFoundException becomes a 404,
    /// any other exception a 400.
    /// </summary>
    public class ODataService
    {
        private readonly DasData data;
        private readonly string root;
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        public ODataService(DasData data, string root)
        {
            this.data = data;
            this.root = root.TrimEnd('/');
            // The WCF hosts listen on every address of the port, so the OData prefix does too, sharing their listener.
            var rootUri = new Uri(this.root);
            listener.Prefixes.Add("http://*:" + rootUri.Port + rootUri.AbsolutePath + "/");
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "DasServer OData" };
            thread.Start();
        }

        public void Stop()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (Exception)
            {
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string contentType;
            string body;
            try
            {
                var path = context.Request.Url.AbsolutePath;
                var rootPath = new Uri(root).AbsolutePath;
                var relative = Uri.UnescapeDataString(path.Substring(Math.Min(path.Length, rootPath.Length)).Trim('/'));
                var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
                var accept = context.Request.Headers["Accept"] ?? "";
                var v3 = accept.IndexOf("odata=", StringComparison.OrdinalIgnoreCase) >= 0;
                if (relative == "$metadata")
                {
                    contentType = "application/xml";
                    body = Metadata();
                }
                else
                {
                    contentType = v3 ? "application/json;odata=minimalmetadata" : "application/json;odata.metadata=full";
                    body = Resolve(relative, query, v3).ToString(Formatting.None);
                }
            }
            catch (KeyNotFoundException e)
            {
                status = 404;
                contentType = "application/json";
                body = new JObject { ["error"] = new JObject { ["code"] = "404", ["message"] = e.Message } }.ToString();
            }
            catch (Exception e)
            {
                status = 400;
                contentType = "application/json";
                body = new JObject { ["error"] = new JObject { ["code"] = "400", ["message"] = e.Message } }.ToString();
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.Headers["OData-Version"] = "4.0";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
            }
        }

        private static readonly Regex Segment = new Regex(@"^(?<name>[A-Za-z_][A-Za-z0-9_]*)(\((?<key>[^)]*)\))?$");

        /// <summary>Set, Set(key), Set(key)/Reference, or Operation.</summary>
        private JObject Resolve(string relative, System.Collections.Specialized.NameValueCollection query, bool v3)
        {
            var segments = relative.Split('/');
            var first = Segment.Match(segments[0]);
            if (!first.Success) throw new ArgumentException("Bad resource path '" + relative + "'");
            var name = first.Groups["name"].Value;

            var operation = data.OData.Operations.FirstOrDefault(o => o.Name == name);
            if (operation != null && segments.Length == 1)
            {
                var opSet = Set(operation.EntitySet);
                var values = Apply(opSet, opSet.Rows, query).Select(r => r[operation.Property]).ToList();
                var type = EdmType(opSet.Properties.First(p => p.Name == operation.Property).Type);
                return v3
                    ? new JObject { ["odata.metadata"] = root + "/$metadata#Collection(" + type + ")", ["value"] = new JArray(values) }
                    : new JObject { ["@odata.context"] = root + "/$metadata#Collection(" + type + ")", ["value"] = new JArray(values) };
            }

            var set = Set(name);
            IEnumerable<JObject> rows = set.Rows;
            if (!first.Groups["key"].Success)
            {
                if (segments.Length > 1) throw new ArgumentException("Bad resource path '" + relative + "'");
                return Feed(set, Apply(set, rows, query), query, v3);
            }
            var row = Find(set, first.Groups["key"].Value);
            if (segments.Length == 1)
            {
                return Entity(set, row, true, Select(query), v3);
            }
            var reference = set.References.FirstOrDefault(r => r.Name == segments[1]);
            if (reference == null || segments.Length > 2) throw new KeyNotFoundException("No reference '" + segments[1] + "' on " + set.Name);
            var target = Set(reference.Target);
            if (reference.Many)
            {
                var key = row[set.Key];
                return Feed(target, Apply(target, target.Rows.Where(r => JToken.DeepEquals(r[reference.Via], key)), query), query, v3);
            }
            var targetRow = target.Rows.FirstOrDefault(r => JToken.DeepEquals(r[target.Key], row[reference.Via]));
            if (targetRow == null) throw new KeyNotFoundException("No " + reference.Name + " for " + segments[0]);
            return Entity(target, targetRow, true, Select(query), v3);
        }

        private EntitySetData Set(string name)
        {
            var set = data.OData.EntitySets.FirstOrDefault(s => s.Name == name);
            if (set == null) throw new KeyNotFoundException("No entity set or operation '" + name + "'");
            return set;
        }

        private static JObject Find(EntitySetData set, string keyText)
        {
            var key = Literal(keyText);
            var row = set.Rows.FirstOrDefault(r => Compare(r[set.Key], key) == 0);
            if (row == null) throw new KeyNotFoundException(set.Name + "(" + keyText + ") not found");
            return row;
        }

        private string[] Select(System.Collections.Specialized.NameValueCollection query)
        {
            var select = query["$select"];
            return string.IsNullOrWhiteSpace(select) ? null : select.Split(',').Select(s => s.Trim()).ToArray();
        }

        private JObject Feed(EntitySetData set, IEnumerable<JObject> rows, System.Collections.Specialized.NameValueCollection query, bool v3)
        {
            var select = Select(query);
            var value = new JArray(rows.Select(r => Entity(set, r, false, select, v3)));
            return v3
                ? new JObject { ["odata.metadata"] = root + "/$metadata#" + set.Name, ["value"] = value }
                : new JObject { ["@odata.context"] = root + "/$metadata#" + set.Name, ["value"] = value };
        }

        private JObject Entity(EntitySetData set, JObject row, bool single, string[] select, bool v3)
        {
            var entity = new JObject();
            var id = root + "/" + set.Name + "(" + KeyText(row[set.Key]) + ")";
            if (v3)
            {
                if (single) entity["odata.metadata"] = root + "/$metadata#" + set.Name + "/@Element";
            }
            else
            {
                if (single) entity["@odata.context"] = root + "/$metadata#" + set.Name + "/$entity";
                entity["@odata.type"] = "#" + data.OData.Namespace + "." + set.Type;
                entity["@odata.id"] = id;
                entity["@odata.editLink"] = id;
            }
            foreach (var property in set.Properties)
            {
                if (select != null && !select.Contains(property.Name)) continue;
                entity[property.Name] = row[property.Name] ?? JValue.CreateNull();
            }
            if (!v3)
            {
                foreach (var reference in set.References)
                {
                    if (select != null && !select.Contains(reference.Name)) continue;
                    entity[reference.Name + "@odata.navigationLink"] = id + "/" + reference.Name;
                }
            }
            return entity;
        }

        private static string KeyText(JToken key)
        {
            return key.Type == JTokenType.String ? "'" + (string)key + "'" : Convert.ToString(((JValue)key).Value, CultureInfo.InvariantCulture);
        }

        // ---- query options ----

        private IEnumerable<JObject> Apply(EntitySetData set, IEnumerable<JObject> rows, System.Collections.Specialized.NameValueCollection query)
        {
            var filter = query["$filter"];
            if (!string.IsNullOrWhiteSpace(filter))
            {
                var tokens = Tokenize(filter);
                rows = rows.Where(r =>
                {
                    int position = 0;
                    var result = Or(tokens, ref position, r);
                    if (position != tokens.Count) throw new ArgumentException("Unexpected '" + tokens[position] + "' in $filter");
                    return result;
                }).ToList();
            }
            var orderBy = query["$orderby"];
            if (!string.IsNullOrWhiteSpace(orderBy))
            {
                IOrderedEnumerable<JObject> ordered = null;
                foreach (var part in orderBy.Split(','))
                {
                    var words = part.Trim().Split(' ');
                    var property = words[0].Replace('/', '.');
                    var desc = words.Length > 1 && words[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                    var comparer = Comparer<JToken>.Create(Compare);
                    ordered = ordered == null
                        ? (desc ? rows.OrderByDescending(r => r[property], comparer) : rows.OrderBy(r => r[property], comparer))
                        : (desc ? ordered.ThenByDescending(r => r[property], comparer) : ordered.ThenBy(r => r[property], comparer));
                }
                rows = ordered;
            }
            if (int.TryParse(query["$skip"], out var skip)) rows = rows.Skip(skip);
            if (int.TryParse(query["$top"], out var top)) rows = rows.Take(top);
            return rows.ToList();
        }

        private static readonly Regex Token = new Regex(@"\s*('(?:[^']|'')*'|\(|\)|,|[A-Za-z_][A-Za-z0-9_./]*|-?\d+(?:\.\d+)?)");

        private static List<string> Tokenize(string text)
        {
            var tokens = new List<string>();
            int index = 0;
            while (index < text.Length)
            {
                if (char.IsWhiteSpace(text[index]))
                {
                    index++;
                    continue;
                }
                var match = Token.Match(text, index);
                if (!match.Success || match.Index != index) throw new ArgumentException("Cannot read $filter at '" + text.Substring(index) + "'");
                tokens.Add(match.Groups[1].Value);
                index += match.Length;
            }
            return tokens;
        }

        private static bool Or(List<string> t, ref int i, JObject row)
        {
            var result = And(t, ref i, row);
            while (i < t.Count && t[i] == "or")
            {
                i++;
                result = And(t, ref i, row) | result;
            }
            return result;
        }

        private static bool And(List<string> t, ref int i, JObject row)
        {
            var result = Clause(t, ref i, row);
            while (i < t.Count && t[i] == "and")
            {
                i++;
                result = Clause(t, ref i, row) & result;
            }
            return result;
        }

        private static bool Clause(List<string> t, ref int i, JObject row)
        {
            if (t[i] == "(")
            {
                i++;
                var inner = Or(t, ref i, row);
                Expect(t, ref i, ")");
                return inner;
            }
            if (t[i] == "not")
            {
                i++;
                return !Clause(t, ref i, row);
            }
            var word = t[i];
            if (i + 1 < t.Count && t[i + 1] == "(")
            {
                i += 2;
                var a = Operand(t, ref i, row);
                Expect(t, ref i, ",");
                var b = Operand(t, ref i, row);
                Expect(t, ref i, ")");
                var sa = Convert.ToString(((JValue)a)?.Value, CultureInfo.InvariantCulture) ?? "";
                var sb = Convert.ToString(((JValue)b)?.Value, CultureInfo.InvariantCulture) ?? "";
                switch (word)
                {
                    case "startswith": return sa.StartsWith(sb, StringComparison.Ordinal);
                    case "endswith": return sa.EndsWith(sb, StringComparison.Ordinal);
                    case "substringof": return sb.Contains(sa);
                    case "contains": return sa.Contains(sb);
                    default: throw new ArgumentException("Unknown function '" + word + "' in $filter");
                }
            }
            var left = Operand(t, ref i, row);
            var op = t[i++];
            var right = Operand(t, ref i, row);
            var leftValue = (left as JValue)?.Value;
            var rightValue = (right as JValue)?.Value;
            if (leftValue != null && rightValue != null && (leftValue is string) != (rightValue is string))
                throw new ArgumentException("Operator '" + op + "' cannot compare " + left.Type + " with " + right.Type + " in $filter");
            var c = Compare(left, right);
            switch (op)
            {
                case "eq": return c == 0;
                case "ne": return c != 0;
                case "gt": return c > 0;
                case "ge": return c >= 0;
                case "lt": return c < 0;
                case "le": return c <= 0;
                default: throw new ArgumentException("Unknown operator '" + op + "' in $filter");
            }
        }

        private static void Expect(List<string> t, ref int i, string token)
        {
            if (i >= t.Count || t[i] != token) throw new ArgumentException("Expected '" + token + "' in $filter");
            i++;
        }

        private static JToken Operand(List<string> t, ref int i, JObject row)
        {
            var token = t[i++];
            if (token.StartsWith("'") || char.IsDigit(token[0]) || token[0] == '-' || token == "true" || token == "false" || token == "null")
            {
                return Literal(token);
            }
            return row.SelectToken(token.Replace('/', '.')) ?? JValue.CreateNull();
        }

        private static JToken Literal(string text)
        {
            text = text.Trim();
            if (text.StartsWith("'") && text.EndsWith("'") && text.Length >= 2) return new JValue(text.Substring(1, text.Length - 2).Replace("''", "'"));
            if (text == "true" || text == "false") return new JValue(text == "true");
            if (text == "null") return JValue.CreateNull();
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l)) return new JValue(l);
            return new JValue(double.Parse(text, CultureInfo.InvariantCulture));
        }

        private static int Compare(JToken a, JToken b)
        {
            var va = (a as JValue)?.Value;
            var vb = (b as JValue)?.Value;
            if (va == null || vb == null) return va == null ? (vb == null ? 0 : -1) : 1;
            if (IsNumber(va) && IsNumber(vb)) return Convert.ToDouble(va, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(vb, CultureInfo.InvariantCulture));
            return string.CompareOrdinal(Convert.ToString(va, CultureInfo.InvariantCulture), Convert.ToString(vb, CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(object value)
        {
            return value is long || value is int || value is double || value is decimal || value is float;
        }

        // ---- metadata ----

        private static string EdmType(string clrType)
        {
            switch (clrType)
            {
                case "System.Int32": return "Edm.Int32";
                case "System.Int64": return "Edm.Int64";
                case "System.Double": return "Edm.Double";
                case "System.Boolean": return "Edm.Boolean";
                case "System.DateTime": return "Edm.DateTimeOffset";
                default: return "Edm.String";
            }
        }

        private string Metadata()
        {
            XNamespace edmx = "http://docs.oasis-open.org/odata/ns/edmx";
            XNamespace edm = "http://docs.oasis-open.org/odata/ns/edm";
            var ns = data.OData.Namespace;
            var schema = new XElement(edm + "Schema", new XAttribute("Namespace", ns));
            foreach (var set in data.OData.EntitySets)
            {
                var type = new XElement(edm + "EntityType", new XAttribute("Name", set.Type),
                    new XElement(edm + "Key", new XElement(edm + "PropertyRef", new XAttribute("Name", set.Key))));
                foreach (var property in set.Properties)
                {
                    type.Add(new XElement(edm + "Property", new XAttribute("Name", property.Name), new XAttribute("Type", EdmType(property.Type)),
                        new XAttribute("Nullable", property.Name == set.Key ? "false" : "true")));
                }
                foreach (var reference in set.References)
                {
                    var target = Set(reference.Target);
                    var targetType = ns + "." + target.Type;
                    type.Add(new XElement(edm + "NavigationProperty", new XAttribute("Name", reference.Name),
                        new XAttribute("Type", reference.Many ? "Collection(" + targetType + ")" : targetType)));
                }
                schema.Add(type);
            }
            foreach (var operation in data.OData.Operations)
            {
                var set = Set(operation.EntitySet);
                var type = EdmType(set.Properties.First(p => p.Name == operation.Property).Type);
                schema.Add(new XElement(edm + "Function", new XAttribute("Name", operation.Name),
                    new XElement(edm + "ReturnType", new XAttribute("Type", "Collection(" + type + ")"))));
            }
            var container = new XElement(edm + "EntityContainer", new XAttribute("Name", "Container"));
            foreach (var set in data.OData.EntitySets)
            {
                var element = new XElement(edm + "EntitySet", new XAttribute("Name", set.Name), new XAttribute("EntityType", ns + "." + set.Type));
                foreach (var reference in set.References)
                {
                    element.Add(new XElement(edm + "NavigationPropertyBinding", new XAttribute("Path", reference.Name), new XAttribute("Target", reference.Target)));
                }
                container.Add(element);
            }
            foreach (var operation in data.OData.Operations)
            {
                container.Add(new XElement(edm + "FunctionImport", new XAttribute("Name", operation.Name), new XAttribute("Function", ns + "." + operation.Name)));
            }
            schema.Add(container);
            var document = new XDocument(new XElement(edmx + "Edmx", new XAttribute("Version", "4.0"),
                new XAttribute(XNamespace.Xmlns + "edmx", edmx.NamespaceName),
                new XElement(edmx + "DataServices", schema)));
            return document.Declaration + document.ToString(SaveOptions.DisableFormatting);
        }
    }
}
