/*
 * Holds the file descriptor for the logging schema, and the descriptor and reflection accessor
 * table of its single message type, RemoteLoggingEvent. All of these are built once in the static
 * constructor from an embedded serialized descriptor. The RemoteLoggingEvent code reads the two
 * internal static fields, so they must be set before it is used, and touching Descriptor runs that
 * setup.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.logging {
  /// <summary>
  /// Descriptor holder for LogMessages.proto (RemoteLoggingEvent, numbered as its generated code is).
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages.logging):
  ///   message RemoteLoggingEvent {
  ///     required int64 timestamp = 1;
  ///     required Level level = 2 [default = ERROR];
  ///     required string thread = 3;
  ///     required string logger = 4;
  ///     required string message = 5;
  ///     optional string exception = 6;
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class LogMessages {
    #region Static variables
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.logging.RemoteLoggingEvent, global::com.telneria.link.messages.logging.RemoteLoggingEvent.Builder> internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// The schema declares no extensions, so there is nothing to add to the registry.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;

    static LogMessages() {
      // The string must stay byte-exact: any schema change means re-encoding the whole serialized
      // descriptor, not editing pieces of it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "ChFMb2dNZXNzYWdlcy5wcm90bxIiY29tLnRlbG5lcmlhLmxpbmsubWVzc2Fn" +
          "ZXMubG9nZ2luZyKsAQoSUmVtb3RlTG9nZ2luZ0V2ZW50EhEKCXRpbWVzdGFt" +
          "cBgBIAIoAxI/CgVsZXZlbBgCIAIoDjIpLmNvbS50ZWxuZXJpYS5saW5rLm1l" +
          "c3NhZ2VzLmxvZ2dpbmcuTGV2ZWw6BUVSUk9SEg4KBnRocmVhZBgDIAIoCRIO" +
          "CgZsb2dnZXIYBCACKAkSDwoHbWVzc2FnZRgFIAIoCRIRCglleGNlcHRpb24Y" +
          "BiABKAk=");
      // InternalBuildGeneratedFileFrom builds the FileDescriptor from descriptorData and then
      // calls this delegate with the result.
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // descriptor must be stored before the next line, because that line reads it back through
        // the Descriptor property.
        descriptor = root;
        internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__Descriptor = Descriptor.MessageTypes[0];
        // The names pair by position with fields 1 to 6, so their order must follow the field
        // numbers.
        internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.logging.RemoteLoggingEvent, global::com.telneria.link.messages.logging.RemoteLoggingEvent.Builder>(internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__Descriptor,
                new string[] { "Timestamp", "Level", "Thread", "Logger", "Message", "Exception" });
        // Returning null supplies no extension registry, which matches the empty
        // RegisterAllExtensions.
        return null;
      };
      // The empty array means this descriptor is built with no dependency files.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
