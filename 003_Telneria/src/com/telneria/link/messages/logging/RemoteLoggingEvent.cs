/*
 * Defines an immutable log-event message and its mutable Builder, using protocol-buffer wire
 * format. Each of the six fields pairs a value with a has-flag, and only fields with the flag set
 * are written, counted in the size or merged. IsInitialized needs every field except the
 * exception. The Builder starts by sharing a read-only message, either the default instance or a
 * prototype, and PrepareBuilder copies it into a private instance on the first change, so a built
 * message is not altered by later builder calls. The static ParseFrom overloads merge input into a
 * new Builder and build from it, and descriptors and accessor tables are read from LogMessages.
 */
using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;

namespace com.telneria.link.messages.logging {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class RemoteLoggingEvent : pb::GeneratedMessage<RemoteLoggingEvent, RemoteLoggingEvent.Builder> {
    /// <summary>
    /// This is the shared empty message, with every has-flag false and every field at its default.
    /// New builders start from it, and MergeFrom recognizes it by reference and skips it.
    /// </summary>
    private static readonly RemoteLoggingEvent defaultInstance = new RemoteLoggingEvent().MakeReadOnly();
    /// <summary>
    /// The names are sorted ordinally so that MergeFrom can binary-search a field name. Each name
    /// sits at the same index as its tag in the next array.
    /// </summary>
    private static readonly string[] _remoteLoggingEventFieldNames = new string[] { "exception", "level", "logger", "message", "thread", "timestamp" };
    /// <summary>
    /// A tag is the field number shifted left by three bits, plus the wire type. For example,
    /// timestamp is field 1 varint, so 1&lt;&lt;3|0 = 8, and thread is field 3 length-delimited, so
    /// 3&lt;&lt;3|2 = 26.
    /// </summary>
    private static readonly uint[] _remoteLoggingEventFieldTags = new uint[] { 50, 16, 34, 42, 26, 8 };

    #region Constructors
    private RemoteLoggingEvent() { }
    #endregion

    public static RemoteLoggingEvent DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override RemoteLoggingEvent DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override RemoteLoggingEvent ThisMessage {
      get { return this; }
    }

    public static pbd::MessageDescriptor Descriptor {
      get { return global::com.telneria.link.messages.logging.LogMessages.internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__Descriptor; }
    }
    
