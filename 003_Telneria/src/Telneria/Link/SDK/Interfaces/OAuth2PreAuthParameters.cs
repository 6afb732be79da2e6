namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// A pre-authentication request carries no parameters yet.
    /// </summary>
    public class OAuth2PreAuthParameters
    {
    }
}
