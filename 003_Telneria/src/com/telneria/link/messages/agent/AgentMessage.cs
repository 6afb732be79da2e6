/*
 * Defines the AgentMessage protocol-buffer message and its mutable Builder. The message is an
 * immutable envelope with a required int64 messageId, optional sub-messages (server info, agent
 * info, error info, data document, agent command, connection index request) and a repeated list of
 * remote logging events. Instances are built or parsed through Builder: ParseFrom creates a
 * builder, MergeFrom reads fields from bytes, streams or coded input, and BuildParsed or
 * BuildPartial freezes the result. The builder shares the message it wraps until the first change,
 * when PrepareBuilder copies it, so a message that has been handed out never changes afterwards.
 * WriteTo and SerializedSize walk the same fields in field-number order, and the computed size is
 * cached. Descriptors and field accessors come from the AgentMessages class, which the static
 * constructor touches so that it is initialized first.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.agent {
  #region Messages
  /// <summary>
  /// Each optional field pairs a has-flag with a backing field. Its getter returns the sub-message
  /// type's DefaultInstance instead of null when the field is unset, so callers must use the Has
  /// properties to tell an absent field from an empty one.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AgentMessage : pb::GeneratedMessage<AgentMessage, AgentMessage.Builder> {
    /// <summary>
    /// The constructor is private, so instances come only from the default instance and from
    /// Builder.
    /// </summary>
    private AgentMessage() { }
    /// <summary>
    /// Shared empty message whose log-event list is frozen by MakeReadOnly. Builder and Clear start
    /// from this instance, and MergeFrom(AgentMessage) treats it, compared by reference, as a
    /// source with nothing to merge.
    /// </summary>
    private static readonly AgentMessage defaultInstance = new AgentMessage().MakeReadOnly();
    /// <summary>
    /// Kept in ordinal sort order because MergeFrom binary-searches it by field name.
    /// _agentMessageFieldTags is parallel to it, so entry i of one matches entry i of the other.
    /// WriteTo indexes this array by that sorted position, not by field number.
    /// </summary>
    private static readonly string[] _agentMessageFieldNames = new string[] { "agentCommand", "agentInfo", "connectionIndexRequestMessage", "dataDocument", "errorInfo", "logEvents", "messageId", "serverInfo" };
    /// <summary>
    /// Each wire tag is the field number shifted left three bits plus the wire type. messageId is
    /// (1&lt;&lt;3)|0 = 8 for a varint, and agentCommand is (7&lt;&lt;3)|2 = 58 for a
    /// length-delimited message. Reordering either array without the other breaks name lookup.
    /// </summary>
    private static readonly uint[] _agentMessageFieldTags = new uint[] { 58, 26, 66, 42, 34, 50, 8, 18 };
    public static AgentMessage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override AgentMessage DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override AgentMessage ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Both the descriptor and the field accessor table are read from AgentMessages; the static
    /// constructor makes sure that class is initialized before these getters run.
    /// </summary>
    public static pbd::MessageDescriptor Descriptor {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentMessage__Descriptor; }
    }
    
    protected override pb::FieldAccess.FieldAccessorTable<AgentMessage, AgentMessage.Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.agent.AgentMessages.internal__static_com_telneria_link_messages_agent_AgentMessage__FieldAccessorTable; }
    }
    
    /// <summary>
    /// This is the only required field. IsInitialized stays false until hasMessageId is set, and
    /// MessageId reads 0 while it is absent.
    /// </summary>
    public const int MessageIdFieldNumber = 1;
    private bool hasMessageId;
    private long messageId_;
    public bool HasMessageId {
      get { return hasMessageId; }
    }
    public long MessageId {
      get { return messageId_; }
    }
    
    public const int ServerInfoFieldNumber = 2;
    private bool hasServerInfo;
    private global::com.telneria.link.messages.agent.ServerInfo serverInfo_;
    public bool HasServerInfo {
      get { return hasServerInfo; }
    }
    /// <summary>
    /// Never returns null. When unset it yields ServerInfo.DefaultInstance, so HasServerInfo is the
    /// only way to know whether the field was present.
    /// </summary>
    public global::com.telneria.link.messages.agent.ServerInfo ServerInfo {
      get { return serverInfo_ ?? global::com.telneria.link.messages.agent.ServerInfo.DefaultInstance; }
    }
    
    public const int AgentInfoFieldNumber = 3;
    private bool hasAgentInfo;
    private global::com.telneria.link.messages.agent.AgentInfo agentInfo_;
    public bool HasAgentInfo {
      get { return hasAgentInfo; }
    }
    public global::com.telneria.link.messages.agent.AgentInfo AgentInfo {
      get { return agentInfo_ ?? global::com.telneria.link.messages.agent.AgentInfo.DefaultInstance; }
    }
    
    public const int ErrorInfoFieldNumber = 4;
    private bool hasErrorInfo;
    private global::com.telneria.link.messages.ErrorInfo errorInfo_;
    public bool HasErrorInfo {
      get { return hasErrorInfo; }
    }
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo {
      get { return errorInfo_ ?? global::com.telneria.link.messages.ErrorInfo.DefaultInstance; }
    }
    
    public const int DataDocumentFieldNumber = 5;
    private bool hasDataDocument;
    private global::com.telneria.link.messages.agent.DataDocument dataDocument_;
    public bool HasDataDocument {
      get { return hasDataDocument; }
    }
    public global::com.telneria.link.messages.agent.DataDocument DataDocument {
      get { return dataDocument_ ?? global::com.telneria.link.messages.agent.DataDocument.DefaultInstance; }
    }
    
    public const int LogEventsFieldNumber = 6;
    /// <summary>
    /// The repeated field has no has-flag, so an empty list means the field is absent. MakeReadOnly
    /// freezes this list when the message is frozen, while a builder's private copy stays mutable.
    /// </summary>
    private pbc::PopsicleList<global::com.telneria.link.messages.logging.RemoteLoggingEvent> logEvents_ = new pbc::PopsicleList<global::com.telneria.link.messages.logging.RemoteLoggingEvent>();
    public scg::IList<global::com.telneria.link.messages.logging.RemoteLoggingEvent> LogEventsList {
      get { return logEvents_; }
    }
    public int LogEventsCount {
      get { return logEvents_.Count; }
    }
    /// <summary>
    /// Indexes straight into the list, so index must lie in 0..LogEventsCount-1.
    /// </summary>
    public global::com.telneria.link.messages.logging.RemoteLoggingEvent GetLogEvents(int index) {
      return logEvents_[index];
    }
    
    public const int AgentCommandFieldNumber = 7;
    private bool hasAgentCommand;
    private global::com.telneria.link.messages.agent.AgentCommand agentCommand_;
    public bool HasAgentCommand {
      get { return hasAgentCommand; }
    }
    public global::com.telneria.link.messages.agent.AgentCommand AgentCommand {
      get { return agentCommand_ ?? global::com.telneria.link.messages.agent.AgentCommand.DefaultInstance; }
    }
    
    public const int ConnectionIndexRequestMessageFieldNumber = 8;
    private bool hasConnectionIndexRequestMessage;
    private global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage connectionIndexRequestMessage_;
    public bool HasConnectionIndexRequestMessage {
      get { return hasConnectionIndexRequestMessage; }
    }
    public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage ConnectionIndexRequestMessage {
      get { return connectionIndexRequestMessage_ ?? global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.DefaultInstance; }
    }
    
    /// <summary>
    /// Only messageId is required. Each present sub-message and every log event must itself be
    /// initialized, so one incomplete nested message makes the whole envelope uninitialized; absent
    /// optional fields are not checked.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (!hasMessageId) return false;
        if (HasServerInfo)
          if (!ServerInfo.IsInitialized) return false;
        if (HasAgentInfo)
          if (!AgentInfo.IsInitialized) return false;
        if (HasErrorInfo)
          if (!ErrorInfo.IsInitialized) return false;
        if (HasDataDocument)
          if (!DataDocument.IsInitialized) return false;
        foreach (global::com.telneria.link.messages.logging.RemoteLoggingEvent element in LogEventsList) {
          if (!element.IsInitialized) return false;
        }
        if (HasAgentCommand)
          if (!AgentCommand.IsInitialized) return false;
        if (HasConnectionIndexRequestMessage)
          if (!ConnectionIndexRequestMessage.IsInitialized) return false;
        return true;
      }
    }
    
    /// <summary>
    /// Writes fields in ascending field-number order, 1 through 8, then any unknown fields kept
    /// from parsing, so unrecognized data survives a round trip. The field_names indexes follow the
    /// sorted name array, for example messageId at 6 and serverInfo at 7.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize here computes and caches the size before anything is written.
      int size = SerializedSize;
      string[] field_names = _agentMessageFieldNames;
      if (hasMessageId) {
        output.WriteInt64(1, field_names[6], MessageId);
      }
      if (hasServerInfo) {
        output.WriteMessage(2, field_names[7], ServerInfo);
      }
      if (hasAgentInfo) {
        output.WriteMessage(3, field_names[1], AgentInfo);
      }
      if (hasErrorInfo) {
        output.WriteMessage(4, field_names[4], ErrorInfo);
      }
      if (hasDataDocument) {
        output.WriteMessage(5, field_names[3], DataDocument);
      }
      // The repeated field is written only when non-empty, and each element goes out as its own
      // tag-6 record.
      if (logEvents_.Count > 0) {
        output.WriteMessageArray(6, field_names[5], logEvents_);
      }
      if (hasAgentCommand) {
        output.WriteMessage(7, field_names[0], AgentCommand);
      }
      if (hasConnectionIndexRequestMessage) {
        output.WriteMessage(8, field_names[2], ConnectionIndexRequestMessage);
      }
      UnknownFields.WriteTo(output);
    }
    
    /// <summary>
    /// -1 marks the size as not yet computed; any other value is returned directly by
    /// SerializedSize.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// Sums the tag-plus-payload size of every present field and of the unknown fields, then caches
    /// the total. For example, messageId 5 alone costs one tag byte plus one varint byte, 2 bytes
    /// in all.
    /// </summary>
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasMessageId) {
          size += pb::CodedOutputStream.ComputeInt64Size(1, MessageId);
        }
        if (hasServerInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, ServerInfo);
        }
        if (hasAgentInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, AgentInfo);
        }
        if (hasErrorInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, ErrorInfo);
        }
        if (hasDataDocument) {
          size += pb::CodedOutputStream.ComputeMessageSize(5, DataDocument);
        }
        // Each log event adds its own tag and length prefix, so n events cost n tags on top of
        // their payloads.
        foreach (global::com.telneria.link.messages.logging.RemoteLoggingEvent element in LogEventsList) {
          size += pb::CodedOutputStream.ComputeMessageSize(6, element);
        }
        if (hasAgentCommand) {
          size += pb::CodedOutputStream.ComputeMessageSize(7, AgentCommand);
        }
        if (hasConnectionIndexRequestMessage) {
          size += pb::CodedOutputStream.ComputeMessageSize(8, ConnectionIndexRequestMessage);
        }
        size += UnknownFields.SerializedSize;
        memoizedSerializedSize = size;
        return size;
      }
    }
    
    /// <summary>
    /// Every ParseFrom overload creates a fresh builder, merges the whole input into it and
    /// finishes with BuildParsed. The extensionRegistry variants pass the registry on to nested
    /// reads.
    /// </summary>
    public static AgentMessage ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static AgentMessage ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    
    public static AgentMessage ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static AgentMessage ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static AgentMessage ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static AgentMessage ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a length prefix first and then only that many bytes, so several messages can be read
    /// one after another from one stream.
    /// </summary>
    public static AgentMessage ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static AgentMessage ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static AgentMessage ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static AgentMessage ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Freezes the log-event list and returns this. BuildPartial calls it on a private result, and
    /// the default instance uses it once at creation.
    /// </summary>
    private AgentMessage MakeReadOnly() {
      logEvents_.MakeReadOnly();
      return this;
    }
    
    /// <summary>
    /// CreateBuilder() starts from the empty default. ToBuilder and CreateBuilder(prototype) wrap
    /// an existing message without copying it until the first change.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(AgentMessage prototype) {
      return new Builder(prototype);
    }
    
    /// <summary>
    /// Copy-on-write builder. result either points at a shared read-only message (resultIsReadOnly
    /// true) or at a private message this builder owns. Every setter, clearer and merge calls
    /// PrepareBuilder first, so a shared instance is never mutated.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilder<AgentMessage, Builder> {
      protected override Builder ThisBuilder {
        get { return this; }
      }
      /// <summary>
      /// True while result may be shared with callers or with the default instance and must not be
      /// written to.
      /// </summary>
      bool resultIsReadOnly;
      AgentMessage result;
      
      public Builder() {
        result = global::com.telneria.link.messages.agent.AgentMessage.DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(AgentMessage cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      /// <summary>
      /// On the first change, swaps the shared message for a new private one and copies the old
      /// contents in with MergeFrom. resultIsReadOnly is cleared before that merge so that the
      /// merge's own PrepareBuilder call returns at once instead of recursing. If the original was
      /// the default instance, the merge returns immediately and the new message stays empty.
      /// </summary>
      private AgentMessage PrepareBuilder() {
        if (resultIsReadOnly) {
          AgentMessage original = result;
          result = new AgentMessage();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      /// <summary>
      /// Access through the base class forces a private copy, since the caller may mutate what it
      /// receives.
      /// </summary>
      protected override AgentMessage MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Drops all content by pointing back at the shared default instance instead of clearing
      /// fields one by one.
      /// </summary>
      public override Builder Clear() {
        result = global::com.telneria.link.messages.agent.AgentMessage.DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can be shared by both builders. A private one must be copied, otherwise
      /// the two builders would write into the same message.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override pbd::MessageDescriptor DescriptorForType {
        get { return global::com.telneria.link.messages.agent.AgentMessage.Descriptor; }
      }
      
      public override AgentMessage DefaultInstanceForType {
        get { return global::com.telneria.link.messages.agent.AgentMessage.DefaultInstance; }
      }
      
      /// <summary>
      /// Returns the message without checking IsInitialized and marks it read-only, so a later
      /// setter on this builder copies it instead of changing the returned object. Calling it twice
      /// with no change in between returns the same instance.
      /// </summary>
      public override AgentMessage BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Same-type messages go to the typed merge; any other message falls through to the
      /// base-class merge.
      /// </summary>
      public override Builder MergeFrom(pb::IMessage other) {
        if (other is AgentMessage) {
          return MergeFrom((AgentMessage) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Merge rules: messageId from other overwrites this one (5 merged with 9 gives 9), present
      /// sub-messages are merged field by field, log events are appended after existing ones, and
      /// unknown fields are combined. Merging the default instance changes nothing.
      /// </summary>
      public override Builder MergeFrom(AgentMessage other) {
        if (other == global::com.telneria.link.messages.agent.AgentMessage.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasMessageId) {
          MessageId = other.MessageId;
        }
        if (other.HasServerInfo) {
          MergeServerInfo(other.ServerInfo);
        }
        if (other.HasAgentInfo) {
          MergeAgentInfo(other.AgentInfo);
        }
        if (other.HasErrorInfo) {
          MergeErrorInfo(other.ErrorInfo);
        }
        if (other.HasDataDocument) {
          MergeDataDocument(other.DataDocument);
        }
        // Appends without removing duplicates, so merging a message with 2 events into one with 3
        // gives 5.
        if (other.logEvents_.Count != 0) {
          result.logEvents_.Add(other.logEvents_);
        }
        if (other.HasAgentCommand) {
          MergeAgentCommand(other.AgentCommand);
        }
        if (other.HasConnectionIndexRequestMessage) {
          MergeConnectionIndexRequestMessage(other.ConnectionIndexRequestMessage);
        }
        this.MergeUnknownFields(other.UnknownFields);
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tag/value pairs until the input ends or an end-group tag appears, dispatching on the
      /// tag. Unrecognized tags go into an unknown-field set that is created lazily from the
      /// current UnknownFields, so earlier unknown data is kept.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        pb::UnknownFieldSet.Builder unknownFields = null;
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag with a name comes from input that identifies fields by name. The name is
          // mapped to its wire tag through the sorted arrays, so logEvents at index 5 becomes tag
          // 50; names not found are kept as unknown fields.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_agentMessageFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _agentMessageFieldTags[field_ordinal];
            else {
              if (unknownFields == null) {
                unknownFields = pb::UnknownFieldSet.CreateBuilder(this.UnknownFields);
              }
              ParseUnknownField(input, unknownFields, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            // Tag 0 without a name is not a valid field and aborts the parse with an exception.
            case 0: {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is being read as a nested group.
              // Unknown fields gathered so far are saved before returning.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                if (unknownFields != null) {
                  this.UnknownFields = unknownFields.Build();
                }
                return this;
              }
              if (unknownFields == null) {
                unknownFields = pb::UnknownFieldSet.CreateBuilder(this.UnknownFields);
              }
              ParseUnknownField(input, unknownFields, extensionRegistry, tag, field_name);
              break;
            }
            case 8: {
              // ReadInt64 writes straight into the backing field, and its boolean result becomes
              // the has-flag.
              result.hasMessageId = input.ReadInt64(ref result.messageId_);
              break;
            }
            case 18: {
              // If serverInfo was already read, the new occurrence is merged onto it rather than
              // replacing it, so a field split across several records ends up combined. The
              // property setter then stores the result and sets hasServerInfo; the other
              // sub-message cases follow the same pattern.
              global::com.telneria.link.messages.agent.ServerInfo.Builder subBuilder = global::com.telneria.link.messages.agent.ServerInfo.CreateBuilder();
              if (result.hasServerInfo) {
                subBuilder.MergeFrom(ServerInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ServerInfo = subBuilder.BuildPartial();
              break;
            }
            case 26: {
              global::com.telneria.link.messages.agent.AgentInfo.Builder subBuilder = global::com.telneria.link.messages.agent.AgentInfo.CreateBuilder();
              if (result.hasAgentInfo) {
                subBuilder.MergeFrom(AgentInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              AgentInfo = subBuilder.BuildPartial();
              break;
            }
            case 34: {
              global::com.telneria.link.messages.ErrorInfo.Builder subBuilder = global::com.telneria.link.messages.ErrorInfo.CreateBuilder();
              if (result.hasErrorInfo) {
                subBuilder.MergeFrom(ErrorInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ErrorInfo = subBuilder.BuildPartial();
              break;
            }
            case 42: {
              global::com.telneria.link.messages.agent.DataDocument.Builder subBuilder = global::com.telneria.link.messages.agent.DataDocument.CreateBuilder();
              if (result.hasDataDocument) {
                subBuilder.MergeFrom(DataDocument);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              DataDocument = subBuilder.BuildPartial();
              break;
            }
            case 50: {
              // Each tag-50 record adds elements to the list and keeps the existing entries.
              input.ReadMessageArray(tag, field_name, result.logEvents_, global::com.telneria.link.messages.logging.RemoteLoggingEvent.DefaultInstance, extensionRegistry);
              break;
            }
            case 58: {
              global::com.telneria.link.messages.agent.AgentCommand.Builder subBuilder = global::com.telneria.link.messages.agent.AgentCommand.CreateBuilder();
              if (result.hasAgentCommand) {
                subBuilder.MergeFrom(AgentCommand);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              AgentCommand = subBuilder.BuildPartial();
              break;
            }
            case 66: {
              global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Builder subBuilder = global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.CreateBuilder();
              if (result.hasConnectionIndexRequestMessage) {
                subBuilder.MergeFrom(ConnectionIndexRequestMessage);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ConnectionIndexRequestMessage = subBuilder.BuildPartial();
              break;
            }
          }
        }
        
        // On a normal end of input the unknown fields are saved, matching the end-group exit
        // above.
        if (unknownFields != null) {
          this.UnknownFields = unknownFields.Build();
        }
        return this;
      }
      
      
      public bool HasMessageId {
        get { return result.hasMessageId; }
      }
      public long MessageId {
        get { return result.MessageId; }
        set { SetMessageId(value); }
      }
      /// <summary>
      /// 0 is a valid value and still sets hasMessageId; only ClearMessageId resets the flag.
      /// </summary>
      public Builder SetMessageId(long value) {
        PrepareBuilder();
        result.hasMessageId = true;
        result.messageId_ = value;
        return this;
      }
      public Builder ClearMessageId() {
        PrepareBuilder();
        result.hasMessageId = false;
        result.messageId_ = 0L;
        return this;
      }
      
      public bool HasServerInfo {
        get { return result.hasServerInfo; }
      }
      public global::com.telneria.link.messages.agent.ServerInfo ServerInfo {
        get { return result.ServerInfo; }
        set { SetServerInfo(value); }
      }
      /// <summary>
      /// Rejects null, replaces any existing value outright and marks the field present.
      /// </summary>
      public Builder SetServerInfo(global::com.telneria.link.messages.agent.ServerInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasServerInfo = true;
        result.serverInfo_ = value;
        return this;
      }
      /// <summary>
      /// Stores the result of builderForValue.Build() at the moment of the call; the builder itself
      /// is not kept.
      /// </summary>
      public Builder SetServerInfo(global::com.telneria.link.messages.agent.ServerInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasServerInfo = true;
        result.serverInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// When a non-default value is already present, the two are merged through a ServerInfo
      /// builder so fields set in value override and the others survive. Otherwise value is stored
      /// as is. The default-instance check compares references.
      /// </summary>
      public Builder MergeServerInfo(global::com.telneria.link.messages.agent.ServerInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasServerInfo &&
            result.serverInfo_ != global::com.telneria.link.messages.agent.ServerInfo.DefaultInstance) {
            result.serverInfo_ = global::com.telneria.link.messages.agent.ServerInfo.CreateBuilder(result.serverInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.serverInfo_ = value;
        }
        result.hasServerInfo = true;
        return this;
      }
      /// <summary>
      /// Resets the field to null; the getter then falls back to ServerInfo.DefaultInstance.
      /// </summary>
      public Builder ClearServerInfo() {
        PrepareBuilder();
        result.hasServerInfo = false;
        result.serverInfo_ = null;
        return this;
      }
      
      /// <summary>
      /// AgentInfo, ErrorInfo, DataDocument, AgentCommand and ConnectionIndexRequestMessage follow
      /// the same set, merge and clear rules as ServerInfo.
      /// </summary>
      public bool HasAgentInfo {
        get { return result.hasAgentInfo; }
      }
      public global::com.telneria.link.messages.agent.AgentInfo AgentInfo {
        get { return result.AgentInfo; }
        set { SetAgentInfo(value); }
      }
      public Builder SetAgentInfo(global::com.telneria.link.messages.agent.AgentInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAgentInfo = true;
        result.agentInfo_ = value;
        return this;
      }
      public Builder SetAgentInfo(global::com.telneria.link.messages.agent.AgentInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasAgentInfo = true;
        result.agentInfo_ = builderForValue.Build();
        return this;
      }
      public Builder MergeAgentInfo(global::com.telneria.link.messages.agent.AgentInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasAgentInfo &&
            result.agentInfo_ != global::com.telneria.link.messages.agent.AgentInfo.DefaultInstance) {
            result.agentInfo_ = global::com.telneria.link.messages.agent.AgentInfo.CreateBuilder(result.agentInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.agentInfo_ = value;
        }
        result.hasAgentInfo = true;
        return this;
      }
      public Builder ClearAgentInfo() {
        PrepareBuilder();
        result.hasAgentInfo = false;
        result.agentInfo_ = null;
        return this;
      }
      
      public bool HasErrorInfo {
        get { return result.hasErrorInfo; }
      }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo {
        get { return result.ErrorInfo; }
        set { SetErrorInfo(value); }
      }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasErrorInfo = true;
        result.errorInfo_ = value;
        return this;
      }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasErrorInfo = true;
        result.errorInfo_ = builderForValue.Build();
        return this;
      }
      public Builder MergeErrorInfo(global::com.telneria.link.messages.ErrorInfo value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasErrorInfo &&
            result.errorInfo_ != global::com.telneria.link.messages.ErrorInfo.DefaultInstance) {
            result.errorInfo_ = global::com.telneria.link.messages.ErrorInfo.CreateBuilder(result.errorInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.errorInfo_ = value;
        }
        result.hasErrorInfo = true;
        return this;
      }
      public Builder ClearErrorInfo() {
        PrepareBuilder();
        result.hasErrorInfo = false;
        result.errorInfo_ = null;
        return this;
      }
      
      public bool HasDataDocument {
        get { return result.hasDataDocument; }
      }
      public global::com.telneria.link.messages.agent.DataDocument DataDocument {
        get { return result.DataDocument; }
        set { SetDataDocument(value); }
      }
      public Builder SetDataDocument(global::com.telneria.link.messages.agent.DataDocument value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasDataDocument = true;
        result.dataDocument_ = value;
        return this;
      }
      public Builder SetDataDocument(global::com.telneria.link.messages.agent.DataDocument.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasDataDocument = true;
        result.dataDocument_ = builderForValue.Build();
        return this;
      }
      public Builder MergeDataDocument(global::com.telneria.link.messages.agent.DataDocument value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasDataDocument &&
            result.dataDocument_ != global::com.telneria.link.messages.agent.DataDocument.DefaultInstance) {
            result.dataDocument_ = global::com.telneria.link.messages.agent.DataDocument.CreateBuilder(result.dataDocument_).MergeFrom(value).BuildPartial();
        } else {
          result.dataDocument_ = value;
        }
        result.hasDataDocument = true;
        return this;
      }
      public Builder ClearDataDocument() {
        PrepareBuilder();
        result.hasDataDocument = false;
        result.dataDocument_ = null;
        return this;
      }
      
      /// <summary>
      /// Forces a private copy and then returns the builder's own mutable list, so changes made
      /// through it go straight into the message being built.
      /// </summary>
      public pbc::IPopsicleList<global::com.telneria.link.messages.logging.RemoteLoggingEvent> LogEventsList {
        get { return PrepareBuilder().logEvents_; }
      }
      /// <summary>
      /// Reads without PrepareBuilder, so counting never triggers a copy.
      /// </summary>
      public int LogEventsCount {
        get { return result.LogEventsCount; }
      }
      public global::com.telneria.link.messages.logging.RemoteLoggingEvent GetLogEvents(int index) {
        return result.GetLogEvents(index);
      }
      /// <summary>
      /// Replaces the element at index rather than appending, so index must already exist.
      /// </summary>
      public Builder SetLogEvents(int index, global::com.telneria.link.messages.logging.RemoteLoggingEvent value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.logEvents_[index] = value;
        return this;
      }
      public Builder SetLogEvents(int index, global::com.telneria.link.messages.logging.RemoteLoggingEvent.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.logEvents_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddLogEvents(global::com.telneria.link.messages.logging.RemoteLoggingEvent value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.logEvents_.Add(value);
        return this;
      }
      public Builder AddLogEvents(global::com.telneria.link.messages.logging.RemoteLoggingEvent.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.logEvents_.Add(builderForValue.Build());
        return this;
      }
      /// <summary>
      /// Appends every element of values in order after the existing events.
      /// </summary>
      public Builder AddRangeLogEvents(scg::IEnumerable<global::com.telneria.link.messages.logging.RemoteLoggingEvent> values) {
        PrepareBuilder();
        result.logEvents_.Add(values);
        return this;
      }
      /// <summary>
      /// Empties the list on the private copy; a message already built from this builder keeps its
      /// events.
      /// </summary>
      public Builder ClearLogEvents() {
        PrepareBuilder();
        result.logEvents_.Clear();
        return this;
      }
      
      public bool HasAgentCommand {
        get { return result.hasAgentCommand; }
      }
      public global::com.telneria.link.messages.agent.AgentCommand AgentCommand {
        get { return result.AgentCommand; }
        set { SetAgentCommand(value); }
      }
      /// <summary>
      /// The null check runs before PrepareBuilder, so a rejected null leaves a shared result
      /// uncopied.
      /// </summary>
      public Builder SetAgentCommand(global::com.telneria.link.messages.agent.AgentCommand value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAgentCommand = true;
        result.agentCommand_ = value;
        return this;
      }
      public Builder SetAgentCommand(global::com.telneria.link.messages.agent.AgentCommand.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasAgentCommand = true;
        result.agentCommand_ = builderForValue.Build();
        return this;
      }
      public Builder MergeAgentCommand(global::com.telneria.link.messages.agent.AgentCommand value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasAgentCommand &&
            result.agentCommand_ != global::com.telneria.link.messages.agent.AgentCommand.DefaultInstance) {
            result.agentCommand_ = global::com.telneria.link.messages.agent.AgentCommand.CreateBuilder(result.agentCommand_).MergeFrom(value).BuildPartial();
        } else {
          result.agentCommand_ = value;
        }
        result.hasAgentCommand = true;
        return this;
      }
      public Builder ClearAgentCommand() {
        PrepareBuilder();
        result.hasAgentCommand = false;
        result.agentCommand_ = null;
        return this;
      }
      
      public bool HasConnectionIndexRequestMessage {
        get { return result.hasConnectionIndexRequestMessage; }
      }
      public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage ConnectionIndexRequestMessage {
        get { return result.ConnectionIndexRequestMessage; }
        set { SetConnectionIndexRequestMessage(value); }
      }
      public Builder SetConnectionIndexRequestMessage(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasConnectionIndexRequestMessage = true;
        result.connectionIndexRequestMessage_ = value;
        return this;
      }
      public Builder SetConnectionIndexRequestMessage(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasConnectionIndexRequestMessage = true;
        result.connectionIndexRequestMessage_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// The same merge-or-replace rule as MergeServerInfo, keyed on
      /// hasConnectionIndexRequestMessage and a reference check against the default instance.
      /// </summary>
      public Builder MergeConnectionIndexRequestMessage(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasConnectionIndexRequestMessage &&
            result.connectionIndexRequestMessage_ != global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.DefaultInstance) {
            result.connectionIndexRequestMessage_ = global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.CreateBuilder(result.connectionIndexRequestMessage_).MergeFrom(value).BuildPartial();
        } else {
          result.connectionIndexRequestMessage_ = value;
        }
        result.hasConnectionIndexRequestMessage = true;
        return this;
      }
      public Builder ClearConnectionIndexRequestMessage() {
        PrepareBuilder();
        result.hasConnectionIndexRequestMessage = false;
        result.connectionIndexRequestMessage_ = null;
        return this;
      }
    }
    /// <summary>
    /// Referencing AgentMessages.Descriptor runs that class's static initializer before
    /// AgentMessage's own descriptor and accessor table are used; the comparison result itself is
    /// discarded.
    /// </summary>
    static AgentMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.agent.AgentMessages.Descriptor, null);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
