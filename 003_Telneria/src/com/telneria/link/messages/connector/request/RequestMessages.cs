/*
 * Builds, once per application domain, the protocol buffer file descriptor for five connector
 * request messages: RequestMessage, MonitorData, ResponseMessage, CancellationMessage and
 * TransactionMessage. It also exposes a per-message descriptor and a reflection field table for
 * each of them. The static constructor decodes an embedded serialized descriptor and links it
 * against six imported file descriptors. The library then calls back into an assigner, which fills
 * the static fields in message order. Nothing here has an initializer, so the fields get their
 * values only through that callback, which the runtime runs before the first static access to this
 * class.
 */
using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.request {

  #region Messages

  /// <summary>
  /// Marks the class as non-user code, so debuggers step over its members instead of stopping
  /// inside them.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class RequestMessages {
    #region Static variables
    /// <summary>
    /// Descriptor for the message at index 0 of the file. Each descriptor and table pair below is
    /// assigned together in the assigner callback. The table is built from its own descriptor, so
    /// the descriptor must be set first.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_request_RequestMessage__Descriptor;
    /// <summary>
    /// Maps each field of RequestMessage to accessors found by reflection on the message and
    /// builder types, using the property names passed at construction.
    /// </summary>
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.RequestMessage, global::com.telneria.link.messages.connector.request.RequestMessage.Builder> internal__static_com_telneria_link_messages_connector_request_RequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_request_MonitorData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.MonitorData, global::com.telneria.link.messages.connector.request.MonitorData.Builder> internal__static_com_telneria_link_messages_connector_request_MonitorData__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_request_ResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.ResponseMessage, global::com.telneria.link.messages.connector.request.ResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_request_ResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_request_CancellationMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.CancellationMessage, global::com.telneria.link.messages.connector.request.CancellationMessage.Builder> internal__static_com_telneria_link_messages_connector_request_CancellationMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_request_TransactionMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.TransactionMessage, global::com.telneria.link.messages.connector.request.TransactionMessage.Builder> internal__static_com_telneria_link_messages_connector_request_TransactionMessage__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// Leaves the registry unchanged, since the body adds nothing to it.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Reading this property triggers the static constructor first, so callers get the linked
    /// descriptor. If construction threw, every access instead raises a
    /// TypeInitializationException.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only inside the assigner callback, before any per-message field, because the following
    /// assignments read it through Descriptor.
    /// </summary>
    private static pbd::FileDescriptor descriptor;
    #endregion
    #region Static constructor
    /// <summary>
    /// Order matters here: decode the bytes, define the callback, then hand both to the library
    /// together with the dependency descriptors. The callback runs only once the library has built
    /// the root descriptor.
    /// </summary>
    static RequestMessages() {
      // Malformed Base64 would throw a FormatException here, which surfaces as a
      // TypeInitializationException on every later use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "ChVSZXF1ZXN0TWVzc2FnZXMucHJvdG8SKGNvbS5zZWVxLmxpbmsubWVzc2Fn" +
          "ZXMuY29ubmVjdG9yLnJlcXVlc3QaHlNpZ25hbENvbm5lY3Rpb25NZXNzYWdl" +
          "cy5wcm90bxocQXV0aENvbm5lY3Rpb25NZXNzYWdlcy5wcm90bxohQ29uZGl0" +
          "aW9uQ29ubmVjdGlvbk1lc3NhZ2VzLnByb3RvGiFFeHRlcm5hbENhbGN1bGF0" +
          "aW9uTWVzc2FnZXMucHJvdG8aHk9BdXRoMkNvbm5lY3Rpb25NZXNzYWdlcy5w" +
          "cm90bxodQ29ubmVjdGlvbkluZGV4TWVzc2FnZXMucHJvdG8i2gUKDlJlcXVl" +
          "c3RNZXNzYWdlEhEKCXJlcXVlc3RJZBgBIAIoAxIUCgx0aW1lb3V0TmFub3MY" +
          "AiABKAMSVAoNc2lnbmFsUmVxdWVzdBgDIAEoCzI9LmNvbS5zZWVxLmxpbmsu" +
          "bWVzc2FnZXMuY29ubmVjdG9yLnNpZ25hbC5TaWduYWxSZXF1ZXN0TWVzc2Fn" +
          "ZRJOCgthdXRoUmVxdWVzdBgFIAEoCzI5LmNvbS5zZWVxLmxpbmsubWVzc2Fn" +
          "ZXMuY29ubmVjdG9yLmF1dGguQXV0aFJlcXVlc3RNZXNzYWdlEl0KEGNvbmRp" +
          "dGlvblJlcXVlc3QYBiABKAsyQy5jb20uc2VlcS5saW5rLm1lc3NhZ2VzLmNv" +
          "bm5lY3Rvci5jb25kaXRpb24uQ29uZGl0aW9uUmVxdWVzdE1lc3NhZ2USbwoa" +
          "ZXh0ZXJuYWxDYWxjdWxhdGlvblJlcXVlc3QYByABKAsySy5jb20uc2VlcS5s" +
          "aW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5leHRjYWxjLkV4dGVybmFsQ2FsY3Vs" +
          "YXRpb25SZXF1ZXN0TWVzc2FnZRJcChFvQXV0aDJBdXRoUmVxdWVzdBgIIAEo" +
          "CzJBLmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVjdG9yLm9hdXRoMi5P" +
          "QXV0aDJBdXRoUmVxdWVzdE1lc3NhZ2USYgoUb0F1dGgyUHJlQXV0aFJlcXVl" +
          "c3QYCSABKAsyRC5jb20uc2VlcS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5v" +
          "YXV0aDIuT0F1dGgyUHJlQXV0aFJlcXVlc3RNZXNzYWdlEmcKFmNvbm5lY3Rp" +
          "b25JbmRleFJlcXVlc3QYCiABKAsyRy5jb20uc2VlcS5saW5rLm1lc3NhZ2Vz" +
          "LmNvbm5lY3Rvci5jb21tYW5kLkNvbm5lY3Rpb25JbmRleFJlcXVlc3RNZXNz" +
          "YWdlIpEBCgtNb25pdG9yRGF0YRIUCgxyZXF1ZXN0TmFub3MYASABKAMSEgoK" +
          "cXVldWVOYW5vcxgCIAEoAxIXCg9kYXRhc291cmNlTmFub3MYAyABKAMSEgoK" +
          "ZGF0dW1Db3VudBgEIAEoBRIVCg1maXJzdERhdHVtS2V5GAUgASgDEhQKDGxh" +
          "c3REYXR1bUtleRgGIAEoAyKfBgoPUmVzcG9uc2VNZXNzYWdlEhEKCXJlcXVl" +
          "c3RJZBgBIAIoAxJKCgttb25pdG9yRGF0YRgCIAEoCzI1LmNvbS5zZWVxLmxp" +
          "bmsubWVzc2FnZXMuY29ubmVjdG9yLnJlcXVlc3QuTW9uaXRvckRhdGESVgoO" +
          "c2lnbmFsUmVzcG9uc2UYAyABKAsyPi5jb20uc2VlcS5saW5rLm1lc3NhZ2Vz" +
          "LmNvbm5lY3Rvci5zaWduYWwuU2lnbmFsUmVzcG9uc2VNZXNzYWdlElAKDGF1" +
          "dGhSZXNwb25zZRgFIAEoCzI6LmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29u" +
          "bmVjdG9yLmF1dGguQXV0aFJlc3BvbnNlTWVzc2FnZRJfChFjb25kaXRpb25S" +
          "ZXNwb25zZRgGIAEoCzJELmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVj" +
          "dG9yLmNvbmRpdGlvbi5Db25kaXRpb25SZXNwb25zZU1lc3NhZ2UScQobZXh0" +
          "ZXJuYWxDYWxjdWxhdGlvblJlc3BvbnNlGAcgASgLMkwuY29tLnNlZXEubGlu" +
          "ay5tZXNzYWdlcy5jb25uZWN0b3IuZXh0Y2FsYy5FeHRlcm5hbENhbGN1bGF0" +
          "aW9uUmVzcG9uc2VNZXNzYWdlEl4KEm9BdXRoMkF1dGhSZXNwb25zZRgIIAEo" +
          "CzJCLmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVjdG9yLm9hdXRoMi5P" +
          "QXV0aDJBdXRoUmVzcG9uc2VNZXNzYWdlEmQKFW9BdXRoMlByZUF1dGhSZXNw" +
          "b25zZRgJIAEoCzJFLmNvbS5zZWVxLmxpbmsubWVzc2FnZXMuY29ubmVjdG9y" +
          "Lm9hdXRoMi5PQXV0aDJQcmVBdXRoUmVzcG9uc2VNZXNzYWdlEmkKF2Nvbm5l" +
          "Y3Rpb25JbmRleFJlc3BvbnNlGAogASgLMkguY29tLnNlZXEubGluay5tZXNz" +
          "YWdlcy5jb25uZWN0b3IuY29tbWFuZC5Db25uZWN0aW9uSW5kZXhSZXNwb25z" +
          "ZU1lc3NhZ2UiMAoTQ2FuY2VsbGF0aW9uTWVzc2FnZRIZChFyZXF1ZXN0SWRU" +
          "b0NhbmNlbBgBIAIoAyKBAgoSVHJhbnNhY3Rpb25NZXNzYWdlEkkKB3JlcXVl" +
          "c3QYASABKAsyOC5jb20uc2VlcS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5y" +
          "ZXF1ZXN0LlJlcXVlc3RNZXNzYWdlEksKCHJlc3BvbnNlGAIgASgLMjkuY29t" +
          "LnNlZXEubGluay5tZXNzYWdlcy5jb25uZWN0b3IucmVxdWVzdC5SZXNwb25z" +
          "ZU1lc3NhZ2USUwoMY2FuY2VsbGF0aW9uGAMgASgLMj0uY29tLnNlZXEubGlu" +
          "ay5tZXNzYWdlcy5jb25uZWN0b3IucmVxdWVzdC5DYW5jZWxsYXRpb25NZXNz" +
          "YWdl");
      // The library invokes this delegate with the root descriptor after linking it to its
      // dependencies. All static state is filled inside it.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // Must come first: the following lines read Descriptor, which returns this field and would
        // otherwise still be null.
        descriptor = root;
        // Index 0 assumes RequestMessage is the first message type in the decoded data. Reordering
        // messages there would pair the wrong descriptor with this table.
        internal__static_com_telneria_link_messages_connector_request_RequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The nine names are matched to the message's fields by position. For example, the second
        // field gets the "TimeoutNanos" accessor, which reads and writes the TimeoutNanos
        // property. Renaming a property without updating this list breaks reflection-based access
        // to that field.
        internal__static_com_telneria_link_messages_connector_request_RequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.RequestMessage, global::com.telneria.link.messages.connector.request.RequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_request_RequestMessage__Descriptor,
                new string[] { "RequestId", "TimeoutNanos", "SignalRequest", "AuthRequest", "ConditionRequest", "ExternalCalculationRequest", "OAuth2AuthRequest", "OAuth2PreAuthRequest", "ConnectionIndexRequest", });
        // Second message type, with six fields paired by position to RequestNanos through
        // LastDatumKey.
        internal__static_com_telneria_link_messages_connector_request_MonitorData__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_telneria_link_messages_connector_request_MonitorData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.MonitorData, global::com.telneria.link.messages.connector.request.MonitorData.Builder>(internal__static_com_telneria_link_messages_connector_request_MonitorData__Descriptor,
                new string[] { "RequestNanos", "QueueNanos", "DatasourceNanos", "DatumCount", "FirstDatumKey", "LastDatumKey", });
        // Index 2 for ResponseMessage. Its name list has nine entries, like RequestMessage's, and
        // likewise must follow the field order in the descriptor.
        internal__static_com_telneria_link_messages_connector_request_ResponseMessage__Descriptor = Descriptor.MessageTypes[2];
        internal__static_com_telneria_link_messages_connector_request_ResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.ResponseMessage, global::com.telneria.link.messages.connector.request.ResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_request_ResponseMessage__Descriptor,
                new string[] { "RequestId", "MonitorData", "SignalResponse", "AuthResponse", "ConditionResponse", "ExternalCalculationResponse", "OAuth2AuthResponse", "OAuth2PreAuthResponse", "ConnectionIndexResponse", });
        // Index 3. CancellationMessage has a single field, so its table holds exactly one
        // accessor, RequestIdToCancel.
        internal__static_com_telneria_link_messages_connector_request_CancellationMessage__Descriptor = Descriptor.MessageTypes[3];
        internal__static_com_telneria_link_messages_connector_request_CancellationMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.CancellationMessage, global::com.telneria.link.messages.connector.request.CancellationMessage.Builder>(internal__static_com_telneria_link_messages_connector_request_CancellationMessage__Descriptor,
                new string[] { "RequestIdToCancel", });
        // Index 4, the last message type. TransactionMessage's three names map its fields in order
        // to Request, Response and Cancellation.
        internal__static_com_telneria_link_messages_connector_request_TransactionMessage__Descriptor = Descriptor.MessageTypes[4];
        internal__static_com_telneria_link_messages_connector_request_TransactionMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.request.TransactionMessage, global::com.telneria.link.messages.connector.request.TransactionMessage.Builder>(internal__static_com_telneria_link_messages_connector_request_TransactionMessage__Descriptor,
                new string[] { "Request", "Response", "Cancellation", });
        // Returning null tells the library there is no extension registry to apply to this file.
        return null;
      };
      // Reading each dependency's Descriptor property forces that class's own static constructor
      // to run first, so every imported descriptor exists before this file is linked. The library
      // then builds the root descriptor and calls the assigner.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.connector.signal.SignalConnectionMessages.Descriptor,
          global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.Descriptor,
          global::com.telneria.link.messages.connector.condition.ConditionConnectionMessages.Descriptor,
          global::com.telneria.link.messages.connector.extcalc.ExternalCalculationMessages.Descriptor,
          global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.Descriptor,
          global::com.telneria.link.messages.connector.command.ConnectionIndexMessages.Descriptor,
          }, assigner);
    }
    #endregion
  }
  #endregion
}
