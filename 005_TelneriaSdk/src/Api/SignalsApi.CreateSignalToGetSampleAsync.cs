using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class SignalsApi : ISignalsApi, IApiAccessor
    {
        /// <summary>
        /// Create a calculated signal
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>SignalOutputV1</returns>
        public async System.Threading.Tasks.Task<SignalOutputV1> CreateSignalAsync (SignalInputV1 body)
        {
             // This convenience overload discards the status code and headers and returns only the
             // deserialized body.
             ApiResponse<SignalOutputV1> localVarResponse = await CreateSignalAsyncWithHttpInfo(body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Create a calculated signal
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (SignalOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<SignalOutputV1>> CreateSignalAsyncWithHttpInfo (SignalInputV1 body)
        {
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling SignalsApi->CreateSignal");
    
            // POST to the collection path creates a new signal. The path has no placeholders, so
            // pathParams stays empty.
            var path_ = "/signals";
            
            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // The headers start as a copy of the configured defaults. Setting Accept or x-sq-csrf
            // below therefore changes only this request, and a default header with the same name
            // is overwritten here.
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
                headerParams["Accept"] = httpHeaderAccept;

            // A byte array is sent as the raw body without serialization, and any other model is
            // serialized first. body is already known to be non-null here because of the check
            // above.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }
    
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch s = new Stopwatch();
            s.Start();
            IRestResponse response;
            // Retry loop: a status of 0 means no HTTP response arrived, and 504 means a gateway
            // timed out. Only these two outcomes are repeated, and every other status ends the
            // loop at once. The request is resent immediately with no delay between attempts, so a
            // long retryTimeout can issue many requests in a short time.
            while (true) {
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
                if ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
                {
                    // retryTimeout is compared with elapsed milliseconds, so it is a budget in
                    // milliseconds. A value of 0 disables retrying, and the first failed attempt
                    // is returned. With a value of 30000, attempts repeat until more than 30
                    // seconds have passed. Because the check runs only after each call returns,
                    // the total time can exceed the budget by the length of one request.
                    if (s.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;
                }
                else break;
            }

            // Any final response, including a 0 or 504 left over when the retry budget ran out, is
            // handed to ExceptionFactory first. When no factory is set, or the factory returns
            // null, the response is deserialized below whatever its status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("CreateSignal", response);
                if (exception != null) throw exception;
            }

            // Header values are flattened with ToString. If the response carries two headers with
            // the same name, ToDictionary throws an ArgumentException instead of returning a
            // result.
            return new Telneria.Sdk.Client.ApiResponse<SignalOutputV1>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (SignalOutputV1) Configuration.ApiClient.Deserialize(response, typeof(SignalOutputV1)));
            
        }

        /// <summary>
        /// Deletes all sample values in the specified signal
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the signal.  You can find this ID using the  <a href=\&quot;#operation/searchItems\&quot;>search query API</a> or  by going to the signal and looking at the URL.</param>
        /// <returns>StatusMessageBase</returns>
        public async System.Threading.Tasks.Task<StatusMessageBase> DeleteSamplesAsync (string id)
        {
             // This convenience overload returns only the status message body of the delete.
             ApiResponse<StatusMessageBase> localVarResponse = await DeleteSamplesAsyncWithHttpInfo(id);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Deletes all sample values in the specified signal
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the signal.  You can find this ID using the  <a href=\&quot;#operation/searchItems\&quot;>search query API</a> or  by going to the signal and looking at the URL.</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<StatusMessageBase>> DeleteSamplesAsyncWithHttpInfo (string id)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling SignalsApi->DeleteSamples");
    
            // {id} is replaced from pathParams under the key "id". The placeholder name and that
            // key must stay identical.
            var path_ = "/signals/{id}/samples";
            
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
                headerParams["Accept"] = httpHeaderAccept;
    
             // The check for null is always true here, because a null id was already rejected
             // above. ParameterToString turns the id into the text placed in the path.
             if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
    
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch s = new Stopwatch();
            s.Start();
            IRestResponse response;
            while (true) {
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                    Method.DELETE, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
                // A DELETE may be resent after a 0 or 504. The first attempt may already have
                // reached the server, so a retry can run the same deletion a second time.
                if ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
                {
                    if (s.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;
                }
                else break;
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("DeleteSamples", response);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<StatusMessageBase>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (StatusMessageBase) Configuration.ApiClient.Deserialize(response, typeof(StatusMessageBase)));
            
        }

        /// <summary>
        /// Get the value of a signal at a particular time, according to the specified lookup strategy.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the signal.  You can find this ID using the  <a href=\&quot;#operation/searchItems\&quot;>search query API</a> or  by going to the signal and looking at the URL.</param>
        /// <param name="key">Y value at the specified time.  If not supplied, the value will be unknown.</param>
        /// <param name="lookup">The lookup mode.  The default mode is to do an exact match.  To allow the server to find the value that matches the  specified key, use one of the following modes:  line interpolates between two samples bracketing the  specified key.  step uses the previous sample to find the value.  nearest uses the sample with the closest key to  the specified key (in time).  next uses the later sample to find the value. (optional, default to exact)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key if it is a time  (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of value if it is numeric.  It is also used to filter by specific unitized value with rest operator.  (optional)</param>
        /// <returns>GetSampleOutputV1</returns>
        public async System.Threading.Tasks.Task<GetSampleOutputV1> GetSampleAsync (string id, string key, string lookup = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null)
        {
             // This convenience overload returns only the sample body.
             ApiResponse<GetSampleOutputV1> localVarResponse = await GetSampleAsyncWithHttpInfo(id, key, lookup, keyUnitOfMeasure, valueUnitOfMeasure);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Get the value of a signal at a particular time, according to the specified lookup strategy.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the signal.  You can find this ID using the  <a href=\&quot;#operation/searchItems\&quot;>search query API</a> or  by going to the signal and looking at the URL.</param>
        /// <param name="key">Y value at the specified time.  If not supplied, the value will be unknown.</param>
        /// <param name="lookup">The lookup mode.  The default mode is to do an exact match.  To allow the server to find the value that matches the  specified key, use one of the following modes:  line interpolates between two samples bracketing the  specified key.  step uses the previous sample to find the value.  nearest uses the sample with the closest key to  the specified key (in time).  next uses the later sample to find the value. (optional, default to exact)</param>
        /// <param name="keyUnitOfMeasure">Unit of measure of the key if it is a time  (optional)</param>
        /// <param name="valueUnitOfMeasure">Unit of measure of value if it is numeric.  It is also used to filter by specific unitized value with rest operator.  (optional)</param>
        /// <returns>Task of ApiResponse (GetSampleOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1>> GetSampleAsyncWithHttpInfo (string id, string key, string lookup = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling SignalsApi->GetSample");
            // verify the required parameter 'key' is set
            if (key == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'key' when calling SignalsApi->GetSample");
    
            // Both id and key are placed in the path, so a key that holds a time value appears as
            // a URL path segment and not as a query parameter.
            var path_ = "/signals/{id}/sample/{key}";
            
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
                headerParams["Accept"] = httpHeaderAccept;
    
                if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
                // key is required, but an empty string still passes the null check above and
                // leaves the {key} segment empty.
                if (key != null) pathParams.Add("key", Configuration.ApiClient.ParameterToString(key)); // path parameter
    // Optional query parameters are added only when they are non-null. When lookup is omitted, the
    // server applies its default mode, which the parameter docs describe as an exact match.
    if (lookup != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "lookup", lookup)); // query parameter
    if (keyUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "keyUnitOfMeasure", keyUnitOfMeasure)); // query parameter
    if (valueUnitOfMeasure != null) queryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "valueUnitOfMeasure", valueUnitOfMeasure)); // query parameter
        
            // authentication (api_key) required
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            Stopwatch s = new Stopwatch();
            s.Start();
            IRestResponse response;
            while (true) {
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                    Method.GET, queryParams, postBody, headerParams, formParams, fileParams, pathParams, httpContentType);
                // A GET has no side effects on the server, so resending it after a 0 or 504 only
                // repeats the read.
                if ((int) response.StatusCode == 0 || (int) response.StatusCode == 504)
                {
                    if (s.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) break;
                }
                else break;
            }

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetSample", response);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1>((int) response.StatusCode, response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), (GetSampleOutputV1) Configuration.ApiClient.Deserialize(response, typeof(GetSampleOutputV1)));
            
        }

    }
}
