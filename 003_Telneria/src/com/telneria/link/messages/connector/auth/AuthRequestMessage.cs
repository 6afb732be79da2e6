/*
 * Carries three strings in one message: username in field 1, password in field 2 and a sequence id
 * in field 3. A Builder sets each field by number, and the built message reads each field back
 * through Has and Get with the same number. The descriptor and accessor table are static fields of
 * AuthConnectionMessages, and the static constructor makes that class initialize before they are
 * read.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.auth {
  /// <summary>
  /// Asks a connection to check a user's credentials.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AuthRequestMessage : pb::TableMessage<AuthRequestMessage, AuthRequestMessage.Builder> {
    private AuthRequestMessage() { }
    public static AuthRequestMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<AuthRequestMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthRequestMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(AuthRequestMessage prototype) { return prototype.ToBuilder(); }
    public bool HasUsername { get { return Has(1); } }
    public string Username { get { return Get<string>(1); } }
    public bool HasPassword { get { return Has(2); } }
    public string Password { get { return Get<string>(2); } }
    public bool HasSequenceId { get { return Has(3); } }
    /// <summary>
    /// HasSequenceId tells an unset id apart from any value Get yields for field 3, so callers that
    /// match replies by this id should check it first.
    /// </summary>
    public string SequenceId { get { return Get<string>(3); } }
    
    /// <summary>
    /// Each setter writes the same field number that the matching getter above reads. Renumbering a
    /// field therefore means changing both places, and the schema behind AuthConnectionMessages as
    /// well.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<AuthRequestMessage, Builder> {
      public string Username { get { return Result.Username; } set { Set(1, value); } }
      public Builder SetUsername(string value) { return Set(1, value); }
      public string Password { get { return Result.Password; } set { Set(2, value); } }
      public Builder SetPassword(string value) { return Set(2, value); }
      public string SequenceId { get { return Result.SequenceId; } set { Set(3, value); } }
      public Builder SetSequenceId(string value) { return Set(3, value); }
    }
    static AuthRequestMessage() {
      // The comparison is discarded; reading AuthConnectionMessages.Descriptor makes that class
      // initialize before this type's Descriptor and InternalFieldAccessors read its fields.
      object.ReferenceEquals(global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
