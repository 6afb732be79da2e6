/*
 * Holds a version string in field 1 and a 64-bit timestamp in field 2. A nested Builder writes
 * each field by number, the built message reads it back through Has and Get with the same number,
 * and the descriptor and accessor table come from AgentMessages.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.agent {
  /// <summary>
  /// What the server tells the agent about itself: its version and its clock (ns since the Unix epoch).
  /// Any ServerInfo also shows the agent that the server is still answering.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ServerInfo : pb::TableMessage<ServerInfo, ServerInfo.Builder> {
    private ServerInfo() { }
    public static ServerInfo DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_ServerInfo__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ServerInfo, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_ServerInfo__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ServerInfo prototype) { return prototype.ToBuilder(); }
    public bool HasVersion { get { return Has(1); } }
    public string Version { get { return Get<string>(1); } }
    public bool HasTimestamp { get { return Has(2); } }
    /// <summary>
    /// A signed 64-bit count of nanoseconds tops out at 2^63 - 1, about 9.22e18 ns or 9.22e9 s,
    /// which is roughly 292 years after the epoch.
    /// </summary>
    public long Timestamp { get { return Get<long>(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ServerInfo, Builder> {
      public string Version { get { return Result.Version; } set { Set(1, value); } }
      public Builder SetVersion(string value) { return Set(1, value); }
      public long Timestamp { get { return Result.Timestamp; } set { Set(2, value); } }
      /// <summary>
      /// Hands the value straight to Set for field 2 with no scaling in this method, so callers
      /// must already have it in the unit the reader expects.
      /// </summary>
      public Builder SetTimestamp(long value) { return Set(2, value); }
    }
    static ServerInfo() {
      // Only the read of AgentMessages.Descriptor matters: it makes AgentMessages initialize
      // before this type reads its descriptor fields.
      object.ReferenceEquals(global::com.telneria.link.messages.agent.AgentMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
