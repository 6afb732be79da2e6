/*
 * Wraps the body of a transaction, with fields 1, 2 and 3 holding a RequestMessage, a
 * ResponseMessage and a CancellationMessage. A receiver tells the bodies apart with HasRequest,
 * HasResponse and HasCancellation, then reads the typed field. A nested Builder sets each body
 * from a finished message or from that body's builder. The static constructor makes sure
 * RequestMessages has set up the descriptor and accessor table this type reads.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.request {
  /// <summary>
  /// The body of a DataDocument: a request, a response or a cancellation.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class TransactionMessage : pb::TableMessage<TransactionMessage, TransactionMessage.Builder> {
    /// <summary>
    /// Construction is private, so instances come from DefaultInstance or a Builder.
    /// </summary>
    private TransactionMessage() { }
    public static TransactionMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_TransactionMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<TransactionMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_TransactionMessage__FieldAccessorTable; }
    }
    /// <summary>
    /// CreateBuilder(prototype) calls prototype.ToBuilder(), so it throws NullReferenceException
    /// for a null prototype.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(TransactionMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// The three bodies use separate field numbers 1, 2 and 3, so a dispatcher tests HasRequest,
    /// HasResponse and HasCancellation one by one.
    /// </summary>
    public bool HasRequest { get { return Has(1); } }
    public global::com.telneria.link.messages.connector.request.RequestMessage Request { get { return Get<global::com.telneria.link.messages.connector.request.RequestMessage>(1); } }
    public bool HasResponse { get { return Has(2); } }
    public global::com.telneria.link.messages.connector.request.ResponseMessage Response { get { return Get<global::com.telneria.link.messages.connector.request.ResponseMessage>(2); } }
    public bool HasCancellation { get { return Has(3); } }
    /// <summary>
    /// Cancellation wraps a CancellationMessage, whose single accessor is the long
    /// RequestIdToCancel.
    /// </summary>
    public global::com.telneria.link.messages.connector.request.CancellationMessage Cancellation { get { return Get<global::com.telneria.link.messages.connector.request.CancellationMessage>(3); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<TransactionMessage, Builder> {
      public global::com.telneria.link.messages.connector.request.RequestMessage Request { get { return Result.Request; } set { Set(1, value); } }
      public Builder SetRequest(global::com.telneria.link.messages.connector.request.RequestMessage value) { return Set(1, value); }
      /// <summary>
      /// Passing a RequestMessage.Builder builds it at this call and stores the result, so a
      /// request can be assembled inline, e.g.
      /// SetRequest(RequestMessage.CreateBuilder().SetRequestId(42)).
      /// </summary>
      public Builder SetRequest(global::com.telneria.link.messages.connector.request.RequestMessage.Builder builderForValue) { return Set(1, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.request.ResponseMessage Response { get { return Result.Response; } set { Set(2, value); } }
      public Builder SetResponse(global::com.telneria.link.messages.connector.request.ResponseMessage value) { return Set(2, value); }
      public Builder SetResponse(global::com.telneria.link.messages.connector.request.ResponseMessage.Builder builderForValue) { return Set(2, builderForValue.Build()); }
      /// <summary>
      /// The Builder getters read from Result, so they report what the message being built
      /// currently holds.
      /// </summary>
      public global::com.telneria.link.messages.connector.request.CancellationMessage Cancellation { get { return Result.Cancellation; } set { Set(3, value); } }
      public Builder SetCancellation(global::com.telneria.link.messages.connector.request.CancellationMessage value) { return Set(3, value); }
      public Builder SetCancellation(global::com.telneria.link.messages.connector.request.CancellationMessage.Builder builderForValue) { return Set(3, builderForValue.Build()); }
    }
    /// <summary>
    /// Evaluating RequestMessages.Descriptor runs RequestMessages' type initializer before this
    /// type's Descriptor and InternalFieldAccessors read from it. The comparison value is not used.
    /// </summary>
    static TransactionMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
