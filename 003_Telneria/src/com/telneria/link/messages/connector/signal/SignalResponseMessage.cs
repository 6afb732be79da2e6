/*
 * Defines the reply to a signal sample query. It holds a repeated list of samples in field 1, a
 * more-samples flag, a cursor and an error record, together with the nested SampleData message for
 * one sample and a Builder for each. The response Builder fills the list with AddSample or
 * AddRangeSample and sets the other fields with chained Set calls. Every descriptor and accessor
 * table is read from static fields of SignalConnectionMessages, whose static initialisation the
 * static constructor triggers.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.signal {
  /// <summary>
  /// The samples found for a SignalRequestMessage. HasMoreSamples asks for another page; Cursor, when set,
  /// is the last certain key; ErrorInfo replaces the samples when the request failed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SignalResponseMessage : pb::TableMessage<SignalResponseMessage, SignalResponseMessage.Builder> {
    private SignalResponseMessage() { }
    public static SignalResponseMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<SignalResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(SignalResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Field 1 is repeated, so it is read as a list and a count through GetList and Count, not
    /// through a Has/Get pair.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData> SampleList { get { return GetList<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData>(1); } }
    public int SampleCount { get { return Count(1); } }
    /// <summary>
    /// HasHasMoreSamples checks whether field 2 is present, and HasMoreSamples reads its bool
    /// value; code that pages through results must not confuse the two.
    /// </summary>
    public bool HasHasMoreSamples { get { return Has(2); } }
    public bool HasMoreSamples { get { return Get<bool>(2); } }
    public bool HasCursor { get { return Has(3); } }
    public long Cursor { get { return Get<long>(3); } }
    /// <summary>
    /// ErrorInfo is a message-typed field 4 from the com.telneria.link.messages namespace, read
    /// with Get like the scalar fields.
    /// </summary>
    public bool HasErrorInfo { get { return Has(4); } }
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(4); } }
    
    /// <summary>
    /// Types groups the nested message, so its builder is
    /// SignalResponseMessage.Types.SampleData.Builder, a different class from
    /// SignalResponseMessage.Builder declared below.
    /// </summary>
    public static class Types {
      /// <summary>
      /// One sample: a timestamp (ns) and one of the four value kinds, or DataStatus BAD for no value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class SampleData : pb::TableMessage<SampleData, SampleData.Builder> {
        private SampleData() { }
        public static SampleData DefaultInstance { get { return Default; } }
        public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__Descriptor; } }
        protected override pb::FieldAccess.FieldAccessorTable<SampleData, Builder> InternalFieldAccessors {
          get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__FieldAccessorTable; }
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public static Builder CreateBuilder(SampleData prototype) { return prototype.ToBuilder(); }
        /// <summary>
        /// Timestamp is field 1, the four value kinds are fields 2 to 5 and DataStatus is field 6.
        /// The Builder sets each of them independently, so a reader finds which kind a sample holds
        /// by testing the Has properties in turn.
        /// </summary>
        public bool HasTimestamp { get { return Has(1); } }
        public long Timestamp { get { return Get<long>(1); } }
        public bool HasLongValue { get { return Has(2); } }
        public long LongValue { get { return Get<long>(2); } }
        public bool HasDoubleValue { get { return Has(3); } }
        public double DoubleValue { get { return Get<double>(3); } }
        public bool HasBooleanValue { get { return Has(4); } }
        public bool BooleanValue { get { return Get<bool>(4); } }
        public bool HasStringValue { get { return Has(5); } }
        public string StringValue { get { return Get<string>(5); } }
        public bool HasDataStatus { get { return Has(6); } }
        /// <summary>
        /// DataStatus is an enum-typed field read with the same Get&lt;T&gt; call as the scalars.
        /// </summary>
        public global::com.telneria.link.messages.connector.signal.DataStatus DataStatus { get { return Get<global::com.telneria.link.messages.connector.signal.DataStatus>(6); } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::TableBuilder<SampleData, Builder> {
          /// <summary>
          /// Each SampleData.Builder setter writes the same field number that the matching
          /// SampleData property reads.
          /// </summary>
          public long Timestamp { get { return Result.Timestamp; } set { Set(1, value); } }
          public Builder SetTimestamp(long value) { return Set(1, value); }
          public long LongValue { get { return Result.LongValue; } set { Set(2, value); } }
          public Builder SetLongValue(long value) { return Set(2, value); }
          public double DoubleValue { get { return Result.DoubleValue; } set { Set(3, value); } }
          public Builder SetDoubleValue(double value) { return Set(3, value); }
          public bool BooleanValue { get { return Result.BooleanValue; } set { Set(4, value); } }
          public Builder SetBooleanValue(bool value) { return Set(4, value); }
          public string StringValue { get { return Result.StringValue; } set { Set(5, value); } }
          public Builder SetStringValue(string value) { return Set(5, value); }
          public global::com.telneria.link.messages.connector.signal.DataStatus DataStatus { get { return Result.DataStatus; } set { Set(6, value); } }
          public Builder SetDataStatus(global::com.telneria.link.messages.connector.signal.DataStatus value) { return Set(6, value); }
        }
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<SignalResponseMessage, Builder> {
      public scg::IList<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData> SampleList { get { return Result.SampleList; } }
      public int SampleCount { get { return Result.SampleCount; } }
      /// <summary>
      /// The two AddSample overloads both add to field 1. The builder overload calls Build on the
      /// given SampleData.Builder first and adds the resulting message.
      /// </summary>
      public Builder AddSample(global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData value) { return Add(1, value); }
      public Builder AddSample(global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData.Builder builderForValue) { return Add(1, builderForValue.Build()); }
      /// <summary>
      /// AddRangeSample adds every element of values to field 1 in one call, instead of one
      /// AddSample per sample.
      /// </summary>
      public Builder AddRangeSample(scg::IEnumerable<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData> values) { return AddRange(1, values); }
      /// <summary>
      /// ClearSample and ClearCursor are the only clear methods: the flag and ErrorInfo can be
      /// overwritten but not cleared through this Builder.
      /// </summary>
      public Builder ClearSample() { return ClearField(1); }
      public bool HasMoreSamples { get { return Result.HasMoreSamples; } set { Set(2, value); } }
      public Builder SetHasMoreSamples(bool value) { return Set(2, value); }
      public long Cursor { get { return Result.Cursor; } set { Set(3, value); } }
      public Builder SetCursor(long value) { return Set(3, value); }
      public Builder ClearCursor() { return ClearField(3); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(4, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(4, value); }
      /// <summary>
      /// Like AddSample, this overload builds the given ErrorInfo.Builder and stores the finished
      /// message in field 4.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(4, builderForValue.Build()); }
    }
    /// <summary>
    /// Touching SignalConnectionMessages.Descriptor forces that class's static setup, which fills
    /// the descriptor and accessor-table fields used by both message types here.
    /// </summary>
    static SignalResponseMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
