/*
 * Carries the id of a request to cancel as a long in field 1 of a table-backed message type. The
 * message is read through Has/Get on that field number and assembled with the nested Builder,
 * whose Set calls use the same number. The descriptor and accessor table come from static fields
 * of RequestMessages, and the static constructor makes that class initialize first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.request {
  /// <summary>
  /// Cancels the running request with RequestIdToCancel. No response is sent.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class CancellationMessage : pb::TableMessage<CancellationMessage, CancellationMessage.Builder> {
    /// <summary>
    /// The private constructor stops outside code from calling new, so instances come from
    /// DefaultInstance or from a Builder.
    /// </summary>
    private CancellationMessage() { }
    public static CancellationMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_CancellationMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<CancellationMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_CancellationMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// This overload calls prototype.ToBuilder(), so a null prototype throws
    /// NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder(CancellationMessage prototype) { return prototype.ToBuilder(); }
    public bool HasRequestIdToCancel { get { return Has(1); } }
    public long RequestIdToCancel { get { return Get<long>(1); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<CancellationMessage, Builder> {
      public long RequestIdToCancel { get { return Result.RequestIdToCancel; } set { Set(1, value); } }
      public Builder SetRequestIdToCancel(long value) { return Set(1, value); }
    }
    /// <summary>
    /// Evaluating RequestMessages.Descriptor makes the runtime run that class's type initializer
    /// before any CancellationMessage member is used. The comparison result is discarded.
    /// </summary>
    static CancellationMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
