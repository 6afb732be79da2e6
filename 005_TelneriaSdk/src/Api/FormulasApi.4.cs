using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class FormulasApi : IFormulasApi, IApiAccessor
    {
        /// <summary>
        /// Gets information about a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>CalculatedItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<CalculatedItemOutputV1>> GetFunctionAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetFunction");

            var path = "/formulas/functions/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Starts from a copy of DefaultHeader, so setting Accept or the CSRF header here never
            // changes the shared configuration.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // With an empty list there is no preferred content type; a GET sends no body, so
            // whatever the client picks is not used.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
        "application/vnd.telneria.v1+json"        };
            String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // The Accept header is set only when SelectHeaderAccept returns a value; a null leaves
            // any Accept from DefaultHeader in place.
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;


                                                // The value replaces the {id} placeholder in the
                                                // path, so the key must match the placeholder name
                                                // exactly.
                                                pathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The CSRF header is only added when a non-empty key is configured; otherwise the
            // request goes out without it.
            if (!string.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))){
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            // Started once before the loop, so the time limit covers all attempts together, not
            // each attempt.
            watch.Start();

            // make the HTTP request with retries
            while (true)
            {
                // The same path, query, header and parameter collections are sent on every
                // attempt, so nothing in the loop may change them between retries.
                IRestResponse response = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Check the HTTP status code, and retry if appropriate.
                int statusCodeInt = (int)response.StatusCode;
                // Status 0 means no HTTP answer came back at all; it and 504 are the only codes
                // retried. A retryTimeout of 0 turns retries off, so the first response is always
                // returned. There is no delay between attempts, so a quick failure is resent at
                // once until the stopwatch passes retryTimeout.
                if ((statusCodeInt == 0 || statusCodeInt == 504) && (watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                    continue;

                // With no ExceptionFactory set, any status, including a final 0 or 504 after the
                // time runs out, is passed to Deserialize and returned rather than thrown.
                if (ExceptionFactory != null)
                {
                    // The operation name passed here is the one the factory sees in its error, so
                    // it has to match this method and not the Async method name.
                    Exception exception = ExceptionFactory("GetFunction", response);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<CalculatedItemOutputV1>(statusCodeInt,
                                                               response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(CalculatedItemOutputV1)));
            }
        }

        /// <summary>
        /// Gets information about a formula 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>FormulaItemOutputV1</returns>
        public async System.Threading.Tasks.Task<FormulaItemOutputV1> GetItemAsync (string id)
        {
            // Returns only the body; the status and headers from the response are dropped.
            ApiResponse<FormulaItemOutputV1> localVarResponse = await GetItemAsyncWithHttpInfo(id);
            return localVarResponse.Data;

        }
        
        /// <summary>
        /// Gets information about a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <returns>FormulaItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FormulaItemOutputV1>> GetItemAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetItem");

            var path = "/formulas/items/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
        "application/vnd.telneria.v1+json"        };
            String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;


                                                // The key fills the {id} placeholder in
                                                // "/formulas/items/{id}".
                                                pathParams.Add("id", this.Configuration.ApiClient.ParameterToString(id)); // path parameter

            if (!string.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))){
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request with retries
            while (true)
            {
                IRestResponse response = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Check the HTTP status code, and retry if appropriate.
                int statusCodeInt = (int)response.StatusCode;
                // Same retry rule as GetFunction: only status 0 or 504, only while elapsed time is
                // within a non-zero retryTimeout, with no pause between tries.
                if ((statusCodeInt == 0 || statusCodeInt == 504) && (watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetItem", response);
                    if (exception != null) throw exception;
                }

                // The HTTP status is returned alongside the body, so callers using the
                // WithHttpInfo form can still see a final 0 or 504.
                return new ApiResponse<FormulaItemOutputV1>(statusCodeInt,
                                                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                                                            (FormulaItemOutputV1)Configuration.ApiClient.Deserialize(response, typeof(FormulaItemOutputV1)));
            }
        }

        /// <summary>
        /// Gets information about a package 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param>
        /// <returns>FormulaPackageOutputV1</returns>
        public async System.Threading.Tasks.Task<FormulaPackageOutputV1> GetPackageAsync (string packageName)
        {
            // Returns only the deserialized package; status and headers are discarded.
            ApiResponse<FormulaPackageOutputV1> localVarResponse = await GetPackageAsyncWithHttpInfo(packageName);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets information about a package 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param>
        /// <returns>FormulaPackageOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<FormulaPackageOutputV1>> GetPackageAsyncWithHttpInfo (string packageName)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->GetPackage");

            var path = "/formulas/packages/{packageName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
        "application/vnd.telneria.v1+json"        };
            String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;


                                                // The key must match the {packageName} placeholder
                                                // in the path, or the placeholder stays in the URL.
                                                pathParams.Add("packageName", this.Configuration.ApiClient.ParameterToString(packageName)); // path parameter

            if (!string.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))){
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request with retries
            while (true)
            {
                IRestResponse response = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Check the HTTP status code, and retry if appropriate.
                int statusCodeInt = (int)response.StatusCode;
                // Same retry rule as the other calls; a package lookup that keeps timing out is
                // resent until retryTimeout passes.
                if ((statusCodeInt == 0 || statusCodeInt == 504) && (watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetPackage", response);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<FormulaPackageOutputV1>(statusCodeInt,
                                                               response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (FormulaPackageOutputV1) Configuration.ApiClient.Deserialize(response, typeof(FormulaPackageOutputV1)));
            }
        }

        /// <summary>
        /// Gets full information about all available packages 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset"> (optional, default to 0)</param>
        /// <param name="limit"> (optional, default to 10)</param>
        /// <returns>ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<ItemPreviewListV1> GetPackagesAsync (int? offset, int? limit)
        {
            // Nulls are passed through as they are, so the server's own defaults for offset and
            // limit apply when they are left out.
            ApiResponse<ItemPreviewListV1> localVarResponse = await GetPackagesAsyncWithHttpInfo(offset, limit);
            return localVarResponse.Data;

        }

        /// <summary>
        /// Gets full information about all available packages 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset"> (optional, default to 0)</param>
        /// <param name="limit"> (optional, default to 10)</param>
        /// <returns>ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<ItemPreviewListV1>> GetPackagesAsyncWithHttpInfo (int? offset, int? limit)
        {

            var path = "/formulas/packages";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
        "application/vnd.telneria.v1+json"        };
            String httpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;
 // A query parameter is only added when a value is given; a null offset leaves it out entirely
 // rather than sending 0. For example offset 20 with limit 10 asks for the third page of ten.
 if (offset != null) queryParams.Add(new KeyValuePair<String, String>("offset", this.Configuration.ApiClient.ParameterToString(offset))); // query parameter
 // A null limit is omitted in the same way, leaving the page size to the server.
 if (limit != null) queryParams.Add(new KeyValuePair<String, String>("limit", this.Configuration.ApiClient.ParameterToString(limit))); // query parameter
            if (!string.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf"))){
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Start the stopwatch.
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // make the HTTP request with retries
            while (true)
            {
                IRestResponse response = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Check the HTTP status code, and retry if appropriate.
                int statusCodeInt = (int)response.StatusCode;
                // Retries here repeat the same offset and limit, so a retried page is the same
                // page.
                if ((statusCodeInt == 0 || statusCodeInt == 504) && (watch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                    continue;

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetPackages", response);
                    if (exception != null) throw exception;
                }

                // The list is returned for a single page only; callers advance offset by limit
                // themselves to get the rest.
                return new ApiResponse<ItemPreviewListV1>(statusCodeInt,
                                                          response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(ItemPreviewListV1)));
            }
        }
    }
}
