/*
 * Defines a protocol-buffer message that carries one signal's sample query. It has seven fields,
 * which the table base class reads by field number 1 to 7, and a nested Builder whose setters
 * write the same numbers. The constructor is private, so outside code gets instances through
 * DefaultInstance or a Builder. CreateBuilder(prototype) starts a Builder from an existing
 * message. The descriptor and accessor table come from static fields of SignalConnectionMessages,
 * and the static constructor makes sure that class is initialised first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.signal {
  /// <summary>
  /// Asks a connection for the samples of one signal between StartTime and EndTime (ns since the Unix
  /// epoch), at most SampleLimit of them. MaxInterpolation (ns), ValueUnitOfMeasure and
  /// LastCertainKeyRequested feed GetSamplesParameters.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class SignalRequestMessage : pb::TableMessage<SignalRequestMessage, SignalRequestMessage.Builder> {
    private SignalRequestMessage() { }
    public static SignalRequestMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// Descriptor and InternalFieldAccessors only return fields owned by SignalConnectionMessages,
    /// so they are valid only after that class's static setup has run.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<SignalRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(SignalRequestMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Each Has/Get pair shares one field number: Has(n) is the presence check for the same field
    /// that Get&lt;T&gt;(n) reads, so the two must always use matching numbers.
    /// </summary>
    public bool HasSignalId { get { return Has(1); } }
    public string SignalId { get { return Get<string>(1); } }
    public bool HasStartTime { get { return Has(2); } }
    public long StartTime { get { return Get<long>(2); } }
    public bool HasEndTime { get { return Has(3); } }
    public long EndTime { get { return Get<long>(3); } }
    public bool HasSampleLimit { get { return Has(4); } }
    public int SampleLimit { get { return Get<int>(4); } }
    public bool HasMaxInterpolation { get { return Has(5); } }
    public long MaxInterpolation { get { return Get<long>(5); } }
    public bool HasValueUnitOfMeasure { get { return Has(6); } }
    public string ValueUnitOfMeasure { get { return Get<string>(6); } }
    public bool HasLastCertainKeyRequested { get { return Has(7); } }
    public bool LastCertainKeyRequested { get { return Get<bool>(7); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<SignalRequestMessage, Builder> {
      /// <summary>
      /// Each Builder property setter and its Set method write the same field number as the
      /// matching message property, and the getters read back through Result.
      /// </summary>
      public string SignalId { get { return Result.SignalId; } set { Set(1, value); } }
      /// <summary>
      /// The Set methods return the Builder, so calls chain, for example
      /// CreateBuilder().SetSignalId(id).SetStartTime(t0).SetEndTime(t1).
      /// </summary>
      public Builder SetSignalId(string value) { return Set(1, value); }
      public long StartTime { get { return Result.StartTime; } set { Set(2, value); } }
      public Builder SetStartTime(long value) { return Set(2, value); }
      public long EndTime { get { return Result.EndTime; } set { Set(3, value); } }
      public Builder SetEndTime(long value) { return Set(3, value); }
      public int SampleLimit { get { return Result.SampleLimit; } set { Set(4, value); } }
      public Builder SetSampleLimit(int value) { return Set(4, value); }
      public long MaxInterpolation { get { return Result.MaxInterpolation; } set { Set(5, value); } }
      public Builder SetMaxInterpolation(long value) { return Set(5, value); }
      public string ValueUnitOfMeasure { get { return Result.ValueUnitOfMeasure; } set { Set(6, value); } }
      public Builder SetValueUnitOfMeasure(string value) { return Set(6, value); }
      public bool LastCertainKeyRequested { get { return Result.LastCertainKeyRequested; } set { Set(7, value); } }
      public Builder SetLastCertainKeyRequested(bool value) { return Set(7, value); }
    }
    /// <summary>
    /// The comparison result is discarded. Reading SignalConnectionMessages.Descriptor runs that
    /// class's static initialisation before this type's members are used, so the descriptor fields
    /// it fills are set by then.
    /// </summary>
    static SignalRequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