    protected override pb::FieldAccess.FieldAccessorTable<RemoteLoggingEvent, RemoteLoggingEvent.Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.logging.LogMessages.internal__static_com_telneria_link_messages_logging_RemoteLoggingEvent__FieldAccessorTable; }
    }
    
    public const int TimestampFieldNumber = 1;
    private bool hasTimestamp;
    private long timestamp_;
    public bool HasTimestamp {
      get { return hasTimestamp; }
    }
    public long Timestamp {
      get { return timestamp_; }
    }
    
    public const int LevelFieldNumber = 2;
    private bool hasLevel;
    /// <summary>
    /// ERROR is what an unset level reads as, and ClearLevel resets to the same value.
    /// </summary>
    private global::com.telneria.link.messages.logging.Level level_ = global::com.telneria.link.messages.logging.Level.ERROR;
    public bool HasLevel {
      get { return hasLevel; }
    }
    public global::com.telneria.link.messages.logging.Level Level {
      get { return level_; }
    }
    
    public const int ThreadFieldNumber = 3;
    private bool hasThread;
    private string thread_ = "";
    public bool HasThread {
      get { return hasThread; }
    }
    public string Thread {
      get { return thread_; }
    }
    
    public const int LoggerFieldNumber = 4;
    private bool hasLogger;
    private string logger_ = "";
    public bool HasLogger {
      get { return hasLogger; }
    }
    public string Logger {
      get { return logger_; }
    }
    
    public const int MessageFieldNumber = 5;
    private bool hasMessage;
    private string message_ = "";
    public bool HasMessage {
      get { return hasMessage; }
    }
    public string Message {
      get { return message_; }
    }
    
    public const int ExceptionFieldNumber = 6;
    private bool hasException;
    private string exception_ = "";
    public bool HasException {
      get { return hasException; }
    }
    public string Exception {
      get { return exception_; }
    }
    
    /// <summary>
    /// Exception is optional, but the other five fields must be set. Builder.IsInitialized forwards
    /// to this check.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (!hasTimestamp) return false;
        if (!hasLevel) return false;
        if (!hasThread) return false;
        if (!hasLogger) return false;
        if (!hasMessage) return false;
        return true;
      }
    }
    
    /// <summary>
    /// Reading SerializedSize first computes and caches the size. field_names is indexed by
    /// position in the sorted name array, so timestamp uses index 5 and exception uses index 0,
    /// while fields are written in field-number order.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _remoteLoggingEventFieldNames;
      if (hasTimestamp) {
        output.WriteInt64(1, field_names[5], Timestamp);
      }
      if (hasLevel) {
        output.WriteEnum(2, field_names[1], (int) Level, Level);
      }
      if (hasThread) {
        output.WriteString(3, field_names[4], Thread);
      }
      if (hasLogger) {
        output.WriteString(4, field_names[2], Logger);
      }
      if (hasMessage) {
        output.WriteString(5, field_names[3], Message);
      }
      if (hasException) {
        output.WriteString(6, field_names[0], Exception);
      }
      // Unknown fields kept from parsing are written after the known ones, so they survive a
      // parse-and-write round trip.
      UnknownFields.WriteTo(output);
    }
    
    /// <summary>
    /// A value of -1 marks the size as not yet computed. After the first read, the cached value is
    /// returned without recomputing.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
			get {int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        // For example, if only timestamp is set, to 5, the size is a one-byte tag plus a one-byte
        // varint, which gives 2, plus any unknown fields.
        size = 0;
        if (hasTimestamp) {
          size += pb::CodedOutputStream.ComputeInt64Size(1, Timestamp);
        }
        if (hasLevel) {
          size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Level);
        }
        if (hasThread) {
          size += pb::CodedOutputStream.ComputeStringSize(3, Thread);
        }
        if (hasLogger) {
          size += pb::CodedOutputStream.ComputeStringSize(4, Logger);
        }
        if (hasMessage) {
          size += pb::CodedOutputStream.ComputeStringSize(5, Message);
        }
        if (hasException) {
          size += pb::CodedOutputStream.ComputeStringSize(6, Exception);
        }
        size += UnknownFields.SerializedSize;
        memoizedSerializedSize = size;
        return size;
      }
    }
    /// <summary>
    /// Each overload merges the input into a fresh Builder and turns it into a message with
    /// BuildParsed.
    /// </summary>
    public static RemoteLoggingEvent ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// A length prefix is read first, so several messages can be read one after another from the
    /// same stream.
    /// </summary>
    public static RemoteLoggingEvent ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static RemoteLoggingEvent ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// This returns the same instance and neither copies nor freezes anything. Read-only state is
    /// tracked only by the Builder's resultIsReadOnly flag.
    /// </summary>
    private RemoteLoggingEvent MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder();}
    /// <summary>
    /// The new builder shares this message until its first change, so ToBuilder itself copies
    /// nothing.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(RemoteLoggingEvent prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilder<RemoteLoggingEvent, Builder> {
      /// <summary>
      /// The flag is true while result may be shared, for example with the default instance, a
      /// prototype or a message already handed out by BuildPartial. Any change must first copy
      /// result.
      /// </summary>
      private bool resultIsReadOnly;
      private RemoteLoggingEvent result;
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      public Builder() {
        result = RemoteLoggingEvent.DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(RemoteLoggingEvent cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      /// <summary>
      /// This is copy-on-write. When result is shared, it swaps in a new empty message, clears the
      /// flag and then merges the old values in. The flag has to be cleared before MergeFrom,
      /// because MergeFrom calls PrepareBuilder again and would otherwise recurse without end.
      /// </summary>
      private RemoteLoggingEvent PrepareBuilder() {
        if (resultIsReadOnly) {
          RemoteLoggingEvent original = result;
          result = new RemoteLoggingEvent();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override RemoteLoggingEvent MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Points back at the shared default instance instead of resetting fields one by one, and
      /// nothing is copied until the next change.
      /// </summary>
      public override Builder Clear() {
        result = RemoteLoggingEvent.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A shared result can also be shared by the clone. A private working copy is copied instead,
      /// so the two builders never change the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override pbd::MessageDescriptor DescriptorForType {
        get { return global::com.telneria.link.messages.logging.RemoteLoggingEvent.Descriptor; }
      }
      
      public override RemoteLoggingEvent DefaultInstanceForType {
        get { return global::com.telneria.link.messages.logging.RemoteLoggingEvent.DefaultInstance; }
      }
      
      /// <summary>
      /// Returns result and marks it shared, so a later change through this builder copies it first
      /// and the returned message keeps its values. Required fields are not checked here.
      /// </summary>
      public override RemoteLoggingEvent BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Messages of any other type go through the base class's generic merge.
      /// </summary>
      public override Builder MergeFrom(pb::IMessage other) {
        if (other is RemoteLoggingEvent) {
          return MergeFrom((RemoteLoggingEvent) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Only the fields set in other overwrite values here, so unset fields keep the current ones,
      /// and unknown fields are added. Merging the default instance does nothing, and the reference
      /// check catches that before any copy is made.
      /// </summary>
      public override Builder MergeFrom(RemoteLoggingEvent other) {
        if (other == global::com.telneria.link.messages.logging.RemoteLoggingEvent.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasTimestamp) {
          Timestamp = other.Timestamp;
        }
        if (other.HasLevel) {
          Level = other.Level;
        }
        if (other.HasThread) {
          Thread = other.Thread;
        }
        if (other.HasLogger) {
          Logger = other.Logger;
        }
        if (other.HasMessage) {
          Message = other.Message;
        }
        if (other.HasException) {
          Exception = other.Exception;
        }
        this.MergeUnknownFields(other.UnknownFields);
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the input ends or an end-group tag appears. Known fields are stored
      /// straight into result, and everything else goes into an unknown-field set that is created
      /// only when first needed.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        pb::UnknownFieldSet.Builder unknownFields = null;
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // Input that names fields instead of giving tags reports tag 0 with a name, and the name
          // is mapped back to its tag. For example, "level" is at index 1, which gives tag 16.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_remoteLoggingEventFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _remoteLoggingEventFieldTags[field_ordinal];
            else {
              // A name that matches no field is kept as an unknown field and not dropped.
              if (unknownFields == null) {
                unknownFields = pb::UnknownFieldSet.CreateBuilder(this.UnknownFields);
              }
              ParseUnknownField(input, unknownFields, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A real zero tag is invalid, and parsing stops with an exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message inside an enclosing group. The loop returns
              // early and leaves the rest of the input to the caller.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                if (unknownFields != null) {
                  this.UnknownFields = unknownFields.Build();
                }
                return this;
              }
              // Unrecognized tags are kept so that WriteTo can write them back out.
              if (unknownFields == null) {
                unknownFields = pb::UnknownFieldSet.CreateBuilder(this.UnknownFields);
              }
              ParseUnknownField(input, unknownFields, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // ReadInt64 writes directly into the result's field, and its return value becomes
              // the has-flag.
              result.hasTimestamp = input.ReadInt64(ref result.timestamp_);
              break;
            }
            case 16: {
              object unknown;
              // ReadEnum returns false when the number is not a member of Level. In that case the
              // raw number is kept as an unknown varint under field 2, and level_ and hasLevel
              // stay as they were.
              if(input.ReadEnum(ref result.level_, out unknown)) {
                result.hasLevel = true;
              } else if(unknown is int) {
                if (unknownFields == null) {
                  unknownFields = pb::UnknownFieldSet.CreateBuilder(this.UnknownFields);
                }
                unknownFields.MergeVarintField(2, (ulong)(int)unknown);
              }
              break;
            }
            case 26: {
              result.hasThread = input.ReadString(ref result.thread_);
              break;
            }
            case 34: {
              result.hasLogger = input.ReadString(ref result.logger_);
              break;
            }
            case 42: {
              result.hasMessage = input.ReadString(ref result.message_);
              break;
            }
            case 50: {
              result.hasException = input.ReadString(ref result.exception_);
              break;
            }
          }
        }
        
        // Unknown fields collected in the loop replace the builder's set once, at the end.
        if (unknownFields != null) {
          this.UnknownFields = unknownFields.Build();
        }
        return this;
      }
      
      
      public bool HasTimestamp {
        get { return result.hasTimestamp; }
      }
      public long Timestamp {
        get { return result.Timestamp; }
        set { SetTimestamp(value); }
      }
      /// <summary>
      /// Every setter calls PrepareBuilder first, so a shared message is copied before any field
      /// changes.
      /// </summary>
      public Builder SetTimestamp(long value) {
        PrepareBuilder();
        result.hasTimestamp = true;
        result.timestamp_ = value;
        return this;
      }
      /// <summary>
      /// Both the flag and the value are reset, so the field is left out of writing, size and
      /// merging.
      /// </summary>
      public Builder ClearTimestamp() {
        PrepareBuilder();
        result.hasTimestamp = false;
        result.timestamp_ = 0L;
        return this;
      }
      
      public bool HasLevel {
        get { return result.hasLevel; }
      }
      public global::com.telneria.link.messages.logging.Level Level {
        get { return result.Level; }
        set { SetLevel(value); }
      }
      public Builder SetLevel(global::com.telneria.link.messages.logging.Level value) {
        PrepareBuilder();
        result.hasLevel = true;
        result.level_ = value;
        return this;
      }
      public Builder ClearLevel() {
        PrepareBuilder();
        result.hasLevel = false;
        result.level_ = global::com.telneria.link.messages.logging.Level.ERROR;
        return this;
      }
      
      public bool HasThread {
        get { return result.hasThread; }
      }
      public string Thread {
        get { return result.Thread; }
        set { SetThread(value); }
      }
      public Builder SetThread(string value) {
        // A null value is rejected before anything changes. Use ClearThread to unset the field.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasThread = true;
        result.thread_ = value;
        return this;
      }
      public Builder ClearThread() {
        PrepareBuilder();
        result.hasThread = false;
        result.thread_ = "";
        return this;
      }
      
      public bool HasLogger {
        get { return result.hasLogger; }
      }
      public string Logger {
        get { return result.Logger; }
        set { SetLogger(value); }
      }
      public Builder SetLogger(string value) {
        // Null is rejected before PrepareBuilder runs, so a failed call leaves the builder
        // untouched.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasLogger = true;
        result.logger_ = value;
        return this;
      }
      public Builder ClearLogger() {
        PrepareBuilder();
        result.hasLogger = false;
        result.logger_ = "";
        return this;
      }
      
      public bool HasMessage {
        get { return result.hasMessage; }
      }
      public string Message {
        get { return result.Message; }
        set { SetMessage(value); }
      }
      public Builder SetMessage(string value) {
        // Same null check as the other string setters, and an empty string is allowed and counts
        // as set.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasMessage = true;
        result.message_ = value;
        return this;
      }
      public Builder ClearMessage() {
        PrepareBuilder();
        result.hasMessage = false;
        result.message_ = "";
        return this;
      }
      
      public bool HasException {
        get { return result.hasException; }
      }
      public string Exception {
        get { return result.Exception; }
        set { SetException(value); }
      }
      public Builder SetException(string value) {
        // Exception is the only optional field, so leaving it unset does not affect IsInitialized.
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasException = true;
        result.exception_ = value;
        return this;
      }
      public Builder ClearException() {
        PrepareBuilder();
        result.hasException = false;
        result.exception_ = "";
        return this;
      }
    }
    /// <summary>
    /// Reading LogMessages.Descriptor makes that class initialize before this class's Descriptor
    /// and InternalFieldAccessors read its fields. The comparison result is discarded.
    /// </summary>
    static RemoteLoggingEvent() {
			object.ReferenceEquals(global::com.telneria.link.messages.logging.LogMessages.Descriptor, null);
    }
  }
}
