// Part of the Google.ProtocolBuffers stand-in, with no counterpart in the real runtime: a message/builder
// base that stores, reads, writes, merges and checks fields from the field table (descriptor + property
// names) instead of per-field generated code, so a message class only declares its typed accessors.
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;

namespace Google.ProtocolBuffers {
  public abstract class TableMessage<TMessage, TBuilder> : GeneratedMessage<TMessage, TBuilder>
      where TMessage : TableMessage<TMessage, TBuilder>
      where TBuilder : TableBuilder<TMessage, TBuilder>, new() {
    // The message class's private parameterless constructor runs only here; every other instance is a
    // copy made by CloneMutable.
    private static readonly TMessage defaultInstance = (TMessage) Activator.CreateInstance(typeof(TMessage), true);
    // One slot per field in field-number order; null means unset. Repeated fields hold a PopsicleList.
    private object[] values;
    private bool frozen;
    private int memoizedSize = -1;

    protected static TMessage Default {
      get { return defaultInstance; }
    }

    internal static TMessage DefaultInternal {
      get { return defaultInstance; }
    }

    public override TMessage DefaultInstanceForType {
      get { return defaultInstance; }
    }

    protected override TMessage ThisMessage {
      get { return (TMessage) this; }
    }

    public override TBuilder ToBuilder() {
      TBuilder builder = new TBuilder();
      builder.Init((TMessage) this);
      return builder;
    }

    public override TBuilder CreateBuilderForType() {
      return new TBuilder();
    }

    internal FieldTable Table {
      get { return InternalFieldAccessors.Table; }
    }

    internal object RawValue(int index) {
      return values == null ? null : values[index];
    }

    internal void SetRawValue(int index, object value) {
      if (values == null) values = new object[Table.Specs.Length];
      values[index] = value;
    }

    internal IRepeatedField MutableList(FieldSpec spec) {
      IRepeatedField list = RawValue(spec.Index) as IRepeatedField;
      if (list == null) {
        list = spec.CreateList();
        SetRawValue(spec.Index, list);
      }
      return list;
    }

    internal TMessage CloneMutable() {
      TMessage copy = (TMessage) MemberwiseClone();
      copy.frozen = false;
      copy.memoizedSize = -1;
      if (values != null) {
        copy.values = (object[]) values.Clone();
        for (int i = 0; i < copy.values.Length; i++) {
          IRepeatedField list = copy.values[i] as IRepeatedField;
          if (list != null) copy.values[i] = list.CopyMutable();
        }
      }
      return copy;
    }

    internal TMessage MakeReadOnly() {
      if (values != null) {
        foreach (object value in values) {
          IRepeatedField list = value as IRepeatedField;
          if (list != null) list.MakeReadOnly();
        }
      }
      frozen = true;
      return (TMessage) this;
    }

    protected bool Has(int number) {
      return RawValue(Table.Get(number).Index) != null;
    }

    protected T Get<T>(int number) {
      FieldSpec spec = Table.Get(number);
      return (T) (RawValue(spec.Index) ?? spec.DefaultValue);
    }

    protected IList<T> GetList<T>(int number) {
      return (IList<T>) RawValue(Table.Get(number).Index) ?? EmptyList<T>.Instance;
    }

    protected int Count(int number) {
      IRepeatedField list = RawValue(Table.Get(number).Index) as IRepeatedField;
      return list == null ? 0 : list.Count;
    }

    private static class EmptyList<T> {
      internal static readonly PopsicleList<T> Instance = MakeEmpty();

      private static PopsicleList<T> MakeEmpty() {
        PopsicleList<T> list = new PopsicleList<T>();
        list.MakeReadOnly();
        return list;
      }
    }

    /// <summary>
    /// Required fields must be set, and every nested message present must itself be initialized.
    /// </summary>
    public override bool IsInitialized {
      get {
        foreach (FieldSpec spec in Table.Specs) {
          object value = RawValue(spec.Index);
          if (value == null) {
            if (spec.IsRequired) return false;
            continue;
          }
          if (spec.Type != FieldType.Message) continue;
          if (spec.IsRepeated) {
            IRepeatedField list = (IRepeatedField) value;
            for (int i = 0; i < list.Count; i++) {
              if (!((IMessageLite) list.GetItem(i)).IsInitialized) return false;
            }
          } else if (!((IMessageLite) value).IsInitialized) {
            return false;
          }
        }
        return true;
      }
    }

    public override void WriteTo(ICodedOutputStream output) {
      foreach (FieldSpec spec in Table.Specs) {
        object value = RawValue(spec.Index);
        if (value == null) continue;
        // Each element of a repeated field is written as its own record, so repeated scalars are
        // never written packed here. The real generated code writes fields declared packed as one
        // length-delimited record.
        if (spec.IsRepeated) {
          IRepeatedField list = (IRepeatedField) value;
          for (int i = 0; i < list.Count; i++) {
            WriteValue(output, spec, list.GetItem(i));
          }
        } else {
          WriteValue(output, spec, value);
        }
      }
      UnknownFields.WriteTo(output);
    }

    public override int SerializedSize {
      get {
        if (memoizedSize != -1) return memoizedSize;
        int size = 0;
        foreach (FieldSpec spec in Table.Specs) {
          object value = RawValue(spec.Index);
          if (value == null) continue;
          if (spec.IsRepeated) {
            IRepeatedField list = (IRepeatedField) value;
            for (int i = 0; i < list.Count; i++) {
              size += ValueSize(spec, list.GetItem(i));
            }
          } else {
            size += ValueSize(spec, value);
          }
        }
        size += UnknownFields.SerializedSize;
        // Only a built message is immutable, so only its size is kept.
        if (frozen) memoizedSize = size;
        return size;
      }
    }

    private static void WriteValue(ICodedOutputStream output, FieldSpec spec, object value) {
      switch (spec.Type) {
        case FieldType.Int64: output.WriteInt64(spec.Number, spec.Name, (long) value); break;
        case FieldType.Int32: output.WriteInt32(spec.Number, spec.Name, (int) value); break;
        case FieldType.UInt32: output.WriteUInt32(spec.Number, spec.Name, (uint) value); break;
        case FieldType.Bool: output.WriteBool(spec.Number, spec.Name, (bool) value); break;
        case FieldType.Double: output.WriteDouble(spec.Number, spec.Name, (double) value); break;
        case FieldType.String: output.WriteString(spec.Number, spec.Name, (string) value); break;
        case FieldType.Bytes: output.WriteBytes(spec.Number, spec.Name, (ByteString) value); break;
        case FieldType.Enum: output.WriteEnum(spec.Number, spec.Name, Convert.ToInt32(value), value); break;
        case FieldType.Message: output.WriteMessage(spec.Number, spec.Name, (IMessageLite) value); break;
      }
    }

    private static int ValueSize(FieldSpec spec, object value) {
      switch (spec.Type) {
        case FieldType.Int64: return CodedOutputStream.ComputeInt64Size(spec.Number, (long) value);
        case FieldType.Int32: return CodedOutputStream.ComputeInt32Size(spec.Number, (int) value);
        case FieldType.UInt32: return CodedOutputStream.ComputeUInt32Size(spec.Number, (uint) value);
        case FieldType.Bool: return CodedOutputStream.ComputeBoolSize(spec.Number, (bool) value);
        case FieldType.Double: return CodedOutputStream.ComputeDoubleSize(spec.Number, (double) value);
        case FieldType.String: return CodedOutputStream.ComputeStringSize(spec.Number, (string) value);
        case FieldType.Bytes: return CodedOutputStream.ComputeBytesSize(spec.Number, (ByteString) value);
        case FieldType.Enum: return CodedOutputStream.ComputeEnumSize(spec.Number, Convert.ToInt32(value));
        case FieldType.Message: return CodedOutputStream.ComputeMessageSize(spec.Number, (IMessageLite) value);
      }
      return 0;
    }
  }

