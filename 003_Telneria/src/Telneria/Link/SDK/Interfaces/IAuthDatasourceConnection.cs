namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// This interface indicates that a datasource connection
    /// participates in the authentication service.
    /// </summary>
    public interface IAuthDatasourceConnection
    {
        /// <summary>
        /// Handles an authentication request for connections offering the AUTH service.
        /// </summary>
        AuthResult AuthRequest(AuthParameters authParameters);
    }
}
