// Stand-in for the message and builder bases of Google.ProtocolBuffers (IMessageLite, IMessage,
// IBuilderLite, GeneratedMessage<TMessage,TBuilder>, GeneratedBuilder<TMessage,TBuilder>), written from the
// generated message code that derives from them.
using System;
using System.IO;
using Google.ProtocolBuffers.Descriptors;

namespace Google.ProtocolBuffers {
  public interface IMessageLite {
    bool IsInitialized { get; }
    int SerializedSize { get; }
    void WriteTo(ICodedOutputStream output);
    void WriteTo(Stream output);
    void WriteDelimitedTo(Stream output);
    byte[] ToByteArray();
    ByteString ToByteString();
    IBuilderLite WeakCreateBuilderForType();
    IBuilderLite WeakToBuilder();
    IMessageLite WeakDefaultInstanceForType { get; }
  }

  /// <summary>
  /// IMessage here offers only the descriptor and the unknown fields. The real interface also gives
  /// reflective field access, such as AllFields, HasField and the field indexers, so code that uses
  /// those will not compile against this stub.
  /// </summary>
  public interface IMessage : IMessageLite {
    MessageDescriptor DescriptorForType { get; }
    UnknownFieldSet UnknownFields { get; }
  }

  public interface IBuilderLite {
    bool IsInitialized { get; }
    IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry);
    IBuilderLite WeakMergeFrom(IMessageLite message);
    IMessageLite WeakBuild();
    IMessageLite WeakBuildPartial();
  }

  public abstract class GeneratedMessage<TMessage, TBuilder> : IMessage
      where TMessage : GeneratedMessage<TMessage, TBuilder>
      where TBuilder : GeneratedBuilder<TMessage, TBuilder> {
    private UnknownFieldSet unknownFields = UnknownFieldSet.DefaultInstance;

    public abstract TMessage DefaultInstanceForType { get; }
    protected abstract TMessage ThisMessage { get; }
    protected abstract FieldAccess.FieldAccessorTable<TMessage, TBuilder> InternalFieldAccessors { get; }
    public abstract bool IsInitialized { get; }
    public abstract void WriteTo(ICodedOutputStream output);
    public abstract int SerializedSize { get; }
    public abstract TBuilder ToBuilder();
    public abstract TBuilder CreateBuilderForType();

    public MessageDescriptor DescriptorForType {
      get { return InternalFieldAccessors.Descriptor; }
    }

    public UnknownFieldSet UnknownFields {
      get { return unknownFields; }
    }

    internal void SetUnknownFields(UnknownFieldSet fields) {
      unknownFields = fields ?? UnknownFieldSet.DefaultInstance;
    }

    public void WriteTo(Stream output) {
      CodedOutputStream coded = CodedOutputStream.CreateInstance(output);
      WriteTo(coded);
      coded.Flush();
    }

    /// <summary>
    /// Writes the size as a varint and then the message, so several messages can share a stream.
    /// </summary>
    public void WriteDelimitedTo(Stream output) {
      CodedOutputStream coded = CodedOutputStream.CreateInstance(output);
      coded.WriteRawVarint64((ulong) SerializedSize);
      WriteTo(coded);
      coded.Flush();
    }

    public byte[] ToByteArray() {
      byte[] result = new byte[SerializedSize];
      CodedOutputStream coded = CodedOutputStream.CreateInstance(result);
      WriteTo(coded);
      coded.CheckNoSpaceLeft();
      return result;
    }

    public ByteString ToByteString() {
      return ByteString.AttachBytes(ToByteArray());
    }

    IBuilderLite IMessageLite.WeakCreateBuilderForType() {
      return CreateBuilderForType();
    }

    IBuilderLite IMessageLite.WeakToBuilder() {
      return ToBuilder();
    }

    IMessageLite IMessageLite.WeakDefaultInstanceForType {
      get { return DefaultInstanceForType; }
    }

    /// <summary>
    /// Two messages are equal when they are of one type and serialize to the same bytes (known fields
    /// in field-number order, then the unknown ones).
    /// </summary>
    public override bool Equals(object obj) {
      // Equality here rests on serialized bytes. The real runtime instead compares the descriptor,
      // the field values and the unknown fields.
      TMessage other = obj as TMessage;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ToByteString().Equals(other.ToByteString());
    }

    public override int GetHashCode() {
      // Hashes the bytes so the result agrees with Equals above. The real runtime hashes the
      // descriptor and the field values instead.
      return ToByteString().GetHashCode();
    }
  }

  public abstract class GeneratedBuilder<TMessage, TBuilder> : IBuilderLite
      where TMessage : GeneratedMessage<TMessage, TBuilder>
      where TBuilder : GeneratedBuilder<TMessage, TBuilder> {
    protected abstract TBuilder ThisBuilder { get; }
    public abstract bool IsInitialized { get; }
    protected abstract TMessage MessageBeingBuilt { get; }
    public abstract TBuilder Clear();
    public abstract TBuilder Clone();
    public abstract MessageDescriptor DescriptorForType { get; }
    public abstract TMessage DefaultInstanceForType { get; }
    public abstract TMessage BuildPartial();
    public abstract TBuilder MergeFrom(TMessage other);
    public abstract TBuilder MergeFrom(ICodedInputStream input);
    public abstract TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

    /// <summary>
    /// Only a message of this builder's own type can be merged.
    /// </summary>
    public virtual TBuilder MergeFrom(IMessage other) {
      TMessage same = other as TMessage;
      // Any other message class is rejected here, even one with this same descriptor. The real
      // builder merges such a message field by field through its descriptor.
      if (same == null) {
        throw new ArgumentException("Cannot merge a " + (other == null ? "null" : other.GetType().Name) + " into a " + typeof(TMessage).Name + " builder.");
      }
      return MergeFrom(same);
    }

    public TMessage Build() {
      if (!IsInitialized) {
        // The exception names only the message type in this stub. The real runtime lists the paths
        // of the missing required fields.
        throw new UninitializedMessageException(typeof(TMessage).Name);
      }
      return BuildPartial();
    }

    /// <summary>
    /// Like Build, but a missing required field is reported as bad input.
    /// </summary>
    public TMessage BuildParsed() {
      if (!IsInitialized) {
        throw new UninitializedMessageException(typeof(TMessage).Name).AsInvalidProtocolBufferException();
      }
      return BuildPartial();
    }

    public TBuilder MergeFrom(ByteString data) {
      return MergeFrom(data, ExtensionRegistry.Empty);
    }

    public TBuilder MergeFrom(ByteString data, ExtensionRegistry extensionRegistry) {
      return MergeFrom(data.Bytes, extensionRegistry);
    }

    public TBuilder MergeFrom(byte[] data) {
      return MergeFrom(data, ExtensionRegistry.Empty);
    }

    public TBuilder MergeFrom(byte[] data, ExtensionRegistry extensionRegistry) {
      CodedInputStream input = CodedInputStream.CreateInstance(data);
      MergeFrom(input, extensionRegistry);
      return ThisBuilder;
    }

    public TBuilder MergeFrom(Stream input) {
      return MergeFrom(input, ExtensionRegistry.Empty);
    }

    public TBuilder MergeFrom(Stream input, ExtensionRegistry extensionRegistry) {
      MergeFrom(CodedInputStream.CreateInstance(input), extensionRegistry);
      return ThisBuilder;
    }

    public TBuilder MergeDelimitedFrom(Stream input) {
      return MergeDelimitedFrom(input, ExtensionRegistry.Empty);
    }

    /// <summary>
    /// Reads a varint size and then exactly that many bytes as one message.
    /// </summary>
    public TBuilder MergeDelimitedFrom(Stream input, ExtensionRegistry extensionRegistry) {
      ulong size = 0;
      for (int shift = 0; ; shift += 7) {
        int b = input.ReadByte();
        if (b < 0) throw InvalidProtocolBufferException.TruncatedMessage();
        if (shift >= 64) throw InvalidProtocolBufferException.MalformedVarint();
        size |= (ulong) (b & 0x7F) << shift;
        if ((b & 0x80) == 0) break;
      }
      byte[] data = new byte[(int) size];
      int read = 0;
      while (read < data.Length) {
        int n = input.Read(data, read, data.Length - read);
        if (n <= 0) throw InvalidProtocolBufferException.TruncatedMessage();
        read += n;
      }
      return MergeFrom(data, extensionRegistry);
    }

    public UnknownFieldSet UnknownFields {
      get { return MessageBeingBuilt.UnknownFields; }
      set { MessageBeingBuilt.SetUnknownFields(value); }
    }

    public TBuilder MergeUnknownFields(UnknownFieldSet unknownFields) {
      if (unknownFields != null && unknownFields.FieldCount > 0) {
        UnknownFields = UnknownFieldSet.CreateBuilder(UnknownFields).MergeFrom(unknownFields).Build();
      }
      return ThisBuilder;
    }

    /// <summary>
    /// Keeps a field this message's schema does not know. False for an end-group tag.
    /// </summary>
    protected virtual bool ParseUnknownField(ICodedInputStream input, UnknownFieldSet.Builder unknownFields,
        ExtensionRegistry extensionRegistry, uint tag, string fieldName) {
      return unknownFields.MergeFieldFrom(tag, input);
    }

    IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry) {
      return MergeFrom(input, registry);
    }

    IBuilderLite IBuilderLite.WeakMergeFrom(IMessageLite message) {
      return MergeFrom((TMessage) message);
    }

    IMessageLite IBuilderLite.WeakBuild() {
      return Build();
    }

    IMessageLite IBuilderLite.WeakBuildPartial() {
      return BuildPartial();
    }
  }
}
