/*
 * Holds one calculation value as a protocol-buffer message with three fields: a double (1), a
 * string (2) and a DataStatus (3). Each field has its own Has check, so a reader finds out which
 * form a sender filled by testing HasDoubleValue, HasStringValue and HasDataStatus in turn. The
 * Builder writes each field by number, and the static constructor sets up
 * ExternalCalculationMessages before the descriptor is read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// One calculation value: a double or a string, or DataStatus BAD for no value.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ValueData : pb::TableMessage<ValueData, ValueData.Builder> {
    private ValueData() { }
    public static ValueData DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ValueData__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ValueData, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.internal__static_com_telneria_link_messages_connector_extcalc_ValueData__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ValueData prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Checking this flag is the way to tell a deliberately sent 0.0 from a double that was never
    /// set.
    /// </summary>
    public bool HasDoubleValue { get { return Has(1); } }
    public double DoubleValue { get { return Get<double>(1); } }
    public bool HasStringValue { get { return Has(2); } }
    /// <summary>
    /// Field 2, with its own presence flag, HasStringValue.
    /// </summary>
    public string StringValue { get { return Get<string>(2); } }
    public bool HasDataStatus { get { return Has(3); } }
    /// <summary>
    /// By the summary's rule, a status of BAD marks a sample with no usable value, so test this
    /// before trusting either value field.
    /// </summary>
    public global::com.telneria.link.messages.connector.extcalc.DataStatus DataStatus { get { return Get<global::com.telneria.link.messages.connector.extcalc.DataStatus>(3); } }
    
    /// <summary>
    /// The three setters write fields 1, 2 and 3 independently, and each returns the builder for
    /// chaining.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ValueData, Builder> {
      public double DoubleValue { get { return Result.DoubleValue; } set { Set(1, value); } }
      public Builder SetDoubleValue(double value) { return Set(1, value); }
      public string StringValue { get { return Result.StringValue; } set { Set(2, value); } }
      public Builder SetStringValue(string value) { return Set(2, value); }
      public global::com.telneria.link.messages.connector.extcalc.DataStatus DataStatus { get { return Result.DataStatus; } set { Set(3, value); } }
      /// <summary>
      /// Use this to mark a missing value with BAD instead of leaving both value fields unset.
      /// </summary>
      public Builder SetDataStatus(global::com.telneria.link.messages.connector.extcalc.DataStatus value) { return Set(3, value); }
    }
    /// <summary>
    /// Reading ExternalCalculationMessages.Descriptor forces that holder's static setup before this
    /// type's descriptor or accessor table is used.
    /// </summary>
    static ValueData() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
