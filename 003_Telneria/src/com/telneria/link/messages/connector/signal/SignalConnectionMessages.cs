/*
 * Sets up, in its static constructor, the descriptors and field accessor tables for
 * SignalRequestMessage, SignalResponseMessage and the nested SampleData. The constructor turns an
 * embedded Base64 string into bytes and passes them to
 * FileDescriptor.InternalBuildGeneratedFileFrom, together with the ErrorMessage file descriptor
 * they depend on. That call invokes the assigner delegate with the finished root, which stores it
 * and picks each message type out by index. The message classes read the resulting static fields,
 * which stay null until the assigner has run.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.connector.signal {
  /// <summary>
  /// Descriptor holder for SignalConnectionMessages.proto.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.connector.signal):
  ///   message SignalRequestMessage {
  ///     optional string signalId = 1;
  ///     optional int64 startTime = 2;
  ///     optional int64 endTime = 3;
  ///     optional int32 sampleLimit = 4;
  ///     optional int64 maxInterpolation = 5;
  ///     optional string valueUnitOfMeasure = 6;
  ///     optional bool lastCertainKeyRequested = 7;
  ///   }
  ///   message SignalResponseMessage {
  ///     repeated SampleData sample = 1;
  ///     optional bool hasMoreSamples = 2;
  ///     optional int64 cursor = 3;
  ///     optional ErrorInfo errorInfo = 4;
  ///     message SampleData {
  ///       optional int64 timestamp = 1;
  ///       optional int64 longValue = 2;
  ///       optional double doubleValue = 3;
  ///       optional bool booleanValue = 4;
  ///       optional string stringValue = 5;
  ///       optional DataStatus dataStatus = 6;
  ///     }
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class SignalConnectionMessages {
    #region Static variables
    /// <summary>
    /// These six fields start out null and are assigned only inside the assigner delegate in the
    /// static constructor.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalRequestMessage, global::com.telneria.link.messages.connector.signal.SignalRequestMessage.Builder> internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalResponseMessage, global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Builder> internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__FieldAccessorTable;
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData, global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData.Builder> internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// The body is empty, so the registry passed in is left as it was.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    /// <summary>
    /// Returns the root FileDescriptor stored by the assigner. A read from outside this class
    /// triggers the static constructor first, so such callers see the built descriptor.
    /// </summary>
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;

    static SignalConnectionMessages() {
      // If the concatenated string is not valid Base64, FromBase64String throws FormatException.
      // The runtime wraps that in a TypeInitializationException for every later use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "Ch5TaWduYWxDb25uZWN0aW9uTWVzc2FnZXMucHJvdG8SK2NvbS50ZWxuZXJp" +
          "YS5saW5rLm1lc3NhZ2VzLmNvbm5lY3Rvci5zaWduYWwaEkVycm9yTWVzc2Fn" +
          "ZS5wcm90byK4AQoUU2lnbmFsUmVxdWVzdE1lc3NhZ2USEAoIc2lnbmFsSWQY" +
          "ASABKAkSEQoJc3RhcnRUaW1lGAIgASgDEg8KB2VuZFRpbWUYAyABKAMSEwoL" +
          "c2FtcGxlTGltaXQYBCABKAUSGAoQbWF4SW50ZXJwb2xhdGlvbhgFIAEoAxIa" +
          "ChJ2YWx1ZVVuaXRPZk1lYXN1cmUYBiABKAkSHwoXbGFzdENlcnRhaW5LZXlS" +
          "ZXF1ZXN0ZWQYByABKAgimgMKFVNpZ25hbFJlc3BvbnNlTWVzc2FnZRJdCgZz" +
          "YW1wbGUYASADKAsyTS5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5jb25u" +
          "ZWN0b3Iuc2lnbmFsLlNpZ25hbFJlc3BvbnNlTWVzc2FnZS5TYW1wbGVEYXRh" +
          "EhYKDmhhc01vcmVTYW1wbGVzGAIgASgIEg4KBmN1cnNvchgDIAEoAxI4Cgll" +
          "cnJvckluZm8YBCABKAsyJS5jb20udGVsbmVyaWEubGluay5tZXNzYWdlcy5F" +
          "cnJvckluZm8avwEKClNhbXBsZURhdGESEQoJdGltZXN0YW1wGAEgASgDEhEK" +
          "CWxvbmdWYWx1ZRgCIAEoAxITCgtkb3VibGVWYWx1ZRgDIAEoARIUCgxib29s" +
          "ZWFuVmFsdWUYBCABKAgSEwoLc3RyaW5nVmFsdWUYBSABKAkSSwoKZGF0YVN0" +
          "YXR1cxgGIAEoDjI3LmNvbS50ZWxuZXJpYS5saW5rLm1lc3NhZ2VzLmNvbm5l" +
          "Y3Rvci5zaWduYWwuRGF0YVN0YXR1cw==");
      // The assigner receives the finished root and must store it in descriptor first, because the
      // lines after it read Descriptor, which returns that field.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        descriptor = root;
        // MessageTypes follows declaration order in the serialized file, so index 0 is
        // SignalRequestMessage and 1 is SignalResponseMessage, matching the layout in the summary
        // above.
        internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__Descriptor = Descriptor.MessageTypes[0];
        // FieldAccessorTable pairs these property names with the descriptor's fields by position.
        // The seven names therefore stay in field order, 1 through 7, from SignalId to
        // LastCertainKeyRequested.
        internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalRequestMessage, global::com.telneria.link.messages.connector.signal.SignalRequestMessage.Builder>(internal__static_com_telneria_link_messages_connector_signal_SignalRequestMessage__Descriptor,
                new string[] { "SignalId", "StartTime", "EndTime", "SampleLimit", "MaxInterpolation", "ValueUnitOfMeasure", "LastCertainKeyRequested" });
        internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__Descriptor = Descriptor.MessageTypes[1];
        // SignalResponseMessage gets four names, with Sample first for the repeated field 1 and
        // ErrorInfo last for field 4.
        internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalResponseMessage, global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Builder>(internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__Descriptor,
                new string[] { "Sample", "HasMoreSamples", "Cursor", "ErrorInfo" });
        // SampleData is nested, so it is reached through the response descriptor's NestedTypes, at
        // index 0, and not through the file's MessageTypes.
        internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__Descriptor = internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage__Descriptor.NestedTypes[0];
        // Six names cover Timestamp through DataStatus, again in field order.
        internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData, global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Types.SampleData.Builder>(internal__static_com_telneria_link_messages_connector_signal_SignalResponseMessage_SampleData__Descriptor,
                new string[] { "Timestamp", "LongValue", "DoubleValue", "BooleanValue", "StringValue", "DataStatus" });
        // Returns null rather than an ExtensionRegistry, in line with RegisterAllExtensions adding
        // nothing.
        return null;
      };
      // The dependency array lists ErrorMessage.Descriptor. Reading it makes ErrorMessage finish
      // its own initialization before this file's descriptor is built against it.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          global::com.telneria.link.messages.ErrorMessage.Descriptor,
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
