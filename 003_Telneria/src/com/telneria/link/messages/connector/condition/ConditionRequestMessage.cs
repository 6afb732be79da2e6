/*
 * Defines the request for one condition's capsules as a protocol buffer message whose six fields
 * are read and written by field number through the TableMessage and TableBuilder base classes.
 * Callers fill a Builder, whose setters each return the builder so calls chain, and read the built
 * message through paired Has and value properties keyed by the same numbers. Static construction
 * first touches ConditionConnectionMessages.Descriptor, so the descriptor and accessor table
 * returned here are set up before they are used.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.condition {
  /// <summary>
  /// Asks a connection for the capsules of one condition between StartTime and EndTime (ns), at most
  /// CapsuleLimit of them; MaximumDuration (ns) and LastCertainKeyRequested feed GetCapsulesParameters.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ConditionRequestMessage : pb::TableMessage<ConditionRequestMessage, ConditionRequestMessage.Builder> {
    /// <summary>
    /// The private constructor keeps other code from creating instances with new, so messages come
    /// from DefaultInstance or from a Builder.
    /// </summary>
    private ConditionRequestMessage() { }
    public static ConditionRequestMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// Descriptor and InternalFieldAccessors only return holder fields, and they rely on the static
    /// constructor below having run the holder's initialization first.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ConditionRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Seeds a builder from an existing message through ToBuilder; a null prototype throws
    /// NullReferenceException because an instance method is called on it.
    /// </summary>
    public static Builder CreateBuilder(ConditionRequestMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Each Has property and its value property share one field number, so SetCapsuleLimit(10)
    /// stores 10 under number 4, the built message reads it back through Get&lt;int&gt;(4), and
    /// HasCapsuleLimit checks that same number.
    /// </summary>
    public bool HasConditionId { get { return Has(1); } }
    public string ConditionId { get { return Get<string>(1); } }
    public bool HasStartTime { get { return Has(2); } }
    public long StartTime { get { return Get<long>(2); } }
    public bool HasEndTime { get { return Has(3); } }
    public long EndTime { get { return Get<long>(3); } }
    public bool HasCapsuleLimit { get { return Has(4); } }
    public int CapsuleLimit { get { return Get<int>(4); } }
    public bool HasMaximumDuration { get { return Has(5); } }
    public long MaximumDuration { get { return Get<long>(5); } }
    public bool HasLastCertainKeyRequested { get { return Has(6); } }
    public bool LastCertainKeyRequested { get { return Get<bool>(6); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ConditionRequestMessage, Builder> {
      /// <summary>
      /// Builder getters read from Result, the message being built, while setters write under the
      /// numbers the message reads, so changing a number on one side only would detach a setter
      /// from its getter.
      /// </summary>
      public string ConditionId { get { return Result.ConditionId; } set { Set(1, value); } }
      public Builder SetConditionId(string value) { return Set(1, value); }
      public long StartTime { get { return Result.StartTime; } set { Set(2, value); } }
      public Builder SetStartTime(long value) { return Set(2, value); }
      public long EndTime { get { return Result.EndTime; } set { Set(3, value); } }
      public Builder SetEndTime(long value) { return Set(3, value); }
      public int CapsuleLimit { get { return Result.CapsuleLimit; } set { Set(4, value); } }
      public Builder SetCapsuleLimit(int value) { return Set(4, value); }
      public long MaximumDuration { get { return Result.MaximumDuration; } set { Set(5, value); } }
      public Builder SetMaximumDuration(long value) { return Set(5, value); }
      public bool LastCertainKeyRequested { get { return Result.LastCertainKeyRequested; } set { Set(6, value); } }
      public Builder SetLastCertainKeyRequested(bool value) { return Set(6, value); }
    }
    /// <summary>
    /// Reading the holder's Descriptor forces its static constructor to run before this type is
    /// used; the comparison result is discarded.
    /// </summary>
    static ConditionRequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
