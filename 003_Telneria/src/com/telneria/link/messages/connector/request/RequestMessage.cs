/*
 * Describes one request sent over a connection. It has a long id in field 1, a long timeout in
 * nanoseconds in field 2, and one nested message per request kind in fields 3 and 5 to 10: signal,
 * auth, condition, external calculation, two OAuth2 kinds and connection index. Readers test a
 * HasX property before taking the matching typed Get, and writers fill a nested Builder whose
 * setters accept either a built message or a builder. The same field number links each getter to
 * its setter, and RequestMessages supplies the descriptor and accessor table once its static
 * initializer has run.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.request {
  /// <summary>
  /// One request to a connection, identified by RequestId; exactly one of the request fields is set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class RequestMessage : pb::TableMessage<RequestMessage, RequestMessage.Builder> {
    /// <summary>
    /// Private, so messages come only from DefaultInstance or a Builder and never from new.
    /// </summary>
    private RequestMessage() { }
    public static RequestMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_RequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<RequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_RequestMessage__FieldAccessorTable; }
    }
    /// <summary>
    /// CreateBuilder() starts from a fresh Builder. The overload taking a prototype calls
    /// prototype.ToBuilder(), so a null prototype throws NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(RequestMessage prototype) { return prototype.ToBuilder(); }
    public bool HasRequestId { get { return Has(1); } }
    public long RequestId { get { return Get<long>(1); } }
    /// <summary>
    /// TimeoutNanos is a long count of nanoseconds; for example, 2,000,000,000 stands for two
    /// seconds.
    /// </summary>
    public bool HasTimeoutNanos { get { return Has(2); } }
    public long TimeoutNanos { get { return Get<long>(2); } }
    /// <summary>
    /// The request kinds use field 3 and then 5 through 10, and no property here reads or writes
    /// field 4. Because each kind is a separate field, finding out which kind arrived means testing
    /// each HasX in turn.
    /// </summary>
    public bool HasSignalRequest { get { return Has(3); } }
    /// <summary>
    /// SignalRequest returns the nested SignalRequestMessage stored under field 3. Its own fields
    /// are laid out in SignalConnectionMessages.
    /// </summary>
    public global::com.telneria.link.messages.connector.signal.SignalRequestMessage SignalRequest { get { return Get<global::com.telneria.link.messages.connector.signal.SignalRequestMessage>(3); } }
    public bool HasAuthRequest { get { return Has(5); } }
    public global::com.telneria.link.messages.connector.auth.AuthRequestMessage AuthRequest { get { return Get<global::com.telneria.link.messages.connector.auth.AuthRequestMessage>(5); } }
    public bool HasConditionRequest { get { return Has(6); } }
    public global::com.telneria.link.messages.connector.condition.ConditionRequestMessage ConditionRequest { get { return Get<global::com.telneria.link.messages.connector.condition.ConditionRequestMessage>(6); } }
    public bool HasExternalCalculationRequest { get { return Has(7); } }
    public global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage ExternalCalculationRequest { get { return Get<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage>(7); } }
    public bool HasOAuth2AuthRequest { get { return Has(8); } }
    /// <summary>
    /// The two OAuth2 kinds sit in fields 8 and 9 and have different message types, so a dispatcher
    /// has to test HasOAuth2AuthRequest and HasOAuth2PreAuthRequest separately.
    /// </summary>
    public global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage OAuth2AuthRequest { get { return Get<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage>(8); } }
    public bool HasOAuth2PreAuthRequest { get { return Has(9); } }
    public global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage OAuth2PreAuthRequest { get { return Get<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage>(9); } }
    public bool HasConnectionIndexRequest { get { return Has(10); } }
    public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage ConnectionIndexRequest { get { return Get<global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage>(10); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<RequestMessage, Builder> {
      /// <summary>
      /// Set(1, value) writes the same field number that the message's RequestId getter reads. The
      /// property setter drops Set's return value, while SetRequestId returns it so calls can be
      /// chained.
      /// </summary>
      public long RequestId { get { return Result.RequestId; } set { Set(1, value); } }
      public Builder SetRequestId(long value) { return Set(1, value); }
      public long TimeoutNanos { get { return Result.TimeoutNanos; } set { Set(2, value); } }
      public Builder SetTimeoutNanos(long value) { return Set(2, value); }
      /// <summary>
      /// The property getter reads through Result, so it shows what the message under construction
      /// currently holds in field 3.
      /// </summary>
      public global::com.telneria.link.messages.connector.signal.SignalRequestMessage SignalRequest { get { return Result.SignalRequest; } set { Set(3, value); } }
      public Builder SetSignalRequest(global::com.telneria.link.messages.connector.signal.SignalRequestMessage value) { return Set(3, value); }
      /// <summary>
      /// This overload calls Build() on the given builder at the moment of the call and stores the
      /// resulting message. A null builder throws NullReferenceException.
      /// </summary>
      public Builder SetSignalRequest(global::com.telneria.link.messages.connector.signal.SignalRequestMessage.Builder builderForValue) { return Set(3, builderForValue.Build()); }
      /// <summary>
      /// Each SetX in this Builder passes only its own field number to Set, here 5, and names no
      /// other kind's field.
      /// </summary>
      public global::com.telneria.link.messages.connector.auth.AuthRequestMessage AuthRequest { get { return Result.AuthRequest; } set { Set(5, value); } }
      public Builder SetAuthRequest(global::com.telneria.link.messages.connector.auth.AuthRequestMessage value) { return Set(5, value); }
      public Builder SetAuthRequest(global::com.telneria.link.messages.connector.auth.AuthRequestMessage.Builder builderForValue) { return Set(5, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.condition.ConditionRequestMessage ConditionRequest { get { return Result.ConditionRequest; } set { Set(6, value); } }
      public Builder SetConditionRequest(global::com.telneria.link.messages.connector.condition.ConditionRequestMessage value) { return Set(6, value); }
      public Builder SetConditionRequest(global::com.telneria.link.messages.connector.condition.ConditionRequestMessage.Builder builderForValue) { return Set(6, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage ExternalCalculationRequest { get { return Result.ExternalCalculationRequest; } set { Set(7, value); } }
      public Builder SetExternalCalculationRequest(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage value) { return Set(7, value); }
      public Builder SetExternalCalculationRequest(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationRequestMessage.Builder builderForValue) { return Set(7, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage OAuth2AuthRequest { get { return Result.OAuth2AuthRequest; } set { Set(8, value); } }
      public Builder SetOAuth2AuthRequest(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage value) { return Set(8, value); }
      public Builder SetOAuth2AuthRequest(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthRequestMessage.Builder builderForValue) { return Set(8, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage OAuth2PreAuthRequest { get { return Result.OAuth2PreAuthRequest; } set { Set(9, value); } }
      public Builder SetOAuth2PreAuthRequest(global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage value) { return Set(9, value); }
      public Builder SetOAuth2PreAuthRequest(global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthRequestMessage.Builder builderForValue) { return Set(9, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage ConnectionIndexRequest { get { return Result.ConnectionIndexRequest; } set { Set(10, value); } }
      public Builder SetConnectionIndexRequest(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage value) { return Set(10, value); }
      public Builder SetConnectionIndexRequest(global::com.telneria.link.messages.connector.command.ConnectionIndexRequestMessage.Builder builderForValue) { return Set(10, builderForValue.Build()); }
    }
    /// <summary>
    /// Evaluating RequestMessages.Descriptor forces that class's type initialization before
    /// Descriptor or InternalFieldAccessors above read its static fields. The result of the
    /// comparison itself is thrown away.
    /// </summary>
    static RequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
