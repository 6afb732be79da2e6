/*
 * Wraps several read-only GET endpoints of the formulas API: documentation summaries, the function
 * list, a single function, a single item, a single package and the package list. Each endpoint
 * comes in layers. A plain method returns only the data, a WithHttpInfo method passes an empty
 * header set, and a WithHeadersAndHttpInfo method builds the request. The async pair follows the
 * same layering but builds the request itself. Every request method reads the shared Configuration
 * for default headers, the API client and the x-sq-csrf key. Each one retries on status 0 or 504
 * until retryTimeout runs out, then lets ExceptionFactory decide whether to throw before
 * deserializing the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class FormulasApi : IFormulasApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Gets the formula documentation summaries. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of FormulaDocSummariesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1> GetFormulaDocsWithHeadersAndHttpInfo (Dictionary<string, string> customHeaders)
        {
            // The template has no placeholder, so pathParams stays empty and this string reaches
            // CallApi unchanged.
            var path = "/formulas/docs";

            // These five collections and the null body make up the full argument set CallApi
            // takes. A GET here sends no form, file or body data, so only headerParams, and in the
            // list calls queryParams, ever receive entries.
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // The copy constructor gives this call its own dictionary, so the Accept, x-sq-csrf
            // and custom entries written below never change Configuration.DefaultHeader. The copy
            // uses the default case-sensitive comparer, so "accept" and "Accept" would become two
            // separate keys.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // With an empty candidate list, the choice rests wholly on SelectHeaderContentType.
            // Its answer, null included, goes to CallApi without a check.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Only the vendor JSON media type is offered. The result is written into the copied
            // headers only when it is non-null, replacing any Accept entry that came from
            // DefaultHeader.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // The prefixed key is looked up twice, once for the test and once for the value. A
            // null or empty result leaves the header out entirely. This runs before the
            // customHeaders loop, so a caller entry named x-sq-csrf replaces the configured value.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add headers specified with http info
            foreach (var header in customHeaders)
                headerParams[header.Key] = header.Value;

            // The stopwatch starts after every header is in place, including the caller's own. It
            // measures the total time across all attempts, not the time of a single one.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            // Both variables are declared outside the loop so that, after the break, the code
            // below works with the response and status of the last attempt only.
            IRestResponse response;
            int statusCode;
            // Each pass sends the same request with the same collections. The loop exits only
            // through the break below, and a retry starts again at once.
            while (true)
            {
                // The synchronous CallApi blocks the calling thread for each attempt. Its result
                // is cast to IRestResponse so the status code and headers can be read.
                response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The HttpStatusCode enum is cast to its numeric value. RestSharp reports 0 when
                // no HTTP response was received at all.
                statusCode = (int)response.StatusCode;

                // A retry happens only for status 0 or 504, and only while retryTimeout is
                // non-zero and the elapsed time has not passed it. For example, with retryTimeout
                // 5000, a 504 at 1200 ms loops again, while a 504 at 5100 ms falls through to the
                // break. With retryTimeout 0, every status stops after one attempt.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                // Any other status ends the loop at once, whether it is a success or an error.
                // Turning an error status into an exception is left to ExceptionFactory below.
                break;
            }

            // When no factory is set, no status check is made here, and the response is
            // deserialized and returned whatever its status.
            if (ExceptionFactory != null)
            {
                // The operation name passed in is "GetFormulaDocs", not the method's own name, so
                // a factory that keys on names sees the same label for the sync and async calls.
                Exception exception = ExceptionFactory("GetFormulaDocs", response);
                // A null result from the factory means the response is accepted and processing
                // goes on to deserialization.
                if (exception != null) throw exception;
            }

            // Three values are returned: the numeric status, the response headers flattened into a
            // dictionary, and the body deserialized to FormulaDocSummariesOutputV1. ToDictionary
            // throws ArgumentException if two headers share the same name, and each header value
            // is turned into text with ToString.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaDocSummariesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaDocSummariesOutputV1)));
            
        }

        /// <summary>
        /// Gets the formula documentation summaries. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of Telneria.Sdk.Model.FormulaDocSummariesOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaDocSummariesOutputV1> GetFormulaDocsAsync ()
        {
             // This awaits the full response and keeps only its Data. The status code and headers
             // are dropped, so callers who need them should use GetFormulaDocsAsyncWithHttpInfo.
             ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1> localVarResponse = await GetFormulaDocsAsyncWithHttpInfo();
             // Data holds whatever Deserialize produced, so it is whatever the client gives for
             // the body, possibly null, when the factory let an error through.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets the formula documentation summaries. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (Telneria.Sdk.Model.FormulaDocSummariesOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1>> GetFormulaDocsAsyncWithHttpInfo ()
        {
            // This async method takes no customHeaders argument. The request carries only the
            // default headers, Accept and the x-sq-csrf key.
            var path = "/formulas/docs";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy of the default headers is made for each call, so concurrent async calls
            // do not write into one shared dictionary.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The same empty candidate list as the sync method, so both variants send an identical
            // Content-Type choice.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set here only when the selector returns a value. No later step can
            // override it in this method.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // Like the sync path, a missing or empty key leaves the x-sq-csrf header off the
            // request.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch starts just before the first attempt, so time spent awaiting each
            // CallApiAsync counts toward retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The status is read after each awaited attempt. A retry re-sends the same request
                // objects built above.
                statusCode = (int)response.StatusCode;

                // The retry rule matches the sync version: status 0 or 504, a non-zero
                // retryTimeout, and elapsed milliseconds not above it. The next attempt is awaited
                // right away.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // The factory check runs only once, on the final response, so a 504 that used up the
            // retry window reaches the factory like any other status.
            if (ExceptionFactory != null)
            {
                // Both async and sync calls use the label "GetFormulaDocs", so one factory rule
                // covers both.
                Exception exception = ExceptionFactory("GetFormulaDocs", response);
                if (exception != null) throw exception;
            }

            // This is built the same way as the sync result. The status, the header dictionary and
            // the deserialized body are wrapped together, and duplicate header names make
            // ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaDocSummariesOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaDocSummariesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaDocSummariesOutputV1)));
        }

        /// <summary>
        /// Lists Formulas Functions. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"></param> 
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>Telneria.Sdk.Model.ItemPreviewListV1</returns>
        public Telneria.Sdk.Model.ItemPreviewListV1 GetFormulaFunctions (string type, int? offset, int? limit)
        {
             // The three arguments are passed straight through. A null for any of them means that
             // query parameter is left off, not sent as empty.
             ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> localVarResponse = GetFormulaFunctionsWithHttpInfo(type, offset, limit);
             // Only the deserialized ItemPreviewListV1 is returned. Status and headers stay inside
             // the discarded ApiResponse.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Lists Formulas Functions. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"></param> 
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> GetFormulaFunctionsWithHttpInfo (string type, int? offset, int? limit)
        {
            // An empty dictionary is passed so the header-merging loop in the full method adds
            // nothing.
            var customHeaders = new Dictionary<string, string>();
            // All request building, retrying and error handling happens in
            // GetFormulaFunctionsWithHeadersAndHttpInfo. This method only supplies the empty
            // header set.
            return GetFormulaFunctionsWithHeadersAndHttpInfo(type, offset, limit, customHeaders);
        }

        /// <summary>
        /// Lists Formulas Functions. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"></param> 
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> GetFormulaFunctionsWithHeadersAndHttpInfo (string type, int? offset, int? limit, Dictionary<string, string> customHeaders)
        {
            // The filters for this list go in the query string, not the path, so pathParams stays
            // empty here.
            var path = "/formulas/functions";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // No body is sent, and the selector's result is forwarded as it stands.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set before the query and x-sq-csrf steps, and a caller header named Accept
            // can still replace it in the merge loop.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // Each non-null argument is turned into key/value pairs and appended in a fixed order:
            // type, then offset, then limit. For example, type "x", offset 20 and limit null sends
            // only type and offset.
            if (type != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "type", type)); // query parameter
            // Offset is appended only when it has a value, so passing null leaves the starting
            // point to the server.
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "offset", offset)); // query parameter
            // Limit follows the same rule. A null limit adds no pair, so the page size is whatever
            // the server uses by default.
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "limit", limit)); // query parameter
            // The x-sq-csrf header is added after the query parameters but before the caller's
            // headers, which may still replace it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add headers specified with http info
            foreach (var header in customHeaders)
                headerParams[header.Key] = header.Value;

            // The stopwatch starts once all parameters and headers are ready, so only time spent
            // on requests counts toward retryTimeout.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // The loop repeats the identical GET, with the same query list, until the status is
            // neither 0 nor 504 or the time window is spent.
            while (true)
            {
                // Each attempt blocks until CallApi returns, so the total wait can run past
                // retryTimeout by the length of one attempt.
                response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // This holds the numeric status of the latest attempt. It is overwritten on every
                // pass.
                statusCode = (int)response.StatusCode;

                // For example, with retryTimeout 3000, a status 0 at 2999 ms retries and the next
                // one at 3400 ms stops. A retryTimeout of 0 turns retrying off entirely.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // When the factory is null, every final status, including errors, goes on to
            // deserialization.
            if (ExceptionFactory != null)
            {
                // The label "GetFormulaFunctions" is shared by the sync and async list calls.
                Exception exception = ExceptionFactory("GetFormulaFunctions", response);
                if (exception != null) throw exception;
            }

            // The result pairs the final status and the flattened headers with the body read as
            // ItemPreviewListV1. A repeated header name makes ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemPreviewListV1)));
            
        }

        /// <summary>
        /// Lists Formulas Functions. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"></param> 
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>Task of Telneria.Sdk.Model.ItemPreviewListV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemPreviewListV1> GetFormulaFunctionsAsync (string type, int? offset, int? limit)
        {
             // This awaits the async full-response method and then unwraps it.
             ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> localVarResponse = await GetFormulaFunctionsAsyncWithHttpInfo(type, offset, limit);
             // Only Data is handed back, so the status code and headers are not visible to the
             // caller.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Lists Formulas Functions. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type"></param> 
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>Task of ApiResponse (Telneria.Sdk.Model.ItemPreviewListV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>> GetFormulaFunctionsAsyncWithHttpInfo (string type, int? offset, int? limit)
        {
            // The async list call has no customHeaders parameter, so its headers come from the
            // defaults, Accept and x-sq-csrf only.
            var path = "/formulas/functions";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The body stays null because the filters travel in the query string.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The result is forwarded to CallApiAsync without any check.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only for a non-null selector result, and nothing in this method
            // overrides it.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // Query pairs are appended in the order type, offset, limit, and null arguments are
            // skipped. For example, all three null gives an empty query list and a bare request to
            // /formulas/functions.
            if (type != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "type", type)); // query parameter
            // A null offset adds nothing here.
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "offset", offset)); // query parameter
            // A null limit adds nothing here.
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("" , "limit", limit)); // query parameter
            // The header is added only when the prefixed key is neither null nor empty.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // The stopwatch starts before the first awaited attempt and keeps running across
            // retries.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // This is read after each awaited call. The loop decides from this value alone
                // whether to try again.
                statusCode = (int)response.StatusCode;

                // The same retry window as the sync call applies: status 0 or 504 repeats while
                // elapsed time is within a non-zero retryTimeout.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // The factory sees only the last response. Earlier failed attempts leave no trace.
            if (ExceptionFactory != null)
            {
                // The label "GetFormulaFunctions" matches the sync version.
                Exception exception = ExceptionFactory("GetFormulaFunctions", response);
                if (exception != null) throw exception;
            }

            // The result is built the same way as the sync list call, with the body deserialized
            // as ItemPreviewListV1.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.ItemPreviewListV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemPreviewListV1)));
        }

        /// <summary>
        /// Gets Function Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Telneria.Sdk.Model.CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Model.CalculatedItemOutputV1 GetFunction (string id)
        {
             // The id goes straight through. A null id makes GetFunctionWithHeadersAndHttpInfo
             // throw ApiException 400 before any request is sent.
             ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> localVarResponse = GetFunctionWithHttpInfo(id);
             // Only the CalculatedItemOutputV1 body is returned to the caller.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets Function Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> GetFunctionWithHttpInfo (string id)
        {
            // An empty header set is passed, so the merge loop in the full method has no effect.
            var customHeaders = new Dictionary<string, string>();
            // Validation, building and sending all happen in GetFunctionWithHeadersAndHttpInfo.
            return GetFunctionWithHeadersAndHttpInfo(id, customHeaders);
        }

        /// <summary>
        /// Gets Function Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> GetFunctionWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetFunction");

            // This is reached only with a non-null id. The {id} placeholder is filled from the
            // pathParams entry with the same name.
            var path = "/formulas/functions/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No body is sent. The id travels in the path only.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The selector gets an empty list, and its answer is passed on unchanged.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is written into the copied headers only when the selector returns a value.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // The null test always passes here, because a null id was already rejected. The id is
            // converted to text by ParameterToString under the key "id", which matches the
            // placeholder.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The x-sq-csrf header comes before the caller's headers in the order of steps, so a
            // caller entry with that name wins.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add headers specified with http info
            foreach (var header in customHeaders)
                headerParams[header.Key] = header.Value;

            // The stopwatch starts after all headers are in place. Each retry counts against the
            // same running total.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // Every attempt sends the same path parameters and headers, so a retry fetches the
                // same function again.
                response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The numeric status of the latest attempt decides whether the loop ends.
                statusCode = (int)response.StatusCode;

                // For example, with retryTimeout 2000, status 0 at 500 ms retries and a 504 at
                // 2100 ms stops. Any other status stops at once.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // Without a factory, a 404 or other error status still goes on to Deserialize.
            if (ExceptionFactory != null)
            {
                // The label "GetFunction" is used by both the sync and async single-function
                // calls.
                Exception exception = ExceptionFactory("GetFunction", response);
                if (exception != null) throw exception;
            }

            // This returns the status, the flattened headers and the body deserialized as
            // CalculatedItemOutputV1. Duplicate header names make ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
            
        }

        /// <summary>
        /// Gets Function Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Task of Telneria.Sdk.Model.CalculatedItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.CalculatedItemOutputV1> GetFunctionAsync (string id)
        {
             // This awaits the full response for the id and unwraps it.
             ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> localVarResponse = await GetFunctionAsyncWithHttpInfo(id);
             // Status and headers are dropped, and only the deserialized function definition is
             // returned.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Function Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Task of ApiResponse (Telneria.Sdk.Model.CalculatedItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>> GetFunctionAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetFunction");

            // This runs only after the null-id check above. That check throws before any async
            // work starts, so the returned task faults without a request being sent.
            var path = "/formulas/functions/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // The body is null, because a GET with a path parameter carries nothing else.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The selector's answer goes to CallApiAsync as it stands.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only when the selector offers a value.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // This fills the {id} placeholder. The null test is always true at this point because
            // of the earlier check.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The header is added only when the key has text. This method has no caller headers to
            // override it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Timing starts right before the first awaited call.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The status from the last awaited attempt drives the loop condition below.
                statusCode = (int)response.StatusCode;

                // The retry rule is the same as in the sync call: status 0 or 504 within a
                // non-zero retryTimeout repeats at once.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // A missing factory skips the exception check, and the body is then deserialized
            // regardless of status.
            if (ExceptionFactory != null)
            {
                // The label "GetFunction" is shared with the sync path.
                Exception exception = ExceptionFactory("GetFunction", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized as CalculatedItemOutputV1 and wrapped with the final status
            // and headers.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
        }

        /// <summary>
        /// Gets Formula Item. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Telneria.Sdk.Model.FormulaItemOutputV1</returns>
        public Telneria.Sdk.Model.FormulaItemOutputV1 GetItem (string id)
        {
             // The id is passed through. A null id fails with ApiException 400 inside
             // GetItemWithHeadersAndHttpInfo before any HTTP traffic.
             ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> localVarResponse = GetItemWithHttpInfo(id);
             // Only the FormulaItemOutputV1 body is returned.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets Formula Item. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> GetItemWithHttpInfo (string id)
        {
            // An empty header dictionary is passed, so only defaults, Accept and x-sq-csrf reach
            // the request.
            var customHeaders = new Dictionary<string, string>();
            // All the work happens in GetItemWithHeadersAndHttpInfo.
            return GetItemWithHeadersAndHttpInfo(id, customHeaders);
        }

        /// <summary>
        /// Gets Formula Item. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> GetItemWithHeadersAndHttpInfo (string id, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetItem");

            // This is reached only with a non-null id. The {id} placeholder is filled from
            // pathParams under the same key.
            var path = "/formulas/items/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No request body is sent.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The Content-Type choice comes from an empty candidate list and is forwarded
            // unchanged.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is written only when non-null, and a caller header named Accept can replace
            // it later.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // The id is converted with ParameterToString and stored under "id". Because a null id
            // was already rejected, this entry is always present.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The header is added only when the prefixed key is non-empty, and it is set before
            // the caller's headers are merged.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add headers specified with http info
            foreach (var header in customHeaders)
                headerParams[header.Key] = header.Value;

            // The stopwatch measures total time across all attempts from this point on.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            // The same request is sent again on each pass until the status or the time window ends
            // the loop.
            while (true)
            {
                // CallApi blocks for each attempt. A slow attempt can push the total time past
                // retryTimeout before the next check.
                response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // This is overwritten on every pass, so only the final status is returned.
                statusCode = (int)response.StatusCode;

                // For example, with retryTimeout 1000, a 504 at 400 ms retries and a 504 at 1050
                // ms stops. A zero timeout means a single attempt.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // When the factory is null, no exception is thrown for any status.
            if (ExceptionFactory != null)
            {
                // The label "GetItem" is shared by the sync and async item calls.
                Exception exception = ExceptionFactory("GetItem", response);
                if (exception != null) throw exception;
            }

            // This returns the status, the flattened headers and the body deserialized as
            // FormulaItemOutputV1. A duplicate header name makes ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaItemOutputV1)));
            
        }

        /// <summary>
        /// Gets Formula Item. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Task of Telneria.Sdk.Model.FormulaItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaItemOutputV1> GetItemAsync (string id)
        {
             // This awaits the full response for the id and unwraps it.
             ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1> localVarResponse = await GetItemAsyncWithHttpInfo(id);
             // Status code and headers are discarded, and only the formula item is returned.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets Formula Item. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param> 
        /// <returns>Task of ApiResponse (Telneria.Sdk.Model.FormulaItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>> GetItemAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling FormulasApi->GetItem");

            // This runs after the null-id check has thrown or passed. A null id faults the task
            // with ApiException 400 before any request.
            var path = "/formulas/items/{id}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Nothing is posted. The id travels only in the path.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // This uses the same empty candidate list as every other call here.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only for a non-null selector result.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // This fills the {id} placeholder from the validated id.
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // No caller headers follow in this method, so this value is final whenever it is set.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            var stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts just before the first awaited request.
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The status of the latest awaited attempt is kept for the loop test and the
                // result.
                statusCode = (int)response.StatusCode;

                // Status 0 or 504 repeats only while a non-zero retryTimeout has not run out.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // The exception check runs once, on the final response.
            if (ExceptionFactory != null)
            {
                // The label "GetItem" matches the sync version.
                Exception exception = ExceptionFactory("GetItem", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized as FormulaItemOutputV1 and wrapped with the status and
            // headers.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaItemOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaItemOutputV1)));
        }

        /// <summary>
        /// Get Formula Package Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param> 
        /// <returns>Telneria.Sdk.Model.FormulaPackageOutputV1</returns>
        public Telneria.Sdk.Model.FormulaPackageOutputV1 GetPackage (string packageName)
        {
             // The package name goes through unchanged. A null name makes the full method throw
             // ApiException 400 before any request.
             ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1> localVarResponse = GetPackageWithHttpInfo(packageName);
             // Only the FormulaPackageOutputV1 body is returned.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Get Formula Package Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param> 
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1> GetPackageWithHttpInfo (string packageName)
        {
            // An empty header set is passed, so nothing beyond the defaults, Accept and x-sq-csrf
            // is sent.
            var customHeaders = new Dictionary<string, string>();
            // Request building, retrying and error handling all happen in
            // GetPackageWithHeadersAndHttpInfo.
            return GetPackageWithHeadersAndHttpInfo(packageName, customHeaders);
        }

        /// <summary>
        /// Get Formula Package Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param> 
        /// <param name="customHeaders"></param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1> GetPackageWithHeadersAndHttpInfo (string packageName, Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->GetPackage");

            // This is reached only with a non-null packageName. The {packageName} placeholder is
            // filled from pathParams under the same key.
            var path = "/formulas/packages/{packageName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // No request body is sent.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // The selector's answer is forwarded as it stands.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is written only when the selector returns a value.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // The name is converted by ParameterToString under the key "packageName". Because a
            // null name was already rejected, this entry is always added.
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // The header is set before the caller's headers, so a caller entry named x-sq-csrf
            // replaces it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add headers specified with http info
            foreach (var header in customHeaders)
                headerParams[header.Key] = header.Value;

            // The stopwatch starts once all headers are merged.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // Each attempt blocks and re-sends the same package lookup.
                response = (IRestResponse) Configuration.ApiClient.CallApi(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The numeric status of the latest attempt is kept for the loop test.
                statusCode = (int)response.StatusCode;

                // For example, with retryTimeout 4000, status 0 at 3900 ms retries, while status 0
                // at 4200 ms stops. A 500 stops at once.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // Without a factory, the body is deserialized whatever the final status.
            if (ExceptionFactory != null)
            {
                // The label "GetPackage" is shared by the sync and async package calls.
                Exception exception = ExceptionFactory("GetPackage", response);
                if (exception != null) throw exception;
            }

            // This returns the status, the flattened headers and the body deserialized as
            // FormulaPackageOutputV1. Repeated header names make ToDictionary throw.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaPackageOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaPackageOutputV1)));
            
        }

        /// <summary>
        /// Get Formula Package Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param> 
        /// <returns>Task of Telneria.Sdk.Model.FormulaPackageOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.FormulaPackageOutputV1> GetPackageAsync (string packageName)
        {
             // This awaits the full response and unwraps it.
             ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1> localVarResponse = await GetPackageAsyncWithHttpInfo(packageName);
             // Only the package definition is returned, without status or headers.
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get Formula Package Definition. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName"></param> 
        /// <returns>Task of ApiResponse (Telneria.Sdk.Model.FormulaPackageOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1>> GetPackageAsyncWithHttpInfo (string packageName)
        {
            // verify the required parameter 'packageName' is set
            if (packageName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'packageName' when calling FormulasApi->GetPackage");

            // This runs only after the null-name check. A null name faults the task with
            // ApiException 400 before any request.
            var path = "/formulas/packages/{packageName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // Nothing is posted. The name travels in the path.
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {
            };
            // Content-Type is chosen from an empty list and passed on unchanged.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);
            // to determine the Accept header
            String[] httpAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Accept is set only for a non-null selector result.
            String httpAccept = Configuration.ApiClient.SelectHeaderAccept(httpAccepts);
            if (httpAccept != null)
                headerParams["Accept"] = httpAccept;

            // This fills the {packageName} placeholder from the already validated name.
            if (packageName != null) pathParams.Add("packageName", Configuration.ApiClient.ParameterToString(packageName)); // path parameter
            // With no caller headers in this method, this value stays as set.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            var stopwatch = new System.Diagnostics.Stopwatch();
            // Timing starts right before the first awaited attempt.
            stopwatch.Start();

            IRestResponse response;
            int statusCode;
            while (true)
            {
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                // The status from the last awaited attempt is kept.
                statusCode = (int)response.StatusCode;

                // Retries happen only for status 0 or 504, and only within a non-zero
                // retryTimeout.
                if (statusCode == 0 || statusCode == 504)
                    if (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0) continue;

                break;
            }

            // The factory check happens once, after the loop.
            if (ExceptionFactory != null)
            {
                // The label "GetPackage" matches the sync path.
                Exception exception = ExceptionFactory("GetPackage", response);
                if (exception != null) throw exception;
            }

            // The body is deserialized as FormulaPackageOutputV1 and returned with the final
            // status and headers.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.FormulaPackageOutputV1>(statusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (Telneria.Sdk.Model.FormulaPackageOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.FormulaPackageOutputV1)));
        }

        /// <summary>
        /// Lists all Formula Packages. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>Telneria.Sdk.Model.ItemPreviewListV1</returns>
        public Telneria.Sdk.Model.ItemPreviewListV1 GetPackages (int? offset, int? limit)
        {
             // Offset and limit pass straight through, and null values are left for the next
             // method to handle.
             ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> localVarResponse = GetPackagesWithHttpInfo(offset, limit);
             // Only the ItemPreviewListV1 body is returned.
             return localVarResponse.Data;
        }

        /// <summary>
        /// Lists all Formula Packages. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset"></param> 
        /// <param name="limit"></param> 
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemPreviewListV1> GetPackagesWithHttpInfo (int? offset, int? limit)
        {
            // An empty header dictionary is passed, so no caller headers are added.
            var customHeaders = new Dictionary<string, string>();
            // The paging arguments and the empty header set are handed to
            // GetPackagesWithHeadersAndHttpInfo, which builds and sends the request.
            return GetPackagesWithHeadersAndHttpInfo(offset, limit, customHeaders);
        }
    }
}
