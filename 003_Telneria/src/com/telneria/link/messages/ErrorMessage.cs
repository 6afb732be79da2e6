/*
 * Builds the file descriptor for ErrorInfo once, in the static constructor, from embedded
 * serialized bytes. The assigner callback stores the root descriptor, picks out ErrorInfo's
 * message descriptor and builds its field accessor table. ErrorInfo's own static constructor reads
 * Descriptor, so all of this is done before ErrorInfo reads those fields.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages {
  /// <summary>
  /// Descriptor holder for ErrorMessage.proto.
  /// No schema source was in the repository, so the embedded descriptor was written from this
  /// numbering (package com.telneria.link.messages):
  ///   message ErrorInfo {
  ///     optional ErrorCode code = 1;
  ///     optional string exception = 2;
  ///     optional string message = 3;
  ///   }
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class ErrorMessage {
    #region Static variables
    /// <summary>
    /// Null until the assigner runs; ErrorInfo's Descriptor and InternalFieldAccessors return these
    /// two.
    /// </summary>
    internal static pbd::MessageDescriptor internal__static_com_telneria_link_messages_ErrorInfo__Descriptor;
    internal static pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.ErrorInfo, global::com.telneria.link.messages.ErrorInfo.Builder> internal__static_com_telneria_link_messages_ErrorInfo__FieldAccessorTable;
    #endregion
    #region Extensions
    /// <summary>
    /// Empty, since the schema declares no extensions.
    /// </summary>
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
    }
    #endregion
    #region Descriptor
    public static pbd::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbd::FileDescriptor descriptor;

    static ErrorMessage() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          "ChJFcnJvck1lc3NhZ2UucHJvdG8SGmNvbS50ZWxuZXJpYS5saW5rLm1lc3Nh" +
          "Z2VzImQKCUVycm9ySW5mbxIzCgRjb2RlGAEgASgOMiUuY29tLnRlbG5lcmlh" +
          "LmxpbmsubWVzc2FnZXMuRXJyb3JDb2RlEhEKCWV4Y2VwdGlvbhgCIAEoCRIP" +
          "CgdtZXNzYWdlGAMgASgJ");
      pbd::FileDescriptor.InternalDescriptorAssigner assigner = delegate(pbd::FileDescriptor root) {
        // This must come first: the next line reads Descriptor, which returns this field, so
        // MessageTypes would otherwise be read on null.
        descriptor = root;
        internal__static_com_telneria_link_messages_ErrorInfo__Descriptor = Descriptor.MessageTypes[0];
        internal__static_com_telneria_link_messages_ErrorInfo__FieldAccessorTable =
            new pb::FieldAccess.FieldAccessorTable<global::com.telneria.link.messages.ErrorInfo, global::com.telneria.link.messages.ErrorInfo.Builder>(internal__static_com_telneria_link_messages_ErrorInfo__Descriptor,
                new string[] { "Code", "Exception", "Message" });
        // Null, because there is no extension registry to hand back.
        return null;
      };
      // The empty dependency list means no other file descriptor has to be built before this one.
      pbd::FileDescriptor.InternalBuildGeneratedFileFrom(descriptorData,
          new pbd::FileDescriptor[] {
          }, assigner);
    }
    #endregion
  }
}

#endregion Designer generated code
