// Stands in for Microsoft.Data.OData (ODataLib 5.x): the message reader, the feed/entry/collection readers and the
// items they report, with the members 002 calls. Reading is handed on to Microsoft.OData.Core 7.x (OData v4 JSON);
// its resources, nested resource infos and resource sets are reported under the 5.x names (entries, navigation
// links, feeds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Edm;
using Core = Microsoft.OData;

namespace Microsoft.Data.OData
{
    public interface IODataResponseMessage
    {
        IEnumerable<KeyValuePair<string, string>> Headers { get; }
        int StatusCode { get; set; }
        string GetHeader(string headerName);
        void SetHeader(string headerName, string headerValue);
        Stream GetStream();
    }

    public enum ODataPayloadKind
    {
        Feed, Entry, Property, EntityReferenceLink, EntityReferenceLinks, Value, BinaryValue, Collection,
        ServiceDocument, MetadataDocument, Error, Batch, Parameter, Unsupported
    }

    public sealed class ODataPayloadKindDetectionResult
    {
        internal ODataPayloadKindDetectionResult(ODataPayloadKind payloadKind)
        {
            PayloadKind = payloadKind;
        }

        public ODataPayloadKind PayloadKind { get; }
    }

    public sealed class ODataMessageQuotas
    {
        public long MaxReceivedMessageSize { get; set; } = 1024 * 1024;
    }

    public sealed class ODataMessageReaderSettings
    {
        public ODataMessageQuotas MessageQuotas { get; } = new ODataMessageQuotas();
    }

    public abstract class ODataItem
    {
    }

    public sealed class ODataProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ODataComplexValue
    {
        public string TypeName { get; set; }
        public IEnumerable<ODataProperty> Properties { get; set; }
    }

    public sealed class ODataCollectionValue
    {
        public string TypeName { get; set; }
        public IEnumerable Items { get; set; }
    }

    public sealed class ODataFeed : ODataItem
    {
        public long? Count { get; set; }
        public Uri NextPageLink { get; set; }
    }

    /// <summary>
    /// An entry; its properties are read from the v4 resource when asked for, so the entry seen at EntryStart shows
    /// them all at EntryEnd.
    /// </summary>
    public sealed class ODataEntry : ODataItem
    {
        private readonly Core.ODataResource resource;
        internal readonly List<ODataProperty> ComplexProperties = new List<ODataProperty>();

        /// <summary>
        /// Only this reader can build an ODataEntry, around a v4 resource, and its members are
        /// read-only, unlike the library's class, which has a public constructor and settable Id,
        /// TypeName, links and Properties.
        /// </summary>
        internal ODataEntry(Core.ODataResource resource)
        {
            this.resource = resource;
        }

        public string Id => resource.Id?.OriginalString;
        public string TypeName => resource.TypeName;
        public Uri EditLink => resource.EditLink;
        public Uri ReadLink => resource.ReadLink;

        /// <summary>
        /// Each read builds a new list from the resource, so adding to the returned collection
        /// changes nothing, whereas the library returns the collection the entry holds.
        /// </summary>
        public IEnumerable<ODataProperty> Properties =>
            resource.Properties.Select(p => new ODataProperty { Name = p.Name, Value = ConvertValue(p.Value) })
                .Concat(ComplexProperties).ToList();

        internal static object ConvertValue(object value)
        {
            switch (value)
            {
                case Core.ODataEnumValue enumValue:
                    return enumValue.Value;
                case Core.ODataCollectionValue collection:
                    return new ODataCollectionValue { TypeName = collection.TypeName, Items = collection.Items.Cast<object>().Select(ConvertValue).ToList() };
                case Core.ODataUntypedValue untyped:
                    return untyped.RawValue;
                case Microsoft.OData.Edm.Date date:
                    return (DateTime)date;
                // A DateTimeOffset value is reported as its UTC DateTime and an enum value as its
                // plain string, so the offset and the enum type are lost.
                case DateTimeOffset offset:
                    return offset.UtcDateTime;
                default:
                    return value;
            }
        }
    }

    public sealed class ODataNavigationLink : ODataItem
    {
        public string Name { get; set; }
        public bool? IsCollection { get; set; }
        public Uri Url { get; set; }
    }

    public enum ODataReaderState
    {
        Start, FeedStart, FeedEnd, EntryStart, EntryEnd, NavigationLinkStart, NavigationLinkEnd, EntityReferenceLink,
        Exception, Completed
    }

    public enum ODataCollectionReaderState
    {
        Start, CollectionStart, Value, CollectionEnd, Exception, Completed
    }

