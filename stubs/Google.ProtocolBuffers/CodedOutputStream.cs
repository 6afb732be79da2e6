// Stand-in for Google.ProtocolBuffers.ICodedOutputStream / CodedOutputStream (proto2 binary writer and the
// Compute*Size helpers), written from the generated message code that calls it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers {
  /// <summary>
  /// The field name arguments exist for text-style writers; the binary writer ignores them.
  /// </summary>
  public interface ICodedOutputStream {
    void WriteInt64(int fieldNumber, string fieldName, long value);
    void WriteInt32(int fieldNumber, string fieldName, int value);
    void WriteUInt32(int fieldNumber, string fieldName, uint value);
    void WriteBool(int fieldNumber, string fieldName, bool value);
    void WriteDouble(int fieldNumber, string fieldName, double value);
    void WriteString(int fieldNumber, string fieldName, string value);
    void WriteBytes(int fieldNumber, string fieldName, ByteString value);
    void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue);
    void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);
    void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
    void WriteTag(int fieldNumber, WireFormat.WireType type);
    void WriteRawVarint64(ulong value);
    void WriteRawLittleEndian64(ulong value);
    void WriteRawLittleEndian32(uint value);
    void WriteRawBytes(byte[] value);
    void Flush();
  }

  public sealed class CodedOutputStream : ICodedOutputStream {
    private const int BufferSize = 4096;
    private readonly byte[] buffer;
    private readonly int limit;
    private int position;
    private readonly Stream output;

    private CodedOutputStream(byte[] buffer, int offset, int length, Stream output) {
      this.buffer = buffer;
      position = offset;
      limit = offset + length;
      this.output = output;
    }

    public static CodedOutputStream CreateInstance(Stream output) {
      return new CodedOutputStream(new byte[BufferSize], 0, BufferSize, output);
    }

    /// <summary>
    /// Writes into a fixed array; running past its end throws.
    /// </summary>
    public static CodedOutputStream CreateInstance(byte[] flatArray) {
      return new CodedOutputStream(flatArray, 0, flatArray.Length, null);
    }

    public int SpaceLeft {
      get {
        if (output != null) throw new InvalidOperationException("SpaceLeft is only known for array output.");
        return limit - position;
      }
    }

    public void CheckNoSpaceLeft() {
      if (SpaceLeft != 0) {
        throw new InvalidOperationException("Did not write as much data as expected.");
      }
    }

    public void WriteInt64(int fieldNumber, string fieldName, long value) {
      WriteTag(fieldNumber, WireFormat.WireType.Varint);
      WriteRawVarint64((ulong) value);
    }

    public void WriteInt32(int fieldNumber, string fieldName, int value) {
      WriteTag(fieldNumber, WireFormat.WireType.Varint);
      // Negative int32 values are sign-extended to ten bytes, as the wire format requires.
      WriteRawVarint64((ulong) (long) value);
    }

    public void WriteUInt32(int fieldNumber, string fieldName, uint value) {
      WriteTag(fieldNumber, WireFormat.WireType.Varint);
      WriteRawVarint64(value);
    }

    public void WriteBool(int fieldNumber, string fieldName, bool value) {
      WriteTag(fieldNumber, WireFormat.WireType.Varint);
      WriteRawByte(value ? (byte) 1 : (byte) 0);
    }

    public void WriteDouble(int fieldNumber, string fieldName, double value) {
      WriteTag(fieldNumber, WireFormat.WireType.Fixed64);
      WriteRawLittleEndian64((ulong) BitConverter.DoubleToInt64Bits(value));
    }

    public void WriteString(int fieldNumber, string fieldName, string value) {
      WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
      byte[] bytes = Encoding.UTF8.GetBytes(value);
      WriteRawVarint64((ulong) bytes.Length);
      WriteRawBytes(bytes);
    }

    public void WriteBytes(int fieldNumber, string fieldName, ByteString value) {
      WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
      WriteRawVarint64((ulong) value.Length);
      WriteRawBytes(value.Bytes);
    }

    public void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue) {
      WriteInt32(fieldNumber, fieldName, value);
    }

    public void WriteMessage(int fieldNumber, string fieldName, IMessageLite value) {
      WriteTag(fieldNumber, WireFormat.WireType.LengthDelimited);
      WriteRawVarint64((ulong) value.SerializedSize);
      value.WriteTo(this);
    }

    public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite {
      foreach (T value in list) {
        WriteMessage(fieldNumber, fieldName, value);
      }
    }

    public void WriteTag(int fieldNumber, WireFormat.WireType type) {
      WriteRawVarint64(WireFormat.MakeTag(fieldNumber, type));
    }

    public void WriteRawVarint64(ulong value) {
      while (value > 0x7F) {
        WriteRawByte((byte) ((value & 0x7F) | 0x80));
        value >>= 7;
      }
      WriteRawByte((byte) value);
    }

    public void WriteRawLittleEndian64(ulong value) {
      for (int i = 0; i < 8; i++) {
        WriteRawByte((byte) (value >> (8 * i)));
      }
    }

    public void WriteRawLittleEndian32(uint value) {
      for (int i = 0; i < 4; i++) {
        WriteRawByte((byte) (value >> (8 * i)));
      }
    }

    public void WriteRawBytes(byte[] value) {
      foreach (byte b in value) {
        WriteRawByte(b);
      }
    }

    private void WriteRawByte(byte value) {
      if (position == limit) {
        if (output == null) {
          // A full flat array throws InvalidOperationException in this stub, where the library
          // throws its own out-of-space exception, which is an IOException.
          throw new InvalidOperationException("Out of space in the output array.");
        }
        Flush();
      }
      buffer[position++] = value;
    }

    public void Flush() {
      if (output != null && position > 0) {
        output.Write(buffer, 0, position);
        position = 0;
      }
    }

    public static int ComputeTagSize(int fieldNumber) {
      return ComputeRawVarint64Size(WireFormat.MakeTag(fieldNumber, WireFormat.WireType.Varint));
    }

    public static int ComputeRawVarint64Size(ulong value) {
      int size = 1;
      while (value > 0x7F) {
        value >>= 7;
        size++;
      }
      return size;
    }

    public static int ComputeInt64Size(int fieldNumber, long value) {
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong) value);
    }

    public static int ComputeInt32Size(int fieldNumber, int value) {
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong) (long) value);
    }

    public static int ComputeUInt32Size(int fieldNumber, uint value) {
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size(value);
    }

    public static int ComputeBoolSize(int fieldNumber, bool value) {
      return ComputeTagSize(fieldNumber) + 1;
    }

    public static int ComputeDoubleSize(int fieldNumber, double value) {
      return ComputeTagSize(fieldNumber) + 8;
    }

    public static int ComputeStringSize(int fieldNumber, string value) {
      int length = Encoding.UTF8.GetByteCount(value);
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong) length) + length;
    }

    public static int ComputeBytesSize(int fieldNumber, ByteString value) {
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong) value.Length) + value.Length;
    }

    public static int ComputeEnumSize(int fieldNumber, int value) {
      return ComputeInt32Size(fieldNumber, value);
    }

    public static int ComputeMessageSize(int fieldNumber, IMessageLite value) {
      int size = value.SerializedSize;
      return ComputeTagSize(fieldNumber) + ComputeRawVarint64Size((ulong) size) + size;
    }
  }
}
