/*
 * Holds the timing record attached to a response. Fields 1 to 3 are long nanosecond durations,
 * field 4 is an int datum count, and fields 5 and 6 are the first and last datum keys. Each
 * read-only property pairs a HasX check with a typed Get on the same field number, and the nested
 * Builder writes those numbers with Set. The descriptor and accessor table are static fields of
 * RequestMessages, which the static constructor loads first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.request {
  /// <summary>
  /// Timings of a handled request in ns: time queued, time in the datasource and their total.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class MonitorData : pb::TableMessage<MonitorData, MonitorData.Builder> {
    private MonitorData() { }
    public static MonitorData DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_MonitorData__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<MonitorData, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_MonitorData__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(MonitorData prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Field numbers 1 to 6 link each getter here to the matching setter in Builder. If one side's
    /// number changes and the other's does not, the two address different fields.
    /// </summary>
    public bool HasRequestNanos { get { return Has(1); } }
    public long RequestNanos { get { return Get<long>(1); } }
    public bool HasQueueNanos { get { return Has(2); } }
    public long QueueNanos { get { return Get<long>(2); } }
    public bool HasDatasourceNanos { get { return Has(3); } }
    public long DatasourceNanos { get { return Get<long>(3); } }
    public bool HasDatumCount { get { return Has(4); } }
    /// <summary>
    /// DatumCount is read as int, unlike the long fields around it, so its Builder setter takes an
    /// int as well.
    /// </summary>
    public int DatumCount { get { return Get<int>(4); } }
    public bool HasFirstDatumKey { get { return Has(5); } }
    public long FirstDatumKey { get { return Get<long>(5); } }
    public bool HasLastDatumKey { get { return Has(6); } }
    public long LastDatumKey { get { return Get<long>(6); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<MonitorData, Builder> {
      /// <summary>
      /// Each Builder property reads back through Result, so it reports what the message being
      /// built holds. The property setter discards Set's return value, while the SetX methods
      /// return it so calls can be chained.
      /// </summary>
      public long RequestNanos { get { return Result.RequestNanos; } set { Set(1, value); } }
      public Builder SetRequestNanos(long value) { return Set(1, value); }
      public long QueueNanos { get { return Result.QueueNanos; } set { Set(2, value); } }
      public Builder SetQueueNanos(long value) { return Set(2, value); }
      public long DatasourceNanos { get { return Result.DatasourceNanos; } set { Set(3, value); } }
      public Builder SetDatasourceNanos(long value) { return Set(3, value); }
      public int DatumCount { get { return Result.DatumCount; } set { Set(4, value); } }
      public Builder SetDatumCount(int value) { return Set(4, value); }
      public long FirstDatumKey { get { return Result.FirstDatumKey; } set { Set(5, value); } }
      public Builder SetFirstDatumKey(long value) { return Set(5, value); }
      public long LastDatumKey { get { return Result.LastDatumKey; } set { Set(6, value); } }
      public Builder SetLastDatumKey(long value) { return Set(6, value); }
    }
    /// <summary>
    /// Touching RequestMessages.Descriptor runs that class's type initializer, whose static fields
    /// are read by the Descriptor and InternalFieldAccessors properties above. The boolean result
    /// is unused.
    /// </summary>
    static MonitorData() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