  public abstract class TableBuilder<TMessage, TBuilder> : GeneratedBuilder<TMessage, TBuilder>
      where TMessage : TableMessage<TMessage, TBuilder>
      where TBuilder : TableBuilder<TMessage, TBuilder>, new() {
    // Copy-on-write: a read-only result may be shared with built messages or the default instance,
    // so the first change copies it.
    private TMessage result;
    private bool resultIsReadOnly;

    protected TableBuilder() {
      Clear();
    }

    internal void Init(TMessage prototype) {
      result = prototype;
      resultIsReadOnly = true;
    }

    /// <summary>
    /// The message as built so far, for the typed getters of a builder.
    /// </summary>
    protected TMessage Result {
      get { return result; }
    }

    private TMessage PrepareBuilder() {
      if (resultIsReadOnly) {
        result = result.CloneMutable();
        resultIsReadOnly = false;
      }
      return result;
    }

    protected override TBuilder ThisBuilder {
      get { return (TBuilder) this; }
    }

    public override bool IsInitialized {
      get { return result.IsInitialized; }
    }

    protected override TMessage MessageBeingBuilt {
      get { return PrepareBuilder(); }
    }

    public override TBuilder Clear() {
      result = TableMessage<TMessage, TBuilder>.DefaultInternal;
      resultIsReadOnly = true;
      return ThisBuilder;
    }

    public override TBuilder Clone() {
      TBuilder clone = new TBuilder();
      if (resultIsReadOnly) {
        clone.Init(result);
      } else {
        clone.MergeFrom(result);
      }
      return clone;
    }

    public override MessageDescriptor DescriptorForType {
      get { return result.DescriptorForType; }
    }

    public override TMessage DefaultInstanceForType {
      get { return TableMessage<TMessage, TBuilder>.DefaultInternal; }
    }

    public override TMessage BuildPartial() {
      if (!resultIsReadOnly) {
        resultIsReadOnly = true;
        result.MakeReadOnly();
      }
      return result;
    }

    protected TBuilder Set(int number, object value) {
      ThrowHelper.ThrowIfNull(value, "value");
      TMessage message = PrepareBuilder();
      FieldSpec spec = message.Table.Get(number);
      message.SetRawValue(spec.Index, value);
      return ThisBuilder;
    }

    protected TBuilder ClearField(int number) {
      TMessage message = PrepareBuilder();
      message.SetRawValue(message.Table.Get(number).Index, null);
      return ThisBuilder;
    }

    protected TBuilder Add(int number, object value) {
      ThrowHelper.ThrowIfNull(value, "value");
      TMessage message = PrepareBuilder();
      message.MutableList(message.Table.Get(number)).AddItem(value);
      return ThisBuilder;
    }

    protected TBuilder AddRange<T>(int number, IEnumerable<T> values) {
      ThrowHelper.ThrowIfNull(values, "values");
      foreach (T value in values) {
        Add(number, value);
      }
      return ThisBuilder;
    }

    /// <summary>
    /// Set fields overwrite, nested messages merge, repeated fields append, unknown fields are kept.
    /// </summary>
    public override TBuilder MergeFrom(TMessage other) {
      if (ReferenceEquals(other, other.DefaultInstanceForType)) return ThisBuilder;
      TMessage message = PrepareBuilder();
      foreach (FieldSpec spec in message.Table.Specs) {
        object value = other.RawValue(spec.Index);
        if (value == null) continue;
        if (spec.IsRepeated) {
          IRepeatedField from = (IRepeatedField) value;
          IRepeatedField to = message.MutableList(spec);
          for (int i = 0; i < from.Count; i++) {
            to.AddItem(from.GetItem(i));
          }
        } else {
          object current = message.RawValue(spec.Index);
          if (spec.Type == FieldType.Message && current != null) {
            value = ((IMessageLite) current).WeakToBuilder().WeakMergeFrom((IMessageLite) value).WeakBuildPartial();
          }
          message.SetRawValue(spec.Index, value);
        }
      }
      MergeUnknownFields(other.UnknownFields);
      return ThisBuilder;
    }

    public override TBuilder MergeFrom(ICodedInputStream input) {
      return MergeFrom(input, ExtensionRegistry.Empty);
    }

    public override TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry) {
      TMessage message = PrepareBuilder();
      UnknownFieldSet.Builder unknownFields = null;
      uint tag;
      string fieldName;
      while (input.ReadTag(out tag, out fieldName)) {
        if (WireFormat.IsEndGroupTag(tag)) {
          break;
        }
        FieldSpec spec = message.Table.Find(WireFormat.GetTagFieldNumber(tag));
        WireFormat.WireType wireType = WireFormat.GetTagWireType(tag);
        if (spec != null && wireType == spec.WireType) {
          ReadValue(message, spec, input, extensionRegistry, ref unknownFields);
        } else if (spec != null && spec.IsPackable && wireType == WireFormat.WireType.LengthDelimited) {
          int oldLimit = input.PushLimit((int) input.ReadRawVarint32());
          while (!input.IsAtEnd) {
            ReadValue(message, spec, input, extensionRegistry, ref unknownFields);
          }
          input.PopLimit(oldLimit);
        } else {
          // Unknown field numbers, and known ones sent with another wire type, are kept as they came.
          if (unknownFields == null) {
            unknownFields = UnknownFieldSet.CreateBuilder(message.UnknownFields);
          }
          ParseUnknownField(input, unknownFields, extensionRegistry, tag, fieldName);
        }
      }
      if (unknownFields != null) {
        message.SetUnknownFields(unknownFields.Build());
      }
      return ThisBuilder;
    }

