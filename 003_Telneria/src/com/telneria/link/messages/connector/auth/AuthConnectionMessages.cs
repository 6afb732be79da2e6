/*
 * Builds, once per process and when the class is first touched, the protocol buffer file
 * descriptor for the authentication request and response messages, and sets up the descriptors and
 * reflection accessor tables that those message classes read. The static constructor decodes the
 * embedded descriptor bytes and passes them, with the ErrorMessage descriptor as a dependency, to
 * FileDescriptor.InternalBuildGeneratedFileFrom. The library then calls the assigner delegate with
 * the linked root. The assigner stores the root and picks each message descriptor by index. The
 * response descriptor must be assigned before its nested UserGroupInfo type is read from it.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.auth {
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class AuthConnectionMessages {
    #region Extension registration
    /// <summary>
    /// The body is empty, so passing a registry here adds nothing to it, but callers can still
    /// register every message file the same way.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Static variables
    /// <summary>
    /// These descriptor and accessor-table pairs stay null until the assigner below runs, and they
    /// are filled only from inside the static constructor.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthRequestMessage, global::com.telneria.link.messages.connector.auth.AuthRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthResponseMessage, global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo, global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo.Builder> internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__FieldAccessorTable;
    #endregion
    #region Descriptor
    /// <summary>
    /// Reading this property runs the static constructor first, so outside callers see the built
    /// descriptor and not null.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;
    
    static AuthConnectionMessages() {
      // The base64 pieces are joined before decoding, so where the text is split has no meaning;
      // only the whole string decodes to valid descriptor bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxBdXRoQ29ubmVjdGlvbk1lc3NhZ2VzLnByb3RvEiVjb20uc2VlcS5saW5r",
            "Lm1lc3NhZ2VzLmNvbm5lY3Rvci5hdXRoGhJFcnJvck1lc3NhZ2UucHJvdG8i",
            "TAoSQXV0aFJlcXVlc3RNZXNzYWdlEhAKCHVzZXJuYW1lGAEgASgJEhAKCHBh",
            "c3N3b3JkGAIgASgJEhIKCnNlcXVlbmNlSWQYAyABKAkiqQMKE0F1dGhSZXNw",
            "b25zZU1lc3NhZ2USFQoNYXV0aGVudGljYXRlZBgBIAIoCBIUCgxjb250aW51",
            "YXRpb24YAiABKAkSDgoGdXNlcklkGAMgASgJEgwKBG5hbWUYBCABKAkSEQoJ",
            "Zmlyc3ROYW1lGAUgASgJEhAKCGxhc3ROYW1lGAYgASgJEhQKDGVtYWlsQWRk",
            "cmVzcxgHIAEoCRISCgpzZWN1cml0eUlkGAggASgJElsKCXVzZXJHcm91cBgJ",
            "IAMoCzJILmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVjdG9yLmF1dGgu",
            "QXV0aFJlc3BvbnNlTWVzc2FnZS5Vc2VyR3JvdXBJbmZvEiEKEnVzZXJHcm91",
            "cHNQcm92aWRlZBgKIAEoCDoFZmFsc2USDwoHbWVzc2FnZRgLIAEoCRI0Cgll",
            "cnJvckluZm8YDCABKAsyIS5jb20uc2VlcS5saW5rLm1lc3NhZ2VzLkVycm9y",
            "SW5mbxoxCg1Vc2VyR3JvdXBJbmZvEhIKCnNlY3VyaXR5SWQYASABKAkSDAoE",
            "bmFtZRgDIAEoCQ=="));
      // Returning null from the assigner means no extension registry is handed back to the
      // library.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        descriptor = root;
        // Indexes 0 and 1 follow the order in which the serialized descriptor declares its message
        // types; if that order changed, these tables would bind to the wrong messages.
        internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The property names are matched to the descriptor's fields by position, so "SequenceId",
        // the third name, pairs with the third field.
        internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthRequestMessage, global::com.telneria.link.messages.connector.auth.AuthRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__Descriptor,
                new string[] { "Username", "Password", "SequenceId", });
        internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__Descriptor = Descriptor.MessageTypes[1];
        // All twelve names are matched by position as well; for example, "UserGroup", the ninth
        // name, maps to the ninth field, so adding or reordering fields means updating this array
        // in step.
        internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthResponseMessage, global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__Descriptor,
                new string[] { "Authenticated", "Continuation", "UserId", "Name", "FirstName", "LastName", "EmailAddress", "SecurityId", "UserGroup", "UserGroupsProvided", "Message", "ErrorInfo", });
        // This nested lookup reads the response descriptor assigned above, so it must stay after
        // that assignment or it would dereference null.
        internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__Descriptor = internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__Descriptor.NestedTypes[0];
        internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__FieldAccessorTable = 
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo, global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo.Builder>(internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__Descriptor,
                new string[] { "SecurityId", "Name", });
        return null;
      };
      // The dependency array lets types declared in the ErrorMessage file be resolved while these
      // messages are linked, and reading ErrorMessage.Descriptor initializes that class first.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor, 
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
