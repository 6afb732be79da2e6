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
        /// Deploy formula package Deploys the specified package version.  Use &#x60;input.asNew&#x60; to create a new package version without affecting the current version. 
        /// </summary>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package input</param>
        /// <returns>FormulaPackageOutputV1</returns>
        public async System.Threading.Tasks.Task<FormulaPackageOutputV1> PutPackageAsync (string packageName, FormulaPackageInputV1 body)
        {
             // Only the deserialized data is returned, and the status code and headers are
             // dropped. Errors still surface as exceptions from the call below.
             ApiResponse<FormulaPackageOutputV1> localVarResponse = await PutPackageAsyncWithHttpInfo(packageName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Deploy formula package Deploys the specified package version.  Use &#x60;input.asNew&#x60; to create a new package version without affecting the current version. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package input</param>
        /// <returns>Task of ApiResponse (FormulaPackageOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<FormulaPackageOutputV1>> PutPackageAsyncWithHttpInfo (string packageName, FormulaPackageInputV1 body)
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

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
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
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.PUT,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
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
        public async System.Threading.Tasks.Task<FormulaRunOutputV1> RunFormulaAsync(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat)
        {
            // Only the data is returned. Use the WithHttpInfo variant to see the status and
            // headers.
            ApiResponse<FormulaRunOutputV1> localVarResponse = await RunFormulaAsyncWithHttpInfo(start, end, formula, function, parameters, fragments, root, reduceFormula, offset, limit, timeFormat);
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
        /// <returns>Task of ApiResponse (FormulaRunOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<FormulaRunOutputV1>> RunFormulaAsyncWithHttpInfo(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat)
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

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // The same retry rule applies here: only status 0 or 504 is retried, and only while
            // the elapsed time since the first reply is within retryTimeout. A retryTimeout of 0
            // means a single attempt.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.GET,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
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
        /// <param name="body">Formula input from the default package version</param>
        /// <returns>FormulaRunOutputV1</returns>
        public async System.Threading.Tasks.Task<FormulaRunOutputV1> RunFormula_0Async (FormulaRunInputV1 body)
        {
             // Only the data is returned, and the status code and headers are dropped.
             ApiResponse<FormulaRunOutputV1> localVarResponse = await RunFormula_0AsyncWithHttpInfo(body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Invoke a simple formula synchronously To be used with caution, as the formula input is JSON encoded in the query parameter, potentially encountering a 4k limit.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula input from the default package version</param>
        /// <returns>Task of ApiResponse (FormulaRunOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<FormulaRunOutputV1>> RunFormula_0AsyncWithHttpInfo (FormulaRunInputV1 body)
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

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // This POST is retried under the same rule, resending the serialized body each time.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.POST,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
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
        /// <param name="id">ID of calculated item to re-create using the provided function</param>
        /// <param name="body">properties to initialize the created item (optional)</param>
        /// <returns>CalculatedItemOutputV1</returns>
        public async System.Threading.Tasks.Task<CalculatedItemOutputV1> UpdateFunctionAsync (string id, FunctionInputV1 body)
        {
             // Only the data is returned, and the status code and headers are dropped.
             ApiResponse<CalculatedItemOutputV1> localVarResponse = await UpdateFunctionAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Creates a new a calculated item from a function Re-creates a calculated item based on the provided function input.  To change a calculated signal into a function, use workstep_update_calculation. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of calculated item to re-create using the provided function</param>
        /// <param name="body">properties to initialize the created item (optional)</param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<CalculatedItemOutputV1>> UpdateFunctionAsyncWithHttpInfo (string id, FunctionInputV1 body)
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

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath,
                RestSharp.Method.PUT, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // This PUT is retried on status 0 or 504 until retryTimeout passes. A retryTimeout of
            // 0 disables it.
            while (((int)localVarResponse.StatusCode == 0 || (int) localVarResponse.StatusCode == 504) && stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
            {
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.PUT,  localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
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
        
    }
}
