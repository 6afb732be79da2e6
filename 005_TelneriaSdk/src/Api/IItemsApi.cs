/*
 * Declares the contract for working with items: reading one item with all its properties or with
 * its formula dependencies, finding a swap from a list of swap inputs, setting one named property
 * or a list of scalar properties, deleting a property, and a filtered, paged item search. Each
 * operation pairs a call that returns the bare result with variants that return an ApiResponse,
 * one of them a synchronous variant that adds a customHeaders dictionary, plus two Task-based
 * forms. String and string, and the fully qualified model names, refer to the same types as their
 * short forms.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the items API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface IItemsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Deletion is addressed by item id plus property name, and it returns a status message
        /// rather than the item.
        /// </summary>
        StatusMessageBase DeleteProperty (string id, string propertyName);
        ApiResponse<StatusMessageBase> DeletePropertyWithHeadersAndHttpInfo (string id, string propertyName, Dictionary<String, String> customHeaders);
        ApiResponse<StatusMessageBase> DeletePropertyWithHttpInfo (string id, string propertyName);
        /// <summary>
        /// The swap inputs go as a list in the body, and the result is an item preview, not a full
        /// item output.
        /// </summary>
        ItemPreviewV1 FindSwap (string id, List<SwapInputV1> body);
        ApiResponse<ItemPreviewV1> FindSwapWithHeadersAndHttpInfo (string id, List<SwapInputV1> body, Dictionary<String, String> customHeaders);
        ApiResponse<ItemPreviewV1> FindSwapWithHttpInfo (string id, List<SwapInputV1> body);
        ItemDependencyOutputV1 GetFormulaDependencies (string id);
        ApiResponse<ItemDependencyOutputV1> GetFormulaDependenciesWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders);
        ApiResponse<ItemDependencyOutputV1> GetFormulaDependenciesWithHttpInfo (string id);
        ItemOutputV1 GetItemAndAllProperties (string id);
        ApiResponse<ItemOutputV1> GetItemAndAllPropertiesWithHeadersAndHttpInfo(string id, Dictionary<String, String> customHeaders);
        ApiResponse<ItemOutputV1> GetItemAndAllPropertiesWithHttpInfo (string id);
        /// <summary>
        /// Only this overload gives orderBy a default of null. Default values on an interface
        /// member apply only when the call is made through an IItemsApi reference, and every other
        /// SearchItems overload requires orderBy to be passed.
        /// </summary>
        ItemSearchPreviewPaginatedListV1 SearchItems (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy = null);
        /// <summary>
        /// orderBy comes before customHeaders, so a caller of this variant must supply orderBy,
        /// even as null, to reach the header dictionary.
        /// </summary>
        ApiResponse< ItemSearchPreviewPaginatedListV1 > SearchItemsWithHeadersAndHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy, Dictionary<string, string> customHeaders);
        ApiResponse< ItemSearchPreviewPaginatedListV1 > SearchItemsWithHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy);
        /// <summary>
        /// Takes a list of scalar properties for one item id and returns the full ItemOutputV1. The
        /// single-property SetProperty, by contrast, returns only a PropertyHrefOutputV1.
        /// </summary>
        Telneria.Sdk.Model.ItemOutputV1 SetProperties (string id, List<ScalarPropertyV1> body);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesWithHeadersAndHttpInfo (string id, List<ScalarPropertyV1> body, Dictionary<String, String> customHeaders);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesWithHttpInfo (string id, List<ScalarPropertyV1> body);
        /// <summary>
        /// The property name is its own argument next to the PropertyInputV1 body, so the same body
        /// type can be sent under any property name.
        /// </summary>
        Telneria.Sdk.Model.PropertyHrefOutputV1 SetProperty (string id, string propertyName, PropertyInputV1 body);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1> SetPropertyWithHeadersAndHttpInfo (string id, string propertyName, PropertyInputV1 body, Dictionary<String, String> customHeaders);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1> SetPropertyWithHttpInfo (string id, string propertyName, PropertyInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        System.Threading.Tasks.Task<StatusMessageBase> DeletePropertyAsync (string id, string propertyName);
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeletePropertyAsyncWithHttpInfo (string id, string propertyName);
        System.Threading.Tasks.Task<ItemPreviewV1> FindSwapAsync (string id, List<SwapInputV1> body);
        System.Threading.Tasks.Task<ApiResponse<ItemPreviewV1>> FindSwapAsyncWithHttpInfo (string id, List<SwapInputV1> body);
        System.Threading.Tasks.Task<ItemDependencyOutputV1> GetFormulaDependenciesAsync (string id);
        System.Threading.Tasks.Task<ApiResponse<ItemDependencyOutputV1>> GetFormulaDependenciesAsyncWithHttpInfo (string id);
        System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemOutputV1> GetItemAndAllPropertiesAsync (string id);
        System.Threading.Tasks.Task<ApiResponse<ItemOutputV1>> GetItemAndAllPropertiesAsyncWithHttpInfo (string id);
        /// <summary>
        /// Unlike the synchronous SearchItems, this form gives orderBy no default, so asynchronous
        /// callers pass all eight arguments.
        /// </summary>
        System.Threading.Tasks.Task<ItemSearchPreviewPaginatedListV1> SearchItemsAsync (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy);
        System.Threading.Tasks.Task<ApiResponse<ItemSearchPreviewPaginatedListV1>> SearchItemsAsyncWithHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy);
        System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesAsync (string id, List<ScalarPropertyV1> body);
        System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>> SetPropertiesAsyncWithHttpInfo (string id, List<ScalarPropertyV1> body);
        System.Threading.Tasks.Task<PropertyHrefOutputV1> SetPropertyAsync (string id, string propertyName, PropertyInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<PropertyHrefOutputV1>> SetPropertyAsyncWithHttpInfo (string id, string propertyName, PropertyInputV1 body);
        #endregion Asynchronous Operations
    }
}
