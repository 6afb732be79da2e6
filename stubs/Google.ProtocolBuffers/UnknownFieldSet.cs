// Stand-in for Google.ProtocolBuffers.UnknownFieldSet: fields a message's schema does not know, kept raw
// so they are written back unchanged. Written from the generated message code that calls it.
using System.Collections.Generic;

namespace Google.ProtocolBuffers {
  /// <summary>
  /// Equals and GetHashCode are not overridden, so two sets holding the same fields compare unequal
  /// unless they are the same instance, unlike the library's UnknownFieldSet, which compares the
  /// fields it holds.
  /// </summary>
  public sealed class UnknownFieldSet {
    private static readonly UnknownFieldSet defaultInstance = new UnknownFieldSet(new SortedDictionary<int, Field>());
    // Field numbers in ascending order, so output is stable.
    private readonly SortedDictionary<int, Field> fields;

    private UnknownFieldSet(SortedDictionary<int, Field> fields) {
      this.fields = fields;
    }

    public static UnknownFieldSet DefaultInstance {
      get { return defaultInstance; }
    }

    public int FieldCount {
      get { return fields.Count; }
    }

    public static Builder CreateBuilder() {
      return new Builder();
    }

    public static Builder CreateBuilder(UnknownFieldSet original) {
      return new Builder().MergeFrom(original);
    }

    public int SerializedSize {
      get {
        int size = 0;
        foreach (KeyValuePair<int, Field> entry in fields) {
          size += entry.Value.GetSerializedSize(entry.Key);
        }
        return size;
      }
    }

    public void WriteTo(ICodedOutputStream output) {
      foreach (KeyValuePair<int, Field> entry in fields) {
        entry.Value.WriteTo(entry.Key, output);
      }
    }

    /// <summary>
    /// The values one unknown field number carried, grouped by wire type. Within a wire type the
    /// order read is kept.
    /// </summary>
    private sealed class Field {
      internal readonly List<ulong> Varints = new List<ulong>();
      internal readonly List<ulong> Fixed64s = new List<ulong>();
      internal readonly List<uint> Fixed32s = new List<uint>();
      internal readonly List<ByteString> LengthDelimited = new List<ByteString>();
      internal readonly List<UnknownFieldSet> Groups = new List<UnknownFieldSet>();

      internal void MergeFrom(Field other) {
        Varints.AddRange(other.Varints);
        Fixed64s.AddRange(other.Fixed64s);
        Fixed32s.AddRange(other.Fixed32s);
        LengthDelimited.AddRange(other.LengthDelimited);
        Groups.AddRange(other.Groups);
      }

      internal int GetSerializedSize(int number) {
        int tagSize = CodedOutputStream.ComputeTagSize(number);
        int size = 0;
        foreach (ulong v in Varints) size += tagSize + CodedOutputStream.ComputeRawVarint64Size(v);
        size += Fixed64s.Count * (tagSize + 8);
        size += Fixed32s.Count * (tagSize + 4);
        foreach (ByteString b in LengthDelimited) size += tagSize + CodedOutputStream.ComputeRawVarint64Size((ulong) b.Length) + b.Length;
        foreach (UnknownFieldSet g in Groups) size += 2 * tagSize + g.SerializedSize;
        return size;
      }

      internal void WriteTo(int number, ICodedOutputStream output) {
        foreach (ulong v in Varints) {
          output.WriteTag(number, WireFormat.WireType.Varint);
          output.WriteRawVarint64(v);
        }
        foreach (ulong v in Fixed64s) {
          output.WriteTag(number, WireFormat.WireType.Fixed64);
          output.WriteRawLittleEndian64(v);
        }
        foreach (uint v in Fixed32s) {
          output.WriteTag(number, WireFormat.WireType.Fixed32);
          output.WriteRawLittleEndian32(v);
        }
        foreach (ByteString b in LengthDelimited) {
          output.WriteBytes(number, null, b);
        }
        foreach (UnknownFieldSet g in Groups) {
          output.WriteTag(number, WireFormat.WireType.StartGroup);
          g.WriteTo(output);
          output.WriteTag(number, WireFormat.WireType.EndGroup);
        }
      }
    }

    public sealed class Builder {
      private SortedDictionary<int, Field> fields = new SortedDictionary<int, Field>();

      internal Builder() { }

      private Field GetField(int number) {
        Field field;
        if (!fields.TryGetValue(number, out field)) {
          field = new Field();
          fields.Add(number, field);
        }
        return field;
      }

      public UnknownFieldSet Build() {
        UnknownFieldSet result = fields.Count == 0 ? defaultInstance : new UnknownFieldSet(fields);
        fields = new SortedDictionary<int, Field>();
        return result;
      }

      public Builder MergeFrom(UnknownFieldSet other) {
        if (other != null) {
          foreach (KeyValuePair<int, Field> entry in other.fields) {
            GetField(entry.Key).MergeFrom(entry.Value);
          }
        }
        return this;
      }

      public Builder MergeVarintField(int number, ulong value) {
        GetField(number).Varints.Add(value);
        return this;
      }

      /// <summary>
      /// Reads the value of a field whose tag was just read and keeps it. Returns false for an
      /// end-group tag, which ends the enclosing group or message.
      /// </summary>
      public bool MergeFieldFrom(uint tag, ICodedInputStream input) {
        int number = WireFormat.GetTagFieldNumber(tag);
        switch (WireFormat.GetTagWireType(tag)) {
          case WireFormat.WireType.Varint:
            GetField(number).Varints.Add(input.ReadRawVarint64());
            return true;
          case WireFormat.WireType.Fixed64:
            GetField(number).Fixed64s.Add(input.ReadRawLittleEndian64());
            return true;
          case WireFormat.WireType.Fixed32:
            GetField(number).Fixed32s.Add(input.ReadRawLittleEndian32());
            return true;
          case WireFormat.WireType.LengthDelimited: {
            ByteString bytes = null;
            input.ReadBytes(ref bytes);
            GetField(number).LengthDelimited.Add(bytes);
            return true;
          }
          case WireFormat.WireType.StartGroup: {
            Builder group = new Builder();
            group.MergeFrom(input);
            if (input.LastTag != WireFormat.MakeTag(number, WireFormat.WireType.EndGroup)) {
              throw InvalidProtocolBufferException.InvalidEndTag();
            }
            GetField(number).Groups.Add(group.Build());
            return true;
          }
          case WireFormat.WireType.EndGroup:
            return false;
          default:
            throw new InvalidProtocolBufferException("Protocol message tag had invalid wire type.");
        }
      }

      public Builder MergeFrom(ICodedInputStream input) {
        uint tag;
        string name;
        while (input.ReadTag(out tag, out name)) {
          if (!MergeFieldFrom(tag, input)) {
            break;
          }
        }
        return this;
      }
    }
  }
}
