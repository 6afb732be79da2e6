/*
 * Describes the reply to a request. It holds the request's long id in field 1, a MonitorData
 * timing record in field 2, and one nested response message per kind in fields 3 and 5 to 10,
 * using the same numbers as the matching kinds in RequestMessage. Each field is read by testing
 * HasX and then calling the typed Get with the same number. A nested Builder writes the fields
 * with Set and accepts either finished messages or their builders. The descriptor and accessor
 * table are static fields of RequestMessages, whose initializer the static constructor triggers.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.request {
  /// <summary>
  /// The answer to the RequestMessage with the same RequestId, with the matching response field set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ResponseMessage : pb::TableMessage<ResponseMessage, ResponseMessage.Builder> {
    /// <summary>
    /// Private, so code outside this type gets instances only through DefaultInstance or a Builder.
    /// </summary>
    private ResponseMessage() { }
    public static ResponseMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_ResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<ResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.request.RequestMessages.internal__static_com_telneria_link_messages_connector_request_ResponseMessage__FieldAccessorTable; }
    }
    /// <summary>
    /// The prototype overload delegates to prototype.ToBuilder(), so passing null throws
    /// NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(ResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// RequestId here and RequestMessage.RequestId are both long field 1, so the two ids compare
    /// directly without conversion.
    /// </summary>
    public bool HasRequestId { get { return Has(1); } }
    public long RequestId { get { return Get<long>(1); } }
    /// <summary>
    /// Field 2 holds timing rather than an answer kind. MonitorData is declared in this same
    /// namespace, while each answer kind comes from another namespace.
    /// </summary>
    public bool HasMonitorData { get { return Has(2); } }
    public global::com.telneria.link.messages.connector.request.MonitorData MonitorData { get { return Get<global::com.telneria.link.messages.connector.request.MonitorData>(2); } }
    /// <summary>
    /// Response kinds mirror RequestMessage's numbering: signal 3, auth 5, condition 6, external
    /// calculation 7, OAuth2 auth 8, OAuth2 pre-auth 9 and connection index 10. Field 4 has no
    /// property here either.
    /// </summary>
    public bool HasSignalResponse { get { return Has(3); } }
    /// <summary>
    /// A SignalResponseMessage holds repeated samples plus hasMoreSamples and cursor fields, as
    /// laid out in SignalConnectionMessages.
    /// </summary>
    public global::com.telneria.link.messages.connector.signal.SignalResponseMessage SignalResponse { get { return Get<global::com.telneria.link.messages.connector.signal.SignalResponseMessage>(3); } }
    public bool HasAuthResponse { get { return Has(5); } }
    /// <summary>
    /// AuthResponse is a different type from OAuth2AuthResponse in field 8, because the auth and
    /// oauth2 namespaces each supply their own response message.
    /// </summary>
    public global::com.telneria.link.messages.connector.auth.AuthResponseMessage AuthResponse { get { return Get<global::com.telneria.link.messages.connector.auth.AuthResponseMessage>(5); } }
    public bool HasConditionResponse { get { return Has(6); } }
    public global::com.telneria.link.messages.connector.condition.ConditionResponseMessage ConditionResponse { get { return Get<global::com.telneria.link.messages.connector.condition.ConditionResponseMessage>(6); } }
    public bool HasExternalCalculationResponse { get { return Has(7); } }
    public global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage ExternalCalculationResponse { get { return Get<global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage>(7); } }
    public bool HasOAuth2AuthResponse { get { return Has(8); } }
    public global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage OAuth2AuthResponse { get { return Get<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage>(8); } }
    public bool HasOAuth2PreAuthResponse { get { return Has(9); } }
    public global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage OAuth2PreAuthResponse { get { return Get<global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage>(9); } }
    /// <summary>
    /// ConnectionIndexResponse comes from the command namespace and pairs with
    /// ConnectionIndexRequestMessage, which uses the same field number 10 in RequestMessage.
    /// </summary>
    public bool HasConnectionIndexResponse { get { return Has(10); } }
    public global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage ConnectionIndexResponse { get { return Get<global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage>(10); } }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<ResponseMessage, Builder> {
      /// <summary>
      /// Builder properties read through Result and write with Set, using the same number as the
      /// message getter. The SetX methods return Set's result so calls chain, for example
      /// CreateBuilder().SetRequestId(7).SetMonitorData(m).
      /// </summary>
      public long RequestId { get { return Result.RequestId; } set { Set(1, value); } }
      public Builder SetRequestId(long value) { return Set(1, value); }
      public global::com.telneria.link.messages.connector.request.MonitorData MonitorData { get { return Result.MonitorData; } set { Set(2, value); } }
      /// <summary>
      /// SetMonitorData stores a finished MonitorData. The overload below calls Build() on a
      /// MonitorData.Builder at the time of the call and stores what it returns.
      /// </summary>
      public Builder SetMonitorData(global::com.telneria.link.messages.connector.request.MonitorData value) { return Set(2, value); }
      public Builder SetMonitorData(global::com.telneria.link.messages.connector.request.MonitorData.Builder builderForValue) { return Set(2, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.signal.SignalResponseMessage SignalResponse { get { return Result.SignalResponse; } set { Set(3, value); } }
      public Builder SetSignalResponse(global::com.telneria.link.messages.connector.signal.SignalResponseMessage value) { return Set(3, value); }
      /// <summary>
      /// As with each builder-taking overload here, a null builderForValue throws
      /// NullReferenceException when Build() is called on it.
      /// </summary>
      public Builder SetSignalResponse(global::com.telneria.link.messages.connector.signal.SignalResponseMessage.Builder builderForValue) { return Set(3, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.auth.AuthResponseMessage AuthResponse { get { return Result.AuthResponse; } set { Set(5, value); } }
      public Builder SetAuthResponse(global::com.telneria.link.messages.connector.auth.AuthResponseMessage value) { return Set(5, value); }
      public Builder SetAuthResponse(global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Builder builderForValue) { return Set(5, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.condition.ConditionResponseMessage ConditionResponse { get { return Result.ConditionResponse; } set { Set(6, value); } }
      public Builder SetConditionResponse(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage value) { return Set(6, value); }
      public Builder SetConditionResponse(global::com.telneria.link.messages.connector.condition.ConditionResponseMessage.Builder builderForValue) { return Set(6, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage ExternalCalculationResponse { get { return Result.ExternalCalculationResponse; } set { Set(7, value); } }
      public Builder SetExternalCalculationResponse(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage value) { return Set(7, value); }
      public Builder SetExternalCalculationResponse(global::com.telneria.link.messages.connector.extcalc.ExternalCalculationResponseMessage.Builder builderForValue) { return Set(7, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage OAuth2AuthResponse { get { return Result.OAuth2AuthResponse; } set { Set(8, value); } }
      public Builder SetOAuth2AuthResponse(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage value) { return Set(8, value); }
      public Builder SetOAuth2AuthResponse(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Builder builderForValue) { return Set(8, builderForValue.Build()); }
      public global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage OAuth2PreAuthResponse { get { return Result.OAuth2PreAuthResponse; } set { Set(9, value); } }
      public Builder SetOAuth2PreAuthResponse(global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage value) { return Set(9, value); }
      public Builder SetOAuth2PreAuthResponse(global::com.telneria.link.messages.connector.oauth2.OAuth2PreAuthResponseMessage.Builder builderForValue) { return Set(9, builderForValue.Build()); }
      /// <summary>
      /// Setting a kind passes only that kind's field number to Set, and no Builder member here
      /// touches the other kinds' fields.
      /// </summary>
      public global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage ConnectionIndexResponse { get { return Result.ConnectionIndexResponse; } set { Set(10, value); } }
      public Builder SetConnectionIndexResponse(global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage value) { return Set(10, value); }
      public Builder SetConnectionIndexResponse(global::com.telneria.link.messages.connector.command.ConnectionIndexResponseMessage.Builder builderForValue) { return Set(10, builderForValue.Build()); }
    }
    /// <summary>
    /// Reading RequestMessages.Descriptor makes the runtime initialize RequestMessages, whose
    /// static fields back the Descriptor and InternalFieldAccessors properties. The boolean result
    /// is discarded.
    /// </summary>
    static ResponseMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.request.RequestMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
