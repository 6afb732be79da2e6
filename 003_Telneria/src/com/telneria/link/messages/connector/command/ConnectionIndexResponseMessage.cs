/*
 * Answers an index request with a text message in field 1 and an optional ErrorInfo in field 2. A
 * Builder writes each field by number, and the built message reads each field back through Has and
 * Get with the same number. The descriptor and accessor table are static fields of
 * ConnectionIndexMessages, and the static constructor makes that class initialize before they are
 * used.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.command {
  /// <summary>
  /// Acknowledges a ConnectionIndexRequestMessage; the indexing itself runs later.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ConnectionIndexResponseMessage : pb::TableMessage<ConnectionIndexResponseMessage, ConnectionIndexResponseMessage.Builder> {
    private ConnectionIndexResponseMessage() { }
    public static ConnectionIndexResponseMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ConnectionIndexResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ConnectionIndexResponseMessage prototype) { return prototype.ToBuilder(); }
    public bool HasMessage { get { return Has(1); } }
    /// <summary>
    /// Get reads field 1; HasMessage shows whether a reply text was set at all, separately from its
    /// value.
    /// </summary>
    public string Message { get { return Get<string>(1); } }
    public bool HasErrorInfo { get { return Has(2); } }
    /// <summary>
    /// ErrorInfo is a nested message from the shared messages namespace, held in field 2;
    /// HasErrorInfo shows whether one was set, without reading the value.
    /// </summary>
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ConnectionIndexResponseMessage, Builder> {
      public string Message { get { return Result.Message; } set { Set(1, value); } }
      public Builder SetMessage(string value) { return Set(1, value); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(2, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(2, value); }
      /// <summary>
      /// Calls Build on the ErrorInfo builder at this call and puts the result in field 2, the same
      /// slot the other overload sets.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(2, builderForValue.Build()); }
    }
    static ConnectionIndexResponseMessage() {
      // The comparison is discarded; reading ConnectionIndexMessages.Descriptor makes that class
      // initialize before Descriptor and InternalFieldAccessors here read its fields.
      object.ReferenceEquals(global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
