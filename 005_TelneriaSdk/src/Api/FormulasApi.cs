using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;

namespace Telneria.Sdk.Api {
    public partial class FormulasApi : IFormulasApi, Telneria.Sdk.Client.IApiAccessor {
        /// <summary>
        /// Creates a formula item Creates a formula item by first creating a temporary item and setting its type to Asset.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula item to create</param>
        /// <returns>Formula item created</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> CreateItemWithHttpInfo (Telneria.Sdk.Model.FormulaItemInputV1 body) { 
            // This passes an empty header set, so only the default headers and the configured key
            // are sent.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            // The blocking path is the one that retries on 0 or 504 within retryTimeout.
            return CreateItemWithHeadersAndHttpInfo(body, customHeaders);
        }

        /// <summary>
        /// Creates a formula item Creates a formula item by first creating a temporary item and setting its type to Asset.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula item to create</param>
        /// <param name="customHeaders">Headers to insert into the request (e.g. returned by a server-side "GetAuthHeaders" call)</param>
        /// <returns>Formula item created</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> CreateItemWithHeadersAndHttpInfo (Telneria.Sdk.Model.FormulaItemInputV1 body, Dictionary<String, String> customHeaders) { 
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling FormulasApi->CreateItem");

            var path = "/formulas/items";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This copies the configured default headers, so adding entries for this call never
            // changes the shared default set.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Content-Type is always the versioned JSON media type here, because this is the only
            // endpoint in this set that sends a body.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when SelectHeaderAccept returns a value. On null, any Accept
            // entry from the default headers stays in place.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // The body is serialized once, before the retry loop. A byte array would be passed
            // through as raw content instead of being turned into JSON.
            if (body != null && body.GetType() != typeof(byte[])) { // binary (e.g. file) parameter
                postBody = Configuration.ApiClient.Serialize(body); 
            } else {
                postBody = body;
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is added only when a non-empty key with its prefix is configured.
                // Otherwise the request goes out without it.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers (such as auth)
            foreach (var item in customHeaders) headerParams[item.Key] = item.Value;

            // The timer starts only after the request is fully assembled, so the retry window
            // counts time spent on attempts and nothing before them. It is a local variable, so
            // every call gets its own full retryTimeout budget.
            var executionTimer = new System.Diagnostics.Stopwatch();
            executionTimer.Start();

            // The same path, headers and already-serialized body are sent again on every pass.
            // Anything that must change between attempts would have to be rebuilt inside this
            // loop.
            while (true) {
                // make the HTTP request
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // A status of 0 means no HTTP response arrived at all, such as a dropped
                // connection or a client-side timeout. The retry check below treats that the same
                // as a 504.
                int statusCode = (int) response.StatusCode;

                // If we experience a timeout/gateway timeout and our retryTimeout has not expired, try the request again.
                // We do this rather than allowing the timeout because in some cases IIS will cancel the backend work
                // request on a timeout. This is problematic because we want the work to keep going on the backend even
                // if the request to start the work times out. This way, if you make a simple request such as an import,
                // and you don't even see it because the IIS request did not complete in time, in 1 second the request
                // will be retried and the IIS request will come back instantaneously because the job's status will have
                // changed to "Running".
                if ((statusCode == 0 || statusCode == 504) && (executionTimer.ElapsedMilliseconds <= this.retryTimeout) && this.retryTimeout != 0) {
                    // This jumps straight back to a new POST. A create request can therefore reach
                    // the server more than once if an earlier attempt timed out after the server
                    // had already acted on it.
                    continue;
                }

                // With no ExceptionFactory set, every status except a retried one comes back as an
                // ApiResponse and nothing is thrown. Callers then have to check the status code
                // themselves.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("CreateItem", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws if the response has two headers with the same name. Header
                // values are flattened with ToString.
                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.FormulaItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaItemOutputV1)));

            }
            
        }

        /// <summary>
        /// Creates a formula item Creates a formula item by first creating a temporary item and setting its type to Asset.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula item to create</param>
        /// <returns>Task of FormulaItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaItemOutputV1> CreateItemAsync (Telneria.Sdk.Model.FormulaItemInputV1 body) { 
             // This await goes through the async path, which makes a single attempt with no retry
             // and no custom headers.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> localVarResponse = await CreateItemAsyncWithHttpInfo(body);

             // Only the deserialized body is kept. Status code and headers are dropped, and Data
             // can be null if deserialization produced nothing.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Creates a formula item Creates a formula item by first creating a temporary item and setting its type to Asset.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula item to create</param>
        /// <returns>Task of ApiResponse (FormulaItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>> CreateItemAsyncWithHttpInfo (Telneria.Sdk.Model.FormulaItemInputV1 body) { 
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling FormulasApi->CreateItem");

            var path = "/formulas/items";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // This is a per-call copy of the default headers, so the Accept and key headers set
            // below do not leak into later requests.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // Serialization happens before sending. Serializer errors surface here, before any
            // network call.
            if (body != null && body.GetType() != typeof(byte[])) { // binary (e.g. file) parameter
                postBody = Configuration.ApiClient.Serialize(body); 
            } else {
                postBody = body;
            }

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The key header is added only when a non-empty key with its prefix is configured.
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // Unlike the blocking version, a 0 or 504 here is not retried. It goes straight to
            // ExceptionFactory or is returned.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory, any status, including 0 or 504, is returned as an
            // ApiResponse without throwing.
            if (ExceptionFactory != null) {
                Exception exception = ExceptionFactory("CreateItem", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaItemOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.FormulaItemOutputV1)));
            
        }

        /// <summary>
        /// Deletes a Formula Doc Deletes a Formula Doc.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>StatusMessageBase</returns>
        public Telneria.Sdk.Model.StatusMessageBase DeleteFormulaDoc (string packageName, string docName) { 
             // Only Data is returned. The status code and headers are discarded.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = DeleteFormulaDocWithHttpInfo(packageName, docName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Deletes a Formula Doc Deletes a Formula Doc.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> DeleteFormulaDocWithHttpInfo (string packageName, string docName) { 
            // This passes an empty header set, so the request carries only the default headers and
            // the configured key.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            return DeleteFormulaDocWithHeadersAndHttpInfo(packageName, docName, customHeaders);
        }

        /// <summary>
        /// Deletes a Formula Doc Deletes a Formula Doc.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <param name="customHeaders">Headers to insert into the request (e.g. returned by a server-side "GetAuthHeaders" call)</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> DeleteFormulaDocWithHeadersAndHttpInfo (string packageName, string docName, Dictionary<String, String> customHeaders) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeleteFormulaDoc");
            
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->DeleteFormulaDoc");

            // The placeholders are replaced from pathParams by the names packageName and docName.
            // Those keys must match these braces exactly.
            var path = "/formulas/docs/{packageName}/{docName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The empty list means this DELETE declares no body media type, and postBody stays
            // null.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // Values go through ParameterToString before substitution. The null guards above mean
            // both entries are always added by the time this line runs.
            if (docName != null) pathParams.Add("docName", Configuration.ApiClient.ParameterToString(docName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers (such as auth)
            foreach (var item in customHeaders) headerParams[item.Key] = item.Value;

            // The retry window is measured from here, after all parameters are built.
            var executionTimer = new System.Diagnostics.Stopwatch();
            executionTimer.Start();

            // The same DELETE is reissued on each pass. Repeating a delete is expected to leave
            // the server in the same state, but a later attempt may report the document as already
            // gone.
            while (true) {
                // make the HTTP request
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                    Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // A status of 0 means no HTTP response arrived. It is retried together with 504
                // below.
                int statusCode = (int) response.StatusCode;

                // If we experience a timeout/gateway timeout and our retryTimeout has not expired, try the request again.
                // We do this rather than allowing the timeout because in some cases IIS will cancel the backend work
                // request on a timeout. This is problematic because we want the work to keep going on the backend even
                // if the request to start the work times out. This way, if you make a simple request such as an import,
                // and you don't even see it because the IIS request did not complete in time, in 1 second the request
                // will be retried and the IIS request will come back instantaneously because the job's status will have
                // changed to "Running".
                if ((statusCode == 0 || statusCode == 504) && (executionTimer.ElapsedMilliseconds <= this.retryTimeout) && this.retryTimeout != 0) {
                    // This goes straight back to a new request with no delay between attempts.
                    continue;
                }

                // With no ExceptionFactory, error statuses are returned as ordinary responses.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("DeleteFormulaDoc", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws on duplicate header names in the response.
                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.StatusMessageBase)));

            }
            
        }

        /// <summary>
        /// Deletes a Formula Doc Deletes a Formula Doc.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.StatusMessageBase> DeleteFormulaDocAsync (string packageName, string docName) { 
             // The async path makes one attempt with no retry and no custom headers.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = await DeleteFormulaDocAsyncWithHttpInfo(packageName, docName);

             // Data may be null when the response body does not deserialize.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Deletes a Formula Doc Deletes a Formula Doc.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> DeleteFormulaDocAsyncWithHttpInfo (string packageName, string docName) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeleteFormulaDoc");
            
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->DeleteFormulaDoc");

            // The placeholder names must match the pathParams keys added below.
            var path = "/formulas/docs/{packageName}/{docName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // Both path values are always present here because of the null checks earlier in the
            // method.
            if (docName != null) pathParams.Add("docName", Configuration.ApiClient.ParameterToString(docName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // A 0 or 504 is not retried on this path.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, failures come back as responses rather than exceptions.
            if (ExceptionFactory != null) {
                Exception exception = ExceptionFactory("DeleteFormulaDoc", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            
        }

        /// <summary>
        /// Delete a formula package Delete a formula package by its name
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <returns>StatusMessageBase</returns>
        public Telneria.Sdk.Model.StatusMessageBase DeletePackage (string packageName) { 
             // Only Data is returned. The status and headers are dropped.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = DeletePackageWithHttpInfo(packageName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Delete a formula package Delete a formula package by its name
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> DeletePackageWithHttpInfo (string packageName) { 
            // This passes an empty header set, so no custom headers are added.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            return DeletePackageWithHeadersAndHttpInfo(packageName, customHeaders);
        }

        /// <summary>
        /// Delete a formula package Delete a formula package by its name
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="customHeaders">Headers to insert into the request (e.g. returned by a server-side "GetAuthHeaders" call)</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> DeletePackageWithHeadersAndHttpInfo (string packageName, Dictionary<String, String> customHeaders) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeletePackage");

            // The {packageName} placeholder is filled from pathParams under the same key.
            var path = "/formulas/packages/{packageName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers (such as auth)
            foreach (var item in customHeaders) headerParams[item.Key] = item.Value;

            // The timer starts after request assembly, so only time spent on attempts counts
            // toward retryTimeout.
            var executionTimer = new System.Diagnostics.Stopwatch();
            executionTimer.Start();

            // The identical DELETE is resent on each retry. A later attempt may see the package
            // already removed by an earlier attempt that timed out.
            while (true) {
                // make the HTTP request
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                    Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Status 0 means no response was received and is handled the same as 504.
                int statusCode = (int) response.StatusCode;

                // If we experience a timeout/gateway timeout and our retryTimeout has not expired, try the request again.
                // We do this rather than allowing the timeout because in some cases IIS will cancel the backend work
                // request on a timeout. This is problematic because we want the work to keep going on the backend even
                // if the request to start the work times out. This way, if you make a simple request such as an import,
                // and you don't even see it because the IIS request did not complete in time, in 1 second the request
                // will be retried and the IIS request will come back instantaneously because the job's status will have
                // changed to "Running".
                if ((statusCode == 0 || statusCode == 504) && (executionTimer.ElapsedMilliseconds <= this.retryTimeout) && this.retryTimeout != 0) {
                    // The next attempt starts immediately with no delay.
                    continue;
                }

                // With no ExceptionFactory, error statuses reach the caller as ordinary responses.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("DeletePackage", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws if the response repeats a header name.
                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.StatusMessageBase)));

            }
            
        }

        /// <summary>
        /// Delete a formula package Delete a formula package by its name
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <returns>Task of StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.StatusMessageBase> DeletePackageAsync (string packageName) { 
             // The async path makes a single attempt with no retry and no custom headers.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = await DeletePackageAsyncWithHttpInfo(packageName);

             return localVarResponse.Data;

        }

        /// <summary>
        /// Delete a formula package Delete a formula package by its name
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> DeletePackageAsyncWithHttpInfo (string packageName) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeletePackage");

            // The placeholder is filled from the packageName entry in pathParams.
            var path = "/formulas/packages/{packageName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // No retry happens on 0 or 504 in this method.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, a failure is returned rather than thrown.
            if (ExceptionFactory != null) {
                Exception exception = ExceptionFactory("DeletePackage", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            
        }

        /// <summary>
        /// Returns list of constant names Returns a list of constant names which may be used in a formula.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;string&gt;</returns>
        public List<string> GetConstantNameList () { 
             // Only the list is returned, and it may be null.
             Telneria.Sdk.Client.ApiResponse<List<string>> localVarResponse = GetConstantNameListWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns list of constant names Returns a list of constant names which may be used in a formula.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        public Telneria.Sdk.Client.ApiResponse<List<string>> GetConstantNameListWithHttpInfo () { 
            // This passes an empty header set, so no custom headers are added.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            return GetConstantNameListWithHeadersAndHttpInfo(customHeaders);
        }

        /// <summary>
        /// Returns list of constant names Returns a list of constant names which may be used in a formula.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Headers to insert into the request (e.g. returned by a server-side "GetAuthHeaders" call)</param>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        public Telneria.Sdk.Client.ApiResponse<List<string>> GetConstantNameListWithHeadersAndHttpInfo (Dictionary<String, String> customHeaders) { 

            // This method has no parameters and no path placeholders, so pathParams stays empty.
            var path = "/formulas/docs/constants";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers (such as auth)
            foreach (var item in customHeaders) headerParams[item.Key] = item.Value;

            // The retry budget starts counting here.
            var executionTimer = new System.Diagnostics.Stopwatch();
            executionTimer.Start();

            // Each retry sends the same GET. Repeating a read does not change server state.
            while (true) {
                // make the HTTP request
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Status 0 means no response was received and is retried like 504.
                int statusCode = (int) response.StatusCode;

                // If we experience a timeout/gateway timeout and our retryTimeout has not expired, try the request again.
                // We do this rather than allowing the timeout because in some cases IIS will cancel the backend work
                // request on a timeout. This is problematic because we want the work to keep going on the backend even
                // if the request to start the work times out. This way, if you make a simple request such as an import,
                // and you don't even see it because the IIS request did not complete in time, in 1 second the request
                // will be retried and the IIS request will come back instantaneously because the job's status will have
                // changed to "Running".
                if ((statusCode == 0 || statusCode == 504) && (executionTimer.ElapsedMilliseconds <= this.retryTimeout) && this.retryTimeout != 0) {
                    // The next attempt starts immediately with no pause.
                    continue;
                }

                // Without an ExceptionFactory, error responses are returned and Data may be null.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetConstantNameList", response);
                    if (exception != null) throw exception;
                }

                // The list comes straight from the deserializer. An empty JSON array gives an
                // empty list, and an unreadable body can give null.
                return new Telneria.Sdk.Client.ApiResponse<List<string>>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (List<string>) Configuration.ApiClient.Deserialize(response, typeof(List<string>)));

            }
            
        }

        /// <summary>
        /// Returns list of constant names Returns a list of constant names which may be used in a formula.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;string&gt;</returns>
        public async System.Threading.Tasks.Task<List<string>> GetConstantNameListAsync () { 
             // The async path makes a single attempt with no retry.
             Telneria.Sdk.Client.ApiResponse<List<string>> localVarResponse = await GetConstantNameListAsyncWithHttpInfo();

             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns list of constant names Returns a list of constant names which may be used in a formula.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<List<string>>> GetConstantNameListAsyncWithHttpInfo () { 

            // This is the same fixed path as the blocking version, with no placeholders.
            var path = "/formulas/docs/constants";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // A 0 or 504 is not retried here.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, errors are returned instead of thrown.
            if (ExceptionFactory != null) {
                Exception exception = ExceptionFactory("GetConstantNameList", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<List<string>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (List<string>) Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<string>)));
            
        }

        /// <summary>
        /// Returns details about a doc Returns details about a doc by package name and doc name.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>FormulaDocOutputV1</returns>
        public Telneria.Sdk.Model.FormulaDocOutputV1 GetFormulaDoc (string packageName, string docName) { 
             // Only Data is returned.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> localVarResponse = GetFormulaDocWithHttpInfo(packageName, docName);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns details about a doc Returns details about a doc by package name and doc name.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> GetFormulaDocWithHttpInfo (string packageName, string docName) { 
            // This passes an empty header set, so no custom headers are added.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            return GetFormulaDocWithHeadersAndHttpInfo(packageName, docName, customHeaders);
        }

        /// <summary>
        /// Returns details about a doc Returns details about a doc by package name and doc name.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <param name="customHeaders">Headers to insert into the request (e.g. returned by a server-side "GetAuthHeaders" call)</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> GetFormulaDocWithHeadersAndHttpInfo (string packageName, string docName, Dictionary<String, String> customHeaders) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->GetFormulaDoc");
            
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->GetFormulaDoc");

            // This route is shared with DeleteFormulaDoc. Only the HTTP method tells the two
            // operations apart.
            var path = "/formulas/docs/{packageName}/{docName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // Both values are guaranteed non-null by the checks earlier in the method.
            if (docName != null) pathParams.Add("docName", Configuration.ApiClient.ParameterToString(docName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add custom headers (such as auth)
            foreach (var item in customHeaders) headerParams[item.Key] = item.Value;

            // The retry window is measured from here.
            var executionTimer = new System.Diagnostics.Stopwatch();
            executionTimer.Start();

            // The GET is repeated unchanged on each retry.
            while (true) {
                // make the HTTP request
                IRestResponse response = (IRestResponse) Configuration.ApiClient.CallApi(path, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // Status 0 means no response and is retried like 504.
                int statusCode = (int) response.StatusCode;

                // If we experience a timeout/gateway timeout and our retryTimeout has not expired, try the request again.
                // We do this rather than allowing the timeout because in some cases IIS will cancel the backend work
                // request on a timeout. This is problematic because we want the work to keep going on the backend even
                // if the request to start the work times out. This way, if you make a simple request such as an import,
                // and you don't even see it because the IIS request did not complete in time, in 1 second the request
                // will be retried and the IIS request will come back instantaneously because the job's status will have
                // changed to "Running".
                if ((statusCode == 0 || statusCode == 504) && (executionTimer.ElapsedMilliseconds <= this.retryTimeout) && this.retryTimeout != 0) {
                    // There is no delay before the next attempt.
                    continue;
                }

                // Without an ExceptionFactory, a missing document comes back as a response whose
                // Data may be null.
                if (ExceptionFactory != null) {
                    Exception exception = ExceptionFactory("GetFormulaDoc", response);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws on duplicate response header names.
                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1>(statusCode,
                    response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (Telneria.Sdk.Model.FormulaDocOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaDocOutputV1)));

            }
            
        }

        /// <summary>
        /// Returns details about a doc Returns details about a doc by package name and doc name.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>Task of FormulaDocOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaDocOutputV1> GetFormulaDocAsync (string packageName, string docName) { 
             // The async path makes a single attempt with no retry and no custom headers.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1> localVarResponse = await GetFormulaDocAsyncWithHttpInfo(packageName, docName);

             return localVarResponse.Data;

        }

        /// <summary>
        /// Returns details about a doc Returns details about a doc by package name and doc name.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Name of the package</param>
        /// <param name="docName">Name of the doc</param>
        /// <returns>Task of ApiResponse (FormulaDocOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1>> GetFormulaDocAsyncWithHttpInfo (string packageName, string docName) { 
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->GetFormulaDoc");
            
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->GetFormulaDoc");

            // This route is the same one used by DeleteFormulaDoc, sent here with GET.
            var path = "/formulas/docs/{packageName}/{docName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept ;

            // path (url segment) parameters
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // Both path entries are always added because of the earlier null checks.
            if (docName != null) pathParams.Add("docName", Configuration.ApiClient.ParameterToString(docName)); // path parameter

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path, 
                Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                pathParams, httpContentType);

            // No retry happens on 0 or 504 here.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, errors are returned rather than thrown.
            if (ExceptionFactory != null) {
                Exception exception = ExceptionFactory("GetFormulaDoc", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaDocOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.FormulaDocOutputV1)));
            
        }

        /// <summary>
        /// Returns details about Formula docs contained in the engine Returns details about Formula docs contained in the engine
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FormulaDocSummariesOutputV1</returns>
        public Telneria.Sdk.Model.FormulaDocSummariesOutputV1 GetFormulaDocs () { 
             // Only Data is returned. The status and headers are dropped.
             Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1> localVarResponse = GetFormulaDocsWithHttpInfo();
             return localVarResponse.Data;
        }

        /// <summary>
        /// Returns details about Formula docs contained in the engine Returns details about Formula docs contained in the engine
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FormulaDocSummariesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1> GetFormulaDocsWithHttpInfo () { 
            // This passes an empty header set, so only defaults and the configured key are sent.
            Dictionary<String, String> customHeaders = new Dictionary<string, string>();
            return GetFormulaDocsWithHeadersAndHttpInfo(customHeaders);
        }
    }
}
