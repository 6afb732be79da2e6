/*
 * Sends HTTP requests for agent and datasource operations through the shared
 * Configuration.ApiClient and returns typed results. Each *WithHttpInfo method follows the same
 * path: reject null required arguments with an ApiException carrying 400, build per-call parameter
 * collections, pick the Content-Type and Accept headers, add path values and the optional
 * x-sq-csrf token header, then call CallApiAsync. That call is repeated while the status is 0 or
 * 504 and retryTimeout allows it. Afterwards ExceptionFactory may turn the response into a thrown
 * exception. Otherwise the status, headers and deserialized body are wrapped in an ApiResponse,
 * and the shorter wrappers return only its Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;

namespace Telneria.Sdk.Api {
    public partial class AgentsApi : IAgentsApi, Telneria.Sdk.Client.IApiAccessor {
        /// <summary>
        /// Gets the connectors for one agent as an ApiResponse that keeps the status code and
        /// headers next to the ConnectorsOutputV1 body; a null agentName fails before any request
        /// is made, while an empty string passes this check and is sent as an empty path segment.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ConnectorsOutputV1>> GetConnectorsAsyncWithHttpInfo(string agentName)
        {
            // verify the required parameter 'agentName' is set
            if (agentName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'agentName' when calling AgentsApi->GetConnectors");

            // The {agentName} placeholder is matched by the key added to localVarPathParams below,
            // so the two must keep the same spelling.
            var localVarPath = "/agents/{agentName}/connectors";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            // The dictionary copy constructor gives this call its own header set, so setting
            // Accept or the token below leaves Configuration.DefaultHeader unchanged for later
            // calls.
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // A GET sends no body, so the list of offered content types is empty and whatever
            // SelectHeaderContentType returns for that case is passed through unchanged.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // When no Accept value is chosen, the header is left as inherited from DefaultHeader,
            // if that has one.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // The value is turned into text by ParameterToString and stored under the
            // placeholder's name for CallApiAsync.
            if (agentName != null) localVarPathParams.Add("agentName", Configuration.ApiClient.ParameterToString(agentName)); // path parameter
            // The token header is added only when the configured key, with its prefix, is
            // non-empty; otherwise the request goes out without it.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) // token authentication
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            // The stopwatch measures total time across all attempts, not per attempt, so a slow
            // first attempt shortens the window left for retries.
            localVarStopWatch.Start();
            IRestResponse localVarResponse = default(IRestResponse);
            // A do-while always makes at least one attempt. It repeats only when the status is 0
            // (no HTTP response, as RestSharp reports transport failures) or 504, elapsed
            // milliseconds are still within retryTimeout, and retryTimeout is non-zero. Example:
            // retryTimeout 5000, first attempt returns 504 after 1200 ms, so the loop sends again
            // at once with no pause; a 200 then ends it. A retryTimeout of 0 means exactly one
            // attempt.
            do 
            {
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }
            while ((localVarResponse.StatusCode == 0 || localVarResponse.StatusCode == (System.Net.HttpStatusCode)504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            // Casting the enum gives the numeric status, which is 0 if every attempt failed
            // without a response.
            int localVarStatusCode = (int) localVarResponse.StatusCode;

            // With no ExceptionFactory set, error statuses are not raised here and come back
            // inside the ApiResponse instead.
            if (ExceptionFactory != null)
            {
                // The operation name passed here is the key the factory receives to tell calls
                // apart.
                Exception exception = ExceptionFactory("GetConnectors", localVarResponse);
                if (exception != null) throw exception;
            }

            // ToDictionary needs distinct header names and raises an exception on a repeated one.
            // The body is deserialized as ConnectorsOutputV1 whatever the status code turned out
            // to be.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ConnectorsOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (Telneria.Sdk.Model.ConnectorsOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.ConnectorsOutputV1)));
            
        }

        /// <summary>
        /// Returns only the deserialized body and drops the status and headers; exceptions from the
        /// detailed call propagate unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.DatasourcesStatusOutputV1> GetDatasourcesStatusAsync()
        {
             ApiResponse<Telneria.Sdk.Model.DatasourcesStatusOutputV1> localVarResponse = await GetDatasourcesStatusAsyncWithHttpInfo();
             return localVarResponse.Data;

        }

        /// <summary>
        /// Reads datasource status through the same request and retry steps as the other calls, but
        /// with no parameters, so it has no argument checks and no path values.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.DatasourcesStatusOutputV1>> GetDatasourcesStatusAsyncWithHttpInfo()
        {

            // The path is fixed, so localVarPathParams stays empty for this request.
            var localVarPath = "/agents/datasources-status";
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

            // The token header is looked up again on every call, so a key changed in Configuration
            // applies to the next request.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) // token authentication
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse = default(IRestResponse);
            do 
            {
                // localVarPostBody stays null for this GET; retries resend the same path, headers
                // and parameters.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }
            while ((localVarResponse.StatusCode == 0 || localVarResponse.StatusCode == (System.Net.HttpStatusCode)504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("GetDatasourcesStatus", localVarResponse);
                if (exception != null) throw exception;
            }

            // The result is built the same way as for connectors, with DatasourcesStatusOutputV1
            // as the target type.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.DatasourcesStatusOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (Telneria.Sdk.Model.DatasourcesStatusOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.DatasourcesStatusOutputV1)));
            
        }

        /// <summary>
        /// Passes machineName to the detailed call, which throws ApiException with 400 when it is
        /// null.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1> GetRemoteUpdateDirectivesAsync(string machineName)
        {
             ApiResponse<Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1> localVarResponse = await GetRemoteUpdateDirectivesAsyncWithHttpInfo(machineName);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Fetches the directives for one machine by GET and returns them as
        /// RemoteAgentDirectivesOutputV1 together with the status code and headers.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1>> GetRemoteUpdateDirectivesAsyncWithHttpInfo(string machineName)
        {
            // verify the required parameter 'machineName' is set
            if (machineName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'machineName' when calling AgentsApi->GetRemoteUpdateDirectives");

            // The {machineName} placeholder is filled from the localVarPathParams entry with the
            // same name.
            var localVarPath = "/agents/remote-updates/{machineName}/directives";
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

            // The earlier null check has already passed at this point, so this entry is added on
            // every call that gets this far.
            if (machineName != null) localVarPathParams.Add("machineName", Configuration.ApiClient.ParameterToString(machineName)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) // token authentication
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse = default(IRestResponse);
            do 
            {
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }
            while ((localVarResponse.StatusCode == 0 || localVarResponse.StatusCode == (System.Net.HttpStatusCode)504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name GetRemoteUpdateDirectives is what ExceptionFactory sees for this
                // operation.
                Exception exception = ExceptionFactory("GetRemoteUpdateDirectives", localVarResponse);
                if (exception != null) throw exception;
            }

            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.RemoteAgentDirectivesOutputV1)));
            
        }

        /// <summary>
        /// Returns only the StatusMessageBase body from the POST that starts indexing.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.StatusMessageBase> IndexAsync(string datasourceClass, string datasourceId, Telneria.Sdk.Model.IndexingParametersInputV1 body)
        {
             ApiResponse<Telneria.Sdk.Model.StatusMessageBase> localVarResponse = await IndexAsyncWithHttpInfo(datasourceClass, datasourceId, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Starts indexing for one datasource by POST. It checks the three arguments in order, so
        /// when several are null the error names datasourceClass first, then datasourceId, then
        /// body.
        /// </summary>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>> IndexAsyncWithHttpInfo(string datasourceClass, string datasourceId, Telneria.Sdk.Model.IndexingParametersInputV1 body)
        {
            // verify the required parameter 'datasourceClass' is set
            if (datasourceClass == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceClass' when calling AgentsApi->Index");
            // verify the required parameter 'datasourceId' is set
            if (datasourceId == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'datasourceId' when calling AgentsApi->Index");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling AgentsApi->Index");

            // The two placeholders are filled from the datasourceClass and datasourceId entries
            // added below.
            var localVarPath = "/datasources/{datasourceClass}/{datasourceId}/index";
            var localVarPathParams = new Dictionary<String, String>();
            var localVarQueryParams = new List<KeyValuePair<String, String>>();
            var localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<String, String>();
            var localVarFileParams = new Dictionary<String, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/vnd.telneria.v1+json"
            };
            // Unlike the GET calls, this list offers a content type because the request carries a
            // serialized body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            if (datasourceClass != null) localVarPathParams.Add("datasourceClass", Configuration.ApiClient.ParameterToString(datasourceClass)); // path parameter
            if (datasourceId != null) localVarPathParams.Add("datasourceId", Configuration.ApiClient.ParameterToString(datasourceId)); // path parameter
            // The model is serialized by ApiClient.Serialize into the request body; the byte-array
            // branch would send the object as given.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf"))) // token authentication
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }
            // make the HTTP request
            System.Diagnostics.Stopwatch localVarStopWatch = new System.Diagnostics.Stopwatch();
            localVarStopWatch.Start();
            IRestResponse localVarResponse = default(IRestResponse);
            do 
            {
                // POST uses the same retry rule as the GETs, so after a 0 or 504 status the same
                // serialized body can be sent more than once within retryTimeout.
                localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath, RestSharp.Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams, localVarPathParams, localVarHttpContentType);
            }
            while ((localVarResponse.StatusCode == 0 || localVarResponse.StatusCode == (System.Net.HttpStatusCode)504) && localVarStopWatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0);

            int localVarStatusCode = (int) localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                // The name Index is what ExceptionFactory sees for this operation.
                Exception exception = ExceptionFactory("Index", localVarResponse);
                if (exception != null) throw exception;
            }

            // The reply is deserialized as StatusMessageBase and returned with the numeric status
            // and the response headers.
            return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.StatusMessageBase>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()), 
                (Telneria.Sdk.Model.StatusMessageBase) Configuration.ApiClient.Deserialize(localVarResponse, typeof(Telneria.Sdk.Model.StatusMessageBase)));
            
        }
    }
}
