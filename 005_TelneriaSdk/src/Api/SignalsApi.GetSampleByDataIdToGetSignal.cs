using System;
using System.Diagnostics;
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
    public partial class SignalsApi : ISignalsApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Request sample data for a signal given a datasourceClass, datasourceId and dataId. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="key">Requested time</param>
        /// <param name="lookup">Lookup strategy (optional, default to backward)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested key (optional, default to epoch)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting value. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <returns>GetSampleOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1> GetSampleByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure, System.Collections.Generic.Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'key' is set
            if (key == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'key' when calling SignalsApi->GetSampleByDataId");

            // The single sample is addressed by data source identifiers plus the requested time
            // key, all carried in the path.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/sample/{key}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so values set per call never leak back into the shared
            // configuration.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {   };
            // The list is empty because a GET carries no body; the client picks the content type.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, any Accept value from DefaultHeader is kept.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Path values fill the {name} placeholders in localVarPath, so each key must match a
            // placeholder exactly.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (key != null) localVarPathParams.Add("key", Configuration.ApiClient.ParameterToString(key)); // path parameter
            // Optional query parameters that are null are left out, so the server's own defaults
            // apply (backward lookup, epoch key unit).
            if (lookup != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lookup", lookup)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter

            // The CSRF header is sent only when a non-empty key, with its prefix, is configured.
            // It is set after the Accept header and before custom headers.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers are applied last, so they override default headers, Accept and
            // x-sq-csrf alike. A null dictionary throws here, after the required-parameter checks
            // have passed.
            foreach(var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;

            // The stopwatch starts after the request is built, so only time spent in calls counts
            // toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            // Each pass sends the same path, query and header collections, so a retry repeats the
            // request exactly.
            do
            {
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Retries only on status 0 (no HTTP response was received) or 504, and only while
                // retryTimeout is non-zero and no more milliseconds than retryTimeout have passed
                // since the stopwatch started. There is no pause between attempts. Example: with
                // retryTimeout 30000, a 504 seen at 29 s is retried, but one seen at 31 s falls
                // through to ExceptionFactory. With retryTimeout 0, the first response is always
                // final.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // Every response that is not retried passes through here, including a last 0 or
                // 504 after the retry window closes. If ExceptionFactory is null, or returns null,
                // even an error response goes on to be deserialized.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSampleByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }

                // ToDictionary throws if the response repeats a header name. Deserialization runs
                // only after ExceptionFactory has accepted the response.
                return new Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSampleOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSampleOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Request sample data for a signal given a datasourceClass, datasourceId and dataId. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="key">Requested time</param>
        /// <param name="lookup">Lookup strategy (optional, default to backward)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested key (optional, default to epoch)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting value. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <returns>Task of GetSampleOutputV1</returns>
        public async System.Threading.Tasks.Task<GetSampleOutputV1> GetSampleByDataIdAsync (string datasourceClass, string datasourceId, string dataId, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure)
        {
             // Returns only the body. Status and headers are dropped; use the WithHttpInfo variant
             // to read them.
             ApiResponse<GetSampleOutputV1> localVarResponse = await GetSampleByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Request sample data for a signal given a datasourceClass, datasourceId and dataId. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="key">Requested time</param>
        /// <param name="lookup">Lookup strategy (optional, default to backward)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested key (optional, default to epoch)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting value. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <returns>Task of ApiResponse (GetSampleOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSampleOutputV1>> GetSampleByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'key' is set
            if (key == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'key' when calling SignalsApi->GetSampleByDataId");

            // Async counterpart of GetSampleByDataIdWithHeadersAndHttpInfo, except that it takes
            // no custom headers.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/sample/{key}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local to this request.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {  };
            // The list is empty because a GET carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, any Accept value from DefaultHeader is kept.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Keys must match the placeholders in localVarPath.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (key != null) localVarPathParams.Add("key", Configuration.ApiClient.ParameterToString(key)); // path parameter
            // Null optional values are omitted, so server defaults apply.
            if (lookup != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lookup", lookup)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter

            // The CSRF header is added only when a non-empty key, with its prefix, is configured.
            // With no custom headers in this variant, nothing can override it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // The await frees the caller between attempts, but retries still follow back to
                // back with no delay.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Same retry rule as the synchronous form: status 0 or 504, retryTimeout non-zero,
                // and elapsed milliseconds at most retryTimeout.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // Reached by every final response. A null factory, or a null result from it, lets
                // error responses be deserialized.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSampleByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }

                // A repeated response header name makes ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSampleOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSampleOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Request samples for the signal with the specified ID by posting a period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>GetSamplesOutputV1</returns>
        public Telneria.Sdk.Model.GetSamplesOutputV1 GetSamples (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
             // Discards status and headers and returns only the deserialized body.
             ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> localVarResponse = GetSamplesWithHttpInfo(id, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Request samples for the signal with the specified ID by posting a period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>ApiResponse of GetSamplesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesWithHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
            // An empty dictionary, not null, so the header loop in the callee adds nothing and
            // does not throw.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetSamplesWithHeadersAndHttpInfo(id, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit, customHeaders);
        }

        /// <summary>
        /// Request samples for the signal with the specified ID by posting a period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>ApiResponse of GetSamplesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesWithHeadersAndHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit, System.Collections.Generic.Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSamples");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamples");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamples");

            // The signal is addressed by item ID; the time range goes in the query string.
            var localVarPath = "/signals/{id}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {   };
            // The list is empty because the request has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, an Accept value from DefaultHeader survives.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The key must match the {id} placeholder.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // start and end are required, so they are always present in the query; the null test
            // here never skips them.
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            // A null inflate is omitted, so the server default (false) applies. A value is sent
            // through ParameterToKeyValuePairs as the bool itself.
            if (inflate != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // offset is sent as given; the documented rule that it be zero or more is not checked
            // here.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Set before custom headers, so a caller-supplied x-sq-csrf wins.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers go last and override everything above. A null dictionary throws here.
            foreach(var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // The same collections are sent on every attempt.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Retries status 0 or 504 with no delay, only while retryTimeout is non-zero and
                // not yet exceeded.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // Final responses, including a last 0 or 504, are checked here before
                // deserialization.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSamples", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<GetSamplesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSamplesOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Request samples for the signal with the specified ID by posting a period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>Task of GetSamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesAsync (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
             // Returns only the body of the async call.
             ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> localVarResponse = await GetSamplesAsyncWithHttpInfo(id, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Request samples for the signal with the specified ID by posting a period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>Task of ApiResponse (GetSamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1>> GetSamplesAsyncWithHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSamples");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamples");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamples");

            // Async counterpart of GetSamplesWithHeadersAndHttpInfo; it takes no custom headers.
            var localVarPath = "/signals/{id}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {  };
            // The list is empty because the request has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, an Accept value from DefaultHeader survives.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The key must match {id} in localVarPath.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // Null optional values below are omitted, so the server applies its defaults.
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            if (inflate != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // offset is not range-checked on the client.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Added only when a non-empty key, with its prefix, is configured.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // Retries follow immediately, with no delay between attempts.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Same retry window as the synchronous form: status 0 or 504, retryTimeout
                // non-zero and not yet exceeded.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // A null factory, or a null result from it, lets error responses reach
                // deserialization.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSamples", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<GetSamplesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSamplesOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Request samples for a signal given a datasourceClass, datasourceId, and dataId by posting period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>GetSamplesOutputV1</returns>
        public Telneria.Sdk.Model.GetSamplesOutputV1 GetSamplesByDataId (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
             // Discards status and headers and returns only the body.
             ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> localVarResponse = GetSamplesByDataIdWithHttpInfo(datasourceClass, datasourceId, dataId, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Request samples for a signal given a datasourceClass, datasourceId, and dataId by posting period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>ApiResponse of GetSamplesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
            // An empty dictionary, not null, so the callee's header loop adds nothing and does not
            // throw.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetSamplesByDataIdWithHeadersAndHttpInfo(datasourceClass, datasourceId, dataId, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit, customHeaders);
        }

        /// <summary>
        /// Request samples for a signal given a datasourceClass, datasourceId, and dataId by posting period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>ApiResponse of GetSamplesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit, System.Collections.Generic.Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamplesByDataId");

            // The signal is addressed by the three data source identifiers in the path; the time
            // range goes in the query string.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {   };
            // The list is empty because the request has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, an Accept value from DefaultHeader survives.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Keys must match the three placeholders in localVarPath.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            // start and end are always present, because the checks above reject null.
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            // A null inflate is omitted, so the server default (false) applies.
            if (inflate != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // offset is sent as given; the rule that it be zero or more is left to the server.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Set before custom headers, so a caller-supplied x-sq-csrf wins.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers override every header set above. A null dictionary throws here.
            foreach(var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // The same request is repeated on each attempt.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Retries status 0 or 504 with no delay, only while retryTimeout is non-zero and
                // not yet exceeded.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // Every final response, including a last 0 or 504, is checked here.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSamplesByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<GetSamplesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSamplesOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Request samples for a signal given a datasourceClass, datasourceId, and dataId by posting period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>Task of GetSamplesOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
             // Returns only the body of the async call.
             ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> localVarResponse = await GetSamplesByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Request samples for a signal given a datasourceClass, datasourceId, and dataId by posting period either obtained from manual input or from a capsule set. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass"></param>
        /// <param name="datasourceId"></param>
        /// <param name="dataId"></param>
        /// <param name="start">Start time of requested period</param>
        /// <param name="end">End time of requested period</param>
        /// <param name="period">Period to filter results (optional)</param>
        /// <param name="inflate">If true, returns all of the signal&#39;s actual samples that are within the start &amp; end times provided. If false, the quantity of samples will be based on the timespan supplied and the pointsPerPixel query string param (optional, default to false)</param>
        /// <param name="boundaryValues">(optional)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the requested keys (optional)</param>
        /// <param name="valueUnitOfMeasure">Desired unit of measure for the resulting values. Can be a valid Unified Code for Units of Measure (UCUM) string or a unit label that is defined in Telneria. If not specified, the value will be returned in &#39;native&#39; units (the units in which it is stored). (optional)</param>
        /// <param name="offset">May be used to paginate results. Specification of 1, e.g., would cause the first result to be omitted from the request.  Must be greater than or equal to zero (optional)</param>
        /// <param name="limit">May be used to limit the number of results. (optional)</param>
        /// <returns>Task of ApiResponse (GetSamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1>> GetSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamplesByDataId");

            // Async counterpart of GetSamplesByDataIdWithHeadersAndHttpInfo; it takes no custom
            // headers.
            var localVarPath = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {  };
            // The list is empty because the request has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, an Accept value from DefaultHeader survives.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Keys must match the placeholders in localVarPath.
            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) localVarPathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            // Null optional values below are omitted, so server defaults apply.
            if (start != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            if (inflate != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter

            // Added only when a non-empty key, with its prefix, is configured.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // Retries follow immediately, with no delay between attempts.
                localVarResponse = (IRestResponse) await Configuration.ApiClient.CallApiAsync(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Same retry rule: status 0 or 504, retryTimeout non-zero and not yet exceeded.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // A null factory, or a null result from it, lets error responses be deserialized.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSamplesByDataId", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<GetSamplesOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (GetSamplesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(GetSamplesOutputV1)));
            }
            while (true);
        }

        /// <summary>
        /// Gets detailed information on a particular signal 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>SignalOutputV1</returns>
        public Telneria.Sdk.Model.SignalOutputV1 GetSignal (string id)
        {
             // Discards status and headers and returns only the signal details.
             ApiResponse<Telneria.Sdk.Model.SignalOutputV1> localVarResponse = GetSignalWithHttpInfo(id);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets detailed information on a particular signal 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SignalOutputV1> GetSignalWithHttpInfo (string id)
        {
            // An empty dictionary, not null, so the callee's header loop adds nothing and does not
            // throw.
            Dictionary<string, string> customHeaders = new Dictionary<string, string>();
            return GetSignalWithHeadersAndHttpInfo(id, customHeaders);
        }

        /// <summary>
        /// Gets detailed information on a particular signal 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>ApiResponse of SignalOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SignalOutputV1> GetSignalWithHeadersAndHttpInfo (string id, System.Collections.Generic.Dictionary<string, string> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSignal");

            // The request has no query parameters; the item ID is the only input.
            var localVarPath = "/signals/{id}";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so per-call changes stay local.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {   };
            // The list is empty because the request has no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"            };
            // When SelectHeaderAccept returns null, an Accept value from DefaultHeader survives.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The key must match {id} in localVarPath.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // Set before custom headers, so a caller-supplied x-sq-csrf wins.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // Custom headers override every header set above. A null dictionary throws here.
            foreach(var kvp in customHeaders)
                localVarHeaderParams[kvp.Key] = kvp.Value;

            // Only time spent in calls counts toward retryTimeout.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // make the HTTP request
            IRestResponse localVarResponse;
            do
            {
                // The same request is repeated on each attempt.
                localVarResponse = (IRestResponse) Configuration.ApiClient.CallApi(localVarPath, Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
                int localVarStatusCode = (int) localVarResponse.StatusCode;
                // Retries status 0 or 504 with no delay, only while retryTimeout is non-zero and
                // not yet exceeded.
                if ((localVarStatusCode == (int) 0 || localVarStatusCode == (int) 504) && (sw.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0))
                {
                    continue;
                }

                // Every final response, including a last 0 or 504, is checked here.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("GetSignal", localVarResponse);
                    if (exception != null) throw exception;
                }

                // Duplicate response header names make ToDictionary throw.
                return new Telneria.Sdk.Client.ApiResponse<SignalOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (SignalOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(SignalOutputV1)));
            }
            while (true);
        }
    }
}
