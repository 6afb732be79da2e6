namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// DEVELOPER.ONLY!
    /// An OAuth2 datasource connection is any connection that utilizes OAuth2 authentication
    /// </summary>
    public interface IOAuth2DatasourceConnection
    {
        /// <summary>
        /// Request an OAuth2 Authentication
        /// </summary>
        /// <param name="oAuth2AuthRequest">Includes a Uri which is OAuth2 configured for your application. Also includes a request nonce.</param>
        OAuth2AuthResult oAuth2AuthRequest(OAuth2AuthParameters oAuth2AuthRequest);

        /// <summary>
        /// Pre request an OAuth2 Authentication to redirect to.
        /// Calling this should initiate the connection to the server
        /// but not fully authenticate the connection. Call the
        /// oAuth2AuthRequest function to complete the authentication
        /// process.
        /// </summary>
        /// <param name="oAuth2PreAuthRequest">Includes a Uri which is OAuth2 configured for your application. Also includes a request nonce.</param>
        OAuth2PreAuthResult oAuth2PreAuthRequest(OAuth2PreAuthParameters oAuth2PreAuthRequest);
    }
}
