using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IFoldersApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Archive Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>ArchiveOutputV1</returns>
        ArchiveOutputV1 ArchiveFolder(string folderId);

        /// <summary>
        /// Archive Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        ApiResponse<ArchiveOutputV1> ArchiveFolderWithHeadersAndHttpInfo(string folderId, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Archive Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>ApiResponse of ArchiveOutputV1</returns>
        ApiResponse<ArchiveOutputV1> ArchiveFolderWithHttpInfo(string folderId);
        /// <summary>
        /// Create a new Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Folder properties</param>
        /// <returns>FolderOutputV1</returns>
        FolderOutputV1 CreateFolder(FolderInputV1 body);

        /// <summary>
        /// Create a new Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Folder properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> CreateFolderWithHeadersAndHttpInfo(FolderInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Create a new Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Folder properties</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> CreateFolderWithHttpInfo(FolderInputV1 body);
        /// <summary>
        /// Get the ancestors of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>FolderNavigationOutputV1</returns>
        FolderNavigationOutputV1 GetAncestors(string folderId, string root);

        /// <summary>
        /// Get the ancestors of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        ApiResponse<FolderNavigationOutputV1> GetAncestorsWithHeadersAndHttpInfo(string folderId, string root, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get the ancestors of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        ApiResponse<FolderNavigationOutputV1> GetAncestorsWithHttpInfo(string folderId, string root);
        /// <summary>
        /// Get single folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>FolderOutputV1</returns>
        FolderOutputV1 GetFolder(string folderId);

        /// <summary>
        /// Get single folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> GetFolderWithHeadersAndHttpInfo(string folderId, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get single folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> GetFolderWithHttpInfo(string folderId);
        /// <summary>
        /// Gets list of Folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter folder(s) by property formatted as {property}:{value} (optional)</param>
        /// <param name="userId">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="isArchived">Filter folder(s) by archived status (optional)</param>
        /// <param name="sortOrder">Property to sort results by. Precede property by one or more hyphen ('-') to reverse sort order (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="onlyPinned">If true, only pinned folders will be returned (optional)</param>
        /// <param name="folderId">If a folder id is specified, only folders within the folder's subtree will be returned (optional)</param>
        /// <param name="ids">List of ids to filter items by (optional)</param>
        /// <param name="types">Filter folders by their parent worksheet's type (optional)</param>
        /// <param name="textSearch">Search text to filter folders by (optional)</param>
        /// <param name="isExact">Only return folders whose name match the 'textSearch' exactly (optional, default to false)</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned (optional)</param>
        /// <param name="searchFields">List of fields to search, for example: ['Id', 'Name', 'Description', 'User.FirstName' , 'User.LastName', 'CalculatedItem.Formula', 'CalculatedItem.Type'] (optional)</param>
        /// <param name="creatorIds">Filter folder(s) by creator's user id (optional)</param>
        /// <param name="ownerIds">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="locations">Filter folder(s) by item locations, limited to indexed and ghost items (optional)</param>
        /// <param name="accessStatuses">Filter folder(s) by Strings representing the access status (ViewAccess, EditAccess, ManageAccess, NoAccess) (optional)</param>
        /// <returns>WorkbenchItemOutputListV1</returns>
        WorkbenchItemOutputListV1 GetFolders(string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses);

        /// <summary>
        /// Gets list of Folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter folder(s) by property formatted as {property}:{value} (optional)</param>
        /// <param name="userId">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="isArchived">Filter folder(s) by archived status (optional)</param>
        /// <param name="sortOrder">Property to sort results by. Precede property by one or more hyphen ('-') to reverse sort order (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="onlyPinned">If true, only pinned folders will be returned (optional)</param>
        /// <param name="folderId">If a folder id is specified, only folders within the folder's subtree will be returned (optional)</param>
        /// <param name="ids">List of ids to filter items by (optional)</param>
        /// <param name="types">Filter folders by their parent worksheet's type (optional)</param>
        /// <param name="textSearch">Search text to filter folders by (optional)</param>
        /// <param name="isExact">Only return folders whose name match the 'textSearch' exactly (optional, default to false)</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned (optional)</param>
        /// <param name="searchFields">List of fields to search, for example: ['Id', 'Name', 'Description', 'User.FirstName' , 'User.LastName', 'CalculatedItem.Formula', 'CalculatedItem.Type'] (optional)</param>
        /// <param name="creatorIds">Filter folder(s) by creator's user id (optional)</param>
        /// <param name="ownerIds">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="locations">Filter folder(s) by item locations, limited to indexed and ghost items (optional)</param>
        /// <param name="accessStatuses">Filter folder(s) by Strings representing the access status (ViewAccess, EditAccess, ManageAccess, NoAccess) (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of WorkbenchItemOutputListV1</returns>
        ApiResponse<WorkbenchItemOutputListV1> GetFoldersWithHeadersAndHttpInfo(string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Gets list of Folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter folder(s) by property formatted as {property}:{value} (optional)</param>
        /// <param name="userId">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="isArchived">Filter folder(s) by archived status (optional)</param>
        /// <param name="sortOrder">Property to sort results by. Precede property by one or more hyphen ('-') to reverse sort order (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="onlyPinned">If true, only pinned folders will be returned (optional)</param>
        /// <param name="folderId">If a folder id is specified, only folders within the folder's subtree will be returned (optional)</param>
        /// <param name="ids">List of ids to filter items by (optional)</param>
        /// <param name="types">Filter folders by their parent worksheet's type (optional)</param>
        /// <param name="textSearch">Search text to filter folders by (optional)</param>
        /// <param name="isExact">Only return folders whose name match the 'textSearch' exactly (optional, default to false)</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned (optional)</param>
        /// <param name="searchFields">List of fields to search, for example: ['Id', 'Name', 'Description', 'User.FirstName' , 'User.LastName', 'CalculatedItem.Formula', 'CalculatedItem.Type'] (optional)</param>
        /// <param name="creatorIds">Filter folder(s) by creator's user id (optional)</param>
        /// <param name="ownerIds">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="locations">Filter folder(s) by item locations, limited to indexed and ghost items (optional)</param>
        /// <param name="accessStatuses">Filter folder(s) by Strings representing the access status (ViewAccess, EditAccess, ManageAccess, NoAccess) (optional)</param>
        /// <returns>ApiResponse of WorkbenchItemOutputListV1</returns>
        ApiResponse<WorkbenchItemOutputListV1> GetFoldersWithHttpInfo(string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses);
        /// <summary>
        /// Get the subfolders of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>FolderNavigationOutputV1</returns>
        FolderNavigationOutputV1 GetSubfolders(string folderId, string root);

        /// <summary>
        /// Get the subfolders of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        ApiResponse<FolderNavigationOutputV1> GetSubfoldersWithHeadersAndHttpInfo(string folderId, string root, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get the subfolders of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>ApiResponse of FolderNavigationOutputV1</returns>
        ApiResponse<FolderNavigationOutputV1> GetSubfoldersWithHttpInfo(string folderId, string root);
        /// <summary>
        /// Move Item to Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>FolderOutputV1</returns>
        FolderOutputV1 MoveItemToFolder(string folderId, string itemId);

        /// <summary>
        /// Move Item to Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> MoveItemToFolderWithHeadersAndHttpInfo(string folderId, string itemId, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Move Item to Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> MoveItemToFolderWithHttpInfo(string folderId, string itemId);
        /// <summary>
        /// Remove Item from Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>FolderOutputV1</returns>
        FolderOutputV1 RemoveItemFromFolder(string folderId, string itemId);

        /// <summary>
        /// Remove Item from Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> RemoveItemFromFolderWithHeadersAndHttpInfo(string folderId, string itemId, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Remove Item from Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>ApiResponse of FolderOutputV1</returns>
        ApiResponse<FolderOutputV1> RemoveItemFromFolderWithHttpInfo(string folderId, string itemId);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Archive Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>Task of ArchiveOutputV1</returns>
        System.Threading.Tasks.Task<ArchiveOutputV1> ArchiveFolderAsync(string folderId);

        /// <summary>
        /// Archive Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>Task of ApiResponse (ArchiveOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ArchiveOutputV1>> ArchiveFolderAsyncWithHttpInfo(string folderId);
        /// <summary>
        /// Create a new Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Folder properties</param>
        /// <returns>Task of FolderOutputV1</returns>
        System.Threading.Tasks.Task<FolderOutputV1> CreateFolderAsync(FolderInputV1 body);

        /// <summary>
        /// Create a new Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Folder properties</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderOutputV1>> CreateFolderAsyncWithHttpInfo(FolderInputV1 body);
        /// <summary>
        /// Get the ancestors of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>Task of FolderNavigationOutputV1</returns>
        System.Threading.Tasks.Task<FolderNavigationOutputV1> GetAncestorsAsync(string folderId, string root);

        /// <summary>
        /// Get the ancestors of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>Task of ApiResponse (FolderNavigationOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderNavigationOutputV1>> GetAncestorsAsyncWithHttpInfo(string folderId, string root);
        /// <summary>
        /// Get single folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>Task of FolderOutputV1</returns>
        System.Threading.Tasks.Task<FolderOutputV1> GetFolderAsync(string folderId);

        /// <summary>
        /// Get single folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderOutputV1>> GetFolderAsyncWithHttpInfo(string folderId);
        /// <summary>
        /// Gets list of Folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter folder(s) by property formatted as {property}:{value} (optional)</param>
        /// <param name="userId">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="isArchived">Filter folder(s) by archived status (optional)</param>
        /// <param name="sortOrder">Property to sort results by. Precede property by one or more hyphen ('-') to reverse sort order (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="onlyPinned">If true, only pinned folders will be returned (optional)</param>
        /// <param name="folderId">If a folder id is specified, only folders within the folder's subtree will be returned (optional)</param>
        /// <param name="ids">List of ids to filter items by (optional)</param>
        /// <param name="types">Filter folders by their parent worksheet's type (optional)</param>
        /// <param name="textSearch">Search text to filter folders by (optional)</param>
        /// <param name="isExact">Only return folders whose name match the 'textSearch' exactly (optional, default to false)</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned (optional)</param>
        /// <param name="searchFields">List of fields to search, for example: ['Id', 'Name', 'Description', 'User.FirstName' , 'User.LastName', 'CalculatedItem.Formula', 'CalculatedItem.Type'] (optional)</param>
        /// <param name="creatorIds">Filter folder(s) by creator's user id (optional)</param>
        /// <param name="ownerIds">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="locations">Filter folder(s) by item locations, limited to indexed and ghost items (optional)</param>
        /// <param name="accessStatuses">Filter folder(s) by Strings representing the access status (ViewAccess, EditAccess, ManageAccess, NoAccess) (optional)</param>
        /// <returns>Task of WorkbenchItemOutputListV1</returns>
        System.Threading.Tasks.Task<WorkbenchItemOutputListV1> GetFoldersAsync(string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses);

        /// <summary>
        /// Gets list of Folders
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter folder(s) by property formatted as {property}:{value} (optional)</param>
        /// <param name="userId">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="isArchived">Filter folder(s) by archived status (optional)</param>
        /// <param name="sortOrder">Property to sort results by. Precede property by one or more hyphen ('-') to reverse sort order (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="onlyPinned">If true, only pinned folders will be returned (optional)</param>
        /// <param name="folderId">If a folder id is specified, only folders within the folder's subtree will be returned (optional)</param>
        /// <param name="ids">List of ids to filter items by (optional)</param>
        /// <param name="types">Filter folders by their parent worksheet's type (optional)</param>
        /// <param name="textSearch">Search text to filter folders by (optional)</param>
        /// <param name="isExact">Only return folders whose name match the 'textSearch' exactly (optional, default to false)</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned (optional)</param>
        /// <param name="searchFields">List of fields to search, for example: ['Id', 'Name', 'Description', 'User.FirstName' , 'User.LastName', 'CalculatedItem.Formula', 'CalculatedItem.Type'] (optional)</param>
        /// <param name="creatorIds">Filter folder(s) by creator's user id (optional)</param>
        /// <param name="ownerIds">Filter folder(s) by owner's user id (optional)</param>
        /// <param name="locations">Filter folder(s) by item locations, limited to indexed and ghost items (optional)</param>
        /// <param name="accessStatuses">Filter folder(s) by Strings representing the access status (ViewAccess, EditAccess, ManageAccess, NoAccess) (optional)</param>
        /// <returns>Task of ApiResponse (WorkbenchItemOutputListV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<WorkbenchItemOutputListV1>> GetFoldersAsyncWithHttpInfo(string filter, string userId, bool? isArchived, string sortOrder, int? offset, int? limit, bool? onlyPinned, string folderId, List<Guid?> ids, List<string> types, string textSearch, bool? isExact, string root, List<string> searchFields, List<Guid?> creatorIds, List<Guid?> ownerIds, List<string> locations, List<string> accessStatuses);
        /// <summary>
        /// Get the subfolders of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>Task of FolderNavigationOutputV1</returns>
        System.Threading.Tasks.Task<FolderNavigationOutputV1> GetSubfoldersAsync(string folderId, string root);

        /// <summary>
        /// Get the subfolders of a Folder with optional pagination
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="root">If a folder id is specified, only folders within the root folder's subtree will be returned</param>
        /// <returns>Task of ApiResponse (FolderNavigationOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderNavigationOutputV1>> GetSubfoldersAsyncWithHttpInfo(string folderId, string root);
        /// <summary>
        /// Move Item to Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>Task of FolderOutputV1</returns>
        System.Threading.Tasks.Task<FolderOutputV1> MoveItemToFolderAsync(string folderId, string itemId);

        /// <summary>
        /// Move Item to Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderOutputV1>> MoveItemToFolderAsyncWithHttpInfo(string folderId, string itemId);
        /// <summary>
        /// Remove Item from Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>Task of FolderOutputV1</returns>
        System.Threading.Tasks.Task<FolderOutputV1> RemoveItemFromFolderAsync(string folderId, string itemId);

        /// <summary>
        /// Remove Item from Folder
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="folderId">Folder Id</param>
        /// <param name="itemId">Item Id</param>
        /// <returns>Task of ApiResponse (FolderOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FolderOutputV1>> RemoveItemFromFolderAsyncWithHttpInfo(string folderId, string itemId);
        #endregion Asynchronous Operations
    }
}