    private static void ReadValue(TMessage message, FieldSpec spec, ICodedInputStream input,
        ExtensionRegistry extensionRegistry, ref UnknownFieldSet.Builder unknownFields) {
      object value;
      switch (spec.Type) {
        case FieldType.Int64: { long v = 0; input.ReadInt64(ref v); value = v; break; }
        case FieldType.Int32: { int v = 0; input.ReadInt32(ref v); value = v; break; }
        case FieldType.UInt32: { uint v = 0; input.ReadUInt32(ref v); value = v; break; }
        case FieldType.Bool: { bool v = false; input.ReadBool(ref v); value = v; break; }
        case FieldType.Double: { double v = 0; input.ReadDouble(ref v); value = v; break; }
        case FieldType.String: { string v = null; input.ReadString(ref v); value = v; break; }
        case FieldType.Bytes: { ByteString v = null; input.ReadBytes(ref v); value = v; break; }
        case FieldType.Enum: {
          int number = (int) input.ReadRawVarint64();
          if (!Enum.IsDefined(spec.ClrType, number)) {
            // A number the enum does not name is kept as an unknown varint, as proto2 does.
            if (unknownFields == null) {
              unknownFields = UnknownFieldSet.CreateBuilder(message.UnknownFields);
            }
            unknownFields.MergeVarintField(spec.Number, (ulong) (long) number);
            return;
          }
          value = Enum.ToObject(spec.ClrType, number);
          break;
        }
        case FieldType.Message: {
          // A singular message seen twice is merged into the first, as protobuf does.
          object current = spec.IsRepeated ? null : message.RawValue(spec.Index);
          IBuilderLite builder = current != null
              ? ((IMessageLite) current).WeakToBuilder()
              : ((IMessageLite) spec.DefaultValue).WeakCreateBuilderForType();
          input.ReadMessage(builder, extensionRegistry);
          value = builder.WeakBuildPartial();
          break;
        }
        default:
          throw new NotSupportedException(spec.Type.ToString());
      }
      if (spec.IsRepeated) {
        message.MutableList(spec).AddItem(value);
      } else {
        message.SetRawValue(spec.Index, value);
      }
    }
  }
}
