using System.Collections.Generic;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Outcome of an authentication request. Groups left null means the connection does not
    /// provide group membership; an empty list means the user is in no group.
    /// </summary>
    public class AuthResult
    {
        public bool Authenticated { get; set; }
        public string UserId { get; set; }
        public string SecurityId { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public string ErrorMessage { get; set; }
        public IEnumerable<GroupInfo> Groups { get; set; }
    }
}
