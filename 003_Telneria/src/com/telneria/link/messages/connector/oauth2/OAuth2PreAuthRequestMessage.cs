/*
 * A protocol-buffer message with no fields, sent to ask for the address where an OAuth2 login
 * starts. Its descriptor is MessageTypes[1] of OAuth2ConnectionMessages, and its accessor table is
 * built there from an empty list of names. The static constructor makes that class build them
 * before first use.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.oauth2 {
  /// <summary>
  /// Asks a connection where to send the user to start an OAuth2 login. It carries nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OAuth2PreAuthRequestMessage : pb::TableMessage<OAuth2PreAuthRequestMessage, OAuth2PreAuthRequestMessage.Builder> {
    private OAuth2PreAuthRequestMessage() { }
    public static OAuth2PreAuthRequestMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// The assigner in OAuth2ConnectionMessages sets this to MessageTypes[1].
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<OAuth2PreAuthRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2PreAuthRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// Delegates to prototype.ToBuilder(). A null prototype throws NullReferenceException.
    /// </summary>
    public static Builder CreateBuilder(OAuth2PreAuthRequestMessage prototype) { return prototype.ToBuilder(); }
    
    /// <summary>
    /// With no fields in the message, this builder adds no setters of its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<OAuth2PreAuthRequestMessage, Builder> {
    }
    /// <summary>
    /// Accessing OAuth2ConnectionMessages.Descriptor triggers that class's static setup so the
    /// fields read above are filled.
    /// </summary>
    static OAuth2PreAuthRequestMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
