/*
 * Carries the values of all input signals at one nanosecond timestamp as a protocol-buffer
 * message: field 1 is the timestamp and field 2 a repeated list of ValueData. Readers use
 * HasTimestamp, ValueList and ValueCount. The nested Builder appends to the list, bulk-adds to it
 * or clears it under the same field number. As with the other extcalc messages, the descriptor and
 * accessor table come from ExternalCalculationMessages, which the static constructor sets up
 * first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// The values of all input signals at one timestamp (ns).
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SampleMultivaluedData : pb::TableMessage<SampleMultivaluedData, SampleMultivaluedData.Builder> {
    private SampleMultivaluedData() { }
    public static SampleMultivaluedData DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__Descriptor; } }
    /// <summary>
    /// The accessor table is the one ExternalCalculationMessages built for this message type and is
    /// shared by all instances.
    /// </summary>
    protected override pb::FieldAccess.FieldAccessorTable<SampleMultivaluedData, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(SampleMultivaluedData prototype) { return prototype.ToBuilder(); }
    public bool HasTimestamp { get { return Has(1); } }
    /// <summary>
    /// Nanoseconds since an epoch not fixed here. For example, 2 s after that epoch is 2000000000.
    /// </summary>
    public long Timestamp { get { return Get<long>(1); } }
    /// <summary>
    /// A ValueData has no name field, so a value can be matched to its signal only by its position
    /// in the list.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.extcalc.ValueData> ValueList { get { return GetList<global::com.telneria.link.messages.connector.extcalc.ValueData>(2); } }
    /// <summary>
    /// Counts the entries under field 2 and is 0 when nothing was added.
    /// </summary>
    public int ValueCount { get { return Count(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<SampleMultivaluedData, Builder> {
      public long Timestamp { get { return Result.Timestamp; } set { Set(1, value); } }
      public Builder SetTimestamp(long value) { return Set(1, value); }
      /// <summary>
      /// Reads the list from the message being built, so it reflects AddValue and ClearValue calls
      /// made so far.
      /// </summary>
      public scg::IList<global::com.telneria.link.messages.connector.extcalc.ValueData> ValueList { get { return Result.ValueList; } }
      public int ValueCount { get { return Result.ValueCount; } }
      /// <summary>
      /// Appends one value after those already present, which keeps the order of insertion.
      /// </summary>
      public Builder AddValue(global::com.telneria.link.messages.connector.extcalc.ValueData value) { return Add(2, value); }
      public Builder AddValue(global::com.telneria.link.messages.connector.extcalc.ValueData.Builder builderForValue) { return Add(2, builderForValue.Build()); }
      /// <summary>
      /// Adds each element of the sequence under field 2, in enumeration order.
      /// </summary>
      public Builder AddRangeValue(scg::IEnumerable<global::com.telneria.link.messages.connector.extcalc.ValueData> values) { return AddRange(2, values); }
      /// <summary>
      /// Removes every value from field 2, so ValueCount drops to 0.
      /// </summary>
      public Builder ClearValue() { return ClearField(2); }
    }
    /// <summary>
    /// Touching ExternalCalculationMessages.Descriptor runs that class's static setup before this
    /// type's descriptor is first read.
    /// </summary>
    static SampleMultivaluedData() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
