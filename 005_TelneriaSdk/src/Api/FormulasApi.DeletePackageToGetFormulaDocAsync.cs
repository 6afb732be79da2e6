/*
 * Wraps the formula endpoints of a REST server: deleting a package, deleting a formula document,
 * listing constant names and fetching a formula document, all through Configuration.ApiClient.
 * Each WithHttpInfo method here fills fresh path, query, header, form and file collections,
 * chooses Accept and Content-Type, and adds the x-sq-csrf key header when one is configured. It
 * then calls CallApiAsync in a loop that repeats while the status is 0 or 504 and the elapsed time
 * stays within retryTimeout, unless retryTimeout is zero. Afterwards ExceptionFactory, when set,
 * may turn the response into a thrown exception; otherwise the body is deserialized into an
 * ApiResponse carrying the status code and headers. The plain async wrappers await their
 * WithHttpInfo counterpart and return only its Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    public partial class FormulasApi : IFormulasApi
    {
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Package name</param>
        public async System.Threading.Tasks.Task<StatusMessageBase> DeletePackageAsync(string packageName)
        {
            
             // Any ApiException from the null check or from ExceptionFactory propagates unchanged;
             // the status code and response headers are dropped and only the deserialized body is
             // returned.
             ApiResponse<StatusMessageBase> localVarResponse = await DeletePackageAsyncWithHttpInfo(packageName);
             return localVarResponse.Data;
            
        }

        /// <summary>
        /// Deletes a package of formulas
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Package name</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeletePackageAsyncWithHttpInfo (string packageName)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeletePackage");
            
            // The ApiClient fills the {packageName} placeholder from localVarPathParams, so the
            // key added below must match this placeholder name exactly.
            var localVarPath = "/formulas/packages/{packageName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The Dictionary copy constructor copies the default headers, so the Accept and
            // x-sq-csrf entries added below affect only this request and leave
            // Configuration.DefaultHeader unchanged.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                };
            // The content-type list is empty and the body stays null, because this DELETE sends no
            // payload; the selected value is still passed to CallApiAsync.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);
            
            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // Accept is written only when SelectHeaderAccept returns non-null; otherwise whatever
            // Accept value came from DefaultHeader, if any, stays in place.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // ParameterToString turns the argument into its path text; the key "packageName" pairs
            // it with the placeholder in localVarPath.
            if (packageName != null) localVarPathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The header is sent only when the prefixed key is non-empty, and it overwrites
                // any x-sq-csrf value copied from DefaultHeader.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            // Started before the first call, so the timeout measures the total time of all
            // attempts, not of each one.
            stopwatch.Start();
            IRestResponse localVarResponse;
            // The do-while makes at least one request even when retryTimeout is 0.
            do
            {
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            }
            // Only status 0 or 504 triggers a retry, immediately and with no delay. Example:
            // retryTimeout 5000, a 504 at 1200 ms retries, then a status 0 at 5100 ms ends the
            // loop and that 0 response is processed. With retryTimeout 0 exactly one attempt is
            // made; any other status, such as 200 or 404, stops at once.
            while
            (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);
           
            // A value of 0 here means no HTTP status was received, for example when retries ran
            // out on a connection failure.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // Without an ExceptionFactory, no status code raises an error here, so error responses
            // reach the caller as ordinary ApiResponse objects.
            if (ExceptionFactory != null)
            {
                // The operation name is handed to the factory so it can tell which call produced
                // the response.
                Exception exception = ExceptionFactory("DeletePackage", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary throws ArgumentException if two response headers share a name; header
            // values are flattened to strings and the body is deserialized as StatusMessageBase.
            return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            
        }

        /// <summary>
        /// Deletes a formula document
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Package name</param>
        /// <param name="docName">Document name</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeleteFormulaDocAsyncWithHttpInfo (string packageName, string docName)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->DeleteFormulaDoc");
            // verify the required parameter 'docName' is set
            if (docName == null)
                throw new ApiException(400, "Missing required parameter 'docName' when calling FormulasApi->DeleteFormulaDoc");
            
            // Two placeholders, {packageName} and {docName}, are each replaced from
            // localVarPathParams by the ApiClient.
            var localVarPath = "/formulas/docs/{packageName}/{docName}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copied per call as in DeletePackage, so the headers added below stay local to this
            // request.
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

            // Both path values are converted with ParameterToString, and their keys match the two
            // placeholders in localVarPath.
            if (packageName != null) localVarPathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            if (docName != null) localVarPathParams.Add("docName", Configuration.ApiClient.ParameterToString(docName)); // path parameter
            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // Same rule as the other methods: a non-empty prefixed key overwrites any default
                // x-sq-csrf header.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            do
            {
                // Same retry loop, DELETE method and null body as DeletePackage; the stopwatch
                // again bounds the total retry time.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            }
            while
            (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);
           
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The operation name "DeleteFormulaDoc" identifies this call to the exception
                // factory.
                Exception exception = ExceptionFactory("DeleteFormulaDoc", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (StatusMessageBase)Configuration.ApiClient.Deserialize(localVarResponse, typeof(StatusMessageBase)));
            
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        public async System.Threading.Tasks.Task<List<string>> GetConstantNameListAsync()
        {
            
             // Returns only the list of names; the status code and headers from the ApiResponse
             // are dropped.
             ApiResponse<List<string>> localVarResponse = await GetConstantNameListAsyncWithHttpInfo();
             return localVarResponse.Data;
            
        }

        /// <summary>
        /// Gets the names of the formula constants
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<List<string>>> GetConstantNameListAsyncWithHttpInfo ()
        {
            
            // The path has no placeholders, so localVarPathParams is passed to the client empty.
            var localVarPath = "/formulas/docs/constants";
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

            // authentication (apiKey) required
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                // The API key header is added under the same non-empty rule as the delete calls.
                localVarHeaderParams["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IRestResponse localVarResponse;
            do
            {
                // This call is a GET with a null body, and it follows the same 0/504 retry rule
                // bounded by retryTimeout.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);
            }
            while
            (((int)localVarResponse.StatusCode == 0 || (int)localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);
           
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // A non-null exception from the factory is thrown before any deserialization
                // happens.
                Exception exception = ExceptionFactory("GetConstantNameList", localVarResponse);
                if (exception != null) throw exception;
            }

            // The body is deserialized as List<string>; the cast assumes Deserialize returns that
            // type or null.
            return new ApiResponse<List<string>>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (List<string>)Configuration.ApiClient.Deserialize(localVarResponse, typeof(List<string>)));
            
        }

        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Package name</param>
        /// <param name="docName">Document name</param>
        public async System.Threading.Tasks.Task<FormulaDocOutputV1> GetFormulaDocAsync(string packageName, string docName)
        {
            
             // Passes both names through unchanged; null checks and request building happen in
             // GetFormulaDocAsyncWithHttpInfo, and only Data is returned.
             ApiResponse<FormulaDocOutputV1> localVarResponse = await GetFormulaDocAsyncWithHttpInfo(packageName, docName);
             return localVarResponse.Data;
            
        }
    }
}
