/*
 * Builds the file descriptor for the agent messages once, in the static constructor, from embedded
 * serialized bytes and four dependency descriptors. The assigner callback stores the root and then
 * gives each message class its descriptor and field accessor table. AgentMessage, ServerInfo,
 * AgentInfo, DataDocument and AgentCommand are found by position in MessageTypes, and
 * ConnectionInfo is found among AgentInfo's nested types. The message classes read these statics
 * from their Descriptor and InternalFieldAccessors properties, and each reads Descriptor in its
 * own static constructor so that this class is initialised first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.agent {
  /// <summary>
  /// Descriptor holder for AgentMessages.proto. AgentMessage is numbered as its generated code is; the other
  /// messages were numbered here.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.agent):
  ///   message AgentMessage {
  ///     required int64 messageId = 1;
  ///     optional ServerInfo serverInfo = 2;
  ///     optional AgentInfo agentInfo = 3;
  ///     optional ErrorInfo errorInfo = 4;
  ///     optional DataDocument dataDocument = 5;
  ///     repeated RemoteLoggingEvent logEvents = 6;
  ///     optional AgentCommand agentCommand = 7;
  ///     optional ConnectionIndexRequestMessage connectionIndexRequestMessage = 8;
  ///   }
  ///   message ServerInfo {
  ///     optional string version = 1;
  ///     optional int64 timestamp = 2;
  ///   }
  ///   message AgentInfo {
  ///     optional string name = 1;
  ///     optional string identification = 2;
  ///     repeated ConnectionInfo connection = 3;
  ///     message ConnectionInfo {
  ///       optional string connectionId = 1;
  ///       optional string datasourceClass = 2;
  ///       optional string datasourceName = 3;
  ///       optional string datasourceId = 4;
  ///       optional ConnectionState state = 5;
  ///       optional string message = 6;
  ///       repeated DatasourceService service = 7;
  ///       optional bool indexingScheduleSupported = 8;
  ///       optional string syncStatus = 9;
  ///       optional string connectorDeveloperName = 10;
  ///       optional string connectorDeveloperSupportUrl = 11;
  ///     }
  ///   }
  ///   message DataDocument {
  ///     optional string destinationConnectionId = 1;
  ///     optional TransactionMessage transaction = 2;
  ///   }
  ///   message AgentCommand {
  ///     optional AgentCommandName name = 1;
  ///     optional string target = 2;
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class AgentMessages {
    #region Static variables
    /// <summary>
    /// Twelve statics, one descriptor and one accessor table for each of six messages; all stay
    /// null until the assigner delegate below runs.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_AgentMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentMessage, global::com.telneria.link.messages.agent.AgentMessage.Builder> internal__static_com_telneria_link_messages_agent_AgentMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_ServerInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.ServerInfo, global::com.telneria.link.messages.agent.ServerInfo.Builder> internal__static_com_telneria_link_messages_agent_ServerInfo__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_AgentInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentInfo, global::com.telneria.link.messages.agent.AgentInfo.Builder> internal__static_com_telneria_link_messages_agent_AgentInfo__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo, global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo.Builder> internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_DataDocument__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.DataDocument, global::com.telneria.link.messages.agent.DataDocument.Builder> internal__static_com_telneria_link_messages_agent_DataDocument__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_agent_AgentCommand__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentCommand, global::com.telneria.link.messages.agent.AgentCommand.Builder> internal__static_com_telneria_link_messages_agent_AgentCommand__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// Empty, so nothing is added to the registry.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Returns the root stored by the assigner; reading it from another class runs this class's
    /// static constructor first.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;

    static AgentMessages() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "ChNBZ2VudE1lc3NhZ2VzLnByb3RvEiBjb20udGVsbmVyaWEubGluay5tZXNz" +
          "YWdlcy5hZ2VudBoSRXJyb3JNZXNzYWdlLnByb3RvGhFMb2dNZXNzYWdlcy5w" +
          "cm90bxoVUmVxdWVzdE1lc3NhZ2VzLnByb3RvGh1Db25uZWN0aW9uSW5kZXhN" +
          "ZXNzYWdlcy5wcm90byKoBAoMQWdlbnRNZXNzYWdlEhEKCW1lc3NhZ2VJZBgB" +
          "IAIoAxJACgpzZXJ2ZXJJbmZvGAIgASgLMiwuY29tLnRlbG5lcmlhLmxpbmsu" +
          "bWVzc2FnZXMuYWdlbnQuU2VydmVySW5mbxI+CglhZ2VudEluZm8YAyABKAsy" +
          "Ky5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5hZ2VudC5BZ2VudEluZm8S" +
          "OAoJZXJyb3JJbmZvGAQgASgLMiUuY29tLnRlbG5lcmlhLmxpbmsubWVzc2Fn" +
          "ZXMuRXJyb3JJbmZvEkQKDGRhdGFEb2N1bWVudBgFIAEoCzIuLmNvbS50ZWxu" +
          "ZXJpYS5saW5rLm1lc3NhZ2VzLmFnZW50LkRhdGFEb2N1bWVudBJJCglsb2dF" +
          "dmVudHMYBiADKAsyNi5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5sb2dn" +
          "aW5nLlJlbW90ZUxvZ2dpbmdFdmVudBJECgxhZ2VudENvbW1hbmQYByABKAsy" +
          "Li5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5hZ2VudC5BZ2VudENvbW1h" +
          "bmQScgodY29ubmVjdGlvbkluZGV4UmVxdWVzdE1lc3NhZ2UYCCABKAsySy5j" +
          "b20udGVsbmVyaWEubGluay5tZXNzYWdlcy5jb25uZWN0b3IuY29tbWFuZC5D" +
          "b25uZWN0aW9uSW5kZXhSZXF1ZXN0TWVzc2FnZSIwCgpTZXJ2ZXJJbmZvEg8K" +
          "B3ZlcnNpb24YASABKAkSEQoJdGltZXN0YW1wGAIgASgDIocECglBZ2VudElu" +
          "Zm8SDAoEbmFtZRgBIAEoCRIWCg5pZGVudGlmaWNhdGlvbhgCIAEoCRJOCgpj" +
          "b25uZWN0aW9uGAMgAygLMjouY29tLnRlbG5lcmlhLmxpbmsubWVzc2FnZXMu" +
          "YWdlbnQuQWdlbnRJbmZvLkNvbm5lY3Rpb25JbmZvGoMDCg5Db25uZWN0aW9u" +
          "SW5mbxIUCgxjb25uZWN0aW9uSWQYASABKAkSFwoPZGF0YXNvdXJjZUNsYXNz" +
          "GAIgASgJEhYKDmRhdGFzb3VyY2VOYW1lGAMgASgJEhQKDGRhdGFzb3VyY2VJ" +
          "ZBgEIAEoCRJACgVzdGF0ZRgFIAEoDjIxLmNvbS50ZWxuZXJpYS5saW5rLm1l" +
          "c3NhZ2VzLmFnZW50LkNvbm5lY3Rpb25TdGF0ZRIPCgdtZXNzYWdlGAYgASgJ" +
          "EkQKB3NlcnZpY2UYByADKA4yMy5jb20udGVsbmVyaWEubGluay5tZXNzYWdl" +
          "cy5hZ2VudC5EYXRhc291cmNlU2VydmljZRIhChlpbmRleGluZ1NjaGVkdWxl" +
          "U3VwcG9ydGVkGAggASgIEhIKCnN5bmNTdGF0dXMYCSABKAkSHgoWY29ubmVj" +
          "dG9yRGV2ZWxvcGVyTmFtZRgKIAEoCRIkChxjb25uZWN0b3JEZXZlbG9wZXJT" +
          "dXBwb3J0VXJsGAsgASgJIoYBCgxEYXRhRG9jdW1lbnQSHwoXZGVzdGluYXRp" +
          "b25Db25uZWN0aW9uSWQYASABKAkSVQoLdHJhbnNhY3Rpb24YAiABKAsyQC5j" +
          "b20udGVsbmVyaWEubGluay5tZXNzYWdlcy5jb25uZWN0b3IucmVxdWVzdC5U" +
          "cmFuc2FjdGlvbk1lc3NhZ2UiYAoMQWdlbnRDb21tYW5kEkAKBG5hbWUYASAB" +
          "KA4yMi5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5hZ2VudC5BZ2VudENv" +
          "bW1hbmROYW1lEg4KBnRhcmdldBgCIAEoCQ==");
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // This is assigned before anything else, since every following line reads Descriptor,
        // which returns this field.
        descriptor = root;
        // Index 0 because AgentMessage is the first message in the schema; indices 0 to 4 follow
        // the schema's top-level order, so changing that order in the embedded data shifts every
        // lookup.
        internal__static_com_telneria_link_messages_agent_AgentMessage__Descriptor = Descriptor.MessageTypes[0];
        internal__static_com_telneria_link_messages_agent_AgentMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentMessage, global::com.telneria.link.messages.agent.AgentMessage.Builder>(internal__static_com_telneria_link_messages_agent_AgentMessage__Descriptor,
                new string[] { "MessageId", "ServerInfo", "AgentInfo", "ErrorInfo", "DataDocument", "LogEvents", "AgentCommand", "ConnectionIndexRequestMessage" });
        // ServerInfo is second at index 1; its names Version and Timestamp are fields 1 and 2.
        internal__static_com_telneria_link_messages_agent_ServerInfo__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_telneria_link_messages_agent_ServerInfo__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.ServerInfo, global::com.telneria.link.messages.agent.ServerInfo.Builder>(internal__static_com_telneria_link_messages_agent_ServerInfo__Descriptor,
                new string[] { "Version", "Timestamp" });
        // AgentInfo is third at index 2; Connection names its repeated field 3.
        internal__static_com_telneria_link_messages_agent_AgentInfo__Descriptor = Descriptor.MessageTypes[2];
        internal__static_com_telneria_link_messages_agent_AgentInfo__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentInfo, global::com.telneria.link.messages.agent.AgentInfo.Builder>(internal__static_com_telneria_link_messages_agent_AgentInfo__Descriptor,
                new string[] { "Name", "Identification", "Connection" });
        // ConnectionInfo is declared inside AgentInfo, so it is reached through the AgentInfo
        // descriptor's NestedTypes rather than MessageTypes, and only after that descriptor has
        // been assigned on the lines above.
        internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__Descriptor = internal__static_com_telneria_link_messages_agent_AgentInfo__Descriptor.NestedTypes[0];
        internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo, global::com.telneria.link.messages.agent.AgentInfo.Types.ConnectionInfo.Builder>(internal__static_com_telneria_link_messages_agent_AgentInfo_ConnectionInfo__Descriptor,
                new string[] { "ConnectionId", "DatasourceClass", "DatasourceName", "DatasourceId", "State", "Message", "Service", "IndexingScheduleSupported", "SyncStatus", "ConnectorDeveloperName", "ConnectorDeveloperSupportUrl" });
        // DataDocument is fourth at index 3; its names DestinationConnectionId and Transaction are
        // fields 1 and 2, and the Transaction type is declared in another descriptor listed below.
        internal__static_com_telneria_link_messages_agent_DataDocument__Descriptor = Descriptor.MessageTypes[3];
        internal__static_com_telneria_link_messages_agent_DataDocument__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.DataDocument, global::com.telneria.link.messages.agent.DataDocument.Builder>(internal__static_com_telneria_link_messages_agent_DataDocument__Descriptor,
                new string[] { "DestinationConnectionId", "Transaction" });
        // AgentCommand is fifth at index 4; its class reads these two statics.
        internal__static_com_telneria_link_messages_agent_AgentCommand__Descriptor = Descriptor.MessageTypes[4];
        internal__static_com_telneria_link_messages_agent_AgentCommand__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.agent.AgentCommand, global::com.telneria.link.messages.agent.AgentCommand.Builder>(internal__static_com_telneria_link_messages_agent_AgentCommand__Descriptor,
                new string[] { "Name", "Target" });
        // Null, because there is no extension registry to return.
        return null;
      };
      // The four dependency descriptors are read here, which runs each holder's static constructor
      // before this descriptor is built; the types this schema takes from other packages, such as
      // ErrorInfo, RemoteLoggingEvent, TransactionMessage and ConnectionIndexRequestMessage, must
      // be found among them.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor,
          global::com.telneria.link.messages.logging.LogMessages.Descriptor,
          global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor,
          global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.Descriptor,
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