    /// <summary>
    /// Reports the v4 reader's states under the 5.x names. A nested resource that is not an entity (a complex value)
    /// is folded into its parent entry as an ODataComplexValue property, as 5.x reports it.
    /// </summary>
    public sealed class ODataReader
    {
        private readonly Core.ODataReader inner;
        private readonly Action completed;
        private readonly Stack<object> open = new Stack<object>();
        private readonly Dictionary<Core.ODataResource, ODataEntry> entries = new Dictionary<Core.ODataResource, ODataEntry>();

        internal ODataReader(Core.ODataReader inner, Action completed)
        {
            this.inner = inner;
            this.completed = completed;
            State = ODataReaderState.Start;
        }

        public ODataReaderState State { get; private set; }
        public ODataItem Item { get; private set; }

        public bool Read()
        {
            while (inner.Read())
            {
                switch (inner.State)
                {
                    case Core.ODataReaderState.ResourceSetStart:
                        open.Push(inner.Item);
                        if (IsInsideComplex()) continue;
                        // FeedStart and FeedEnd report two separate ODataFeed objects, and the one
                        // at FeedStart never carries Count or NextPageLink, whereas the library
                        // reports the same feed instance at both states.
                        State = ODataReaderState.FeedStart;
                        Item = new ODataFeed();
                        return true;
                    case Core.ODataReaderState.ResourceSetEnd:
                        open.Pop();
                        if (IsInsideComplex()) continue;
                        var set = (Core.ODataResourceSet)inner.Item;
                        State = ODataReaderState.FeedEnd;
                        Item = new ODataFeed { Count = set.Count, NextPageLink = set.NextPageLink };
                        return true;
                    case Core.ODataReaderState.ResourceStart:
                    {
                        var resource = (Core.ODataResource)inner.Item;
                        var complex = IsComplexNested() || IsInsideComplex();
                        open.Push(complex ? (object)new ComplexMarker(resource) : resource);
                        if (complex || resource == null) continue;
                        State = ODataReaderState.EntryStart;
                        Item = EntryOf(resource);
                        return true;
                    }
                    case Core.ODataReaderState.ResourceEnd:
                    {
                        var top = open.Pop();
                        if (top is ComplexMarker marker)
                        {
                            FoldComplex(marker);
                            continue;
                        }
                        var resource = (Core.ODataResource)inner.Item;
                        if (resource == null) continue;
                        State = ODataReaderState.EntryEnd;
                        Item = EntryOf(resource);
                        entries.Remove(resource);
                        return true;
                    }
                    case Core.ODataReaderState.NestedResourceInfoStart:
                    {
                        var info = (Core.ODataNestedResourceInfo)inner.Item;
                        open.Push(info);
                        if (IsInsideComplex() || IsComplexLink(info)) continue;
                        State = ODataReaderState.NavigationLinkStart;
                        Item = new ODataNavigationLink { Name = info.Name, IsCollection = info.IsCollection, Url = info.Url };
                        return true;
                    }
                    case Core.ODataReaderState.NestedResourceInfoEnd:
                    {
                        var info = (Core.ODataNestedResourceInfo)inner.Item;
                        open.Pop();
                        if (IsInsideComplex() || IsComplexLink(info)) continue;
                        State = ODataReaderState.NavigationLinkEnd;
                        Item = new ODataNavigationLink { Name = info.Name, IsCollection = info.IsCollection, Url = info.Url };
                        return true;
                    }
                    case Core.ODataReaderState.EntityReferenceLink:
                        // Item is null here, where the library gives an ODataEntityReferenceLink.
                        State = ODataReaderState.EntityReferenceLink;
                        Item = null;
                        return true;
                    case Core.ODataReaderState.Completed:
                        State = ODataReaderState.Completed;
                        Item = null;
                        // Reaching the end disposes the ODataMessageReader that created this
                        // reader, whereas the library leaves disposal to the caller.
                        completed();
                        return false;
                }
            }
            State = ODataReaderState.Completed;
            Item = null;
            completed();
            return false;
        }

        private ODataEntry EntryOf(Core.ODataResource resource)
        {
            if (!entries.TryGetValue(resource, out var entry))
            {
                entry = new ODataEntry(resource);
                entries[resource] = entry;
            }
            return entry;
        }

        // A nested resource info with no Url holds a complex value: an OData service writes a navigation link for
        // every navigation property.
        private static bool IsComplexLink(Core.ODataNestedResourceInfo info)
        {
            return info.Url == null;
        }

        private bool IsComplexNested()
        {
            return open.Count > 0 && open.Peek() is Core.ODataNestedResourceInfo info && IsComplexLink(info);
        }

        private bool IsInsideComplex()
        {
            return open.Any(o => o is ComplexMarker);
        }

