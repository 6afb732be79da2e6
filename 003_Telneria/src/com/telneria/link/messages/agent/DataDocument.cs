/*
 * Pairs a destination connection id string (field 1) with a TransactionMessage (field 2) in one
 * message whose descriptor and field accessor table are static fields of AgentMessages. Callers
 * get a Builder from CreateBuilder, fill each field through Set with its field number, and read
 * the built message through Has and Get with the same numbers. The static constructor makes
 * AgentMessages initialize before those fields are read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.agent {
  /// <summary>
  /// Carries one request, response or cancellation to or from the connection named by
  /// DestinationConnectionId.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class DataDocument : pb::TableMessage<DataDocument, DataDocument.Builder> {
    private DataDocument() { }
    public static DataDocument DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_DataDocument__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<DataDocument, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_DataDocument__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Starts a builder from the fields of an existing message through its ToBuilder, so a copy can
    /// be changed without building from scratch.
    /// </summary>
    public static Builder CreateBuilder(DataDocument prototype) { return prototype.ToBuilder(); }
    public bool HasDestinationConnectionId { get { return Has(1); } }
    /// <summary>
    /// Get reads field 1; check HasDestinationConnectionId first when an unset id must be told
    /// apart from whatever Get yields.
    /// </summary>
    public string DestinationConnectionId { get { return Get<string>(1); } }
    public bool HasTransaction { get { return Has(2); } }
    public global::com.telneria.link.messages.connector.request.TransactionMessage Transaction { get { return Get<global::com.telneria.link.messages.connector.request.TransactionMessage>(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<DataDocument, Builder> {
      public string DestinationConnectionId { get { return Result.DestinationConnectionId; } set { Set(1, value); } }
      public Builder SetDestinationConnectionId(string value) { return Set(1, value); }
      public global::com.telneria.link.messages.connector.request.TransactionMessage Transaction { get { return Result.Transaction; } set { Set(2, value); } }
      public Builder SetTransaction(global::com.telneria.link.messages.connector.request.TransactionMessage value) { return Set(2, value); }
      /// <summary>
      /// Calls Build on the nested builder at this call and stores the built message in field 2,
      /// the same slot the other overload sets.
      /// </summary>
      public Builder SetTransaction(global::com.telneria.link.messages.connector.request.TransactionMessage.Builder builderForValue) { return Set(2, builderForValue.Build()); }
    }
    static DataDocument() {
      // The result of the comparison is thrown away; what matters is the read of
      // AgentMessages.Descriptor, which makes AgentMessages initialize before Descriptor and
      // InternalFieldAccessors here read its static fields.
      object.ReferenceEquals(global::com.telneria.link.messages.agent.AgentMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
