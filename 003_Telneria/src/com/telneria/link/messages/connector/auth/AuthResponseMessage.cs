/*
 * Reports the outcome of a credential check in fields 1 to 12: an authenticated flag, a
 * continuation string, user id, names, email and security id, a repeated list of group entries, a
 * separate bool about groups, a text message and an ErrorInfo. UserGroupInfo, nested under Types,
 * is its own message with a security id and a name, and group entries reach field 9 through the
 * Builder's Add calls. As in the other messages here, the Builder writes by field number, the
 * built message reads by the same numbers, and every descriptor comes from AuthConnectionMessages.
 */
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.telneria.link.messages.connector.auth {
  /// <summary>
  /// The outcome of an AuthRequestMessage: whether the user is authenticated, the user's details and groups.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class AuthResponseMessage : pb::TableMessage<AuthResponseMessage, AuthResponseMessage.Builder> {
    private AuthResponseMessage() { }
    public static AuthResponseMessage DefaultInstance { get { return Default; } }
    public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__Descriptor; } }
    protected override pb::FieldAccess.FieldAccessorTable<AuthResponseMessage, Builder> InternalFieldAccessors {
      get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage__FieldAccessorTable; }
    }
    public static Builder CreateBuilder() { return new Builder(); }
    public static Builder CreateBuilder(AuthResponseMessage prototype) { return prototype.ToBuilder(); }
    public bool HasAuthenticated { get { return Has(1); } }
    /// <summary>
    /// Get&lt;bool&gt; reads field 1. Pair it with HasAuthenticated when a reply that never set the
    /// flag must not be treated the same as one that set it to false.
    /// </summary>
    public bool Authenticated { get { return Get<bool>(1); } }
    public bool HasContinuation { get { return Has(2); } }
    public string Continuation { get { return Get<string>(2); } }
    public bool HasUserId { get { return Has(3); } }
    public string UserId { get { return Get<string>(3); } }
    public bool HasName { get { return Has(4); } }
    public string Name { get { return Get<string>(4); } }
    public bool HasFirstName { get { return Has(5); } }
    public string FirstName { get { return Get<string>(5); } }
    public bool HasLastName { get { return Has(6); } }
    public string LastName { get { return Get<string>(6); } }
    public bool HasEmailAddress { get { return Has(7); } }
    public string EmailAddress { get { return Get<string>(7); } }
    public bool HasSecurityId { get { return Has(8); } }
    public string SecurityId { get { return Get<string>(8); } }
    /// <summary>
    /// Field 9 is the only repeated field of this message, and UserGroupList and UserGroupCount
    /// both read it, through GetList and Count rather than Has and Get. It has no Has check of its
    /// own; field 10 is a separate bool that has one.
    /// </summary>
    public scg::IList<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo> UserGroupList { get { return GetList<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo>(9); } }
    public int UserGroupCount { get { return Count(9); } }
    public bool HasUserGroupsProvided { get { return Has(10); } }
    public bool UserGroupsProvided { get { return Get<bool>(10); } }
    public bool HasMessage { get { return Has(11); } }
    public string Message { get { return Get<string>(11); } }
    public bool HasErrorInfo { get { return Has(12); } }
    /// <summary>
    /// ErrorInfo is a nested message from the shared messages namespace, held in field 12 next to
    /// the plain-text Message in field 11; HasErrorInfo shows whether it was set.
    /// </summary>
    public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Get<global::com.telneria.link.messages.ErrorInfo>(12); } }
    
    /// <summary>
    /// Types holds the nested message types, which is why the list above names UserGroupInfo as
    /// AuthResponseMessage.Types.UserGroupInfo.
    /// </summary>
    public static class Types {
      /// <summary>
      /// A group the user belongs to.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class UserGroupInfo : pb::TableMessage<UserGroupInfo, UserGroupInfo.Builder> {
        private UserGroupInfo() { }
        public static UserGroupInfo DefaultInstance { get { return Default; } }
        public static pbd::MessageDescriptor Descriptor { get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__Descriptor; } }
        protected override pb::FieldAccess.FieldAccessorTable<UserGroupInfo, Builder> InternalFieldAccessors {
          get { return global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.internal__static_com_telneria_link_messages_connector_auth_AuthResponseMessage_UserGroupInfo__FieldAccessorTable; }
        }
        public static Builder CreateBuilder() { return new Builder(); }
        public static Builder CreateBuilder(UserGroupInfo prototype) { return prototype.ToBuilder(); }
        public bool HasSecurityId { get { return Has(1); } }
        public string SecurityId { get { return Get<string>(1); } }
        /// <summary>
        /// Name is field 3, not 2, in both this getter and the builder's Set, and this class uses
        /// no field 2. A new field here has to match the schema behind AuthConnectionMessages
        /// rather than fill the gap.
        /// </summary>
        public bool HasName { get { return Has(3); } }
        public string Name { get { return Get<string>(3); } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sealed class Builder : pb::TableBuilder<UserGroupInfo, Builder> {
          /// <summary>
          /// Same numbering rule as the outer builder: Set(1) here must stay paired with Has(1) and
          /// Get(1) above, and Set(3) with Has(3) and Get(3).
          /// </summary>
          public string SecurityId { get { return Result.SecurityId; } set { Set(1, value); } }
          public Builder SetSecurityId(string value) { return Set(1, value); }
          public string Name { get { return Result.Name; } set { Set(3, value); } }
          public Builder SetName(string value) { return Set(3, value); }
        }
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::TableBuilder<AuthResponseMessage, Builder> {
      public bool Authenticated { get { return Result.Authenticated; } set { Set(1, value); } }
      public Builder SetAuthenticated(bool value) { return Set(1, value); }
      public string Continuation { get { return Result.Continuation; } set { Set(2, value); } }
      public Builder SetContinuation(string value) { return Set(2, value); }
      public string UserId { get { return Result.UserId; } set { Set(3, value); } }
      public Builder SetUserId(string value) { return Set(3, value); }
      public string Name { get { return Result.Name; } set { Set(4, value); } }
      public Builder SetName(string value) { return Set(4, value); }
      public string FirstName { get { return Result.FirstName; } set { Set(5, value); } }
      public Builder SetFirstName(string value) { return Set(5, value); }
      public string LastName { get { return Result.LastName; } set { Set(6, value); } }
      public Builder SetLastName(string value) { return Set(6, value); }
      public string EmailAddress { get { return Result.EmailAddress; } set { Set(7, value); } }
      public Builder SetEmailAddress(string value) { return Set(7, value); }
      public string SecurityId { get { return Result.SecurityId; } set { Set(8, value); } }
      public Builder SetSecurityId(string value) { return Set(8, value); }
      /// <summary>
      /// Reads through Result like the other builder getters and has no setter. Field 9 changes
      /// only through AddUserGroup, AddRangeUserGroup and ClearUserGroup.
      /// </summary>
      public scg::IList<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo> UserGroupList { get { return Result.UserGroupList; } }
      public int UserGroupCount { get { return Result.UserGroupCount; } }
      /// <summary>
      /// Hands one group to Add for field 9. All three add methods return the builder, so calls can
      /// be chained.
      /// </summary>
      public Builder AddUserGroup(global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo value) { return Add(9, value); }
      /// <summary>
      /// Calls Build on the group builder at this call and passes the built UserGroupInfo to Add
      /// for field 9.
      /// </summary>
      public Builder AddUserGroup(global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo.Builder builderForValue) { return Add(9, builderForValue.Build()); }
      /// <summary>
      /// Passes the whole sequence to AddRange for field 9 in a single call, instead of one
      /// AddUserGroup per entry.
      /// </summary>
      public Builder AddRangeUserGroup(scg::IEnumerable<global::com.telneria.link.messages.connector.auth.AuthResponseMessage.Types.UserGroupInfo> values) { return AddRange(9, values); }
      /// <summary>
      /// ClearField takes the field number, so only field 9 is named here.
      /// </summary>
      public Builder ClearUserGroup() { return ClearField(9); }
      public bool UserGroupsProvided { get { return Result.UserGroupsProvided; } set { Set(10, value); } }
      public Builder SetUserGroupsProvided(bool value) { return Set(10, value); }
      public string Message { get { return Result.Message; } set { Set(11, value); } }
      public Builder SetMessage(string value) { return Set(11, value); }
      public global::com.telneria.link.messages.ErrorInfo ErrorInfo { get { return Result.ErrorInfo; } set { Set(12, value); } }
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo value) { return Set(12, value); }
      /// <summary>
      /// Calls Build on the ErrorInfo builder at this call and stores the result in field 12, the
      /// same slot the other overload sets.
      /// </summary>
      public Builder SetErrorInfo(global::com.telneria.link.messages.ErrorInfo.Builder builderForValue) { return Set(12, builderForValue.Build()); }
    }
    static AuthResponseMessage() {
      // The comparison result is unused; reading AuthConnectionMessages.Descriptor makes that
      // class initialize before this type or UserGroupInfo read its descriptor fields.
      object.ReferenceEquals(global::com.telneria.link.messages.connector.auth.AuthConnectionMessages.Descriptor, null);
    }
  }
}

#endregion Designer generated code
