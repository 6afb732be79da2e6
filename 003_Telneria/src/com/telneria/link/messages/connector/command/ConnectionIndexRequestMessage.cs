/*
 * Carries one sync-mode choice in field 1, typed as the SyncMode enum nested under Types. The
 * Builder sets it by field number, and the built message reads it back through HasSyncMode and
 * SyncMode. The descriptor and accessor table are static fields of ConnectionIndexMessages, which
 * the static constructor makes initialize first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.command {
  /// <summary>
  /// Asks a connection to index its metadata, fully or incrementally.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ConnectionIndexRequestMessage : pb::TableMessage<ConnectionIndexRequestMessage, ConnectionIndexRequestMessage.Builder> {
    private ConnectionIndexRequestMessage() { }
    public static ConnectionIndexRequestMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ConnectionIndexRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ConnectionIndexRequestMessage prototype) { return prototype.ToBuilder(); }
    public bool HasSyncMode { get { return Has(1); } }
    /// <summary>
    /// Get reads field 1 as the nested SyncMode type; HasSyncMode separates an unset mode from a
    /// set one, and only the set case is sure to hold a named member.
    /// </summary>
    public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode SyncMode { get { return Get<global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode>(1); } }
    
    public static class Types {
      /// <summary>
      /// Numbered as in the serialized descriptor of ConnectionIndexMessages.
      /// </summary>
      public enum SyncMode {
        /// <summary>
        /// Values start at 1, so default(SyncMode), which is (SyncMode)0, matches neither
        /// INCREMENTAL nor FULL. A switch over the two members needs a default branch for that
        /// value.
        /// </summary>
        INCREMENTAL = 1,
        FULL = 2
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ConnectionIndexRequestMessage, Builder> {
      public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode SyncMode { get { return Result.SyncMode; } set { Set(1, value); } }
      /// <summary>
      /// Nothing in this method limits the value to 1 or 2, and a C# enum variable can hold any
      /// int, such as (SyncMode)3.
      /// </summary>
      public Builder SetSyncMode(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Types.SyncMode value) { return Set(1, value); }
    }
    static ConnectionIndexRequestMessage() {
      // Only the read of ConnectionIndexMessages.Descriptor matters: it makes that class
      // initialize before this type reads its descriptor and accessor table.
      object.ReferenceEquals(global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
