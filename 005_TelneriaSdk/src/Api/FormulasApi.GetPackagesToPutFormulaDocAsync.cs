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
        ///  Get formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of records to skip for pagination. (optional, default to 0)</param> 
        /// <param name="limit">Maximum number of items to return. (optional, default to 100)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>> GetPackagesAsyncWithHttpInfo (int? offset, int? limit)
        {
            var path_ = "/formulas/packages";

            var queryParams = new List<KeyValuePair<String, String>>();
            var pathParams = new Dictionary<String, String>();
            // This copies DefaultHeader, so the Accept and CSRF values set below override
            // configured defaults for this request only.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // A GET has no body, so the list is empty and the content type is left to
            // SelectHeaderContentType.
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // query params
            if (offset != null) queryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            // A null offset or limit is left out of the query entirely, so the server's defaults
            // apply (0 and 100 according to the parameter docs).
            if (limit != null) queryParams.AddRange(this.Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // authentication (SQCookie) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The CSRF header is added only when a key with this name is configured. Otherwise
                // the request goes out without it, and the server decides whether that is
                // accepted.
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // The stopwatch starts once, before the first attempt, so retryTimeout limits the
            // total time across all attempts rather than each single call.
            var stopwatchForGetPackages = new System.Diagnostics.Stopwatch();
            stopwatchForGetPackages.Start();
            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path_,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams,
                    httpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;

                // Retry rule: the loop repeats only while the status is 0 (no HTTP response was
                // received) or 504 Gateway Timeout, the elapsed time is still within retryTimeout,
                // and retryTimeout is not 0. Because && binds tighter than ||, any other status
                // leaves the loop on the first try. A retryTimeout of 0 turns off retrying
                // entirely. The time check runs only after a call has returned, so the total wait
                // can exceed retryTimeout by the length of one call. The loop does not pause
                // between attempts.
                if (localVarStatusCode != 0 &&
                    localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout ||
                    stopwatchForGetPackages.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    // ExceptionFactory decides whether this final response counts as a failure.
                    // This includes a status of 0 or 504 that is returned once retrying stops. If
                    // no factory is set, or it returns null, a response is returned whatever its
                    // status.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("GetPackages", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // Headers with the same name collapse into one dictionary key through
                    // ToDictionary. A repeated header name makes ToDictionary throw.
                    return new ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>(localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemPreviewListV1)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ItemPreviewListV1)));
                }
            } // while
            
        }

        /// <summary>
        ///  Import formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Import input</param>
        /// <returns>Task that resolves to FormulaPackageImportOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaPackageImportOutputV1> ImportPackageAsync (FormulaPackageImportInputV1 body = null)
        {
            // Only Data is returned, so the status and headers are dropped. Use the WithHttpInfo
            // variant to inspect them.
            ApiResponse<Telneria.Sdk.Model.FormulaPackageImportOutputV1> localVarResponse = await ImportPackageAsyncWithHttpInfo(body);
            return localVarResponse.Data;
        }

        /// <summary>
        ///  Import formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Import input</param>
        /// <returns>Task of ApiResponse (FormulaPackageImportOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.FormulaPackageImportOutputV1>> ImportPackageAsyncWithHttpInfo (FormulaPackageImportInputV1 body = null)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->ImportPackage");

            var path_ = "/formulas/packages/import";

            var queryParams = new List<KeyValuePair<String, String>>();
            var pathParams = new Dictionary<String, String>();
            // This is a per-request copy, so headers written here never change
            // Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // body cannot be null here because of the check above, so the else branch never runs.
            if (body != null) postBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            else
            {
                postBody = body;
            }


            // authentication (SQCookie) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // The stopwatch covers every attempt of this import together.
            var stopwatchForImportPackage = new System.Diagnostics.Stopwatch();
            stopwatchForImportPackage.Start();
            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams,
                    httpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;

                // The same retry rule applies here, but this request is a POST. If the first
                // attempt reached the server and only the response was lost (status 0 or 504), the
                // import is sent again.
                if (localVarStatusCode != 0 &&
                    localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout ||
                    stopwatchForImportPackage.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    // ExceptionFactory turns the final response into an exception. If it returns
                    // null, the response is wrapped and returned even when it is an error status.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("ImportPackage", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // The body is deserialized even for error statuses that pass the exception
                    // check. Data can therefore be null or partly filled.
                    return new ApiResponse<FormulaPackageImportOutputV1>(localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (FormulaPackageImportOutputV1)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaPackageImportOutputV1)));
                }
            } // while
            
        }

        /// <summary>
        ///  Set formula doc for a package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">name of the package</param>
        /// <param name="docName">name of the document to put</param>
        /// <param name="body"></param>
        /// <returns>Task that resolves to FormulaDocOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaDocOutputV1> PutFormulaDocAsync (string packageName, string docName, FormulaDocInputV1 body = null)
        {
            // Only Data is returned. Errors show up only if ExceptionFactory throws.
            ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> localVarResponse = await PutFormulaDocAsyncWithHttpInfo(packageName, docName, body);
            return localVarResponse.Data;
        }

        /// <summary>
        ///  Set formula doc for a package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">name of the package</param>
        /// <param name="docName">name of the document to put</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (FormulaDocOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1>> PutFormulaDocAsyncWithHttpInfo (string packageName, string docName, FormulaDocInputV1 body = null)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->PutFormulaDoc");
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->PutFormulaDoc");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->PutFormulaDoc");

            var path_ = "/formulas/docs/{packageName}/{docName}";

            var queryParams = new List<KeyValuePair<String, String>>();
            var pathParams = new Dictionary<String, String>();
            // This is a per-request copy of the default headers.
            var headerParams = new Dictionary<String, String>(this.Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = this.Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String localVarHttpHeaderAccept = this.Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                headerParams["Accept"] = localVarHttpHeaderAccept;

            // Both path values were null-checked above. They replace {packageName} and {docName}
            // in path_.
            if (packageName != null) pathParams.Add("packageName", this.Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            if (docName != null) pathParams.Add("docName", this.Configuration.ApiClient.ParameterToString(docName)); // path parameter
            // body is non-null after the checks above, so it is always serialized.
            if (body != null) postBody = this.Configuration.ApiClient.Serialize(body); // http body (model) parameter
            else
            {
                postBody = body;
            }


            // authentication (SQCookie) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // The stopwatch covers every attempt of this upload together.
            var stopwatchForPutFormulaDoc = new System.Diagnostics.Stopwatch();
            stopwatchForPutFormulaDoc.Start();
            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)await this.Configuration.ApiClient.CallApiAsync(path_,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams,
                    httpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;

                // The same retry rule applies to this POST. If an earlier attempt already reached
                // the server, a repeat sends the same document to the same package and document
                // name again.
                if (localVarStatusCode != 0 &&
                    localVarStatusCode != (int)System.Net.HttpStatusCode.GatewayTimeout ||
                    stopwatchForPutFormulaDoc.ElapsedMilliseconds > retryTimeout ||
                    retryTimeout == 0)
                {
                    // ExceptionFactory is consulted only after retrying stops, so transient
                    // statuses seen on earlier attempts never reach it.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("PutFormulaDoc", localVarResponse);
                        if (exception != null) throw exception;
                    }

                    // The status code is passed through unchanged. Callers that check Data should
                    // check the status first.
                    return new ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1>(localVarStatusCode,
                        localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.FormulaDocOutputV1)this.Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.FormulaDocOutputV1)));
                }
            } // while
            
        }

    }
}
