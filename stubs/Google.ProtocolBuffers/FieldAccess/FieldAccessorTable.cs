// Stand-in for Google.ProtocolBuffers.FieldAccess.FieldAccessorTable, written from the descriptor holders
// that construct it. Here it also turns a message descriptor plus the property names the holder lists
// into the field table that TableMessage serializes from.
using System;
using System.Collections.Generic;
using System.Reflection;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;

namespace Google.ProtocolBuffers.FieldAccess {
  public sealed class FieldAccessorTable<TMessage, TBuilder>
      where TMessage : IMessage
      where TBuilder : IBuilderLite {
    private readonly MessageDescriptor descriptor;
    private readonly Lazy<FieldTable> table;

    /// <summary>
    /// propertyNames runs parallel to the descriptor's fields: name N is the property for field N (a
    /// repeated field's list property is that name plus "List"). The table is only built on first use,
    /// so constructing this from a holder's static setup touches no message type.
    /// </summary>
    public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames) {
      this.descriptor = descriptor;
      if (propertyNames.Length != descriptor.Fields.Count) {
        throw new ArgumentException(descriptor.Name + " has " + descriptor.Fields.Count + " fields but "
            + propertyNames.Length + " property names were given.");
      }
      table = new Lazy<FieldTable>(() => new FieldTable(typeof(TMessage), descriptor, propertyNames));
    }

    public MessageDescriptor Descriptor {
      get { return descriptor; }
    }

    internal FieldTable Table {
      get { return table.Value; }
    }
  }

  /// <summary>
  /// How each field of one message type is stored and put on the wire.
  /// </summary>
  internal sealed class FieldTable {
    private readonly Dictionary<int, FieldSpec> byNumber = new Dictionary<int, FieldSpec>();

    internal FieldTable(Type messageType, MessageDescriptor descriptor, string[] propertyNames) {
      List<FieldSpec> specs = new List<FieldSpec>();
      for (int i = 0; i < propertyNames.Length; i++) {
        specs.Add(new FieldSpec(messageType, descriptor.Fields[i], propertyNames[i]));
      }
      specs.Sort((a, b) => a.Number.CompareTo(b.Number));
      for (int i = 0; i < specs.Count; i++) {
        specs[i].Index = i;
        byNumber.Add(specs[i].Number, specs[i]);
      }
      Specs = specs.ToArray();
    }

    /// <summary>
    /// In field-number order, which is also the order written.
    /// </summary>
    internal FieldSpec[] Specs { get; private set; }

    internal FieldSpec Find(int number) {
      FieldSpec spec;
      return byNumber.TryGetValue(number, out spec) ? spec : null;
    }

    internal FieldSpec Get(int number) {
      FieldSpec spec = Find(number);
      if (spec == null) {
        throw new ArgumentException("No field number " + number + " in this message.");
      }
      return spec;
    }
  }

  internal sealed class FieldSpec {
    private readonly Lazy<object> defaultValue;

    internal FieldSpec(Type messageType, FieldDescriptor field, string propertyName) {
      Number = field.FieldNumber;
      Name = field.Name;
      Type = field.FieldType;
      IsRequired = field.IsRequired;
      IsRepeated = field.IsRepeated;
      switch (Type) {
        case FieldType.Int64: case FieldType.Int32: case FieldType.UInt32: case FieldType.Bool: case FieldType.Enum:
          WireType = WireFormat.WireType.Varint;
          break;
        case FieldType.Double:
          WireType = WireFormat.WireType.Fixed64;
          break;
        case FieldType.String: case FieldType.Bytes: case FieldType.Message:
          WireType = WireFormat.WireType.LengthDelimited;
          break;
        default:
          throw new NotSupportedException("Field " + field.Name + " has type " + Type + ", which this runtime does not handle.");
      }
      ClrType = ResolveClrType(messageType, propertyName);
      string declaredDefault = field.DefaultValue;
      defaultValue = new Lazy<object>(() => MakeDefault(declaredDefault));
    }

    internal int Index { get; set; }
    internal int Number { get; private set; }
    internal string Name { get; private set; }
    internal FieldType Type { get; private set; }
    internal bool IsRequired { get; private set; }
    internal bool IsRepeated { get; private set; }
    internal WireFormat.WireType WireType { get; private set; }
    /// <summary>
    /// The type of one value (the element type for a repeated field).
    /// </summary>
    internal Type ClrType { get; private set; }

    /// <summary>
    /// What an unset field reads as: the declared default, else zero, "", false, the first enum value
    /// or the nested message's default instance.
    /// </summary>
    internal object DefaultValue {
      get { return defaultValue.Value; }
    }

    /// <summary>
    /// Scalars of a repeated field may also arrive packed into one length-delimited record.
    /// </summary>
    internal bool IsPackable {
      get { return IsRepeated && WireType != WireFormat.WireType.LengthDelimited; }
    }

    internal IRepeatedField CreateList() {
      return (IRepeatedField) Activator.CreateInstance(typeof(PopsicleList<>).MakeGenericType(ClrType));
    }

    private Type ResolveClrType(Type messageType, string propertyName) {
      switch (Type) {
        case FieldType.Int64: return typeof(long);
        case FieldType.Int32: return typeof(int);
        case FieldType.UInt32: return typeof(uint);
        case FieldType.Bool: return typeof(bool);
        case FieldType.Double: return typeof(double);
        case FieldType.String: return typeof(string);
        case FieldType.Bytes: return typeof(ByteString);
      }
      // Message and enum fields: the type comes from the message class's own property.
      string property = IsRepeated ? propertyName + "List" : propertyName;
      PropertyInfo info = messageType.GetProperty(property, BindingFlags.Public | BindingFlags.Instance);
      if (info == null) {
        throw new InvalidOperationException(messageType.Name + " has no property " + property + " for field " + Name + ".");
      }
      return IsRepeated ? info.PropertyType.GetGenericArguments()[0] : info.PropertyType;
    }

    private object MakeDefault(string declared) {
      switch (Type) {
        case FieldType.Int64: return declared == null ? 0L : long.Parse(declared, System.Globalization.CultureInfo.InvariantCulture);
        case FieldType.Int32: return declared == null ? 0 : int.Parse(declared, System.Globalization.CultureInfo.InvariantCulture);
        case FieldType.UInt32: return declared == null ? 0u : uint.Parse(declared, System.Globalization.CultureInfo.InvariantCulture);
        case FieldType.Bool: return declared != null && declared == "true";
        case FieldType.Double: return declared == null ? 0.0 : double.Parse(declared, System.Globalization.CultureInfo.InvariantCulture);
        case FieldType.String: return declared ?? "";
        case FieldType.Bytes: return ByteString.Empty;
        case FieldType.Enum:
          if (declared != null) return Enum.Parse(ClrType, declared);
          Array values = Enum.GetValues(ClrType);
          return values.Length > 0 ? values.GetValue(0) : Enum.ToObject(ClrType, 0);
        case FieldType.Message:
          PropertyInfo instance = ClrType.GetProperty("DefaultInstance", BindingFlags.Public | BindingFlags.Static);
          return instance.GetValue(null, null);
      }
      return null;
    }
  }
}
