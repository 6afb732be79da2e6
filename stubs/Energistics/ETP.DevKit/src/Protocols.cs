// Stand-in for the ETP DevKit 1.x customer/consumer protocol handlers (Energistics.Protocol.ChannelStreaming,
// .Discovery, .Store): each request is sent through the open session and returns its message id at once; the ETP
// store's replies arrive later, on the session's thread, as the handler's events.
using System.Collections.Generic;
using Energistics.Common;
using Energistics.Datatypes;
using Energistics.Datatypes.ChannelData;
using Energistics.Datatypes.Object;
using Energistics.Protocol.Core;

namespace Energistics.Protocol.ChannelStreaming
{
    public class ChannelMetadata
    {
        public IList<ChannelMetadataRecord> Channels { get; set; }
    }

    public class ChannelData
    {
        public IList<DataItem> Data { get; set; }
    }

    public interface IChannelStreamingConsumer : IProtocolHandler
    {
        event ProtocolEventHandler<ChannelMetadata> OnChannelMetadata;
        event ProtocolEventHandler<ChannelData> OnChannelData;
        event ProtocolEventHandler<ProtocolException> OnProtocolException;
        event ProtocolEventHandler<Acknowledge> OnAcknowledge;

        void Start(int maxDataItems, int maxMessageRate);
        long ChannelDescribe(IList<string> uris);
        long ChannelRangeRequest(IList<ChannelRangeInfo> channelRangeInfos);
    }

    public class ChannelStreamingConsumerHandler : EtpProtocolHandler, IChannelStreamingConsumer
    {
        public event ProtocolEventHandler<ChannelMetadata> OnChannelMetadata;
        public event ProtocolEventHandler<ChannelData> OnChannelData;

        internal override int ProtocolId => (int)Protocols.ChannelStreaming;

        /// <summary>The most data items the producer puts in one ChannelData message.</summary>
        internal int MaxDataItems { get; private set; } = 10000;

        public void Start(int maxDataItems, int maxMessageRate)
        {
            // Only the item limit is kept: maxMessageRate is ignored and no Start message reaches
            // the store, whereas in ETP 1.1 Start is a message that carries both limits to the
            // producer.
            OpenSession();
            MaxDataItems = maxDataItems > 0 ? maxDataItems : 10000;
        }

        public long ChannelDescribe(IList<string> uris)
        {
            var session = OpenSession();
            var id = session.NextMessageId();
            var requested = new List<string>(uris);
            session.Post(() => session.Store.ChannelDescribe(this, id, requested));
            return id;
        }

        public long ChannelRangeRequest(IList<ChannelRangeInfo> channelRangeInfos)
        {
            var session = OpenSession();
            var id = session.NextMessageId();
            var requested = new List<ChannelRangeInfo>(channelRangeInfos);
            session.Post(() => session.Store.ChannelRangeRequest(this, id, requested));
            return id;
        }

        internal void Metadata(long correlationId, ChannelMetadata metadata)
        {
            OnChannelMetadata?.Invoke(this, new ProtocolEventArgs<ChannelMetadata>(Session.Header(ProtocolId, correlationId, (int)MessageFlags.MultiPartAndFinalPart), metadata));
        }

        internal void Data(long correlationId, ChannelData data, int flags)
        {
            OnChannelData?.Invoke(this, new ProtocolEventArgs<ChannelData>(Session.Header(ProtocolId, correlationId, flags), data));
        }
    }
}

namespace Energistics.Protocol.Discovery
{
    public class GetResourcesResponse
    {
        public Resource Resource { get; set; }
    }

    public interface IDiscoveryCustomer : IProtocolHandler
    {
        event ProtocolEventHandler<GetResourcesResponse, string> OnGetResourcesResponse;
        event ProtocolEventHandler<ProtocolException> OnProtocolException;
        event ProtocolEventHandler<Acknowledge> OnAcknowledge;

        long GetResources(string uri);
    }

    public class DiscoveryCustomerHandler : EtpProtocolHandler, IDiscoveryCustomer
    {
        public event ProtocolEventHandler<GetResourcesResponse, string> OnGetResourcesResponse;

        internal override int ProtocolId => (int)Protocols.Discovery;

        public long GetResources(string uri)
        {
            var session = OpenSession();
            var id = session.NextMessageId();
            session.Post(() => session.Store.GetResources(this, id, uri));
            return id;
        }

        internal void Response(long correlationId, Resource resource, string uri, int flags)
        {
            OnGetResourcesResponse?.Invoke(this, new ProtocolEventArgs<GetResourcesResponse, string>(Session.Header(ProtocolId, correlationId, flags),
                new GetResourcesResponse { Resource = resource }, uri));
        }
    }
}

namespace Energistics.Protocol.Store
{
    public class Object
    {
        public DataObject DataObject { get; set; }
    }

    public interface IStoreCustomer : IProtocolHandler
    {
        event ProtocolEventHandler<Object> OnObject;
        event ProtocolEventHandler<ProtocolException> OnProtocolException;
        event ProtocolEventHandler<Acknowledge> OnAcknowledge;

        long GetObject(string uri, MessageFlags messageFlags);
    }

    public class StoreCustomerHandler : EtpProtocolHandler, IStoreCustomer
    {
        public event ProtocolEventHandler<Object> OnObject;

        internal override int ProtocolId => (int)Protocols.Store;

        public long GetObject(string uri, MessageFlags messageFlags)
        {
            var session = OpenSession();
            var id = session.NextMessageId();
            // messageFlags is ignored here, whereas in ETP the flags travel in the request's
            // message header.
            session.Post(() => session.Store.GetObject(this, id, uri));
            return id;
        }

        internal void SendObject(long correlationId, DataObject dataObject)
        {
            OnObject?.Invoke(this, new ProtocolEventArgs<Object>(Session.Header(ProtocolId, correlationId, (int)MessageFlags.MultiPartAndFinalPart),
                new Object { DataObject = dataObject }));
        }
    }
}
