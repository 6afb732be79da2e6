/*
 * Read-only error message with three optional fields, each read by number: 1 the code, 2 the
 * exception and 3 the message, as in the schema in ErrorMessage's summary. Instances are made
 * through the nested Builder, whose setters write the same numbers. The descriptor and the
 * accessor table come from statics that ErrorMessage's static constructor fills.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages {
  /// <summary>
  /// What went wrong with a request or a document: a code, the exception's type name and a readable message.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ErrorInfo : pb::TableMessage<ErrorInfo, ErrorInfo.Builder> {
    /// <summary>
    /// Private, so code outside the class cannot create an ErrorInfo with new.
    /// </summary>
    private ErrorInfo() { }
    public static ErrorInfo DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.ErrorMessage.internal__static_com_telneria_link_messages_ErrorInfo__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ErrorInfo, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.ErrorMessage.internal__static_com_telneria_link_messages_ErrorInfo__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ErrorInfo prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Each field number must agree with the schema and with the order of names in ErrorMessage's
    /// accessor table.
    /// </summary>
    public bool HasCode { get { return Has(1); } }
    public global::com.telneria.link.messages.ErrorCode Code { get { return Get<global::com.telneria.link.messages.ErrorCode>(1); } }
    public bool HasException { get { return Has(2); } }
    public string Exception { get { return Get<string>(2); } }
    public bool HasMessage { get { return Has(3); } }
    public string Message { get { return Get<string>(3); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ErrorInfo, Builder> {
      /// <summary>
      /// The getter reads the message under construction (Result); the setter and SetCode both
      /// write field 1, and SetCode returns the builder so calls can be chained.
      /// </summary>
      public global::com.telneria.link.messages.ErrorCode Code { get { return Result.Code; } set { Set(1, value); } }
      public Builder SetCode(global::com.telneria.link.messages.ErrorCode value) { return Set(1, value); }
      public string Exception { get { return Result.Exception; } set { Set(2, value); } }
      public Builder SetException(string value) { return Set(2, value); }
      public string Message { get { return Result.Message; } set { Set(3, value); } }
      public Builder SetMessage(string value) { return Set(3, value); }
    }
    /// <summary>
    /// Reading ErrorMessage.Descriptor runs ErrorMessage's static constructor first, which fills
    /// the statics that Descriptor and InternalFieldAccessors return; the comparison's result is
    /// discarded.
    /// </summary>
    static ErrorInfo() {
      object.ReferenceEquals(global::com.telneria.link.messages.ErrorMessage.Descriptor, null);
    }
  }
}

#endregion Designer generated code
