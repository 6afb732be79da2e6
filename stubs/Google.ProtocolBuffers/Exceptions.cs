// Stand-in for the error types of Google.ProtocolBuffers (InvalidProtocolBufferException,
// UninitializedMessageException) and its ThrowHelper, written from the generated code that calls them.
using System;
using System.IO;

namespace Google.ProtocolBuffers {
  /// <summary>
  /// Raised when bytes cannot be read as the expected message, including a parsed message that lacks
  /// a required field.
  /// </summary>
  public class InvalidProtocolBufferException : IOException {
    public InvalidProtocolBufferException(string message) : base(message) { }

    public static InvalidProtocolBufferException InvalidTag() {
      return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
    }

    internal static InvalidProtocolBufferException TruncatedMessage() {
      return new InvalidProtocolBufferException("The input ended in the middle of a field or message.");
    }

    internal static InvalidProtocolBufferException MalformedVarint() {
      return new InvalidProtocolBufferException("A varint in the input is longer than ten bytes.");
    }

    internal static InvalidProtocolBufferException NegativeSize() {
      return new InvalidProtocolBufferException("A length-delimited field has a negative length.");
    }

    internal static InvalidProtocolBufferException InvalidEndTag() {
      return new InvalidProtocolBufferException("A message or group ended with a mismatched end tag.");
    }

    internal static InvalidProtocolBufferException RecursionLimitExceeded() {
      return new InvalidProtocolBufferException("Messages are nested too deeply.");
    }
  }

  /// <summary>
  /// Raised by Build() when required fields are missing.
  /// </summary>
  public class UninitializedMessageException : Exception {
    public UninitializedMessageException(string messageName)
      : base("Message missing required fields: " + messageName) { }

    public InvalidProtocolBufferException AsInvalidProtocolBufferException() {
      return new InvalidProtocolBufferException(Message);
    }
  }

  public static class ThrowHelper {
    public static void ThrowIfNull(object value, string name) {
      if (value == null) {
        throw new ArgumentNullException(name);
      }
    }
  }

  /// <summary>
  /// No extensions are used by these messages; the registry only has to exist and be passed along.
  /// </summary>
  public sealed class ExtensionRegistry {
    private static readonly ExtensionRegistry empty = new ExtensionRegistry();

    private ExtensionRegistry() { }

    public static ExtensionRegistry Empty {
      get { return empty; }
    }
  }
}
