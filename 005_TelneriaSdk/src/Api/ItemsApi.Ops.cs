using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// Delete a property of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="propertyName">Name of the property to delete</param>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase DeleteProperty (string id, string propertyName)
        {
             ApiResponse<StatusMessageBase> localVarResponse = DeletePropertyWithHttpInfo(id, propertyName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Delete a property of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="propertyName">Name of the property to delete</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> DeletePropertyWithHttpInfo (string id, string propertyName)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return DeletePropertyWithHeadersAndHttpInfo(id, propertyName, localVarHeaderParams);
        }

        /// <summary>
        /// Delete a property of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="propertyName">Name of the property to delete</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> DeletePropertyWithHeadersAndHttpInfo (string id, string propertyName, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->DeleteProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->DeleteProperty");

            var localVarPath = "/items/{id}/properties/{propertyName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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
            if (propertyName != null) localVarPathParams.Add("propertyName", Configuration.ApiClient.ParameterToString(propertyName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteProperty", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Delete a property of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="propertyName">Name of the property to delete</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> DeletePropertyAsync (string id, string propertyName)
        {
             ApiResponse<StatusMessageBase> localVarResponse = await DeletePropertyAsyncWithHttpInfo(id, propertyName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Delete a property of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="propertyName">Name of the property to delete</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeletePropertyAsyncWithHttpInfo (string id, string propertyName)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->DeleteProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->DeleteProperty");

            var localVarPath = "/items/{id}/properties/{propertyName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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
            if (propertyName != null) localVarPathParams.Add("propertyName", Configuration.ApiClient.ParameterToString(propertyName)); // path parameter
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("DeleteProperty", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Get the items a calculated item depends on, each with its ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <returns>ItemDependencyOutputV1</returns>
        public ItemDependencyOutputV1 GetFormulaDependencies (string id)
        {
             ApiResponse<ItemDependencyOutputV1> localVarResponse = GetFormulaDependenciesWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the items a calculated item depends on, each with its ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <returns>ApiResponse of ItemDependencyOutputV1</returns>
        public ApiResponse<ItemDependencyOutputV1> GetFormulaDependenciesWithHttpInfo (string id)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return GetFormulaDependenciesWithHeadersAndHttpInfo(id, localVarHeaderParams);
        }

        /// <summary>
        /// Get the items a calculated item depends on, each with its ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemDependencyOutputV1</returns>
        public ApiResponse<ItemDependencyOutputV1> GetFormulaDependenciesWithHeadersAndHttpInfo (string id, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetFormulaDependencies");

            var localVarPath = "/items/{id}/dependencies";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFormulaDependencies", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemDependencyOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemDependencyOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemDependencyOutputV1)));
            }
        }

        /// <summary>
        /// Get the items a calculated item depends on, each with its ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <returns>Task of ItemDependencyOutputV1</returns>
        public async System.Threading.Tasks.Task<ItemDependencyOutputV1> GetFormulaDependenciesAsync (string id)
        {
             ApiResponse<ItemDependencyOutputV1> localVarResponse = await GetFormulaDependenciesAsyncWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get the items a calculated item depends on, each with its ancestors
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <returns>Task of ApiResponse (ItemDependencyOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemDependencyOutputV1>> GetFormulaDependenciesAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->GetFormulaDependencies");

            var localVarPath = "/items/{id}/dependencies";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetFormulaDependencies", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemDependencyOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemDependencyOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemDependencyOutputV1)));
            }
        }

        /// <summary>
        /// Find the item that results from swapping inputs of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">Swap pairs (swapIn, swapOut)</param>
        /// <returns>ItemPreviewV1</returns>
        public ItemPreviewV1 FindSwap (string id, List<SwapInputV1> body)
        {
             ApiResponse<ItemPreviewV1> localVarResponse = FindSwapWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Find the item that results from swapping inputs of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">Swap pairs (swapIn, swapOut)</param>
        /// <returns>ApiResponse of ItemPreviewV1</returns>
        public ApiResponse<ItemPreviewV1> FindSwapWithHttpInfo (string id, List<SwapInputV1> body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return FindSwapWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Find the item that results from swapping inputs of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">Swap pairs (swapIn, swapOut)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewV1</returns>
        public ApiResponse<ItemPreviewV1> FindSwapWithHeadersAndHttpInfo (string id, List<SwapInputV1> body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->FindSwap");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->FindSwap");

            var localVarPath = "/items/{id}/swap";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("FindSwap", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewV1)));
            }
        }

        /// <summary>
        /// Find the item that results from swapping inputs of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">Swap pairs (swapIn, swapOut)</param>
        /// <returns>Task of ItemPreviewV1</returns>
        public async System.Threading.Tasks.Task<ItemPreviewV1> FindSwapAsync (string id, List<SwapInputV1> body)
        {
             ApiResponse<ItemPreviewV1> localVarResponse = await FindSwapAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Find the item that results from swapping inputs of an item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">Swap pairs (swapIn, swapOut)</param>
        /// <returns>Task of ApiResponse (ItemPreviewV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemPreviewV1>> FindSwapAsyncWithHttpInfo (string id, List<SwapInputV1> body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->FindSwap");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->FindSwap");

            var localVarPath = "/items/{id}/swap";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            // CSRF token
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Status 0 (no HTTP response) and 504 are retried until retryTimeout ms have passed.
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse;
            int localVarStatusCode;
            while (true)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
                localVarStatusCode = (int) localVarResponse.StatusCode;
                if ((0 == localVarStatusCode || 504 == localVarStatusCode) &&
                    (localVarStopWatch.ElapsedMilliseconds <= retryTimeout) && (0 != retryTimeout))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("FindSwap", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<ItemPreviewV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemPreviewV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemPreviewV1)));
            }
        }
    }
}
