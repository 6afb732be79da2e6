/*
 * Returns, as a protocol-buffer message, the authorization request URI that starts an OAuth2
 * login, together with an optional ErrorInfo. The URI is field 1 and the error is field 2, both
 * optional in the schema listed in OAuth2ConnectionMessages. The descriptor is MessageTypes[3] of
 * that file, and the static constructor makes that class build it first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.oauth2 {
  /// <summary>
  /// The URI that starts the OAuth2 login at the identity provider.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OAuth2PreAuthResponseMessage : pb::TableMessage<OAuth2PreAuthResponseMessage, OAuth2PreAuthResponseMessage.Builder> {
    private OAuth2PreAuthResponseMessage() { }
    public static OAuth2PreAuthResponseMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// Filled by the assigner in OAuth2ConnectionMessages with MessageTypes[3].
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<OAuth2PreAuthResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(OAuth2PreAuthResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Optional field 1, so test this flag before using the URI.
    /// </summary>
    public bool HasAuthorizationRequestURI { get { return Has(1); } }
    public string AuthorizationRequestURI { get { return Get<string>(1); } }
    /// <summary>
    /// Field 2 comes from the ErrorMessage dependency. Readers test HasErrorInfo to see whether an
    /// error came back.
    /// </summary>
    public bool HasErrorInfo { get { return Has(2); } }
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(2); } }
    
    /// <summary>
    /// The setters write fields 1 and 2, matching the getters, and return the builder for chaining.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<OAuth2PreAuthResponseMessage, Builder> {
      public string AuthorizationRequestURI { get { return Result.AuthorizationRequestURI; } set { Set(1, value); } }
      public Builder SetAuthorizationRequestURI(string value) { return Set(1, value); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(2, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(2, value); }
      /// <summary>
      /// Calls Build on the given ErrorInfo builder now and stores the result in field 2.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(2, builderForValue.Build()); }
    }
    /// <summary>
    /// Reading OAuth2ConnectionMessages.Descriptor runs its static constructor, which fills this
    /// type's descriptor and accessor table.
    /// </summary>
    static OAuth2PreAuthResponseMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
