using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// Archives an Item or an Item with dependents. An archived Item will not be returned from queries on Items.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID for Item to archive</param>
        /// <param name="delete">Whether to completely delete Item instead of archiving. Must be an admin to use this feature.  It is best practice to archive, not delete, when possible. Optional (optional)</param>
        /// <param name="archivedReason">Reason the Item is archived Optional (optional)</param>
        /// <param name="note">Note will be appended to the Item Optional (optional)</param>
        /// <returns>StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Model.StatusMessageBase> ArchiveItemAsync (string id, System.Nullable<bool> delete, string archivedReason, string note)
        {
             // This returns only the deserialized body; the status code and headers are dropped.
             // It can be null when the body is empty or does not match StatusMessageBase.
             ApiResponse<Model.StatusMessageBase> localVarResponse = await ArchiveItemAsyncWithHttpInfo(id, delete, archivedReason, note);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Archives an Item or an Item with dependents. An archived Item will not be returned from queries on Items.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID for Item to archive</param>
        /// <param name="delete">Whether to completely delete Item instead of archiving. Must be an admin to use this feature.  It is best practice to archive, not delete, when possible. Optional (optional)</param>
        /// <param name="archivedReason">Reason the Item is archived Optional (optional)</param>
        /// <param name="note">Note will be appended to the Item Optional (optional)</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Model.StatusMessageBase>> ArchiveItemAsyncWithHttpInfo (string id, System.Nullable<bool> delete, string archivedReason, string note)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->ArchiveItem");

            var localVarPath = "/items/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // This copies DefaultHeader, so the Accept and x-sq-csrf values set below apply only
            // to this request and never change the shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The empty list is passed as-is, and ApiClient picks the Content-Type for a request
            // that has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // Accept is set only when SelectHeaderAccept gives a value. Otherwise any Accept
            // header in DefaultHeader stays in place.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The null check above has already rejected a missing id, so this always adds the path
            // value.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Optional query values that are null are left out of the URL entirely, so the server
            // applies its own default, such as archiving rather than deleting.
            if (delete != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "delete", delete)); // query parameter
            if (archivedReason != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "archivedReason", archivedReason)); // query parameter
            if (note != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "note", note)); // query parameter


            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The x-sq-csrf header is added only when a non-empty key is configured. With no
                // key, the request is sent without it.
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            // The stopwatch starts before the first attempt, so retryTimeout bounds all attempts
            // together rather than each one. For example, with a limit of 5000 and calls that each
            // time out after 2000 ms, attempts end at about 2000, 4000 and 6000 ms, and the loop
            // stops after the third.
            stopwatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            // Every attempt resends the same path, query, headers and empty body. For the archive
            // call, a retried DELETE may reach the server after an earlier attempt already took
            // effect.
            while (true)
            {
                // The DELETE verb is used whether delete is true, false or omitted. The delete
                // query value alone decides between archiving and removing the Item.
                localVarResponse =  (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams,
                    localVarFormParams, localVarFileParams, localVarPathParams,
                    localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // if the response status code is not a temporary server status breakout of the loop
                if ((localVarStatusCode != 0 && localVarStatusCode != (int) HttpStatusCode.GatewayTimeout) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)

                break;
            }

            // If ExceptionFactory is null, nothing is thrown here. A final 0 or 504, or any error
            // status, is then returned to the caller as a normal ApiResponse.
            if (ExceptionFactory != null)
            {
                // This runs only once, on the last response, so responses that were retried never
                // reach the factory.
                Exception exception = ExceptionFactory("ArchiveItem", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name. The
            // status is the one from the last attempt, which may still be 0 or 504 once the time
            // limit is used up.
            return new ApiResponse<Model.StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Model.StatusMessageBase)));
            
        }

        /// <summary>
        /// Archives the Finder Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID for Finder Item to archive</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task ArchiveItemFinderAsync (string id)
        {
             // There is no body to return. Errors reach the caller only through ExceptionFactory,
             // or through the missing-id check.
             ApiResponse<Object> localVarResponse = await ArchiveItemFinderAsyncWithHttpInfo(id);
             return;

        }

        /// <summary>
        /// Archives the Finder Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID for Finder Item to archive</param>
        /// <returns>ApiResponse of Object(void)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Object>> ArchiveItemFinderAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->ArchiveItemFinder");

            var localVarPath = "/items/finders/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The id has already been checked for null, so the finder path always gets its value
            // here.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter


            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                // Archiving a finder also uses DELETE, and this path takes no query values, so
                // only the id decides what is affected.
                localVarResponse =  (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams,
                    localVarFormParams, localVarFileParams, localVarPathParams,
                    localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // if the response status code is not a temporary server status breakout of the loop
                if ((localVarStatusCode != 0 && localVarStatusCode != (int) HttpStatusCode.GatewayTimeout) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)

                break;
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ArchiveItemFinder", localVarResponse);
                if (exception != null) throw exception;
            }

            // The data is always null because this endpoint has no response model.
            return new ApiResponse<Object>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                null);
            
        }

        /// <summary>
        /// Changes the owner of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the Item to change owner</param>
        /// <param name="newOwnerId">ID of the new owner</param>
        /// <returns>StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Model.StatusMessageBase> ChangeOwnerAsync (string itemId, string newOwnerId)
        {
             ApiResponse<Model.StatusMessageBase> localVarResponse = await ChangeOwnerAsyncWithHttpInfo(itemId, newOwnerId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Changes the owner of an Item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the Item to change owner</param>
        /// <param name="newOwnerId">ID of the new owner</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Model.StatusMessageBase>> ChangeOwnerAsyncWithHttpInfo (string itemId, string newOwnerId)
        {
            // verify the required parameter 'itemId' is set
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->ChangeOwner");
            // verify the required parameter 'newOwnerId' is set
            if (newOwnerId == null)
                throw new ApiException(400, "Missing required parameter 'newOwnerId' when calling ItemsApi->ChangeOwner");

            // Both IDs are sent in the path, and the request body stays null even though a JSON
            // content type is declared below.
            var localVarPath = "/items/{itemId}/owner/{newOwnerId}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // itemId and newOwnerId were both checked above, so both path values are always
            // filled.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (newOwnerId != null) localVarPathParams.Add("newOwnerId", Configuration.ApiClient.ParameterToString(newOwnerId)); // path parameter


            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                // The new owner is taken from the path, not from a body. Repeating this POST on a
                // 504 asks for the same owner again.
                localVarResponse =  (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams,
                    localVarFormParams, localVarFileParams, localVarPathParams,
                    localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // if the response status code is not a temporary server status breakout of the loop
                if ((localVarStatusCode != 0 && localVarStatusCode != (int) HttpStatusCode.GatewayTimeout) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)

                break;
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ChangeOwner", localVarResponse);
                if (exception != null) throw exception;
            }

            // On a successful change, the returned StatusMessageBase is the only confirmation the
            // caller gets.
            return new ApiResponse<Model.StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Model.StatusMessageBase)));
            
        }

        /// <summary>
        /// Clears the cache of calculated values for the specified Item. This is a system-level operation on the Item and will clear the cache independent of users. It is generally not necessary to call this API endpoint as the Telneria platform will automatically invalidate the cache of concerned Items when appropriate.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to clear the cache for</param>
        /// <param name="clearDependents">If true, the cache will also be cleared for all Items that depend on this Item (false by default) (optional)</param>
        /// <returns>CacheInfoV1</returns>
        public async System.Threading.Tasks.Task<Model.CacheInfoV1> ClearCacheAsync (string id, System.Nullable<bool> clearDependents)
        {
             ApiResponse<Model.CacheInfoV1> localVarResponse = await ClearCacheAsyncWithHttpInfo(id, clearDependents);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Clears the cache of calculated values for the specified Item. This is a system-level operation on the Item and will clear the cache independent of users. It is generally not necessary to call this API endpoint as the Telneria platform will automatically invalidate the cache of concerned Items when appropriate.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the Item to clear the cache for</param>
        /// <param name="clearDependents">If true, the cache will also be cleared for all Items that depend on this Item (false by default) (optional)</param>
        /// <returns>ApiResponse of CacheInfoV1</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Model.CacheInfoV1>> ClearCacheAsyncWithHttpInfo (string id, System.Nullable<bool> clearDependents)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->ClearCache");

            var localVarPath = "/items/{id}/clear-cache";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // clearDependents is sent only when set. When it is null, the server decides, and the
            // documented default is false.
            if (clearDependents != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "clearDependents", clearDependents)); // query parameter


            // authentication (cookieAuth) required
            // cookie parameter support
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                // Clearing the cache is repeated on 0 or 504 until the time limit runs out. A
                // repeat only clears values again.
                localVarResponse =  (IRestResponse) await (Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams,
                    localVarFormParams, localVarFileParams, localVarPathParams,
                    localVarHttpContentType));
                localVarStatusCode = (int) localVarResponse.StatusCode;

                // if the response status code is not a temporary server status breakout of the loop
                if ((localVarStatusCode != 0 && localVarStatusCode != (int) HttpStatusCode.GatewayTimeout) || stopwatch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0)

                break;
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ClearCache", localVarResponse);
                if (exception != null) throw exception;
            }

            // CacheInfoV1 comes from the final attempt's body, so it reflects only the last clear
            // that returned.
            return new ApiResponse<Model.CacheInfoV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Model.CacheInfoV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Model.CacheInfoV1)));
            
        }
    }
}
