// Stand-in for the ETP DevKit 1.x data types (Energistics.Datatypes and .Object, .ChannelData): URIs, message flags,
// protocol numbers, resources, data objects and channel records as the WITSML connector reads them.
using System.Collections.Generic;

namespace Energistics.Datatypes
{
    public class EtpUri
    {
        private readonly string uri;

        public EtpUri(string uri)
        {
            this.uri = uri;
        }

        public override string ToString() => uri;

        public static implicit operator string(EtpUri etpUri) => etpUri?.uri;
    }

    public enum MessageFlags
    {
        MultiPart = 1,
        MultiPartAndFinalPart = 3
    }

    public enum Protocols
    {
        Core = 0,
        ChannelStreaming = 1,
        Discovery = 3,
        Store = 4
    }

    public class SupportedProtocol
    {
        public int Protocol { get; set; }
    }
}

namespace Energistics.Datatypes.Object
{
    public class Resource
    {
        public string Uri { get; set; }
        public string Uuid { get; set; }
        public string Name { get; set; }
    }

    public class DataObject
    {
        public string ContentEncoding { get; set; }
        public byte[] Data { get; set; }
    }
}

namespace Energistics.Datatypes.ChannelData
{
    public class DataValue
    {
        public object Item { get; set; }
    }

    public class DataItem
    {
        public IList<long> Indexes { get; set; }
        public DataValue Value { get; set; }
    }

    public class IndexMetadataRecord
    {
        public string TimeDatum { get; set; }
    }

    public class ChannelMetadataRecord
    {
        public string ChannelUri { get; set; }
        public long ChannelId { get; set; }
        public IList<IndexMetadataRecord> Indexes { get; set; }
    }

    public class ChannelRangeInfo
    {
        public IList<long> ChannelId { get; set; }
        public long StartIndex { get; set; }
        public long EndIndex { get; set; }
    }

    /// <summary>Named by the connector (an alias) but not otherwise used.</summary>
    public class ChannelRange
    {
    }
}
