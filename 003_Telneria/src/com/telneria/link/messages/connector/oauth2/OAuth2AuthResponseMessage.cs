/*
 * Reports the result of an OAuth2 login as a protocol-buffer message. It holds whether the user
 * authenticated, an access token, identity fields such as email, names and subject, a repeated
 * list of UserGroupInfo entries and an ErrorInfo. Fields are numbered 1 to 9 and read through Has,
 * Get, GetList and Count, while the Builder writes them through Set, Add, AddRange and ClearField
 * under the same numbers. UserGroupInfo is nested under Types, and its descriptor is the first
 * nested type of this message's descriptor. OAuth2ConnectionMessages supplies both descriptors and
 * accessor tables, and each static constructor here forces that class to build them first.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.oauth2 {
  /// <summary>
  /// The outcome of an OAuth2 login: whether it succeeded, the token and the user's details and groups.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class OAuth2AuthResponseMessage : pb::TableMessage<OAuth2AuthResponseMessage, OAuth2AuthResponseMessage.Builder> {
    private OAuth2AuthResponseMessage() { }
    public static OAuth2AuthResponseMessage DefaultInstance { get { return Default; } }
    /// <summary>
    /// The assigner in OAuth2ConnectionMessages sets this to MessageTypes[2].
    /// </summary>
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<OAuth2AuthResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(OAuth2AuthResponseMessage prototype) { return prototype.ToBuilder(); }
    /// <summary>
    /// The schema marks authenticated as required (field 1). It is the only required field in the
    /// file.
    /// </summary>
    public bool HasAuthenticated { get { return Has(1); } }
    /// <summary>
    /// Read HasAuthenticated first when absence matters, since this getter alone can't show whether
    /// the field was sent.
    /// </summary>
    public bool Authenticated { get { return Get<bool>(1); } }
    public bool HasAccessToken { get { return Has(2); } }
    /// <summary>
    /// Optional field 2. A failed login can leave it unset, so check HasAccessToken first.
    /// </summary>
    public string AccessToken { get { return Get<string>(2); } }
    public bool HasEmailAddress { get { return Has(3); } }
    public string EmailAddress { get { return Get<string>(3); } }
    public bool HasFirstName { get { return Has(4); } }
    public string FirstName { get { return Get<string>(4); } }
    public bool HasLastName { get { return Has(5); } }
    public string LastName { get { return Get<string>(5); } }
    public bool HasName { get { return Has(6); } }
    /// <summary>
    /// Field 6 is a name kept separately from FirstName (4) and LastName (5). Nothing here derives
    /// one from the others.
    /// </summary>
    public string Name { get { return Get<string>(6); } }
    public bool HasSubject { get { return Has(7); } }
    /// <summary>
    /// Field 7, a subject string sent as given.
    /// </summary>
    public string Subject { get { return Get<string>(7); } }
    /// <summary>
    /// Repeated field 8 in insertion order. An empty list means no groups were added.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo> UserGroupList { get { return GetList<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo>(8); } }
    /// <summary>
    /// Gives 0 when field 8 is empty. For example, after two AddUserGroup calls it gives 2.
    /// </summary>
    public int UserGroupCount { get { return Count(8); } }
    public bool HasErrorInfo { get { return Has(9); } }
    /// <summary>
    /// The ErrorInfo type comes from the ErrorMessage file, which OAuth2ConnectionMessages lists as
    /// the descriptor's dependency.
    /// </summary>
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(9); } }
    
    /// <summary>
    /// A static holder for nested message types, which keeps UserGroupInfo apart from the outer
    /// message's own Builder.
    /// </summary>
    public static class Types {
      /// <summary>
      /// A group the user belongs to.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class UserGroupInfo : pb::TableMessage<UserGroupInfo, UserGroupInfo.Builder> {
        private UserGroupInfo() { }
        public static UserGroupInfo DefaultInstance { get { return Default; } }
        /// <summary>
        /// OAuth2ConnectionMessages fills this with NestedTypes[0] of the OAuth2AuthResponseMessage
        /// descriptor.
        /// </summary>
        public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__Descriptor; } }
        protected override pb::FieldAccess.FieldAccessorTable<UserGroupInfo, Builder> InternalFieldAccessors {
          get { return global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.internal__static_com_telneria_link_messages_connector_oauth2_OAuth2AuthResponseMessage_UserGroupInfo__FieldAccessorTable; }
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public static Builder CreateBuilder(UserGroupInfo prototype) { return prototype.ToBuilder(); }
        /// <summary>
        /// Field 1, a security identifier string.
        /// </summary>
        public bool HasSecurityId { get { return Has(1); } }
        public string SecurityId { get { return Get<string>(1); } }
        /// <summary>
        /// Name is field 3 and no field 2 exists. Keep that gap, since the schema, the descriptor
        /// and the Builder all use 3.
        /// </summary>
        public bool HasName { get { return Has(3); } }
        public string Name { get { return Get<string>(3); } }
        
        /// <summary>
        /// Writes fields 1 and 3 to match the getters above, and returns the builder for chaining.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::TableBuilder<UserGroupInfo, Builder> {
          public string SecurityId { get { return Result.SecurityId; } set { Set(1, value); } }
          public Builder SetSecurityId(string value) { return Set(1, value); }
          public string Name { get { return Result.Name; } set { Set(3, value); } }
          public Builder SetName(string value) { return Set(3, value); }
        }
      }
    }
    
    /// <summary>
    /// Every setter targets the same number its getter reads, from 1 to 9. The user-group methods
    /// work on the repeated field 8.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<OAuth2AuthResponseMessage, Builder> {
      /// <summary>
      /// Set this before sending, because the schema treats field 1 as required.
      /// </summary>
      public bool Authenticated { get { return Result.Authenticated; } set { Set(1, value); } }
      public Builder SetAuthenticated(bool value) { return Set(1, value); }
      public string AccessToken { get { return Result.AccessToken; } set { Set(2, value); } }
      public Builder SetAccessToken(string value) { return Set(2, value); }
      public string EmailAddress { get { return Result.EmailAddress; } set { Set(3, value); } }
      public Builder SetEmailAddress(string value) { return Set(3, value); }
      public string FirstName { get { return Result.FirstName; } set { Set(4, value); } }
      public Builder SetFirstName(string value) { return Set(4, value); }
      public string LastName { get { return Result.LastName; } set { Set(5, value); } }
      public Builder SetLastName(string value) { return Set(5, value); }
      public string Name { get { return Result.Name; } set { Set(6, value); } }
      public Builder SetName(string value) { return Set(6, value); }
      public string Subject { get { return Result.Subject; } set { Set(7, value); } }
      public Builder SetSubject(string value) { return Set(7, value); }
      public scg::IList<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo> UserGroupList { get { return Result.UserGroupList; } }
      public int UserGroupCount { get { return Result.UserGroupCount; } }
      public Builder AddUserGroup(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo value) { return Add(8, value); }
      /// <summary>
      /// Builds the given group builder at the time of the call and appends the result to field 8.
      /// </summary>
      public Builder AddUserGroup(global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo.Builder builderForValue) { return Add(8, builderForValue.Build()); }
      public Builder AddRangeUserGroup(scg::IEnumerable<global::com.telneria.link.messages.connector.oauth2.OAuth2AuthResponseMessage.Types.UserGroupInfo> values) { return AddRange(8, values); }
      /// <summary>
      /// Removes every group entry, so UserGroupCount drops to 0.
      /// </summary>
      public Builder ClearUserGroup() { return ClearField(8); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(9, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(9, value); }
      /// <summary>
      /// Calls Build on the supplied ErrorInfo builder and stores that result in field 9. A null
      /// argument throws NullReferenceException.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(9, builderForValue.Build()); }
    }
    /// <summary>
    /// Reading OAuth2ConnectionMessages.Descriptor runs that class's static constructor, which
    /// fills both descriptors and accessor tables used above.
    /// </summary>
    static OAuth2AuthResponseMessage() {
      object.ReferenceEquals(global::com.telneria.link.messages.connector.oauth2.OAuth2ConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
