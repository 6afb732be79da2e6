using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

// ReSharper disable once CheckNamespace
namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
        /// <summary>
        /// Gets a sample
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class to which the signal belongs. This must match the datasource class that was used at UI Service bootstrap (optional, default to com.telneria.orm.plugin.system.SystemDatasource)</param>
        /// <param name="datasourceId">The datasource ID to which the signal belongs. This must match the datasource ID that was used at UI Service bootstrap (optional, default to Telneria Data Lab)</param>
        /// <param name="dataId">The ID of the signal for which to fetch samples. This should be the data ID that was used to index the signal (e.g. the Tag name, the PI point name).</param>
        /// <param name="key">Date time of the sample requested</param>
        /// <param name="lookup">Specifies going forward or backwards to find a sample before a time. (optional, default to previous)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key (time) in the sample (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of the value in the sample (optional)</param>
        /// <returns>Task of ApiResponse (GetSampleOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSampleOutputV1>> GetSampleByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string key, string lookup = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSampleByDataId");
            // verify the required parameter 'key' is set
            if (key == null)
                throw new ApiException(400, "Missing required parameter 'key' when calling SignalsApi->GetSampleByDataId");

            // Each {name} placeholder is filled from pathParams by key, so the keys added below
            // must match these names exactly. The sample time is a path segment here, not a query
            // value.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}/sample/{key}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copies DefaultHeader, so the Accept and CSRF entries added below never alter the
            // shared defaults. They do override any same-named entries already in the defaults.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            // An empty list is passed because a GET carries no body. The selected Content-Type
            // therefore comes only from the client's default rule.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Set after the defaults are copied, so this Accept value wins over any Accept in
            // DefaultHeader. If no Accept is selected, any default Accept is kept.
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (key != null) pathParams.Add("key", Configuration.ApiClient.ParameterToString(key)); // path parameter
            // Optional values are added only when non-null. Omitted ones leave the server to apply
            // its own defaults, such as lookup "previous".
            if (lookup != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lookup", lookup)); // query parameter
            if (keyUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
                                                                                                                                                                 // authentication (internal) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Started before the first request, so the retry budget includes the first attempt's
            // duration.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // make the HTTP request
            IRestResponse response = null;
            // do/while ensures at least one request is sent even when retries are off. The same
            // parameter collections are reused unchanged on every attempt.
            do
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            // Retry rule: a StatusCode of 0 means no HTTP response was received at all, and 504 is
            // a gateway timeout. Only these two repeat the call; every other status, including
            // other 5xx codes, returns at once. A retryTimeout of 0 turns retries off, so exactly
            // one request is sent. Elapsed time counts from before the first attempt, so it covers
            // all attempts together. A request begun just under the limit can still run past it:
            // with retryTimeout 30000 and attempts of 20 s each, a second attempt starts at 20 s
            // and ends near 40 s. There is no pause between attempts.
            while ((response.StatusCode == 0 || response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout) &&
                   (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));

            // Only the response from the last attempt is handed to ExceptionFactory, so earlier
            // 504 or status-0 results are never reported. When ExceptionFactory is unset, error
            // responses are not thrown: the caller gets the status code and whatever the body
            // deserializes to.
            if (ExceptionFactory != null && response != null)
            {
                Exception exception = ExceptionFactory("GetSampleByDataId", response);
                if (exception != null) throw exception;
            }

            // ToDictionary throws if the response carries two headers with the same name, because
            // dictionary keys must be unique. The deserialized body is cast to GetSampleOutputV1,
            // so it is null or of that type.
            return new ApiResponse<GetSampleOutputV1>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (GetSampleOutputV1)Configuration.ApiClient.Deserialize(response, typeof(GetSampleOutputV1)));
        }

        /// <summary>
        /// Gets samples
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Telneria ID of the signal for which to fetch samples</param>
        /// <param name="start">Date/time to start at. Samples before this time will not be returned.</param>
        /// <param name="end">Date/time to end at. Samples after this time will not be returned.</param>
        /// <param name="period">If specified, returns at most one set of values for each of these time intervals. See detailed description below. (optional)</param>
        /// <param name="inflate">If true, return values between the start and the first sample, and the last sample and the end. Useful for filling line plots between the start and end dates. (optional, default to false)</param>
        /// <param name="boundaryValues">If provided, return values at the start time and the end time. Useful for doing range calculations. Options are \&quot;none\&quot;, \&quot;previous\&quot;, or \&quot;previousWithAll\&quot;. (optional, default to none)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key (time) in the samples (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of the value in the sample (optional)</param>
        /// <param name="offset">The offset of the first item returned in the collection (optional, default to 0)</param>
        /// <param name="limit">The maximum number of samples requested (optional, default to 200)</param>
        /// <returns>Task of ApiResponse (GetSamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSamplesOutputV1>> GetSamplesAsyncWithHttpInfo (string id, string start, string end, string period = null, bool? inflate = null, string boundaryValues = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null, int? offset = null, int? limit = null)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSamples");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamples");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamples");

            // {id} is filled from pathParams["id"]; the key name must match the placeholder.
            var path = "/signals/{id}/samples";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // A fresh copy per call, so header changes here stay local to this request.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // start and end are required and always sent. The server excludes samples before start
            // and after end.
            if (start != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            // inflate is nullable so the server default (false) applies when unset. Only an
            // explicit value is sent.
            if (inflate != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // offset and limit page through the samples. Unset, the server uses 0 and 200, so a
            // second page would be offset 200 with limit 200.
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // authentication (internal) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Timing starts before the first attempt, so all attempts share one budget.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // make the HTTP request
            IRestResponse response = null;
            // Always sends at least once, and resends the same query unchanged on each retry.
            do
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            // Same retry rule as for a single sample: only status 0 or 504 repeat, and only while
            // the total elapsed time is within a non-zero retryTimeout. A call can overrun the
            // limit by up to one full attempt.
            while ((response.StatusCode == 0 || response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout) &&
                   (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));

            // Only the final attempt's response reaches ExceptionFactory. Without a factory, error
            // statuses come back as a normal ApiResponse.
            if (ExceptionFactory != null && response != null)
            {
                Exception exception = ExceptionFactory("GetSamples", response);
                if (exception != null) throw exception;
            }

            // Duplicate response header names make ToDictionary throw, which would mask the real
            // result.
            return new ApiResponse<GetSamplesOutputV1>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (GetSamplesOutputV1)Configuration.ApiClient.Deserialize(response, typeof(GetSamplesOutputV1)));
        }

        /// <summary>
        /// Gets samples Gets samples
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Telneria ID of the signal for which to fetch samples</param>
        /// <param name="start">Date/time to start at. Samples before this time will not be returned.</param>
        /// <param name="end">Date/time to end at. Samples after this time will not be returned.</param>
        /// <param name="period">If specified, returns at most one set of values for each of these time intervals. See detailed description below. (optional)</param>
        /// <param name="inflate">If true, return values between the start and the first sample, and the last sample and the end. Useful for filling line plots between the start and end dates. (optional, default to false)</param>
        /// <param name="boundaryValues">If provided, return values at the start time and the end time. Useful for doing range calculations. Options are \&quot;none\&quot;, \&quot;previous\&quot;, or \&quot;previousWithAll\&quot;. (optional, default to none)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key (time) in the samples (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of the value in the sample (optional)</param>
        /// <param name="offset">The offset of the first item returned in the collection (optional, default to 0)</param>
        /// <param name="limit">The maximum number of samples requested (optional, default to 200)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<GetSamplesOutputV1> GetSamplesAsync (string id, string start, string end, string period = null, bool? inflate = null, string boundaryValues = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null, int? offset = null, int? limit = null)
        {
             // Keeps only the deserialized body, so the status code and headers are discarded.
             // Null checks and retries happen in the WithHttpInfo call.
             ApiResponse<GetSamplesOutputV1> localVarResponse = await GetSamplesAsyncWithHttpInfo(id, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets samples
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class to which the signal belongs. This must match the datasource class that was used at UI Service bootstrap (optional, default to com.telneria.orm.plugin.system.SystemDatasource)</param>
        /// <param name="datasourceId">The datasource ID to which the signal belongs. This must match the datasource ID that was used at UI Service bootstrap (optional, default to Telneria Data Lab)</param>
        /// <param name="dataId">The ID of the signal for which to fetch samples. This should be the data ID that was used to index the signal (e.g. the Tag name, the PI point name).</param>
        /// <param name="start">Date/time to start at. Samples before this time will not be returned.</param>
        /// <param name="end">Date/time to end at. Samples after this time will not be returned.</param>
        /// <param name="period">If specified, returns at most one set of values for each of these time intervals. See detailed description below. (optional)</param>
        /// <param name="inflate">If true, return values between the start and the first sample, and the last sample and the end. Useful for filling line plots between the start and end dates. (optional, default to false)</param>
        /// <param name="boundaryValues">If provided, return values at the start time and the end time. Useful for doing range calculations. Options are \&quot;none\&quot;, \&quot;previous\&quot;, or \&quot;previousWithAll\&quot;. (optional, default to none)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key (time) in the samples (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of the value in the sample (optional)</param>
        /// <param name="offset">The offset of the first item returned in the collection (optional, default to 0)</param>
        /// <param name="limit">The maximum number of samples requested (optional, default to 200)</param>
        /// <returns>Task of ApiResponse (GetSamplesOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<GetSamplesOutputV1>> GetSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period = null, bool? inflate = null, string boundaryValues = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null, int? offset = null, int? limit = null)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new ApiException(400, "Missing required parameter 'datasourceClass' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new ApiException(400, "Missing required parameter 'datasourceId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'dataId' is set
            if (dataId == null)
                throw new ApiException(400, "Missing required parameter 'dataId' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'start' is set
            if (start == null)
                throw new ApiException(400, "Missing required parameter 'start' when calling SignalsApi->GetSamplesByDataId");
            // verify the required parameter 'end' is set
            if (end == null)
                throw new ApiException(400, "Missing required parameter 'end' when calling SignalsApi->GetSamplesByDataId");

            // The signal is addressed by datasource class, datasource ID and data ID. All three
            // must be non-null and fill the matching placeholders.
            var path = "/signals/{datasourceClass}/{datasourceId}/{dataId}/samples";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // Copied so per-request headers do not leak into Configuration.DefaultHeader.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            // to determine the Content-Type header
            String[] httpContentTypes = new String[] {};
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes);

            // to determine the Accept header
            String[] httpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            if (datasourceClass != null) pathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) pathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            if (dataId != null) pathParams.Add("dataId", Configuration.ApiClient.ParameterToString(dataId)); // path parameter
            if (start != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "start", start)); // query parameter
            if (end != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "end", end)); // query parameter
            if (period != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "period", period)); // query parameter
            if (inflate != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "inflate", inflate)); // query parameter
            if (boundaryValues != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "boundaryValues", boundaryValues)); // query parameter
            if (keyUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
            if (valueUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
            // Paging is the same as by signal ID: offset is the index of the first sample
            // returned, and limit caps the count, 200 when unset.
            if (offset != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            // authentication (internal) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // Measures the whole call, including the first attempt.
            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            // make the HTTP request
            IRestResponse response = null;
            // At least one request is always made. Retries reuse the same parameters.
            do
            {
                response = (IRestResponse)await Configuration.ApiClient.CallApiAsync(path,
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);
            }
            // Retries only on status 0 or 504, within a non-zero retryTimeout measured from the
            // first attempt. No pause is made between attempts.
            while ((response.StatusCode == 0 || response.StatusCode == System.Net.HttpStatusCode.GatewayTimeout) &&
                   (stopwatch.ElapsedMilliseconds <= this.retryTimeout && this.retryTimeout != 0));

            // Only the last response is checked. Without a factory, failures are returned instead
            // of thrown.
            if (ExceptionFactory != null && response != null)
            {
                Exception exception = ExceptionFactory("GetSamplesByDataId", response);
                if (exception != null) throw exception;
            }

            // Throws if two response headers share a name.
            return new ApiResponse<GetSamplesOutputV1>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (GetSamplesOutputV1)Configuration.ApiClient.Deserialize(response, typeof(GetSamplesOutputV1)));
        }

        /// <summary>
        /// Gets samples Gets samples
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="datasourceClass">The datasource class to which the signal belongs. This must match the datasource class that was used at UI Service bootstrap (optional, default to com.telneria.orm.plugin.system.SystemDatasource)</param>
        /// <param name="datasourceId">The datasource ID to which the signal belongs. This must match the datasource ID that was used at UI Service bootstrap (optional, default to Telneria Data Lab)</param>
        /// <param name="dataId">The ID of the signal for which to fetch samples. This should be the data ID that was used to index the signal (e.g. the Tag name, the PI point name).</param>
        /// <param name="start">Date/time to start at. Samples before this time will not be returned.</param>
        /// <param name="end">Date/time to end at. Samples after this time will not be returned.</param>
        /// <param name="period">If specified, returns at most one set of values for each of these time intervals. See detailed description below. (optional)</param>
        /// <param name="inflate">If true, return values between the start and the first sample, and the last sample and the end. Useful for filling line plots between the start and end dates. (optional, default to false)</param>
        /// <param name="boundaryValues">If provided, return values at the start time and the end time. Useful for doing range calculations. Options are \&quot;none\&quot;, \&quot;previous\&quot;, or \&quot;previousWithAll\&quot;. (optional, default to none)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key (time) in the samples (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of the value in the sample (optional)</param>
        /// <param name="offset">The offset of the first item returned in the collection (optional, default to 0)</param>
        /// <param name="limit">The maximum number of samples requested (optional, default to 200)</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<GetSamplesOutputV1> GetSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, string start, string end, string period = null, bool? inflate = null, string boundaryValues = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null, int? offset = null, int? limit = null)
        {
             // Returns only the body. Errors still surface through ExceptionFactory inside the
             // called method.
             ApiResponse<GetSamplesOutputV1> localVarResponse = await GetSamplesByDataIdAsyncWithHttpInfo(datasourceClass, datasourceId, dataId, start, end, period, inflate, boundaryValues, keyUnitOfMeasure, valueUnitOfMeasure, offset, limit);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Gets the Signal Gets the Signal
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Telneria ID of the signal to fetch</param>
        /// <returns>Task of ApiResponse</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> GetSignalAsync (string id)
        {
             // Returns only the body of the response; status and headers are dropped.
             ApiResponse<SignalOutputV1> localVarResponse = await GetSignalAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

    }
}
