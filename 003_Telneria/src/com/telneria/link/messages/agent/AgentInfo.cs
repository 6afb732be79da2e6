/*
 * Agent status report: a name (field 1), an identification (field 2) and a repeated list of
 * ConnectionInfo entries (field 3). ConnectionInfo, nested under Types, carries eleven numbered
 * fields describing one connection, including a repeated DatasourceService list. Each class reads
 * its fields by number and has a nested Builder that writes the same numbers. Both take their
 * descriptors and accessor tables from AgentMessages' statics, which the static constructor at the
 * end forces to be assigned. A report is put together by building each ConnectionInfo and adding
 * it to an AgentInfo builder.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.agent {
  /// <summary>
  /// The agent's status report: its name, its identification and one ConnectionInfo per connection.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AgentInfo : pb::TableMessage<AgentInfo, AgentInfo.Builder> {
    private AgentInfo() { }
    public static AgentInfo DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentInfo__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<AgentInfo, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentInfo__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(AgentInfo prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// These numbers must agree with the schema in AgentMessages' summary and with the order of
    /// names in its accessor table.
    /// </summary>
    public bool HasName { get { return Has(1); } }
    public string Name { get { return Get<string>(1); } }
    public bool HasIdentification { get { return Has(2); } }
    public string Identification { get { return Get<string>(2); } }
    /// <summary>
    /// A repeated field is read as a list through GetList and counted with Count, and it has no Has
    /// property as the optional fields do.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo> ConnectionList { get { return GetList<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo>(3); } }
    public int ConnectionCount { get { return Count(3); } }
    
    /// <summary>
    /// Nests ConnectionInfo under AgentInfo to mirror the schema's nesting; AgentMessages looks up
    /// its descriptor as AgentInfo's NestedTypes[0].
    /// </summary>
    public static class Types {
      /// <summary>
      /// One connection as the agent sees it. State uses the wire ConnectionState (numbered from 1); SyncStatus
      /// is the name of the SDK's SyncStatus value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class ConnectionInfo : pb::TableMessage<ConnectionInfo, ConnectionInfo.Builder> {
        private ConnectionInfo() { }
        public static ConnectionInfo DefaultInstance { get { return Default; } }
        /// <summary>
        /// Points at the nested descriptor taken from NestedTypes[0], not at a top-level
        /// MessageTypes entry.
        /// </summary>
        public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__Descriptor; } }
        protected override pb::FieldAccess.FieldAccessorTable<ConnectionInfo, Builder> InternalFieldAccessors {
          get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__FieldAccessorTable; }
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public static Builder CreateBuilder(ConnectionInfo prototype) { return prototype.ToBuilder(); }
        /// <summary>
        /// The eleven fields are numbered 1 to 11 in the order of the names in AgentMessages'
        /// ConnectionInfo accessor table.
        /// </summary>
        public bool HasConnectionId { get { return Has(1); } }
        public string ConnectionId { get { return Get<string>(1); } }
        public bool HasDatasourceClass { get { return Has(2); } }
        public string DatasourceClass { get { return Get<string>(2); } }
        public bool HasDatasourceName { get { return Has(3); } }
        public string DatasourceName { get { return Get<string>(3); } }
        public bool HasDatasourceId { get { return Has(4); } }
        public string DatasourceId { get { return Get<string>(4); } }
        public bool HasState { get { return Has(5); } }
        public global::com.telneria.link.messages.agent.ConnectionState State { get { return Get<global::com.telneria.link.messages.agent.ConnectionState>(5); } }
        public bool HasMessage { get { return Has(6); } }
        public string Message { get { return Get<string>(6); } }
        /// <summary>
        /// Field 7 is a repeated list of enum values, read and counted the same way as the
        /// connection list.
        /// </summary>
        public scg::IList<global::com.telneria.link.messages.agent.DatasourceService> ServiceList { get { return GetList<global::com.telneria.link.messages.agent.DatasourceService>(7); } }
        public int ServiceCount { get { return Count(7); } }
        /// <summary>
        /// The separate Has property lets a reader tell an unset flag apart from one explicitly set
        /// to false.
        /// </summary>
        public bool HasIndexingScheduleSupported { get { return Has(8); } }
        public bool IndexingScheduleSupported { get { return Get<bool>(8); } }
        public bool HasSyncStatus { get { return Has(9); } }
        public string SyncStatus { get { return Get<string>(9); } }
        public bool HasConnectorDeveloperName { get { return Has(10); } }
        public string ConnectorDeveloperName { get { return Get<string>(10); } }
        public bool HasConnectorDeveloperSupportUrl { get { return Has(11); } }
        public string ConnectorDeveloperSupportUrl { get { return Get<string>(11); } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::TableBuilder<ConnectionInfo, Builder> {
          /// <summary>
          /// Each getter reads Result, the connection under construction; each setter and its SetX
          /// twin write the same field number.
          /// </summary>
          public string ConnectionId { get { return Result.ConnectionId; } set { Set(1, value); } }
          public Builder SetConnectionId(string value) { return Set(1, value); }
          public string DatasourceClass { get { return Result.DatasourceClass; } set { Set(2, value); } }
          public Builder SetDatasourceClass(string value) { return Set(2, value); }
          public string DatasourceName { get { return Result.DatasourceName; } set { Set(3, value); } }
          public Builder SetDatasourceName(string value) { return Set(3, value); }
          public string DatasourceId { get { return Result.DatasourceId; } set { Set(4, value); } }
          public Builder SetDatasourceId(string value) { return Set(4, value); }
          public global::com.telneria.link.messages.agent.ConnectionState State { get { return Result.State; } set { Set(5, value); } }
          public Builder SetState(global::com.telneria.link.messages.agent.ConnectionState value) { return Set(5, value); }
          public string Message { get { return Result.Message; } set { Set(6, value); } }
          public Builder SetMessage(string value) { return Set(6, value); }
          /// <summary>
          /// The builder's list is read through Result; items are added with AddService or
          /// AddRangeService and removed all at once with ClearService, each of which returns the
          /// builder.
          /// </summary>
          public scg::IList<global::com.telneria.link.messages.agent.DatasourceService> ServiceList { get { return Result.ServiceList; } }
          public int ServiceCount { get { return Result.ServiceCount; } }
          public Builder AddService(global::com.telneria.link.messages.agent.DatasourceService value) { return Add(7, value); }
          /// <summary>
          /// Adds every value of the sequence to field 7 in one call.
          /// </summary>
          public Builder AddRangeService(scg::IEnumerable<global::com.telneria.link.messages.agent.DatasourceService> values) { return AddRange(7, values); }
          public Builder ClearService() { return ClearField(7); }
          public bool IndexingScheduleSupported { get { return Result.IndexingScheduleSupported; } set { Set(8, value); } }
          public Builder SetIndexingScheduleSupported(bool value) { return Set(8, value); }
          public string SyncStatus { get { return Result.SyncStatus; } set { Set(9, value); } }
          public Builder SetSyncStatus(string value) { return Set(9, value); }
          public string ConnectorDeveloperName { get { return Result.ConnectorDeveloperName; } set { Set(10, value); } }
          public Builder SetConnectorDeveloperName(string value) { return Set(10, value); }
          public string ConnectorDeveloperSupportUrl { get { return Result.ConnectorDeveloperSupportUrl; } set { Set(11, value); } }
          public Builder SetConnectorDeveloperSupportUrl(string value) { return Set(11, value); }
        }
      }
    }
    
    /// <summary>
    /// Setters write fields 1 and 2; connections go into field 3 through the Add overloads.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<AgentInfo, Builder> {
      public string Name { get { return Result.Name; } set { Set(1, value); } }
      public Builder SetName(string value) { return Set(1, value); }
      public string Identification { get { return Result.Identification; } set { Set(2, value); } }
      public Builder SetIdentification(string value) { return Set(2, value); }
      public scg::IList<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo> ConnectionList { get { return Result.ConnectionList; } }
      public int ConnectionCount { get { return Result.ConnectionCount; } }
      public Builder AddConnection(global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo value) { return Add(3, value); }
      /// <summary>
      /// Calls Build on the given ConnectionInfo builder at the moment of the call and adds the
      /// built message, so a connection need not be built before it is added.
      /// </summary>
      public Builder AddConnection(global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo.Builder builderForValue) { return Add(3, builderForValue.Build()); }
      public Builder AddRangeConnection(scg::IEnumerable<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo> values) { return AddRange(3, values); }
      /// <summary>
      /// Empties field 3, so the list of connections can be filled again from nothing.
      /// </summary>
      public Builder ClearConnection() { return ClearField(3); }
    }
    /// <summary>
    /// Reading AgentMessages.Descriptor runs that class's static constructor first, so the
    /// descriptors and accessor tables used by AgentInfo and ConnectionInfo are assigned; the
    /// result is discarded.
    /// </summary>
    static AgentInfo() {
      object.ReferenceEquals(global::com.telneria.link.messages.agent.AgentMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
