/*
 * Holds the outcome of an OAuth 2.0 authentication request as plain settable properties: whether
 * it succeeded, the access token, and the user's names, email address, subject and groups.
 */
using System.Collections.Generic;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Outcome of an OAuth 2.0 authentication request.
    /// </summary>
    public class OAuth2AuthResult
    {
        public bool Authenticated { get; set; }
        public string AccessToken { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public IEnumerable<GroupInfo> UserGroups { get; set; }
    }
}
