// Stand-in for Google.ProtocolBuffers.ICodedInputStream / CodedInputStream (proto2 binary reader), written
// from the generated message code that calls it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers {
  public interface ICodedInputStream {
    /// <summary>
    /// Reads the next tag; false at the end of the input or of the current length-delimited message.
    /// The binary format carries no field names, so fieldName is always null.
    /// </summary>
    bool ReadTag(out uint fieldTag, out string fieldName);
    uint LastTag { get; }
    bool IsAtEnd { get; }
    bool ReadInt64(ref long value);
    bool ReadInt32(ref int value);
    bool ReadUInt32(ref uint value);
    bool ReadBool(ref bool value);
    bool ReadDouble(ref double value);
    bool ReadString(ref string value);
    bool ReadBytes(ref ByteString value);
    /// <summary>
    /// True when the number read names a value of T; otherwise the number is handed back in unknown.
    /// </summary>
    bool ReadEnum<T>(ref T value, out object unknown) where T : struct;
    void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
    void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;
    ulong ReadRawVarint64();
    uint ReadRawVarint32();
    ulong ReadRawLittleEndian64();
    uint ReadRawLittleEndian32();
    byte[] ReadRawBytes(int size);
    int PushLimit(int byteLimit);
    void PopLimit(int oldLimit);
    bool SkipField();
  }

  public sealed class CodedInputStream : ICodedInputStream {
    private const int RecursionLimit = 64;
    private readonly byte[] buffer;
    private int position;
    private int currentLimit;
    private uint lastTag;
    private int recursionDepth;

    private CodedInputStream(byte[] buffer, int offset, int length) {
      this.buffer = buffer;
      position = offset;
      currentLimit = offset + length;
    }

    public static CodedInputStream CreateInstance(byte[] buffer) {
      return new CodedInputStream(buffer, 0, buffer.Length);
    }

    /// <summary>
    /// The whole stream is read up front; messages here are small (one websocket frame each).
    /// </summary>
    public static CodedInputStream CreateInstance(Stream input) {
      MemoryStream copy = new MemoryStream();
      input.CopyTo(copy);
      return CreateInstance(copy.ToArray());
    }

    public uint LastTag {
      get { return lastTag; }
    }

    public bool IsAtEnd {
      get { return position >= currentLimit; }
    }

    public bool ReadTag(out uint fieldTag, out string fieldName) {
      fieldName = null;
      if (IsAtEnd) {
        lastTag = 0;
        fieldTag = 0;
        return false;
      }
      lastTag = ReadRawVarint32();
      if (WireFormat.GetTagFieldNumber(lastTag) == 0) {
        throw InvalidProtocolBufferException.InvalidTag();
      }
      fieldTag = lastTag;
      return true;
    }

    public bool ReadInt64(ref long value) {
      value = (long) ReadRawVarint64();
      return true;
    }

    public bool ReadInt32(ref int value) {
      value = (int) ReadRawVarint64();
      return true;
    }

    public bool ReadUInt32(ref uint value) {
      value = (uint) ReadRawVarint64();
      return true;
    }

    public bool ReadBool(ref bool value) {
      value = ReadRawVarint64() != 0;
      return true;
    }

    public bool ReadDouble(ref double value) {
      value = BitConverter.Int64BitsToDouble((long) ReadRawLittleEndian64());
      return true;
    }

    public bool ReadString(ref string value) {
      int size = ReadLength();
      value = Encoding.UTF8.GetString(buffer, Take(size), size);
      return true;
    }

    public bool ReadBytes(ref ByteString value) {
      value = ByteString.AttachBytes(ReadRawBytes(ReadLength()));
      return true;
    }

    public bool ReadEnum<T>(ref T value, out object unknown) where T : struct {
      int number = (int) ReadRawVarint64();
      if (Enum.IsDefined(typeof(T), number)) {
        value = (T) Enum.ToObject(typeof(T), number);
        unknown = null;
        return true;
      }
      unknown = number;
      return false;
    }

    public void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry) {
      int length = ReadLength();
      if (++recursionDepth > RecursionLimit) {
        throw InvalidProtocolBufferException.RecursionLimitExceeded();
      }
      int oldLimit = PushLimit(length);
      builder.WeakMergeFrom(this, extensionRegistry);
      // A nested message ends at its length, never at an end-group tag.
      if (lastTag != 0) {
        throw InvalidProtocolBufferException.InvalidEndTag();
      }
      recursionDepth--;
      PopLimit(oldLimit);
    }

    public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite {
      // Each occurrence of a repeated message field is its own record, so one call reads one element.
      IBuilderLite builder = messageType.WeakCreateBuilderForType();
      // The library's version keeps reading while the next tag repeats fieldTag. This stub reads
      // one element and leaves any further ones to the caller's tag loop.
      ReadMessage(builder, registry);
      list.Add((T) builder.WeakBuildPartial());
    }

    public ulong ReadRawVarint64() {
      ulong result = 0;
      for (int shift = 0; shift < 64; shift += 7) {
        byte b = ReadRawByte();
        result |= (ulong) (b & 0x7F) << shift;
        if ((b & 0x80) == 0) {
          return result;
        }
      }
      throw InvalidProtocolBufferException.MalformedVarint();
    }

    public uint ReadRawVarint32() {
      return (uint) ReadRawVarint64();
    }

    public ulong ReadRawLittleEndian64() {
      int start = Take(8);
      ulong result = 0;
      for (int i = 7; i >= 0; i--) {
        result = (result << 8) | buffer[start + i];
      }
      return result;
    }

    public uint ReadRawLittleEndian32() {
      int start = Take(4);
      uint result = 0;
      for (int i = 3; i >= 0; i--) {
        result = (result << 8) | buffer[start + i];
      }
      return result;
    }

    public byte[] ReadRawBytes(int size) {
      int start = Take(size);
      byte[] result = new byte[size];
      Buffer.BlockCopy(buffer, start, result, 0, size);
      return result;
    }

    public int PushLimit(int byteLimit) {
      // A negative byteLimit is not rejected here, unlike the library, which throws NegativeSize.
      // The new limit then lies behind position, so IsAtEnd turns true at once until PopLimit
      // restores the old limit.
      int newLimit = position + byteLimit;
      if (newLimit > currentLimit) {
        throw InvalidProtocolBufferException.TruncatedMessage();
      }
      int oldLimit = currentLimit;
      currentLimit = newLimit;
      return oldLimit;
    }

    public void PopLimit(int oldLimit) {
      currentLimit = oldLimit;
    }

    /// <summary>
    /// Skips the field whose tag was just read; false for an end-group tag.
    /// </summary>
    public bool SkipField() {
      uint tag = lastTag;
      switch (WireFormat.GetTagWireType(tag)) {
        case WireFormat.WireType.Varint:
          ReadRawVarint64();
          return true;
        case WireFormat.WireType.Fixed64:
          Take(8);
          return true;
        case WireFormat.WireType.LengthDelimited:
          Take(ReadLength());
          return true;
        case WireFormat.WireType.Fixed32:
          Take(4);
          return true;
        case WireFormat.WireType.StartGroup:
          uint innerTag;
          string innerName;
          while (ReadTag(out innerTag, out innerName) && SkipField()) {
          }
          if (lastTag != WireFormat.MakeTag(WireFormat.GetTagFieldNumber(tag), WireFormat.WireType.EndGroup)) {
            throw InvalidProtocolBufferException.InvalidEndTag();
          }
          return true;
        case WireFormat.WireType.EndGroup:
          return false;
        default:
          throw new InvalidProtocolBufferException("Protocol message tag had invalid wire type.");
      }
    }

    private int ReadLength() {
      int size = (int) ReadRawVarint32();
      if (size < 0) {
        throw InvalidProtocolBufferException.NegativeSize();
      }
      return size;
    }

    private byte ReadRawByte() {
      return buffer[Take(1)];
    }

    /// <summary>
    /// Consumes size bytes and returns where they start.
    /// </summary>
    private int Take(int size) {
      if (size < 0 || currentLimit - position < size) {
        throw InvalidProtocolBufferException.TruncatedMessage();
      }
      int start = position;
      position += size;
      return start;
    }
  }
}