        private void FoldComplex(ComplexMarker marker)
        {
            var value = new ODataComplexValue
            {
                TypeName = marker.Resource?.TypeName,
                Properties = (marker.Resource?.Properties ?? Enumerable.Empty<Core.ODataProperty>())
                    .Select(p => new ODataProperty { Name = p.Name, Value = ODataEntry.ConvertValue(p.Value) }).ToList()
            };
            var link = open.Count > 0 ? open.Peek() as Core.ODataNestedResourceInfo : null;
            var parent = open.OfType<Core.ODataResource>().FirstOrDefault();
            if (link != null && parent != null && entries.TryGetValue(parent, out var entry))
            {
                entry.ComplexProperties.Add(new ODataProperty { Name = link.Name, Value = value });
            }
        }

        private sealed class ComplexMarker
        {
            internal ComplexMarker(Core.ODataResource resource)
            {
                Resource = resource;
            }

            internal Core.ODataResource Resource { get; }
        }
    }

    public sealed class ODataCollectionReader
    {
        private readonly Core.ODataCollectionReader inner;
        private readonly Action completed;

        internal ODataCollectionReader(Core.ODataCollectionReader inner, Action completed)
        {
            this.inner = inner;
            this.completed = completed;
        }

        public ODataCollectionReaderState State => (ODataCollectionReaderState)(int)inner.State;
        public object Item => inner.State == Core.ODataCollectionReaderState.Value ? ODataEntry.ConvertValue(inner.Item) : inner.Item;

        public bool Read()
        {
            if (inner.Read() && inner.State != Core.ODataCollectionReaderState.Completed)
            {
                return true;
            }
            // As with the feed reader, finishing disposes the message reader, which the library
            // does not do.
            completed();
            return false;
        }
    }

    /// <summary>
    /// The response body is read into memory up front (within the quota) and the response released, so a caller that
    /// never disposes its message readers does not keep the service's HTTP connections busy. OData v4 JSON is not
    /// self-describing the way 5.x payloads were: read without a model, the model is the metadata document that the
    /// payload's context URL names (fetched once per URL).
    /// </summary>
    public sealed class ODataMessageReader : IDisposable
    {
        private readonly Core.ODataMessageReader inner;
        private readonly Core.Edm.IEdmModel model;

        public ODataMessageReader(IODataResponseMessage responseMessage)
            : this(responseMessage, new ODataMessageReaderSettings())
        {
        }

        public ODataMessageReader(IODataResponseMessage responseMessage, ODataMessageReaderSettings settings)
            : this(responseMessage, settings, null)
        {
        }

        /// <summary>
        /// Unlike the library, the whole body is read here in the constructor. When no model is
        /// given, an HTTP request fetches the metadata document that the payload's context URL
        /// names, sent with the process's default credentials.
        /// </summary>
        public ODataMessageReader(IODataResponseMessage responseMessage, ODataMessageReaderSettings settings, IEdmModel model)
        {
            var coreSettings = new Core.ODataMessageReaderSettings
            {
                EnableMessageStreamDisposal = true,
                Validations = Core.ValidationKinds.None
            };
            coreSettings.MessageQuotas.MaxReceivedMessageSize = settings.MessageQuotas.MaxReceivedMessageSize;
            var body = ReadBody(responseMessage, settings.MessageQuotas.MaxReceivedMessageSize);
            this.model = (model as EdmModelWrapper)?.Inner ?? ModelNamedBy(body);
            var buffered = new ResponseMessage(responseMessage, body);
            inner = this.model == null
                ? new Core.ODataMessageReader(buffered, coreSettings)
                : new Core.ODataMessageReader(buffered, coreSettings, this.model);
        }

        private static byte[] ReadBody(IODataResponseMessage message, long quota)
        {
            using (var stream = message.GetStream())
            using (var memory = new MemoryStream())
            {
                var buffer = new byte[81920];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memory.Write(buffer, 0, read);
                    if (memory.Length > quota)
                    {
                        // Going over the quota throws InvalidOperationException, where the library
                        // throws ODataException.
                        throw new InvalidOperationException("The OData message is larger than the quota of " + quota + " bytes");
                    }
                }
                return memory.ToArray();
            }
        }

        private static readonly System.Text.RegularExpressions.Regex ContextUrl =
            new System.Text.RegularExpressions.Regex("\"@odata\\.context\"\\s*:\\s*\"(?<url>[^\"#]*\\$metadata)");
        private static readonly Dictionary<string, Core.Edm.IEdmModel> Models = new Dictionary<string, Core.Edm.IEdmModel>();

