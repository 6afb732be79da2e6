using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    public interface IAuthApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Get all authentication providers
        /// </summary>
        /// <remarks>
        /// Retrieve a list of all supported authentication providers.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>AuthProvidersOutputV1</returns>
        AuthProvidersOutputV1 GetAuthProviders ();

        /// <summary>
        /// Get all authentication providers
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of AuthProvidersOutputV1</returns>
        ApiResponse<AuthProvidersOutputV1> GetAuthProvidersWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get all authentication providers
        /// </summary>
        /// <remarks>
        /// Retrieve a list of all supported authentication providers.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of AuthProvidersOutputV1</returns>
        ApiResponse<AuthProvidersOutputV1> GetAuthProvidersWithHttpInfo ();
        /// <summary>
        /// Generates cross-site request token and returns in the body of the response.
        /// </summary>
        /// <remarks>
        /// Host must be configured to send and verify a X-Auth-Token header for non-GET methods.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        void GetCsrf ();

        /// <summary>
        /// Generates cross-site request token and returns in the body of the response.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> GetCsrfWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

        /// <summary>
        /// Generates cross-site request token and returns in the body of the response.
        /// </summary>
        /// <remarks>
        /// Host must be configured to send and verify a X-Auth-Token header for non-GET methods.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> GetCsrfWithHttpInfo ();
        /// <summary>
        /// Login for user
        /// </summary>
        /// <remarks>
        /// Logs into the system.  The login itself is usually performed once per session, although sessions have been known to expire.  After that, you probably only need to re-login if a session expires without your knowledge.  Subsequent login calls when a session exists will act like a \&quot;refresh session\&quot; call: you can use this to change the session\&#39;s expiration time or to switch users .  A return status of 401 means the user name and/or password were wrong.  A \&quot;Remember Me\&quot; login will have a much longer session expiration time than a normal login.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Credentials of user to login</param>
        /// <returns>UserOutputV1</returns>
        UserOutputV1 Login (AuthInputV1 body);

        /// <summary>
        /// Login for user
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Credentials of user to login</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of UserOutputV1</returns>
        ApiResponse<UserOutputV1> LoginWithHeadersAndHttpInfo (AuthInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Login for user
        /// </summary>
        /// <remarks>
        /// Logs into the system.  The login itself is usually performed once per session, although sessions have been known to expire.  After that, you probably only need to re-login if a session expires without your knowledge.  Subsequent login calls when a session exists will act like a \&quot;refresh session\&quot; call: you can use this to change the session\&#39;s expiration time or to switch users .  A return status of 401 means the user name and/or password were wrong.  A \&quot;Remember Me\&quot; login will have a much longer session expiration time than a normal login.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Credentials of user to login</param>
        /// <returns>ApiResponse of UserOutputV1</returns>
        ApiResponse<UserOutputV1> LoginWithHttpInfo (AuthInputV1 body);
        /// <summary>
        /// Logout user
        /// </summary>
        /// <remarks>
        /// Logs out of the system.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        void Logout ();

        /// <summary>
        /// Logout user
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> LogoutWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

        /// <summary>
        /// Logout user
        /// </summary>
        /// <remarks>
        /// Logs out of the system.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> LogoutWithHttpInfo ();
        /// <summary>
        /// Validate that the user is authenticated
        /// </summary>
        /// <remarks>
        /// This can be used to see whether the session is still valid.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        void Validate ();

        /// <summary>
        /// Validate that the user is authenticated
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ValidateWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders);

        /// <summary>
        /// Validate that the user is authenticated
        /// </summary>
        /// <remarks>
        /// This can be used to see whether the session is still valid.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of Object(void)</returns>
        ApiResponse<Object> ValidateWithHttpInfo ();
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Get all authentication providers
        /// </summary>
        /// <remarks>
        /// Retrieve a list of all supported authentication providers.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of AuthProvidersOutputV1</returns>
        System.Threading.Tasks.Task<AuthProvidersOutputV1> GetAuthProvidersAsync ();

        /// <summary>
        /// Get all authentication providers
        /// </summary>
        /// <remarks>
        /// Retrieve a list of all supported authentication providers.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (AuthProvidersOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<AuthProvidersOutputV1>> GetAuthProvidersAsyncWithHttpInfo ();
        /// <summary>
        /// Generates cross-site request token and returns in the body of the response.
        /// </summary>
        /// <remarks>
        /// Host must be configured to send and verify a X-Auth-Token header for non-GET methods.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task GetCsrfAsync ();

        /// <summary>
        /// Generates cross-site request token and returns in the body of the response.
        /// </summary>
        /// <remarks>
        /// Host must be configured to send and verify a X-Auth-Token header for non-GET methods.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> GetCsrfAsyncWithHttpInfo ();
        /// <summary>
        /// Login for user
        /// </summary>
        /// <remarks>
        /// Logs into the system.  The login itself is usually performed once per session, although sessions have been known to expire.  After that, you probably only need to re-login if a session expires without your knowledge.  Subsequent login calls when a session exists will act like a \&quot;refresh session\&quot; call: you can use this to change the session\&#39;s expiration time or to switch users .  A return status of 401 means the user name and/or password were wrong.  A \&quot;Remember Me\&quot; login will have a much longer session expiration time than a normal login.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Credentials of user to login</param>
        /// <returns>Task of UserOutputV1</returns>
        System.Threading.Tasks.Task<UserOutputV1> LoginAsync (AuthInputV1 body);

        /// <summary>
        /// Login for user
        /// </summary>
        /// <remarks>
        /// Logs into the system.  The login itself is usually performed once per session, although sessions have been known to expire.  After that, you probably only need to re-login if a session expires without your knowledge.  Subsequent login calls when a session exists will act like a \&quot;refresh session\&quot; call: you can use this to change the session\&#39;s expiration time or to switch users .  A return status of 401 means the user name and/or password were wrong.  A \&quot;Remember Me\&quot; login will have a much longer session expiration time than a normal login.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Credentials of user to login</param>
        /// <returns>Task of ApiResponse (UserOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<UserOutputV1>> LoginAsyncWithHttpInfo (AuthInputV1 body);
        /// <summary>
        /// Logout user
        /// </summary>
        /// <remarks>
        /// Logs out of the system.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task LogoutAsync ();

        /// <summary>
        /// Logout user
        /// </summary>
        /// <remarks>
        /// Logs out of the system.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> LogoutAsyncWithHttpInfo ();
        /// <summary>
        /// Validate that the user is authenticated
        /// </summary>
        /// <remarks>
        /// This can be used to see whether the session is still valid.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task</returns>
        System.Threading.Tasks.Task ValidateAsync ();

        /// <summary>
        /// Validate that the user is authenticated
        /// </summary>
        /// <remarks>
        /// This can be used to see whether the session is still valid.
        /// </remarks>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> ValidateAsyncWithHttpInfo ();
        #endregion Asynchronous Operations
    }
}
