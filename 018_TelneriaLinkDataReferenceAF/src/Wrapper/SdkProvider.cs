using Telneria.Sdk.Api;
using Telneria.Sdk.Client;

namespace Telneria.Link.DataReference.AF.Wrapper
{
    /// <summary>
    /// Makes the REST API objects the wrapper calls, each bound to the given (logged-in) ApiClient, so they all share
    /// its auth token and timeout.
    /// </summary>
    public interface ISdkProvider
    {
        AuthApi GetAuthApi(ApiClient apiClient);
        ItemsApi GetItemsApi(ApiClient apiClient);
        WorkbooksApi GetWorkbooksApi(ApiClient apiClient);
        TreesApi GetTreesApi(ApiClient apiClient);
        FormulasApi GetFormulasApi(ApiClient apiClient);
        SignalsApi GetSignalsApi(ApiClient apiClient);
        SystemApi GetSystemApi(ApiClient apiClient);
    }

    /// <summary>
    /// The API objects of the Telneria SDK, one new object per call.
    /// </summary>
    public class DefaultSdkProvider : ISdkProvider
    {
        public AuthApi GetAuthApi(ApiClient apiClient)
        {
            return new AuthApi(apiClient);
        }

        public ItemsApi GetItemsApi(ApiClient apiClient)
        {
            return new ItemsApi(apiClient);
        }

        public WorkbooksApi GetWorkbooksApi(ApiClient apiClient)
        {
            return new WorkbooksApi(apiClient);
        }

        public TreesApi GetTreesApi(ApiClient apiClient)
        {
            return new TreesApi(apiClient);
        }

        public FormulasApi GetFormulasApi(ApiClient apiClient)
        {
            return new FormulasApi(apiClient);
        }

        public SignalsApi GetSignalsApi(ApiClient apiClient)
        {
            return new SignalsApi(apiClient);
        }

        public SystemApi GetSystemApi(ApiClient apiClient)
        {
            return new SystemApi(apiClient);
        }
    }
}
