/*
 * Carries the result of an external calculation as a protocol buffer message with a repeated
 * SampleData list under field 1 and an optional ErrorInfo under field 2, both read by number
 * through TableMessage. A nested Builder fills both fields, and its overloads taking a builder
 * build their argument before storing it. The static constructor touches
 * ExternalCalculationMessages.Descriptor, so the message type at index 1 and the names Sample and
 * ErrorInfo are in place before Descriptor or InternalFieldAccessors are read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// The calculated samples, or ErrorInfo when the calculation failed.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ExternalCalculationResponseMessage : pb::TableMessage<ExternalCalculationResponseMessage, ExternalCalculationResponseMessage.Builder> {
    private ExternalCalculationResponseMessage() { }
    public static ExternalCalculationResponseMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// The descriptor is index 1 of the holder's MessageTypes, assigned in the holder's static
    /// constructor.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ExternalCalculationResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ExternalCalculationResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// SampleList and SampleCount address field 1, and the count comes from Count(1).
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.extcalc.SampleData> SampleList { get { return GetList<global::com.telneria.link.messages.connector.extcalc.SampleData>(1); } }
    public int SampleCount { get { return Count(1); } }
    /// <summary>
    /// HasErrorInfo checks field 2 only; the samples and ErrorInfo are independent fields, so this
    /// class does not make them exclusive.
    /// </summary>
    public bool HasErrorInfo { get { return Has(2); } }
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ExternalCalculationResponseMessage, Builder> {
      public scg::IList<global::com.telneria.link.messages.connector.extcalc.SampleData> SampleList { get { return Result.SampleList; } }
      public int SampleCount { get { return Result.SampleCount; } }
      public Builder AddSample(global::com.telneria.link.messages.connector.extcalc.SampleData value) { return Add(1, value); }
      /// <summary>
      /// Builds the SampleData at the moment of adding and appends the result to field 1.
      /// </summary>
      public Builder AddSample(global::com.telneria.link.messages.connector.extcalc.SampleData.Builder builderForValue) { return Add(1, builderForValue.Build()); }
      public Builder AddRangeSample(scg::IEnumerable<global::com.telneria.link.messages.connector.extcalc.SampleData> values) { return AddRange(1, values); }
      /// <summary>
      /// ClearSample empties field 1 and returns this builder.
      /// </summary>
      public Builder ClearSample() { return ClearField(1); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(2, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(2, value); }
      /// <summary>
      /// The ErrorInfo.Builder overload stores the result of Build() under field 2, the number the
      /// message's ErrorInfo getter reads.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(2, builderForValue.Build()); }
    }
    /// <summary>
    /// Forces the holder's static initialization before this type's descriptor is read; the
    /// ReferenceEquals result is discarded.
    /// </summary>
    static ExternalCalculationResponseMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
