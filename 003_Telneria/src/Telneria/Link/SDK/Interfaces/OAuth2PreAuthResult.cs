namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// The URI the user is sent to in order to authorize with the OAuth 2.0 provider.
    /// </summary>
    public class OAuth2PreAuthResult
    {
        public string AuthorizationRequestURI { get; set; }
    }
}
