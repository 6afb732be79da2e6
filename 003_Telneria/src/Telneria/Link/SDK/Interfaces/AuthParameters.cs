namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Credentials of an authentication request; fields absent from the request stay null.
    /// </summary>
    public class AuthParameters
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string SequenceId { get; set; }
    }
}
