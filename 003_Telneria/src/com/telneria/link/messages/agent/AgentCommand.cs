/*
 * Command message from the server with two optional fields read by number: 1 an AgentCommandName
 * and 2 a target string. The nested Builder writes the same numbers. The descriptor and accessor
 * table come from AgentMessages' statics, where this message is found as MessageTypes[4].
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.agent {
  /// <summary>
  /// A command from the server. Target names what the command is about, e.g. the configuration that
  /// changed for CONFIG_CHANGED.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AgentCommand : pb::TableMessage<AgentCommand, AgentCommand.Builder> {
    private AgentCommand() { }
    public static AgentCommand DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentCommand__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<AgentCommand, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentCommand__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Starts a builder from an existing command through ToBuilder rather than from an empty one.
    /// </summary>
    public static Builder CreateBuilder(AgentCommand prototype) { return prototype.ToBuilder(); }
    public bool HasName { get { return Has(1); } }
    public global::com.telneria.link.messages.agent.AgentCommandName Name { get { return Get<global::com.telneria.link.messages.agent.AgentCommandName>(1); } }
    public bool HasTarget { get { return Has(2); } }
    public string Target { get { return Get<string>(2); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<AgentCommand, Builder> {
      /// <summary>
      /// Reads Result, the command under construction; the setter and SetName both write field 1.
      /// </summary>
      public global::com.telneria.link.messages.agent.AgentCommandName Name { get { return Result.Name; } set { Set(1, value); } }
      public Builder SetName(global::com.telneria.link.messages.agent.AgentCommandName value) { return Set(1, value); }
      public string Target { get { return Result.Target; } set { Set(2, value); } }
      public Builder SetTarget(string value) { return Set(2, value); }
    }
    /// <summary>
    /// Touching AgentMessages.Descriptor forces AgentMessages' static constructor to run first, so
    /// the descriptor statics read above are assigned; the comparison's result is unused.
    /// </summary>
    static AgentCommand() {
      object.ReferenceEquals(global::com.telneria.link.messages.agent.AgentMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
