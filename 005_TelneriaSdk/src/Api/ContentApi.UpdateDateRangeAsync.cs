using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ContentApi : IContentApi, IApiAccessor
    {
        /// <summary>
        /// Update Date Range Updates an existing Date Range.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The {id} is the ID of the Date Range asset.</param>
        /// <param name="body">The request body contains values to set on the Date Range.</param>
        /// <returns>Task of ApiResponse (DateRangeOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<DateRangeOutputV1>> UpdateDateRangeAsync (string id, DateRangeInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ContentApi->UpdateDateRange");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ContentApi->UpdateDateRange");

            var path_ = "/content/date-ranges/{id}";

            var pathParams_ = new Dictionary<String, String>();
            var queryParams_ = new List<KeyValuePair<String, String>>();
            // A copy, so the Accept and x-sq-csrf entries added below never change the shared
            // Configuration.DefaultHeader.
            var headerParams_ = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams_ = new Dictionary<String, String>();
            var fileParams_ = new Dictionary<String, FileParameter>();
            Object postBody_ = null;

            // to determine the Content-Type header
            String[] httpContentTypes_ = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            var httpContentType_ = Configuration.ApiClient.SelectHeaderContentType(httpContentTypes_);

            // to determine the Accept header
            String[] httpHeaderAccepts_ = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            var selectedHeaderContentType_ = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts_);
            if (selectedHeaderContentType_ != null)
                headerParams_["Accept"] = selectedHeaderContentType_;

            if (id != null) pathParams_.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // A byte[] body is sent unchanged and any other model is serialized. body cannot be
            // null here because of the check above.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody_ = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody_ = body; // byte array
            }

            // add default header, if any
            if (!String.IsNullOrEmpty(this.Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
                headerParams_["x-sq-csrf"] = this.Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            

            // Started before the first request so the time limit covers all attempts together.
            Stopwatch watch = new Stopwatch();
            watch.Start();

            IRestResponse response = null;
            HttpStatusCode _StatusCode = 0;
            // Sends the same POST again while the status is 504 or 0 (no response received), with
            // no pause between attempts. It stops on any other status, once elapsed time passes
            // retryTimeout, or at once when retryTimeout is 0, so 0 means a single attempt.
            // Elapsed time is checked only after a call returns, so the total can run past
            // retryTimeout by one call's duration.
            while (true){
                // make the HTTP request
                response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path_, 
                    Method.POST, queryParams_, postBody_, headerParams_, formParams_, fileParams_,
                    pathParams_, httpContentType_);
                _StatusCode = response.StatusCode;

                // Only Retry if it's a timeout
                if (_StatusCode != HttpStatusCode.GatewayTimeout 
                    && _StatusCode != 0
                    || (watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0))
                        break;
            }

            // Telneria: customized error handling
            if (ExceptionFactory != null)
            {
                // Error handling rests entirely on ExceptionFactory. If it is null or returns
                // null, the response is returned and deserialized whatever its status, including
                // the last 504 or 0 after retries run out.
                Exception exception = ExceptionFactory("UpdateDateRange", response);
                if (exception != null) throw exception;
            }
            int _responseStatusCode = (int) response.StatusCode;

            
            // ToDictionary throws if the response repeats a header name.
            return new ApiResponse<DateRangeOutputV1> (
                _responseStatusCode,
                response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (DateRangeOutputV1) Configuration.ApiClient.Deserialize(response, typeof(DateRangeOutputV1)));
        }
    }
}
