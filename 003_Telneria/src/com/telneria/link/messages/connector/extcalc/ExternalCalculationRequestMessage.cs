/*
 * Carries an external calculation request as a protocol buffer message with three optional scalars
 * and two repeated lists, read by field number through TableMessage and filled through the nested
 * Builder. SampleList holds SampleMultivaluedData messages under field 3, and SignalDataTypeList
 * holds SignalDataType values under field 4, each with its own count. The descriptor and accessor
 * table come from ExternalCalculationMessages, index 0, and the static constructor triggers that
 * holder's initialization.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// An add-on calculation: the script to run, how many input signals there are, their aligned samples
  /// (one SampleMultivaluedData per timestamp), each signal's data type and the window size in samples.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ExternalCalculationRequestMessage : pb::TableMessage<ExternalCalculationRequestMessage, ExternalCalculationRequestMessage.Builder> {
    private ExternalCalculationRequestMessage() { }
    public static ExternalCalculationRequestMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// Both properties return holder fields that exist only after the holder's static constructor
    /// has run, which the static constructor below guarantees.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ExternalCalculationRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// A null prototype throws NullReferenceException, because ToBuilder is called on it.
    /// </summary>
    public static Builder CreateBuilder(ExternalCalculationRequestMessage prototype) { return prototype.ToBuilder(); }
    public bool HasScript { get { return Has(1); } }
    public string Script { get { return Get<string>(1); } }
    /// <summary>
    /// SignalsCount is a long stored under field 2, separately from the lists; nothing in this
    /// class ties it to SignalDataTypeCount or to the number of values in a sample.
    /// </summary>
    public bool HasSignalsCount { get { return Has(2); } }
    public long SignalsCount { get { return Get<long>(2); } }
    /// <summary>
    /// SampleList and SampleCount both address field 3, and the count comes from Count(3) rather
    /// than from the list.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData> SampleList { get { return GetList<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData>(3); } }
    public int SampleCount { get { return Count(3); } }
    /// <summary>
    /// SignalDataTypeList is field 4; unlike the message-typed list, the builder adds these only as
    /// values, with no Builder overload.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.extcalc.SignalDataType> SignalDataTypeList { get { return GetList<global::com.telneria.link.messages.connector.extcalc.SignalDataType>(4); } }
    public int SignalDataTypeCount { get { return Count(4); } }
    /// <summary>
    /// InputWindowSize is a long under field 5, and its Has property tells an unset window from an
    /// explicit one.
    /// </summary>
    public bool HasInputWindowSize { get { return Has(5); } }
    public long InputWindowSize { get { return Get<long>(5); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ExternalCalculationRequestMessage, Builder> {
      /// <summary>
      /// For example, SetScript(s).SetSignalsCount(2).SetInputWindowSize(10) writes fields 1, 2 and
      /// 5 in turn, each call returning this builder, and the built message reads 2 back through
      /// Get&lt;long&gt;(2).
      /// </summary>
      public string Script { get { return Result.Script; } set { Set(1, value); } }
      public Builder SetScript(string value) { return Set(1, value); }
      public long SignalsCount { get { return Result.SignalsCount; } set { Set(2, value); } }
      public Builder SetSignalsCount(long value) { return Set(2, value); }
      public scg::IList<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData> SampleList { get { return Result.SampleList; } }
      public int SampleCount { get { return Result.SampleCount; } }
      public Builder AddSample(global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData value) { return Add(3, value); }
      /// <summary>
      /// The builder overload calls Build() when adding, so a SampleMultivaluedData is stored as a
      /// built message under field 3.
      /// </summary>
      public Builder AddSample(global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData.Builder builderForValue) { return Add(3, builderForValue.Build()); }
      /// <summary>
      /// AddRangeSample appends every message in values to field 3 after any samples already added.
      /// </summary>
      public Builder AddRangeSample(scg::IEnumerable<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData> values) { return AddRange(3, values); }
      public Builder ClearSample() { return ClearField(3); }
      public scg::IList<global::com.telneria.link.messages.connector.extcalc.SignalDataType> SignalDataTypeList { get { return Result.SignalDataTypeList; } }
      public int SignalDataTypeCount { get { return Result.SignalDataTypeCount; } }
      public Builder AddSignalDataType(global::com.telneria.link.messages.connector.extcalc.SignalDataType value) { return Add(4, value); }
      /// <summary>
      /// AddRangeSignalDataType appends every value in the sequence to field 4.
      /// </summary>
      public Builder AddRangeSignalDataType(scg::IEnumerable<global::com.telneria.link.messages.connector.extcalc.SignalDataType> values) { return AddRange(4, values); }
      /// <summary>
      /// ClearSignalDataType removes all values from field 4.
      /// </summary>
      public Builder ClearSignalDataType() { return ClearField(4); }
      public long InputWindowSize { get { return Result.InputWindowSize; } set { Set(5, value); } }
      public Builder SetInputWindowSize(long value) { return Set(5, value); }
    }
    /// <summary>
    /// Reading ExternalCalculationMessages.Descriptor runs that holder's static constructor, which
    /// assigns the descriptor and accessor table returned above.
    /// </summary>
    static ExternalCalculationRequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