        private static Core.Edm.IEdmModel ModelNamedBy(byte[] body)
        {
            var head = System.Text.Encoding.UTF8.GetString(body, 0, Math.Min(body.Length, 4096));
            var match = ContextUrl.Match(head);
            if (!match.Success)
            {
                return null;
            }
            var url = match.Groups["url"].Value;
            lock (Models)
            {
                if (Models.TryGetValue(url, out var cached))
                {
                    return cached;
                }
            }
            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            using (var response = (System.Net.HttpWebResponse)request.GetResponse())
            using (var reader = new Core.ODataMessageReader(new HttpResponse(response), new Core.ODataMessageReaderSettings()))
            {
                var model = reader.ReadMetadataDocument();
                lock (Models)
                {
                    Models[url] = model;
                }
                return model;
            }
        }

        public IEnumerable<ODataPayloadKindDetectionResult> DetectPayloadKind()
        {
            var kinds = new List<ODataPayloadKindDetectionResult>();
            // Payload kinds with no case below, such as batch or entity reference links, are
            // dropped. Each result also lacks the Format that the library's result carries.
            foreach (var result in inner.DetectPayloadKind())
            {
                switch (result.PayloadKind)
                {
                    case Core.ODataPayloadKind.ResourceSet: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Feed)); break;
                    case Core.ODataPayloadKind.Resource: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Entry)); break;
                    case Core.ODataPayloadKind.Property: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Property)); break;
                    case Core.ODataPayloadKind.Collection: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Collection)); break;
                    case Core.ODataPayloadKind.MetadataDocument: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.MetadataDocument)); break;
                    case Core.ODataPayloadKind.ServiceDocument: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.ServiceDocument)); break;
                    case Core.ODataPayloadKind.Error: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Error)); break;
                    case Core.ODataPayloadKind.Value: kinds.Add(new ODataPayloadKindDetectionResult(ODataPayloadKind.Value)); break;
                }
            }
            return kinds;
        }

        public ODataReader CreateODataFeedReader()
        {
            return new ODataReader(inner.CreateODataResourceSetReader(), Dispose);
        }

        public ODataReader CreateODataFeedReader(IEdmEntityType expectedBaseEntityType)
        {
            // A type that this stub's model did not make is passed on as null, so no expected type
            // is applied.
            return new ODataReader(inner.CreateODataResourceSetReader((expectedBaseEntityType as EdmEntityTypeWrapper)?.Inner), Dispose);
        }

        public ODataReader CreateODataEntryReader()
        {
            return new ODataReader(inner.CreateODataResourceReader(), Dispose);
        }

        public ODataCollectionReader CreateODataCollectionReader()
        {
            return new ODataCollectionReader(inner.CreateODataCollectionReader(), Dispose);
        }

        public ODataProperty ReadProperty()
        {
            var property = inner.ReadProperty();
            // Reading a property or a metadata document disposes the message reader at once, where
            // the library leaves that to the caller.
            Dispose();
            return property == null ? null : new ODataProperty { Name = property.Name, Value = ODataEntry.ConvertValue(property.Value) };
        }

        public IEdmModel ReadMetadataDocument()
        {
            var model = new EdmModelWrapper(inner.ReadMetadataDocument());
            Dispose();
            return model;
        }

        private bool disposed;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                inner.Dispose();
            }
        }

        /// <summary>
        /// Gives the 5.x response message, with its body read, to the v4 reader.
        /// </summary>
        private sealed class ResponseMessage : Core.IODataResponseMessage
        {
            private readonly IODataResponseMessage message;
            private readonly byte[] body;

            internal ResponseMessage(IODataResponseMessage message, byte[] body)
            {
                this.message = message;
                this.body = body;
            }

            public IEnumerable<KeyValuePair<string, string>> Headers => message.Headers;

            public int StatusCode
            {
                get => message.StatusCode;
                set => message.StatusCode = value;
            }

            public string GetHeader(string headerName) => message.GetHeader(headerName);
            public void SetHeader(string headerName, string headerValue) => message.SetHeader(headerName, headerValue);
            public Stream GetStream() => new MemoryStream(body, false);
        }

        private sealed class HttpResponse : Core.IODataResponseMessage
        {
            private readonly System.Net.HttpWebResponse response;

            internal HttpResponse(System.Net.HttpWebResponse response)
            {
                this.response = response;
            }

            public IEnumerable<KeyValuePair<string, string>> Headers =>
                response.Headers.AllKeys.Select(k => new KeyValuePair<string, string>(k, response.Headers[k])).ToList();

            public int StatusCode
            {
                get => (int)response.StatusCode;
                set { }
            }

            public string GetHeader(string headerName) => response.Headers[headerName];
            public void SetHeader(string headerName, string headerValue) { }
            public Stream GetStream() => response.GetResponseStream();
        }
    }
}
