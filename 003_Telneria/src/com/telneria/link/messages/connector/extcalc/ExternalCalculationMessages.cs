/*
 * Builds the file descriptor for the external calculation messages from embedded serialized bytes,
 * once per application domain at static construction, and publishes a descriptor and a field
 * accessor table for each of the five message types. The message classes read those static fields
 * through their Descriptor and InternalFieldAccessors properties, and each of the two message
 * classes shown touches this class's Descriptor in its own static constructor so that this
 * initialization runs first. The steps run in a fixed order: decode the bytes, then hand them with
 * the ErrorMessage dependency to InternalBuildGeneratedFileFrom, which calls back the assigner
 * that fills every field.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.extcalc {
  /// <summary>
  /// Descriptor holder for ExternalCalculationMessages.proto.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.connector.extcalc):
  ///   message ExternalCalculationRequestMessage {
  ///     optional string script = 1;
  ///     optional int64 signalsCount = 2;
  ///     repeated SampleMultivaluedData sample = 3;
  ///     repeated SignalDataType signalDataType = 4;
  ///     optional int64 inputWindowSize = 5;
  ///   }
  ///   message ExternalCalculationResponseMessage {
  ///     repeated SampleData sample = 1;
  ///     optional ErrorInfo errorInfo = 2;
  ///   }
  ///   message SampleMultivaluedData {
  ///     optional int64 timestamp = 1;
  ///     repeated ValueData value = 2;
  ///   }
  ///   message ValueData {
  ///     optional double doubleValue = 1;
  ///     optional string stringValue = 2;
  ///     optional DataStatus dataStatus = 3;
  ///   }
  ///   message SampleData {
  ///     optional int64 timestamp = 1;
  ///     optional ValueData value = 2;
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class ExternalCalculationMessages {
    #region Static variables
    /// <summary>
    /// Each descriptor and accessor-table pair is assigned only inside the assigner in the static
    /// constructor, one pair per message type, matching MessageTypes indices 0 to 4 in the order
    /// listed here.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage, global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage, global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData, global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData.Builder> internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_extcalc_ValueData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ValueData, global::com.telneria.link.messages.connector.extcalc.ValueData.Builder> internal__static_com_telneria_link_messages_connector_extcalc_ValueData__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_extcalc_SampleData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.SampleData, global::com.telneria.link.messages.connector.extcalc.SampleData.Builder> internal__static_com_telneria_link_messages_connector_extcalc_SampleData__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// No extensions are declared for this file, so registration adds nothing to the registry.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Descriptor returns the descriptor field, and the message classes read it to trigger this
    /// class's static constructor.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// The descriptor field is written only by the assigner below.
    /// </summary>
    private static pbd::FileDescriptor descriptor;

    /// <summary>
    /// The static constructor runs once, before the first access to any static member, so every
    /// message class sees the fields already filled.
    /// </summary>
    static ExternalCalculationMessages() {
      // The Base64 text is the serialized file descriptor; its contents must agree with the
      // message indices and property-name lists used in the assigner.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "CiFFeHRlcm5hbENhbGN1bGF0aW9uTWVzc2FnZXMucHJvdG8SLGNvbS50ZWxu" +
          "ZXJpYS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5leHRjYWxjGhJFcnJvck1l" +
          "c3NhZ2UucHJvdG8ijQIKIUV4dGVybmFsQ2FsY3VsYXRpb25SZXF1ZXN0TWVz" +
          "c2FnZRIOCgZzY3JpcHQYASABKAkSFAoMc2lnbmFsc0NvdW50GAIgASgDElMK" +
          "BnNhbXBsZRgDIAMoCzJDLmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2VzLmNv" +
          "bm5lY3Rvci5leHRjYWxjLlNhbXBsZU11bHRpdmFsdWVkRGF0YRJUCg5zaWdu" +
          "YWxEYXRhVHlwZRgEIAMoDjI8LmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2Vz" +
          "LmNvbm5lY3Rvci5leHRjYWxjLlNpZ25hbERhdGFUeXBlEhcKD2lucHV0V2lu" +
          "ZG93U2l6ZRgFIAEoAyKoAQoiRXh0ZXJuYWxDYWxjdWxhdGlvblJlc3BvbnNl" +
          "TWVzc2FnZRJICgZzYW1wbGUYASADKAsyOC5jb20udGVsbmVyaWEubGluay5t" +
          "ZXNzYWdlcy5jb25uZWN0b3IuZXh0Y2FsYy5TYW1wbGVEYXRhEjgKCWVycm9y" +
          "SW5mbxgCIAEoCzIlLmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2VzLkVycm9y" +
          "SW5mbyJyChVTYW1wbGVNdWx0aXZhbHVlZERhdGESEQoJdGltZXN0YW1wGAEg" +
          "ASgDEkYKBXZhbHVlGAIgAygLMjcuY29tLnRlbG5lcmlhLmxpbmsubWVzc2Fn" +
          "ZXMuY29ubmVjdG9yLmV4dGNhbGMuVmFsdWVEYXRhIoMBCglWYWx1ZURhdGES" +
          "EwoLZG91YmxlVmFsdWUYASABKAESEwoLc3RyaW5nVmFsdWUYAiABKAkSTAoK" +
          "ZGF0YVN0YXR1cxgDIAEoDjI4LmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2Vz" +
          "LmNvbm5lY3Rvci5leHRjYWxjLkRhdGFTdGF0dXMiZwoKU2FtcGxlRGF0YRIR" +
          "Cgl0aW1lc3RhbXAYASABKAMSRgoFdmFsdWUYAiABKAsyNy5jb20udGVsbmVy" +
          "aWEubGluay5tZXNzYWdlcy5jb25uZWN0b3IuZXh0Y2FsYy5WYWx1ZURhdGE=");
      // The assigner receives the built FileDescriptor and fills every static field;
      // InternalBuildGeneratedFileFrom invokes it, so nothing inside runs until that call below.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // The descriptor field must be set first, because the following lines read MessageTypes
        // through the Descriptor property and would throw NullReferenceException on a null
        // descriptor.
        descriptor = root;
        // MessageTypes follows the order in which messages are declared in the serialized
        // descriptor, so index 0 must remain the request message; inserting a message before it
        // would shift every later index.
        internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // The names follow the request's field numbers 1 to 5 (Script reads Get<string>(1),
        // InputWindowSize reads Get<long>(5)), because the accessor table pairs names with the
        // descriptor's fields in order.
        internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage, global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationRequestMessage__Descriptor,
                new string[] { "Script", "SignalsCount", "Sample", "SignalDataType", "InputWindowSize" });
        // Index 1 and the names Sample and ErrorInfo match the response's fields 1 and 2 as its
        // getters read them.
        internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__Descriptor = Descriptor.MessageTypes[1];
        internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage, global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_extcalc_ExternalCalculationResponseMessage__Descriptor,
                new string[] { "Sample", "ErrorInfo" });
        // Indices 2 to 4 cover the helper types; SampleMultivaluedData and SampleData both use the
        // names Timestamp and Value, but each gets its own descriptor and table.
        internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__Descriptor = Descriptor.MessageTypes[2];
        internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData, global::com.telneria.link.messages.connector.extcalc.SampleMultivaluedData.Builder>(internal__static_com_telneria_link_messages_connector_extcalc_SampleMultivaluedData__Descriptor,
                new string[] { "Timestamp", "Value" });
        // ValueData's three names are paired in order with the three fields of its descriptor.
        internal__static_com_telneria_link_messages_connector_extcalc_ValueData__Descriptor = Descriptor.MessageTypes[3];
        internal__static_com_telneria_link_messages_connector_extcalc_ValueData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.ValueData, global::com.telneria.link.messages.connector.extcalc.ValueData.Builder>(internal__static_com_telneria_link_messages_connector_extcalc_ValueData__Descriptor,
                new string[] { "DoubleValue", "StringValue", "DataStatus" });
        internal__static_com_telneria_link_messages_connector_extcalc_SampleData__Descriptor = Descriptor.MessageTypes[4];
        internal__static_com_telneria_link_messages_connector_extcalc_SampleData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.extcalc.SampleData, global::com.telneria.link.messages.connector.extcalc.SampleData.Builder>(internal__static_com_telneria_link_messages_connector_extcalc_SampleData__Descriptor,
                new string[] { "Timestamp", "Value" });
        // Returning null supplies no extension registry, consistent with the empty
        // RegisterAllExtensions.
        return null;
      };
      // ErrorMessage.Descriptor is the single dependency handed over with the bytes and the
      // assigner; evaluating it runs ErrorMessage's static initialization before this file's
      // descriptor is built.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor,
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
