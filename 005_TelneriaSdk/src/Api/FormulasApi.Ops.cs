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
    public partial class FormulasApi : IFormulasApi, IApiAccessor
    {
        /// <summary>
        ///  Get formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">Number of records to skip for pagination. (optional, default to 0)</param> 
        /// <param name="limit">Maximum number of items to return. (optional, default to 100)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Telneria.Sdk.Model.ItemPreviewListV1</returns>
        public ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> GetPackagesWithHeadersAndHttpInfo (int? offset, int? limit, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 headerParams[item.Key] = item.Value;

            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)this.Configuration.ApiClient.CallApi(path_,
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
        /// <returns>Telneria.Sdk.Model.FormulaPackageImportOutputV1</returns>
        public Telneria.Sdk.Model.FormulaPackageImportOutputV1 ImportPackage (FormulaPackageImportInputV1 body)
        {
             ApiResponse<Telneria.Sdk.Model.FormulaPackageImportOutputV1> localVarResponse = ImportPackageWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        ///  Import formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Import input</param>
        /// <returns>ApiResponse of Telneria.Sdk.Model.FormulaPackageImportOutputV1</returns>
        public ApiResponse<Telneria.Sdk.Model.FormulaPackageImportOutputV1> ImportPackageWithHttpInfo (FormulaPackageImportInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return ImportPackageWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        ///  Import formula package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Import input</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Telneria.Sdk.Model.FormulaPackageImportOutputV1</returns>
        public ApiResponse<Telneria.Sdk.Model.FormulaPackageImportOutputV1> ImportPackageWithHeadersAndHttpInfo (FormulaPackageImportInputV1 body, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 headerParams[item.Key] = item.Value;

            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)this.Configuration.ApiClient.CallApi(path_,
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
        /// <returns>Telneria.Sdk.Model.FormulaDocOutputV1</returns>
        public Telneria.Sdk.Model.FormulaDocOutputV1 PutFormulaDoc (string packageName, string docName, FormulaDocInputV1 body)
        {
             ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> localVarResponse = PutFormulaDocWithHttpInfo(packageName, docName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        ///  Set formula doc for a package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">name of the package</param>
        /// <param name="docName">name of the document to put</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of Telneria.Sdk.Model.FormulaDocOutputV1</returns>
        public ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> PutFormulaDocWithHttpInfo (string packageName, string docName, FormulaDocInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return PutFormulaDocWithHeadersAndHttpInfo(packageName, docName, body, localVarHeaderParams);
        }

        /// <summary>
        ///  Set formula doc for a package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">name of the package</param>
        /// <param name="docName">name of the document to put</param>
        /// <param name="body"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of Telneria.Sdk.Model.FormulaDocOutputV1</returns>
        public ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> PutFormulaDocWithHeadersAndHttpInfo (string packageName, string docName, FormulaDocInputV1 body, Dictionary<String, String> customHeaders)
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
            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 headerParams[item.Key] = item.Value;

            while (true)
            {

                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)this.Configuration.ApiClient.CallApi(path_,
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

        /// <summary>
        /// Deploy formula package Deploys the specified package version.  Use &#x60;input.asNew&#x60; to create a new package version without affecting the current version. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package input</param>
        /// <returns>FormulaPackageOutputV1</returns>
        public FormulaPackageOutputV1 PutPackage (string packageName, FormulaPackageInputV1 body)
        {
             ApiResponse<FormulaPackageOutputV1> localVarResponse = PutPackageWithHttpInfo(packageName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Deploy formula package Deploys the specified package version.  Use &#x60;input.asNew&#x60; to create a new package version without affecting the current version. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package input</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        public ApiResponse<FormulaPackageOutputV1> PutPackageWithHttpInfo (string packageName, FormulaPackageInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return PutPackageWithHeadersAndHttpInfo(packageName, body, localVarHeaderParams);
        }

        /// <summary>
        /// Deploy formula package Deploys the specified package version.  Use &#x60;input.asNew&#x60; to create a new package version without affecting the current version. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package input</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        public ApiResponse<FormulaPackageOutputV1> PutPackageWithHeadersAndHttpInfo (string packageName, FormulaPackageInputV1 body, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'packageName' is set
            if (packageName == null) throw new ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->PutPackage");            
            
            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->PutPackage");            
            
            // The placeholder in braces is replaced from localVarPathParams.
            var localVarPath = "/formulas/packages/{packageName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // The defaults are copied into a new dictionary, so the Accept and CSRF entries set
            // below affect only this call and not Configuration.DefaultHeader.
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
            // Accept is set only when a value is selected. Otherwise any Accept from the default
            // headers stays.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // This fills the {packageName} placeholder in localVarPath. The null check above
            // already guarantees it is set.
            if (packageName != null) localVarPathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // The model is serialized to JSON text before sending. Only a raw byte array would be
            // passed through unchanged.
            if (body != null && body.GetType() != typeof(byte[])) {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else {
                localVarPostBody = body; // byte array
            }
            
            // The CSRF header is added only when the configured key, with its prefix, is
            // non-empty. Otherwise the request goes without it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                RestSharp.Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // Status 0 means no HTTP response arrived at all (connection or transport failure),
            // and 504 is a gateway timeout. Only these two outcomes are retried, and every other
            // status leaves the loop at once. A retryTimeout of 0 turns retrying off entirely. The
            // stopwatch starts only after the first call returns, so that call's own duration is
            // not counted against retryTimeout. Because the check is "<=", one more attempt can
            // start when the elapsed time equals the limit. For example, with retryTimeout 30000,
            // a new attempt may begin at 30000 ms and still run past it.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                // Each retry resends exactly the same path, query, body and headers, including the
                // CSRF value read before the first call. For this PUT, a repeated attempt deploys
                // the same package input again.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.PUT,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }

            // After retries this may still be 0 or 504 if the time ran out.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            // Only the final response, after retries, reaches ExceptionFactory. With no factory,
            // error statuses come back inside ApiResponse instead of being thrown. The factory may
            // also return null to let the response through.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("PutPackage", localVarResponse);
                if (exception != null) throw exception;
            }

            

            // ToDictionary throws if the response carries the same header name twice. Header
            // values are flattened to strings here.
            return new ApiResponse<FormulaPackageOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary ( x => x.Name, x => x.Value.ToString ()),
                (FormulaPackageOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaPackageOutputV1)));
        }

        /// <summary>
        /// Invoke a formula from a given package version
        /// </summary>
      /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date of the requested results.  Defaults to the capsule start. (optional)</param>
        /// <param name="end">The end date of the requested results.  Defaults to the capsule end. (optional)</param>
        /// <param name="formula"> (optional)</param>
        /// <param name="function"> (optional)</param>
        /// <param name="parameters"> (optional)</param>
        /// <param name="fragments">List of fragments that can be referred to in the formula (optional)</param>
        /// <param name="root"> (optional)</param>
        /// <param name="reduceFormula"> (optional)</param>
        /// <param name="offset"> (optional)</param>
        /// <param name="limit"> (optional)</param>
        /// <param name="timeFormat"> (optional)</param>
        /// <returns>FormulaRunOutputV1</returns>
        public FormulaRunOutputV1 RunFormula (string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat = null)
        {
             ApiResponse<FormulaRunOutputV1> localVarResponse = RunFormulaWithHttpInfo(start, end, formula, function, parameters, fragments, root, reduceFormula, offset, limit, timeFormat);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Invoke a formula from a given package version
        /// </summary>
      /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date of the requested results.  Defaults to the capsule start. (optional)</param>
        /// <param name="end">The end date of the requested results.  Defaults to the capsule end. (optional)</param>
        /// <param name="formula"> (optional)</param>
        /// <param name="function"> (optional)</param>
        /// <param name="parameters"> (optional)</param>
        /// <param name="fragments">List of fragments that can be referred to in the formula (optional)</param>
        /// <param name="root"> (optional)</param>
        /// <param name="reduceFormula"> (optional)</param>
        /// <param name="offset"> (optional)</param>
        /// <param name="limit"> (optional)</param>
        /// <param name="timeFormat"> (optional)</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        public ApiResponse<FormulaRunOutputV1> RunFormulaWithHttpInfo (string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat = null)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return RunFormulaWithHeadersAndHttpInfo(start, end, formula, function, parameters, fragments, root, reduceFormula, offset, limit, timeFormat, localVarHeaderParams);
        }

        /// <summary>
        /// Invoke a formula from a given package version
        /// </summary>
      /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">The start date of the requested results.  Defaults to the capsule start. (optional)</param>
        /// <param name="end">The end date of the requested results.  Defaults to the capsule end. (optional)</param>
        /// <param name="formula"> (optional)</param>
        /// <param name="function"> (optional)</param>
        /// <param name="parameters"> (optional)</param>
        /// <param name="fragments">List of fragments that can be referred to in the formula (optional)</param>
        /// <param name="root"> (optional)</param>
        /// <param name="reduceFormula"> (optional)</param>
        /// <param name="offset"> (optional)</param>
        /// <param name="limit"> (optional)</param>
        /// <param name="timeFormat"> (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        public ApiResponse<FormulaRunOutputV1> RunFormulaWithHeadersAndHttpInfo (string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat, Dictionary<String, String> customHeaders)
        {

            // Same path as RunFormula_0, but sent as GET with every input in the query string.
            var localVarPath = "/formulas/run";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // This is a per-call copy of the default headers. Changes below do not touch the
            // shared defaults.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;
    
            // This GET carries no body, so no content types are listed.
            String[] localVarHttpContentTypes = new String[] {
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
    
            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when a value is selected from the list.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
             // A null argument leaves its key out of the query entirely. An empty string is still
             // sent as the key with an empty value.
             if (start != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
             if (end != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
             if (formula != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "formula", formula)); // query parameter
             if (function != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "function", function)); // query parameter
             // "multi" sends one query pair per list item rather than one joined value. For
             // example, ["a","b"] becomes parameters=a&parameters=b. An empty list adds no pairs,
             // and a null list is skipped.
             if (parameters != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "parameters", parameters)); // query parameter
             // The fragments list is expanded the same way, one "fragments" pair per item.
             if (fragments != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "fragments", fragments)); // query parameter
             if (root != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "root", root)); // query parameter
             if (reduceFormula != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "reduceFormula", reduceFormula)); // query parameter
             // A null offset is omitted, but 0 is sent as offset=0.
             if (offset != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
             // A null limit is omitted, but 0 is sent as limit=0.
             if (limit != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
             if (timeFormat != null)
                 localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "timeFormat", timeFormat)); // query parameter
            
            // The header is skipped when the CSRF key is missing or empty.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // The same retry rule applies here: only status 0 or 504 is retried, and only while
            // the elapsed time since the first reply is within retryTimeout. A retryTimeout of 0
            // means a single attempt.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }

            // After retries this may still be 0 or 504 if the time ran out.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("RunFormula", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws on a repeated header name in the response.
            return new ApiResponse<FormulaRunOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary ( x => x.Name, x => x.Value.ToString ()),
                (FormulaRunOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaRunOutputV1)));
        }

        /// <summary>
        /// Invoke a simple formula synchronously To be used with caution, as the formula input is JSON encoded in the query parameter, potentially encountering a 4k limit.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula input from the default package version</param>
        /// <returns>FormulaRunOutputV1</returns>
        public FormulaRunOutputV1 RunFormula_0 (FormulaRunInputV1 body)
        {
             ApiResponse<FormulaRunOutputV1> localVarResponse = RunFormula_0WithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Invoke a simple formula synchronously To be used with caution, as the formula input is JSON encoded in the query parameter, potentially encountering a 4k limit.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula input from the default package version</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        public ApiResponse<FormulaRunOutputV1> RunFormula_0WithHttpInfo (FormulaRunInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return RunFormula_0WithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Invoke a simple formula synchronously To be used with caution, as the formula input is JSON encoded in the query parameter, potentially encountering a 4k limit.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula input from the default package version</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        public ApiResponse<FormulaRunOutputV1> RunFormula_0WithHeadersAndHttpInfo (FormulaRunInputV1 body, Dictionary<String, String> customHeaders)
        {

            // verify the required parameter 'body' is set
            if (body == null) throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->RunFormula_0");

            // Same path as RunFormula, but sent as POST with the input in the body.
            var localVarPath = "/formulas/run";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // This is a per-call copy of the default headers.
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
            // Accept is set only when a value is selected from the list.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // The body is serialized to JSON, and the null check at the top keeps it non-null
            // here.
            if (body != null && body.GetType() != typeof(byte[])) {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else {
                localVarPostBody = body; // byte array
            }
            
            // The header is skipped when the CSRF key is missing or empty.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // This POST is retried under the same rule, resending the serialized body each time.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.POST,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }

            // After retries this may still be 0 or 504 if the time ran out.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("RunFormula_0", localVarResponse);
                if (exception != null) throw exception;
            }

            

            // ToDictionary throws on a repeated header name in the response.
            return new ApiResponse<FormulaRunOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary ( x => x.Name, x => x.Value.ToString ()),
                (FormulaRunOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaRunOutputV1)));
        }

        /// <summary>
        /// Creates a new a calculated item from a function Re-creates a calculated item based on the provided function input.  To change a calculated signal into a function, use workstep_update_calculation. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of calculated item to re-create using the provided function</param>
        /// <param name="body">properties to initialize the created item (optional)</param>
        /// <returns>CalculatedItemOutputV1</returns>
        public CalculatedItemOutputV1 UpdateFunction (string id, FunctionInputV1 body)
        {
             ApiResponse<CalculatedItemOutputV1> localVarResponse = UpdateFunctionWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Creates a new a calculated item from a function Re-creates a calculated item based on the provided function input.  To change a calculated signal into a function, use workstep_update_calculation. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of calculated item to re-create using the provided function</param>
        /// <param name="body">properties to initialize the created item (optional)</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public ApiResponse<CalculatedItemOutputV1> UpdateFunctionWithHttpInfo (string id, FunctionInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return UpdateFunctionWithHeadersAndHttpInfo(id, body, localVarHeaderParams);
        }

        /// <summary>
        /// Creates a new a calculated item from a function Re-creates a calculated item based on the provided function input.  To change a calculated signal into a function, use workstep_update_calculation. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of calculated item to re-create using the provided function</param>
        /// <param name="body">properties to initialize the created item (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public ApiResponse<CalculatedItemOutputV1> UpdateFunctionWithHeadersAndHttpInfo (string id, FunctionInputV1 body, Dictionary<String, String> customHeaders)
        {
            
            // verify the required parameter 'id' is set
            if (id == null) throw new ApiException(400, "Missing required parameter 'id' when calling FormulasApi->UpdateFunction");            
            
            // The placeholder in braces is replaced from localVarPathParams.
            var localVarPath = "/formulas/functions/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            // This is a per-call copy of the default headers.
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
            // Accept is set only when a value is selected from the list.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;
            
            // This fills the {id} placeholder in localVarPath. The null check above guarantees it
            // is set.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Body is optional here. A null body falls to the else branch, so the request is sent
            // with a null body.
            if (body != null && body.GetType() != typeof(byte[])) {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else {
                localVarPostBody = body; // byte array
            }
            
            // The header is skipped when the CSRF key is missing or empty.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers
            foreach (KeyValuePair<string, string> item in customHeaders)
                 localVarHeaderParams[item.Key] = item.Value;

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath,
                RestSharp.Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // This PUT is retried on status 0 or 504 until retryTimeout passes. A retryTimeout of
            // 0 disables it.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, RestSharp.Method.PUT,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }

            // After retries this may still be 0 or 504 if the time ran out.
            int localVarStatusCode = (int) localVarResponse.StatusCode;
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("UpdateFunction", localVarResponse);
                if (exception != null) throw exception;
            }

            

            // ToDictionary throws on a repeated header name in the response.
            return new ApiResponse<CalculatedItemOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary ( x => x.Name, x => x.Value.ToString ()),
                (CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(CalculatedItemOutputV1)));
        }

        /// <summary>
        /// Create a formula item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>FormulaItemOutputV1</returns>
        public FormulaItemOutputV1 CreateItem (FormulaItemInputV1 body)
        {
             ApiResponse<FormulaItemOutputV1> localVarResponse = CreateItemWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StatusMessageBase</returns>
        public StatusMessageBase ClearCache ()
        {
             ApiResponse<StatusMessageBase> localVarResponse = ClearCacheWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> ClearCacheWithHttpInfo ()
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return ClearCacheWithHeadersAndHttpInfo(localVarHeaderParams);
        }

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public ApiResponse<StatusMessageBase> ClearCacheWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders)
        {

            var localVarPath = "/formulas/clear-cache";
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
                    Exception exception = ExceptionFactory("ClearCache", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> ClearCacheAsync ()
        {
             ApiResponse<StatusMessageBase> localVarResponse = await ClearCacheAsyncWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ClearCacheAsyncWithHttpInfo ()
        {

            var localVarPath = "/formulas/clear-cache";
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
                    Exception exception = ExceptionFactory("ClearCache", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            }
        }

        /// <summary>
        /// Compile a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">The formula to compile</param>
        /// <param name="parameters">Parameters of the formula, as name=id</param>
        /// <returns>FormulaCompileOutputV1</returns>
        public FormulaCompileOutputV1 CompileFormula (string formula, List<string> parameters)
        {
             ApiResponse<FormulaCompileOutputV1> localVarResponse = CompileFormulaWithHttpInfo(formula, parameters);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Compile a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">The formula to compile</param>
        /// <param name="parameters">Parameters of the formula, as name=id</param>
        /// <returns>ApiResponse of FormulaCompileOutputV1</returns>
        public ApiResponse<FormulaCompileOutputV1> CompileFormulaWithHttpInfo (string formula, List<string> parameters)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CompileFormulaWithHeadersAndHttpInfo(formula, parameters, localVarHeaderParams);
        }

        /// <summary>
        /// Compile a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">The formula to compile</param>
        /// <param name="parameters">Parameters of the formula, as name=id</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaCompileOutputV1</returns>
        public ApiResponse<FormulaCompileOutputV1> CompileFormulaWithHeadersAndHttpInfo (string formula, List<string> parameters, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'formula' is set
            if (formula == null)
                throw new ApiException(400, "Missing required parameter 'formula' when calling FormulasApi->CompileFormula");

            var localVarPath = "/formulas/compile";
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

            if (formula != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "formula", formula)); // query parameter
            if (parameters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "parameters", parameters)); // query parameter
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
                    Exception exception = ExceptionFactory("CompileFormula", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<FormulaCompileOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (FormulaCompileOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaCompileOutputV1)));
            }
        }

        /// <summary>
        /// Compile a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">The formula to compile</param>
        /// <param name="parameters">Parameters of the formula, as name=id</param>
        /// <returns>Task of FormulaCompileOutputV1</returns>
        public async System.Threading.Tasks.Task<FormulaCompileOutputV1> CompileFormulaAsync (string formula, List<string> parameters)
        {
             ApiResponse<FormulaCompileOutputV1> localVarResponse = await CompileFormulaAsyncWithHttpInfo(formula, parameters);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Compile a formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">The formula to compile</param>
        /// <param name="parameters">Parameters of the formula, as name=id</param>
        /// <returns>Task of ApiResponse (FormulaCompileOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<FormulaCompileOutputV1>> CompileFormulaAsyncWithHttpInfo (string formula, List<string> parameters)
        {
            // verify the required parameter 'formula' is set
            if (formula == null)
                throw new ApiException(400, "Missing required parameter 'formula' when calling FormulasApi->CompileFormula");

            var localVarPath = "/formulas/compile";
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

            if (formula != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "formula", formula)); // query parameter
            if (parameters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "parameters", parameters)); // query parameter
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
                    Exception exception = ExceptionFactory("CompileFormula", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<FormulaCompileOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (FormulaCompileOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(FormulaCompileOutputV1)));
            }
        }

        /// <summary>
        /// Create a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>CalculatedItemOutputV1</returns>
        public CalculatedItemOutputV1 CreateFunction (FunctionInputV1 body)
        {
             ApiResponse<CalculatedItemOutputV1> localVarResponse = CreateFunctionWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public ApiResponse<CalculatedItemOutputV1> CreateFunctionWithHttpInfo (FunctionInputV1 body)
        {
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>();

            return CreateFunctionWithHeadersAndHttpInfo(body, localVarHeaderParams);
        }

        /// <summary>
        /// Create a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public ApiResponse<CalculatedItemOutputV1> CreateFunctionWithHeadersAndHttpInfo (FunctionInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->CreateFunction");

            var localVarPath = "/formulas/functions";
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
                    Exception exception = ExceptionFactory("CreateFunction", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<CalculatedItemOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(CalculatedItemOutputV1)));
            }
        }

        /// <summary>
        /// Create a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of CalculatedItemOutputV1</returns>
        public async System.Threading.Tasks.Task<CalculatedItemOutputV1> CreateFunctionAsync (FunctionInputV1 body)
        {
             ApiResponse<CalculatedItemOutputV1> localVarResponse = await CreateFunctionAsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Create a function
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<CalculatedItemOutputV1>> CreateFunctionAsyncWithHttpInfo (FunctionInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling FormulasApi->CreateFunction");

            var localVarPath = "/formulas/functions";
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
                    Exception exception = ExceptionFactory("CreateFunction", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<CalculatedItemOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(CalculatedItemOutputV1)));
            }
        }
    }
}
