/*
 * Carries the code and state that come back from an OAuth2 identity provider, as two optional
 * strings numbered 1 and 2 in the schema listed in OAuth2ConnectionMessages. The descriptor is
 * entry 0 of that file's message types, and the accessor table maps the property names Code and
 * State onto those fields. The static constructor makes OAuth2ConnectionMessages build these
 * before any instance uses them.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.oauth2 {
  /// <summary>
  /// Completes an OAuth2 login with the code and state the identity provider returned.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OAuth2AuthRequestMessage : pb::TableMessage<OAuth2AuthRequestMessage, OAuth2AuthRequestMessage.Builder> {
    private OAuth2AuthRequestMessage() { }
    public static OAuth2AuthRequestMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// Set by the assigner in OAuth2ConnectionMessages to MessageTypes[0].
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<OAuth2AuthRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Goes through prototype.ToBuilder(), so a null prototype throws NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder(OAuth2AuthRequestMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// Both fields are optional in the schema, so test HasCode and HasState before relying on
    /// either value.
    /// </summary>
    public bool HasCode { get { return Has(1); } }
    public string Code { get { return Get<string>(1); } }
    public bool HasState { get { return Has(2); } }
    public string State { get { return Get<string>(2); } }
    
    /// <summary>
    /// Set(1, …) and Set(2, …) must keep the numbers that Has and Get use above, or values would be
    /// written to one field and read from another.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<OAuth2AuthRequestMessage, Builder> {
      public string Code { get { return Result.Code; } set { Set(1, value); } }
      public Builder SetCode(string value) { return Set(1, value); }
      public string State { get { return Result.State; } set { Set(2, value); } }
      public Builder SetState(string value) { return Set(2, value); }
    }
    /// <summary>
    /// Reading OAuth2ConnectionMessages.Descriptor runs its static constructor, which fills the
    /// descriptor and accessor table returned above.
    /// </summary>
    static OAuth2AuthRequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
