/*
 * Builds the protocol-buffer file descriptor for a connection index request message and response
 * message, then keeps one message descriptor and one reflection accessor table for each. The
 * static constructor decodes a serialized descriptor and asks the library to build the file
 * against the ErrorMessage file's descriptor. A callback then stores the root and picks out each
 * message type by its position. All internal fields below stay null until that callback has run.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.command {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class ConnectionIndexMessages {
    #region Static variables
    /// <summary>
    /// Set by the assigner callback in the static constructor and null before it runs.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage, global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage, global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__FieldAccessorTable;
    #endregion
    #region Extension registration
    /// <summary>
    /// No extensions are declared here, so the registry is left as it is.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    private static pbd::FileDescriptor descriptor;
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    static ConnectionIndexMessages() {
      // The serialized descriptor is kept as base64 so that it fits in source as text.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "Ch1Db25uZWN0aW9uSW5kZXhNZXNzYWdlcy5wcm90bxIoY29tLnNlZXEubGlu" +
          "ay5tZXNzYWdlcy5jb25uZWN0b3IuY29tbWFuZBoSRXJyb3JNZXNzYWdlLnBy" +
          "b3RvIqoBCh1Db25uZWN0aW9uSW5kZXhSZXF1ZXN0TWVzc2FnZRJiCghzeW5j" +
          "TW9kZRgBIAIoDjJQLmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVjdG9y" +
          "LmNvbW1hbmQuQ29ubmVjdGlvbkluZGV4UmVxdWVzdE1lc3NhZ2UuU3luY01v" +
          "ZGUiJQoIU3luY01vZGUSDwoLSU5DUkVNRU5UQUwQARIICgRGVUxMEAIiZwoe" +
          "Q29ubmVjdGlvbkluZGV4UmVzcG9uc2VNZXNzYWdlEg8KB21lc3NhZ2UYASAB" +
          "KAkSNAoJZXJyb3JJbmZvGAIgASgLMiEuY29tLnNlZXEubGluay5tZXNzYWdl" +
          "cy5FcnJvckluZm8=");
      // InternalBuildGeneratedFileFrom calls this with the built root. Indexes 0 and 1 follow the
      // order of message types in the descriptor, so swapping them would pair each class with the
      // wrong descriptor.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        descriptor = root;
        internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The accessor table maps the listed property names, in order, onto the descriptor's
        // fields. The request has only SyncMode, and the response has Message and ErrorInfo.
        internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage, global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_command_ConnectionIndexRequestMessage__Descriptor,
                new string[] { "SyncMode", });
        internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage, global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_command_ConnectionIndexResponseMessage__Descriptor,
                new string[] { "Message", "ErrorInfo", });
        return null;
      };
      // ErrorMessage's file descriptor is passed as a dependency so that field types defined there
      // can be resolved while building.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
        ErrorMessage.Descriptor, 
          }, assigner);
    }
    #endregion
  }
}
#endregion Designer generated code
