namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// The authorization code and state returned to the server by the OAuth 2.0 provider.
    /// </summary>
    public class OAuth2AuthParameters
    {
        public string Code { get; set; }
        public string State { get; set; }
    }
}
