/*
 * Builds the shared protocol-buffer descriptors for the four OAuth2 messages and the nested
 * UserGroupInfo. The static constructor decodes an embedded Base64 file descriptor and hands it,
 * together with the ErrorMessage descriptor it depends on, to
 * FileDescriptor.InternalBuildGeneratedFileFrom. That call passes the built root to an assigner
 * delegate. The delegate stores the root, picks each message descriptor by index, and creates a
 * FieldAccessorTable from each descriptor and a list of property names. The message classes read
 * these static fields back through their Descriptor and InternalFieldAccessors members, and each
 * of them touches Descriptor in its own static constructor so that this setup has run first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.oauth2 {
  /// <summary>
  /// Descriptor holder for OAuth2ConnectionMessages.proto.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.connector.oauth2):
  ///   message OAuth2AuthRequestMessage {
  ///     optional string code = 1;
  ///     optional string state = 2;
  ///   }
  ///   message OAuth2PreAuthRequestMessage {
  ///   }
  ///   message OAuth2AuthResponseMessage {
  ///     required bool authenticated = 1;
  ///     optional string accessToken = 2;
  ///     optional string emailAddress = 3;
  ///     optional string firstName = 4;
  ///     optional string lastName = 5;
  ///     optional string name = 6;
  ///     optional string subject = 7;
  ///     repeated UserGroupInfo userGroup = 8;
  ///     optional ErrorInfo errorInfo = 9;
  ///     message UserGroupInfo {
  ///       optional string securityId = 1;
  ///       optional string name = 3;
  ///     }
  ///   }
  ///   message OAuth2PreAuthResponseMessage {
  ///     optional string authorizationRequestURI = 1;
  ///     optional ErrorInfo errorInfo = 2;
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class OAuth2ConnectionMessages {
    #region Static variables
    /// <summary>
    /// Each descriptor and accessor-table field here is written only inside the assigner below. A
    /// class that reads them must first cause this static constructor to run.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo.Builder> internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// The schema declares no extensions, so there is nothing to add to the registry.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Reading this property is the hook the message classes use to trigger the static constructor.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned as the first step in the assigner, before anything reads Descriptor.
    /// </summary>
    private static pbd::FileDescriptor descriptor;

    /// <summary>
    /// The C# runtime runs this once, before the first access to any static member of the class.
    /// </summary>
    static OAuth2ConnectionMessages() {
      // The Base64 text is turned into the bytes that InternalBuildGeneratedFileFrom parses as the
      // file descriptor. Any edit must keep it valid Base64 and keep its field numbers in step
      // with those the message classes use.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "Ch5PQXV0aDJDb25uZWN0aW9uTWVzc2FnZXMucHJvdG8SK2NvbS50ZWxuZXJp" +
          "YS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5vYXV0aDIaEkVycm9yTWVzc2Fn" +
          "ZS5wcm90byI3ChhPQXV0aDJBdXRoUmVxdWVzdE1lc3NhZ2USDAoEY29kZRgB" +
          "IAEoCRINCgVzdGF0ZRgCIAEoCSIdChtPQXV0aDJQcmVBdXRoUmVxdWVzdE1l" +
          "c3NhZ2Ui9wIKGU9BdXRoMkF1dGhSZXNwb25zZU1lc3NhZ2USFQoNYXV0aGVu" +
          "dGljYXRlZBgBIAIoCBITCgthY2Nlc3NUb2tlbhgCIAEoCRIUCgxlbWFpbEFk" +
          "ZHJlc3MYAyABKAkSEQoJZmlyc3ROYW1lGAQgASgJEhAKCGxhc3ROYW1lGAUg" +
          "ASgJEgwKBG5hbWUYBiABKAkSDwoHc3ViamVjdBgHIAEoCRJnCgl1c2VyR3Jv" +
          "dXAYCCADKAsyVC5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5jb25uZWN0" +
          "b3Iub2F1dGgyLk9BdXRoMkF1dGhSZXNwb25zZU1lc3NhZ2UuVXNlckdyb3Vw" +
          "SW5mbxI4CgllcnJvckluZm8YCSABKAsyJS5jb20udGVsbmVyaWEubGluay5t" +
          "ZXNzYWdlcy5FcnJvckluZm8aMQoNVXNlckdyb3VwSW5mbxISCgpzZWN1cml0" +
          "eUlkGAEgASgJEgwKBG5hbWUYAyABKAkieQocT0F1dGgyUHJlQXV0aFJlc3Bv" +
          "bnNlTWVzc2FnZRIfChdhdXRob3JpemF0aW9uUmVxdWVzdFVSSRgBIAEoCRI4" +
          "CgllcnJvckluZm8YAiABKAsyJS5jb20udGVsbmVyaWEubGluay5tZXNzYWdl" +
          "cy5FcnJvckluZm8=");
      // The library calls this delegate with the built root. All the static fields above are
      // assigned here.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // This must come first, because the following lines read the Descriptor property, and that
        // property returns this field.
        descriptor = root;
        // Index 0 follows the declaration order in the schema: request, pre-auth request,
        // response, pre-auth response.
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The names are properties of the message class, listed in field order. For example, Code
        // lines up with field 1 and State with field 2.
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__Descriptor,
                new string[] { "Code", "State" });
        // Index 1 is the empty pre-auth request, so its accessor table gets an empty name array.
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__Descriptor,
                new string[] {  });
        // Index 2 is the response. Its nine names run from Authenticated (1) to ErrorInfo (9).
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__Descriptor = Descriptor.MessageTypes[2];
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__Descriptor,
                new string[] { "Authenticated", "AccessToken", "EmailAddress", "FirstName", "LastName", "Name", "Subject", "UserGroup", "ErrorInfo" });
        // Taken from the response descriptor's nested types, so this must run after the line that
        // assigns that descriptor.
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__Descriptor = internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__Descriptor.NestedTypes[0];
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo, global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo.Builder>(internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__Descriptor,
                new string[] { "SecurityId", "Name" });
        // Index 3 is the pre-auth response, with AuthorizationRequestURI and ErrorInfo.
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__Descriptor = Descriptor.MessageTypes[3];
        internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage, global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__Descriptor,
                new string[] { "AuthorizationRequestURI", "ErrorInfo" });
        // No extension registry is returned, which matches the empty RegisterAllExtensions.
        return null;
      };
      // Passing ErrorMessage.Descriptor as a dependency lets the embedded descriptor refer to
      // ErrorInfo, and reading it here sets up that file first.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor,
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
