// Stand-in for Google.ProtocolBuffers.Descriptors (FileDescriptor, MessageDescriptor, FieldDescriptor),
// written from the descriptor holders that call it. It reads a serialized FileDescriptorProto only as
// far as messages, their fields and nested messages; enums, options and cross-file type links are not
// read (the field table takes field types from the message classes instead).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Google.ProtocolBuffers.Descriptors {
  /// <summary>
  /// Field types as numbered in FieldDescriptorProto.Type.
  /// </summary>
  public enum FieldType {
    Double = 1, Float = 2, Int64 = 3, UInt64 = 4, Int32 = 5, Fixed64 = 6, Fixed32 = 7, Bool = 8,
    String = 9, Group = 10, Message = 11, Bytes = 12, UInt32 = 13, Enum = 14, SFixed32 = 15,
    SFixed64 = 16, SInt32 = 17, SInt64 = 18
  }

  public sealed class FileDescriptor {
    public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

    private FileDescriptor() { }

    public string Name { get; private set; }
    public string Package { get; private set; }
    public IList<string> DependencyNames { get; private set; }
    public IList<FileDescriptor> Dependencies { get; private set; }
    public IList<MessageDescriptor> MessageTypes { get; private set; }

    /// <summary>
    /// Parses the serialized descriptor, then lets the generated holder pick its message descriptors
    /// out of it. Every import the bytes name must be given, in order.
    /// </summary>
    public static FileDescriptor InternalBuildGeneratedFileFrom(byte[] descriptorData,
        FileDescriptor[] dependencies, InternalDescriptorAssigner descriptorAssigner) {
      FileDescriptor file = new FileDescriptor();
      List<string> dependencyNames = new List<string>();
      List<MessageDescriptor> messages = new List<MessageDescriptor>();
      CodedInputStream input = CodedInputStream.CreateInstance(descriptorData);
      uint tag;
      string unusedName;
      while (input.ReadTag(out tag, out unusedName)) {
        switch (tag) {
          case 10: file.Name = ReadString(input); break;                 // name = 1
          case 18: file.Package = ReadString(input); break;              // package = 2
          case 26: dependencyNames.Add(ReadString(input)); break;        // dependency = 3
          case 34:                                                        // message_type = 4
            messages.Add(MessageDescriptor.Read(input, file, null, file.Package));
            break;
          default: input.SkipField(); break;
        }
      }
      if (dependencies == null || dependencies.Length != dependencyNames.Count) {
        throw new ArgumentException("File " + file.Name + " imports " + dependencyNames.Count + " files but "
            + (dependencies == null ? 0 : dependencies.Length) + " descriptors were given.");
      }
      foreach (FileDescriptor dependency in dependencies) {
        if (dependency == null) {
          throw new ArgumentException("A dependency of " + file.Name + " is not built yet.");
        }
      }
      file.DependencyNames = new ReadOnlyCollection<string>(dependencyNames);
      file.Dependencies = new ReadOnlyCollection<FileDescriptor>(dependencies);
      file.MessageTypes = new ReadOnlyCollection<MessageDescriptor>(messages);
      descriptorAssigner(file);
      return file;
    }

    internal static string ReadString(ICodedInputStream input) {
      string value = null;
      input.ReadString(ref value);
      return value;
    }
  }

  public sealed class MessageDescriptor {
    private MessageDescriptor() { }

    public string Name { get; private set; }
    public string FullName { get; private set; }
    public FileDescriptor File { get; private set; }
    public MessageDescriptor ContainingType { get; private set; }
    public IList<FieldDescriptor> Fields { get; private set; }
    public IList<MessageDescriptor> NestedTypes { get; private set; }

    /// <summary>
    /// Reads one DescriptorProto (a length-delimited field of the enclosing proto).
    /// </summary>
    internal static MessageDescriptor Read(ICodedInputStream input, FileDescriptor file, MessageDescriptor containing, string scope) {
      MessageDescriptor message = new MessageDescriptor { File = file, ContainingType = containing };
      List<FieldDescriptor> fields = new List<FieldDescriptor>();
      List<MessageDescriptor> nested = new List<MessageDescriptor>();
      int length = (int) input.ReadRawVarint32();
      int oldLimit = input.PushLimit(length);
      uint tag;
      string unusedName;
      while (input.ReadTag(out tag, out unusedName)) {
        switch (tag) {
          case 10:                                                        // name = 1
            message.Name = FileDescriptor.ReadString(input);
            message.FullName = string.IsNullOrEmpty(scope) ? message.Name : scope + "." + message.Name;
            break;
          case 18: fields.Add(FieldDescriptor.Read(input, message)); break; // field = 2
          case 26: nested.Add(Read(input, file, message, message.FullName)); break; // nested_type = 3
          default: input.SkipField(); break;
        }
      }
      input.PopLimit(oldLimit);
      message.Fields = new ReadOnlyCollection<FieldDescriptor>(fields);
      message.NestedTypes = new ReadOnlyCollection<MessageDescriptor>(nested);
      return message;
    }
  }

  public sealed class FieldDescriptor {
    private FieldDescriptor() { }

    public string Name { get; private set; }
    public int FieldNumber { get; private set; }
    public FieldType FieldType { get; private set; }
    public bool IsRequired { get; private set; }
    public bool IsRepeated { get; private set; }
    /// <summary>
    /// The declared type name of a message or enum field, as written in the descriptor.
    /// </summary>
    public string TypeName { get; private set; }
    /// <summary>
    /// The declared default in the descriptor's text form, or null.
    /// </summary>
    public string DefaultValue { get; private set; }
    public MessageDescriptor ContainingType { get; private set; }

    internal static FieldDescriptor Read(ICodedInputStream input, MessageDescriptor containing) {
      FieldDescriptor field = new FieldDescriptor { ContainingType = containing };
      int length = (int) input.ReadRawVarint32();
      int oldLimit = input.PushLimit(length);
      uint tag;
      string unusedName;
      while (input.ReadTag(out tag, out unusedName)) {
        switch (tag) {
          case 10: field.Name = FileDescriptor.ReadString(input); break;                 // name = 1
          case 24: field.FieldNumber = (int) input.ReadRawVarint32(); break;              // number = 3
          case 32: {                                                                      // label = 4
            uint label = input.ReadRawVarint32();
            field.IsRequired = label == 2;
            field.IsRepeated = label == 3;
            break;
          }
          case 40: field.FieldType = (FieldType) input.ReadRawVarint32(); break;          // type = 5
          case 50: field.TypeName = FileDescriptor.ReadString(input); break;             // type_name = 6
          case 58: field.DefaultValue = FileDescriptor.ReadString(input); break;         // default_value = 7
          default: input.SkipField(); break;
        }
      }
      input.PopLimit(oldLimit);
      return field;
    }
  }
}
