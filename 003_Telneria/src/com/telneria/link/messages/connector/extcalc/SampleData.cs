/*
 * Holds one calculated sample as a protocol-buffer message, with field 1 a nanosecond timestamp
 * and field 2 a ValueData. Reads go through Has and Get keyed by those field numbers, and the
 * nested Builder writes through Set under the same numbers. The descriptor and accessor table come
 * from ExternalCalculationMessages, and the static constructor makes that class set itself up
 * before either is read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// One calculated sample: a timestamp (ns) and its value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SampleData : pb::TableMessage<SampleData, SampleData.Builder> {
    private SampleData() { }
    public static SampleData DefaultInstance { get { return Default; } }
    /// <summary>
    /// Returned from a static field of ExternalCalculationMessages, so all SampleData instances
    /// share one descriptor object.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_SampleData__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<SampleData, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_SampleData__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Starts from an existing message through ToBuilder, so a null prototype throws
    /// NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder(SampleData prototype) { return prototype.ToBuilder(); }
    public bool HasTimestamp { get { return Has(1); } }
    /// <summary>
    /// Nanoseconds: 1.5 s is 1500000000, and a long holds about 292 years of nanoseconds.
    /// </summary>
    public long Timestamp { get { return Get<long>(1); } }
    public bool HasValue { get { return Has(2); } }
    /// <summary>
    /// A nested message. Its own Has checks tell whether the sample carries a double, a string or a
    /// status.
    /// </summary>
    public global::com.telneria.link.messages.connector.extcalc.ValueData Value { get { return Get<global::com.telneria.link.messages.connector.extcalc.ValueData>(2); } }
    
    /// <summary>
    /// Each setter returns the builder so calls can be chained, and the getters read back through
    /// Result from the message being built.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<SampleData, Builder> {
      public long Timestamp { get { return Result.Timestamp; } set { Set(1, value); } }
      public Builder SetTimestamp(long value) { return Set(1, value); }
      public global::com.telneria.link.messages.connector.extcalc.ValueData Value { get { return Result.Value; } set { Set(2, value); } }
      public Builder SetValue(global::com.telneria.link.messages.connector.extcalc.ValueData value) { return Set(2, value); }
      /// <summary>
      /// Calls Build on the given builder at this point and stores what it returns. A null argument
      /// throws NullReferenceException.
      /// </summary>
      public Builder SetValue(global::com.telneria.link.messages.connector.extcalc.ValueData.Builder builderForValue) { return Set(2, builderForValue.Build()); }
    }
    /// <summary>
    /// Reading ExternalCalculationMessages.Descriptor triggers that class's static constructor
    /// before this type's Descriptor or accessor table can be used. The comparison's result is
    /// discarded.
    /// </summary>
    static SampleData() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
