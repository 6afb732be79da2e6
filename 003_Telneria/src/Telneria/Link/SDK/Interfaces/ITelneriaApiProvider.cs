/*
 * Exposes the underlying IApiClient, setters for the read and retry timeouts, and one factory
 * method per endpoint group, from signals and conditions through users and formulas, plus Logout.
 */
using System;
using Telneria.Sdk.Api;

namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Provides access to the various Telneria API endpoints.
    /// </summary>
    public interface ITelneriaApiProvider
    {
        /// <summary>
        /// Carries the token, headers and read timeout defined by IApiClient.
        /// </summary>
        IApiClient ApiClient { get; }

        void SetReadTimeout(TimeSpan readTimeout);

        void SetRetryTimeout(TimeSpan retryTimeout);

        ISignalsApi CreateSignalsApi();
        IConditionsApi CreateConditionsApi();
        IDatasourcesApi CreateDatasourcesApi();
        IItemsApi CreateItemsApi();
        IAssetsApi CreateAssetsApi();
        ITreesApi CreateTreesApi();
        ISystemApi CreateSystemApi();
        IAgentsApi CreateAgentsApi();
        IAuthApi CreateAuthApi();
        IJobsApi CreateJobsApi();
        IRequestsApi CreateRequestsApi();
        IScalarsApi CreateScalarsApi();
        IUserGroupsApi CreateUserGroupsApi();
        IUsersApi CreateUsersApi();
        IFormulasApi CreateFormulasApi();

        void Logout();
    }
}
