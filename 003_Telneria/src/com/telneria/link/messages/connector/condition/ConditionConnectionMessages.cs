/*
 * Builds, once, at type initialization, the file descriptor for the condition request and response
 * messages, plus the accessor tables their classes use. The static constructor turns an embedded
 * base64 string into bytes and passes them to InternalBuildGeneratedFileFrom, with ErrorMessage's
 * file descriptor as the one dependency. That call hands the built root to an assigner delegate.
 * The assigner fills the static descriptor and accessor-table fields in a fixed order, each nested
 * type after its parent, so any message class reading these fields finds them set once this class
 * has initialized.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.condition {
  /// <summary>
  /// Descriptor holder for ConditionConnectionMessages.proto.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.connector.condition):
  ///   message ConditionRequestMessage {
  ///     optional string conditionId = 1;
  ///     optional int64 startTime = 2;
  ///     optional int64 endTime = 3;
  ///     optional int32 capsuleLimit = 4;
  ///     optional int64 maximumDuration = 5;
  ///     optional bool lastCertainKeyRequested = 6;
  ///   }
  ///   message ConditionResponseMessage {
  ///     repeated CapsuleData capsule = 1;
  ///     optional bool hasMoreCapsules = 2;
  ///     optional int64 cursor = 3;
  ///     optional ErrorInfo errorInfo = 4;
  ///     message CapsuleData {
  ///       optional int64 start = 1;
  ///       optional int64 end = 2;
  ///       repeated Property property = 3;
  ///       message Property {
  ///         optional string name = 1;
  ///         optional string value = 2;
  ///         optional string units = 3;
  ///       }
  ///     }
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class ConditionConnectionMessages {
    #region Static variables
    /// <summary>
    /// Descriptor and accessor-table pairs for the four message types. They are internal so the
    /// message classes can read them, and they stay null until the assigner runs.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionRequestMessage, global::com.telneria.link.messages.connector.condition.ConditionRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Builder> internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property.Builder> internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// The body is empty, so the registry passed in is left as it was.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the assigner. Outside code reading Descriptor first triggers the static
    /// constructor; if the build throws there, the type fails to initialize and later uses throw
    /// TypeInitializationException.
    /// </summary>
    private static pbd::FileDescriptor descriptor;

    static ConditionConnectionMessages() {
      // Convert.FromBase64String throws FormatException on malformed text, which would fail this
      // whole type's initialization. The literals below join into one string, so an edit must keep
      // every character of every piece.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "CiFDb25kaXRpb25Db25uZWN0aW9uTWVzc2FnZXMucHJvdG8SLmNvbS50ZWxu" +
          "ZXJpYS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5jb25kaXRpb24aEkVycm9y" +
          "TWVzc2FnZS5wcm90byKiAQoXQ29uZGl0aW9uUmVxdWVzdE1lc3NhZ2USEwoL" +
          "Y29uZGl0aW9uSWQYASABKAkSEQoJc3RhcnRUaW1lGAIgASgDEg8KB2VuZFRp" +
          "bWUYAyABKAMSFAoMY2Fwc3VsZUxpbWl0GAQgASgFEhcKD21heGltdW1EdXJh" +
          "dGlvbhgFIAEoAxIfChdsYXN0Q2VydGFpbktleVJlcXVlc3RlZBgGIAEoCCK5" +
          "AwoYQ29uZGl0aW9uUmVzcG9uc2VNZXNzYWdlEmUKB2NhcHN1bGUYASADKAsy" +
          "VC5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5jb25uZWN0b3IuY29uZGl0" +
          "aW9uLkNvbmRpdGlvblJlc3BvbnNlTWVzc2FnZS5DYXBzdWxlRGF0YRIXCg9o" +
          "YXNNb3JlQ2Fwc3VsZXMYAiABKAgSDgoGY3Vyc29yGAMgASgDEjgKCWVycm9y" +
          "SW5mbxgEIAEoCzIlLmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2VzLkVycm9y" +
          "SW5mbxrSAQoLQ2Fwc3VsZURhdGESDQoFc3RhcnQYASABKAMSCwoDZW5kGAIg" +
          "ASgDEm8KCHByb3BlcnR5GAMgAygLMl0uY29tLnRlbG5lcmlhLmxpbmsubWVz" +
          "c2FnZXMuY29ubmVjdG9yLmNvbmRpdGlvbi5Db25kaXRpb25SZXNwb25zZU1l" +
          "c3NhZ2UuQ2Fwc3VsZURhdGEuUHJvcGVydHkaNgoIUHJvcGVydHkSDAoEbmFt" +
          "ZRgBIAEoCRINCgV2YWx1ZRgCIAEoCRINCgV1bml0cxgDIAEoCQ==");
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // This must come first: the next lines reach root through the Descriptor property, which
        // reads this field and would be null without it, making MessageTypes throw
        // NullReferenceException.
        descriptor = root;
        // MessageTypes follows the order of the top-level messages in the schema shown in the
        // class comment: index 0 is the request and index 1 the response.
        internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The six names line up in order with fields 1 to 6 of the request schema, for example
        // StartTime with field 2 and CapsuleLimit with field 4.
        internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionRequestMessage, global::com.telneria.link.messages.connector.condition.ConditionRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_condition_ConditionRequestMessage__Descriptor,
                new string[] { "ConditionId", "StartTime", "EndTime", "CapsuleLimit", "MaximumDuration", "LastCertainKeyRequested" });
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__Descriptor = Descriptor.MessageTypes[1];
        // Four names for the response's four fields, in field order: Capsule for repeated field 1
        // through ErrorInfo for field 4.
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__Descriptor,
                new string[] { "Capsule", "HasMoreCapsules", "Cursor", "ErrorInfo" });
        // CapsuleData comes from the response's NestedTypes, not MessageTypes, because it is
        // declared inside ConditionResponseMessage. As its only nested type, it sits at index 0.
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__Descriptor = internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage__Descriptor.NestedTypes[0];
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Builder>(internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__Descriptor,
                new string[] { "Start", "End", "Property" });
        // Property is the only type nested in CapsuleData, so it is at index 0 there. This line
        // needs the CapsuleData descriptor that was set two steps above.
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__Descriptor = internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData__Descriptor.NestedTypes[0];
        // Name, Value and Units follow fields 1, 2 and 3 of Property in the schema above.
        internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property, global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property.Builder>(internal__static_com_telneria_link_messages_connector_condition_ConditionResponseMessage_CapsuleData_Property__Descriptor,
                new string[] { "Name", "Value", "Units" });
        // Returning null hands back no extension registry, which fits RegisterAllExtensions having
        // nothing to add.
        return null;
      };
      // The dependency array holds the descriptor of the one file this one imports,
      // ErrorMessage's, which the response's errorInfo field refers to through ErrorInfo. Reading
      // ErrorMessage.Descriptor here also makes that class initialize before this build uses it.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor,
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
