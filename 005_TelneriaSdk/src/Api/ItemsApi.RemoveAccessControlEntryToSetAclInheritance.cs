using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Diagnostics;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ItemsApi : IItemsApi, IApiAccessor
    {
        /// <summary>
        /// Remove access control entry
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the acl</param>
        /// <returns>AclOutputV1</returns>
        public AclOutputV1 RemoveAccessControlEntry (string id, string aceId)
        {
             // Only the deserialized body is returned. The status and headers are dropped, and
             // failures surface as exceptions from the call below.
             ApiResponse<AclOutputV1> localVarResponse = RemoveAccessControlEntryWithHttpInfo(id, aceId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Remove access control entry
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the acl</param>
        /// <returns>ApiResponse of AclOutputV1</returns>
        public ApiResponse< AclOutputV1 > RemoveAccessControlEntryWithHttpInfo (string id, string aceId)
        {
            // The empty dictionary means no custom headers, so only the defaults, Accept and csrf
            // are sent.
            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
            return RemoveAccessControlEntryWithHeadersAndHttpInfo(id, aceId, headersDictionary);
        }

        /// <summary>
        /// Remove access control entry
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the acl</param>
        /// <param name="customHeaders">Dictionary of header key-value pairs to include in request</param>
        /// <returns>ApiResponse of AclOutputV1</returns>
        public ApiResponse< AclOutputV1 > RemoveAccessControlEntryWithHeadersAndHttpInfo (string id, string aceId, Dictionary<string, string> customHeaders)
        {
             // Check required parameters
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->RemoveAccessControlEntry");
            // Both IDs are checked before any request is built, so a missing ID fails locally with
            // status 400 and never reaches the server.
            if (aceId == null)
                throw new ApiException(400, "Missing required parameter 'aceId' when calling ItemsApi->RemoveAccessControlEntry");


            // Both the item ID and the entry ID are part of the path, so one entry is removed per
            // call.
            var localVarPath = "/items/{id}/ace/{aceId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // No content types are listed because DELETE sends no body here.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // After the null checks above, these guards always pass, and both path placeholders
            // are always filled.
            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (aceId != null) localVarPathParams.Add("aceId", Configuration.ApiClient.ParameterToString(aceId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
            {
                // Custom headers are applied last, so a caller's entry with the same name replaces
                // Accept, x-sq-csrf or any default header.
                localVarHeaderParams[item.Key] = item.Value;
            }

            // Measure time for retryTimeout
            Stopwatch stopwatch = new Stopwatch();
            // The clock starts once, before the first attempt. The retry budget therefore covers
            // all attempts together rather than each one separately.
            stopwatch.Start();
            // The loop ends only through the return or a thrown exception. A retried request
            // reuses the same path, headers and body built above.
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                    Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Status 0 (no response at all) and 504 (gateway timeout) are the only outcomes
                // that are retried. Every other status goes straight to ExceptionFactory and the
                // return.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    // A retry happens only while the elapsed time is at or under retryTimeout, and
                    // never when retryTimeout is 0. For example, with retryTimeout at 30000, a 504
                    // at 12000 ms sends the request again, but a 504 at 31000 ms is passed on as
                    // the final result. The next attempt starts immediately, with no pause.
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // When ExceptionFactory is set and returns an exception for the final response,
                // that exception is thrown instead of returning a result. When ExceptionFactory is
                // null, every status reaches the return.
                if (ExceptionFactory != null)
                {
                    // The operation name is passed so the factory can name the failing call in its
                    // message.
                    Exception exception = ExceptionFactory("RemoveAccessControlEntry", localVarResponse);
                    if (exception != null) throw exception;
                }

                // A status that the factory lets through is still deserialized. An error body that
                // reaches this point ends up in Data as whatever the deserializer makes of it.
                return new ApiResponse<AclOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AclOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(AclOutputV1)));
            }
        }

        /// <summary>
        /// Remove access control entry 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the acl</param>
        /// <returns>Task of AclOutputV1</returns>
        public async System.Threading.Tasks.Task<AclOutputV1> RemoveAccessControlEntryAsync (string id, string aceId)
        {
             // Only Data is returned. Errors arrive as exceptions from the awaited call.
             ApiResponse<AclOutputV1> localVarResponse = await RemoveAccessControlEntryAsyncWithHttpInfo(id, aceId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Remove access control entry 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="aceId">ID of the acl</param>
        /// <returns>Task of ApiResponse (AclOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AclOutputV1>> RemoveAccessControlEntryAsyncWithHttpInfo (string id, string aceId)
        {
            // Check required parameters
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->RemoveAccessControlEntry");
            // Required IDs are validated before any await, so a missing ID throws from the
            // caller's frame rather than after a network round trip.
            if (aceId == null)
                throw new ApiException(400, "Missing required parameter 'aceId' when calling ItemsApi->RemoveAccessControlEntry");


            var localVarPath = "/items/{id}/ace/{aceId}";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (aceId != null) localVarPathParams.Add("aceId", Configuration.ApiClient.ParameterToString(aceId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.DELETE, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // The async variant makes exactly one attempt. A status of 0 or 504 goes straight to
            // ExceptionFactory with no retry against retryTimeout.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The same ExceptionFactory rule as the synchronous path applies: a returned exception
            // is thrown, and null lets the response through.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("RemoveAccessControlEntry", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<AclOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AclOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(AclOutputV1)));
            
        }

        /// <summary>
        /// Reset CDC on the item.   This will reset CDC on the item, dependency sources, and items generated by this item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item</param>
        /// <returns>PropertyOutputV1</returns>
        public PropertyOutputV1 ResetCdc (string itemId)
        {
             // Only the returned PropertyOutputV1 reaches the caller.
             ApiResponse<PropertyOutputV1> localVarResponse = ResetCdcWithHttpInfo(itemId);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Reset CDC on the item.   This will reset CDC on the item, dependency sources, and items generated by this item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item</param>
        /// <returns>ApiResponse of PropertyOutputV1</returns>
        public ApiResponse< PropertyOutputV1 > ResetCdcWithHttpInfo (string itemId)
        {
            // No custom headers are passed on this path.
            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
            return ResetCdcWithHeadersAndHttpInfo(itemId, headersDictionary);
        }

        /// <summary>
        /// Reset CDC on the item.   This will reset CDC on the item, dependency sources, and items generated by this item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item</param>
        /// <param name="customHeaders">Dictionary of header key-value pairs to include in request</param>
        /// <returns>ApiResponse of PropertyOutputV1</returns>
        public ApiResponse< PropertyOutputV1 > ResetCdcWithHeadersAndHttpInfo (string itemId, Dictionary<string, string> customHeaders)
        {
             // Check required parameters
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->ResetCdc");


            // The reset targets one item, and the summary says it also reaches that item's
            // dependency sources and generated items.
            var localVarPath = "/items/{itemId}/resetCdc";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            // The null check above guarantees this entry is always added.
            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
            {
                // Applied after Accept and csrf, so a caller's header of the same name wins.
                localVarHeaderParams[item.Key] = item.Value;
            }

            // Measure time for retryTimeout
            Stopwatch stopwatch = new Stopwatch();
            // The clock covers every attempt of this reset together.
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // This retry rule matches the other synchronous calls. Status 0 or 504 repeats the
                // POST until retryTimeout is used up, and never when it is 0. Because each retry
                // resends the reset, the server may receive it more than once if an earlier
                // attempt reached the server before timing out.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("ResetCdc", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<PropertyOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (PropertyOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(PropertyOutputV1)));
            }
        }

        /// <summary>
        /// Reset CDC on the item.   This will reset CDC on the item, dependency sources, and items generated by this item 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item</param>
        /// <returns>Task of PropertyOutputV1</returns>
        public async System.Threading.Tasks.Task<PropertyOutputV1> ResetCdcAsync (string itemId)
        {
             // Only Data is returned to the caller.
             ApiResponse<PropertyOutputV1> localVarResponse = await ResetCdcAsyncWithHttpInfo(itemId);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Reset CDC on the item.   This will reset CDC on the item, dependency sources, and items generated by this item 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="itemId">ID of the item</param>
        /// <returns>Task of ApiResponse (PropertyOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<PropertyOutputV1>> ResetCdcAsyncWithHttpInfo (string itemId)
        {
            // Check required parameters
            if (itemId == null)
                throw new ApiException(400, "Missing required parameter 'itemId' when calling ItemsApi->ResetCdc");


            var localVarPath = "/items/{itemId}/resetCdc";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            if (itemId != null) localVarPathParams.Add("itemId", Configuration.ApiClient.ParameterToString(itemId)); // path parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // One attempt only. Timeouts are handed to ExceptionFactory without retrying.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("ResetCdc", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<PropertyOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (PropertyOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(PropertyOutputV1)));
            
        }

        /// <summary>
        /// **Experimental** Search for Items according to specified filters
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Text search filters to be ANDed together to filter the items listed. Note that &#x27;result&#x27; is a (case-insensitive) substring match, whereas &#x27;resultExactly&#x27; is an exact (case-insensitive) match. (optional)</param>
        /// <param name="scope">Scope of where the filters should be applied (optional)</param>
        /// <param name="asset">Specify an Asset ID to limit the returned items to only children of that asset (optional)</param>
        /// <param name="types">Specify object types to limit the returned items (optional)</param>
        /// <param name="includeProperties">Comma-separated list of extra properties to include in the returned list. Must be defined on the chosen types. (optional)</param>
        /// <param name="offset">The number of items to skip before starting to collect the result set (optional)</param>
        /// <param name="limit">The numbers of items to return (optional)</param>
        /// <param name="orderBy">Property by which the search results will be ordered. Possible values for ordering by a property (e.g. [name=\&quot;My Signal\&quot;,name=\&quot;My Document\&quot;,AgeOfRecord=\&quot;PT36H\&quot;,AgeOfChange=\&quot;P3m\&quot;]): - Name: ascending or descending alphabetical order of the Name Properties - StartIndex: Ascending or descending order of the index of the signals\&#x27; start capsules - EndIndex: Ascending or descending order of the index of the signals\&#x27; end capsules - InterpolationStrategy: Order by the interpolation strategies of the signals - MaximumInterpolation: Order by the maximum interpolations (in string format) of the signals - UnitOfMeasure: Ascending or descending order of the unit of the measure of the signals - Calculation: Order of the TelneriaQL formula for Calculations - ValueUnitOfMeasure: Order of the value unit of measures of condition items - ThresholdMetric: Order of the threshold metric name for the condition items - Interval: Ascending or descending order of the search interval start times - Duration: Ascending or descending order of the duration time for intervals - Flag: Order by whether an item has been flagged or not - Order: Ascending or descending order of the display order of content in a Topic Property value on an item - Text: Ascending or descending order of the text of the item - Link: Ascending or descending order of the link of the item - AgeOfRecord: Ascending or descending order of the record age of scheduled data sources. For Data Upload, the upload timestamp is used. For CDA, the runDone in the source column begins the timestamp of the record and the recordIdColumn (which defaults to recordStatusColumn) ends the timestamp. For OPC DA and OPC UA, the data collection tool initialization is used. For NEXUS and PI, the timestamps at the bottom of the OPC DocMon Management Console are used (per data collector mapping) as the timestamp of the record. - AgeOfChange: Ascending or descending order of the value age of scheduled data sources. The timestamp of the change, based on the data source and data storage technology, is used as the timestamp of the last change. - SourceName: Order by source name; sources without source names will be returned last (optional)</param>
        /// <returns>ItemSearchPreviewPaginatedListV1</returns>
        public ItemSearchPreviewPaginatedListV1 SearchItems (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy = null)
        {
             // Paging details stay inside the returned list object, while the status and headers
             // are discarded.
             ApiResponse<ItemSearchPreviewPaginatedListV1> localVarResponse = SearchItemsWithHttpInfo(filters, scope, asset, types, includeProperties, offset, limit, orderBy);
             return localVarResponse.Data;
        }

        /// <summary>
        /// **Experimental** Search for Items according to specified filters
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Text search filters to be ANDed together to filter the items listed. Note that &#x27;result&#x27; is a (case-insensitive) substring match, whereas &#x27;resultExactly&#x27; is an exact (case-insensitive) match. (optional)</param>
        /// <param name="scope">Scope of where the filters should be applied (optional)</param>
        /// <param name="asset">Specify an Asset ID to limit the returned items to only children of that asset (optional)</param>
        /// <param name="types">Specify object types to limit the returned items (optional)</param>
        /// <param name="includeProperties">Comma-separated list of extra properties to include in the returned list. Must be defined on the chosen types. (optional)</param>
        /// <param name="offset">The number of items to skip before starting to collect the result set (optional)</param>
        /// <param name="limit">The numbers of items to return (optional)</param>
        /// <param name="orderBy">Property by which the search results will be ordered. Possible values for ordering by a property (e.g. [name&#x3D;\&quot;My Signal\&quot;,name&#x3D;\&quot;My Document\&quot;,AgeOfRecord&#x3D;\&quot;PT36H\&quot;,AgeOfChange&#x3D;\&quot;P3m\&quot;]): - Name: ascending or descending alphabetical order of the Name Properties - StartIndex: Ascending or descending order of the index of the signals\&#x27; start capsules - EndIndex: Ascending or descending order of the index of the signals\&#x27; end capsules - InterpolationStrategy: Order by the interpolation strategies of the signals - MaximumInterpolation: Order by the maximum interpolations (in string format) of the signals - UnitOfMeasure: Ascending or descending order of the unit of the measure of the signals - Calculation: Order of the TelneriaQL formula for Calculations - ValueUnitOfMeasure: Order of the value unit of measures of condition items - ThresholdMetric: Order of the threshold metric name for the condition items - Interval: Ascending or descending order of the search interval start times - Duration: Ascending or descending order of the duration time for intervals - Flag: Order by whether an item has been flagged or not - Order: Ascending or descending order of the display order of content in a Topic Property value on an item - Text: Ascending or descending order of the text of the item - Link: Ascending or descending order of the link of the item - AgeOfRecord: Ascending or descending order of the record age of scheduled data sources. For Data Upload, the upload timestamp is used. For CDA, the runDone in the source column begins the timestamp of the record and the recordIdColumn (which defaults to recordStatusColumn) ends the timestamp. For OPC DA and OPC UA, the data collection tool initialization is used. For NEXUS and PI, the timestamps at the bottom of the OPC DocMon Management Console are used (per data collector mapping) as the timestamp of the record. - AgeOfChange: Ascending or descending order of the value age of scheduled data sources. The timestamp of the change, based on the data source and data storage technology, is used as the timestamp of the last change. - SourceName: Order by source name; sources without source names will be returned last (optional)</param>
        /// <returns>ApiResponse of ItemSearchPreviewPaginatedListV1</returns>
        public ApiResponse< ItemSearchPreviewPaginatedListV1 > SearchItemsWithHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy)
        {
            // No custom headers are passed.
            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
            return SearchItemsWithHeadersAndHttpInfo(filters, scope, asset, types, includeProperties, offset, limit, orderBy, headersDictionary);
        }

        /// <summary>
        /// **Experimental** Search for Items according to specified filters
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Text search filters to be ANDed together to filter the items listed. Note that &#x27;result&#x27; is a (case-insensitive) substring match, whereas &#x27;resultExactly&#x27; is an exact (case-insensitive) match. (optional)</param>
        /// <param name="scope">Scope of where the filters should be applied (optional)</param>
        /// <param name="asset">Specify an Asset ID to limit the returned items to only children of that asset (optional)</param>
        /// <param name="types">Specify object types to limit the returned items (optional)</param>
        /// <param name="includeProperties">Comma-separated list of extra properties to include in the returned list. Must be defined on the chosen types. (optional)</param>
        /// <param name="offset">The number of items to skip before starting to collect the result set (optional)</param>
        /// <param name="limit">The numbers of items to return (optional)</param>
        /// <param name="orderBy">Property by which the search results will be ordered. Possible values for ordering by a property (e.g. [name&#x3D;\&quot;My Signal\&quot;,name&#x3D;\&quot;My Document\&quot;,AgeOfRecord&#x3D;\&quot;PT36H\&quot;,AgeOfChange&#x3D;\&quot;P3m\&quot;]): - Name: ascending or descending alphabetical order of the Name Properties - StartIndex: Ascending or descending order of the index of the signals\&#x27; start capsules - EndIndex: Ascending or descending order of the index of the signals\&#x27; end capsules - InterpolationStrategy: Order by the interpolation strategies of the signals - MaximumInterpolation: Order by the maximum interpolations (in string format) of the signals - UnitOfMeasure: Ascending or descending order of the unit of the measure of the signals - Calculation: Order of the TelneriaQL formula for Calculations - ValueUnitOfMeasure: Order of the value unit of measures of condition items - ThresholdMetric: Order of the threshold metric name for the condition items - Interval: Ascending or descending order of the search interval start times - Duration: Ascending or descending order of the duration time for intervals - Flag: Order by whether an item has been flagged or not - Order: Ascending or descending order of the display order of content in a Topic Property value on an item - Text: Ascending or descending order of the text of the item - Link: Ascending or descending order of the link of the item - AgeOfRecord: Ascending or descending order of the record age of scheduled data sources. For Data Upload, the upload timestamp is used. For CDA, the runDone in the source column begins the timestamp of the record and the recordIdColumn (which defaults to recordStatusColumn) ends the timestamp. For OPC DA and OPC UA, the data collection tool initialization is used. For NEXUS and PI, the timestamps at the bottom of the OPC DocMon Management Console are used (per data collector mapping) as the timestamp of the record. - AgeOfChange: Ascending or descending order of the value age of scheduled data sources. The timestamp of the change, based on the data source and data storage technology, is used as the timestamp of the last change. - SourceName: Order by source name; sources without source names will be returned last (optional)</param>
        /// <param name="customHeaders">Dictionary of header key-value pairs to include in request</param>
        /// <returns>ApiResponse of ItemSearchPreviewPaginatedListV1</returns>
        public ApiResponse< ItemSearchPreviewPaginatedListV1 > SearchItemsWithHeadersAndHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy, Dictionary<string, string> customHeaders)
        {

            // The search has no required parameters, so no null check runs, and a call with every
            // argument null lists items with no query string.
            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
            Object localVarPostBody = null;

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
            };
            // The empty content-type list reflects that GET carries no body.
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
            };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams["Accept"] = localVarHttpHeaderAccept;

            // Each list is sent only when non-null. A null list adds nothing, so the server
            // applies its own default for that filter. The list inputs use the "multi" collection
            // format, while single values use an empty format.
            if (filters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "filters", filters)); // query parameter
            if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            // Asset is a single ID, so it is passed with an empty collection format.
            if (asset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "asset", asset)); // query parameter
            if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            if (includeProperties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "includeProperties", includeProperties)); // query parameter
            // Offset and limit are nullable. A null value omits the parameter, and a value of 0 is
            // still sent because only null is skipped. For example, offset 40 with limit 20 asks
            // for the third page of 20.
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (orderBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "orderBy", orderBy)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
            {
                // Custom headers are applied after csrf and may replace it.
                localVarHeaderParams[item.Key] = item.Value;
            }

            // Measure time for retryTimeout
            Stopwatch stopwatch = new Stopwatch();
            // One budget covers all retries of the search.
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                    Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // A search that times out with 0 or 504 is reissued unchanged until retryTimeout
                // is spent. A repeated GET with the same offset returns the same page position.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // A non-null exception from the factory replaces the return value.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SearchItems", localVarResponse);
                    if (exception != null) throw exception;
                }

                // The paginated result is deserialized only from the final attempt.
                return new ApiResponse<ItemSearchPreviewPaginatedListV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (ItemSearchPreviewPaginatedListV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemSearchPreviewPaginatedListV1)));
            }
        }

        /// <summary>
        /// **Experimental** Search for Items according to specified filters 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Text search filters to be ANDed together to filter the items listed. Note that &#x27;result&#x27; is a (case-insensitive) substring match, whereas &#x27;resultExactly&#x27; is an exact (case-insensitive) match. (optional)</param>
        /// <param name="scope">Scope of where the filters should be applied (optional)</param>
        /// <param name="asset">Specify an Asset ID to limit the returned items to only children of that asset (optional)</param>
        /// <param name="types">Specify object types to limit the returned items (optional)</param>
        /// <param name="includeProperties">Comma-separated list of extra properties to include in the returned list. Must be defined on the chosen types. (optional)</param>
        /// <param name="offset">The number of items to skip before starting to collect the result set (optional)</param>
        /// <param name="limit">The numbers of items to return (optional)</param>
        /// <param name="orderBy">Property by which the search results will be ordered. Possible values for ordering by a property (e.g. [name&#x3D;\&quot;My Signal\&quot;,name&#x3D;\&quot;My Document\&quot;,AgeOfRecord&#x3D;\&quot;PT36H\&quot;,AgeOfChange&#x3D;\&quot;P3m\&quot;]): - Name: ascending or descending alphabetical order of the Name Properties - StartIndex: Ascending or descending order of the index of the signals\&#x27; start capsules - EndIndex: Ascending or descending order of the index of the signals\&#x27; end capsules - InterpolationStrategy: Order by the interpolation strategies of the signals - MaximumInterpolation: Order by the maximum interpolations (in string format) of the signals - UnitOfMeasure: Ascending or descending order of the unit of the measure of the signals - Calculation: Order of the TelneriaQL formula for Calculations - ValueUnitOfMeasure: Order of the value unit of measures of condition items - ThresholdMetric: Order of the threshold metric name for the condition items - Interval: Ascending or descending order of the search interval start times - Duration: Ascending or descending order of the duration time for intervals - Flag: Order by whether an item has been flagged or not - Order: Ascending or descending order of the display order of content in a Topic Property value on an item - Text: Ascending or descending order of the text of the item - Link: Ascending or descending order of the link of the item - AgeOfRecord: Ascending or descending order of the record age of scheduled data sources. For Data Upload, the upload timestamp is used. For CDA, the runDone in the source column begins the timestamp of the record and the recordIdColumn (which defaults to recordStatusColumn) ends the timestamp. For OPC DA and OPC UA, the data collection tool initialization is used. For NEXUS and PI, the timestamps at the bottom of the OPC DocMon Management Console are used (per data collector mapping) as the timestamp of the record. - AgeOfChange: Ascending or descending order of the value age of scheduled data sources. The timestamp of the change, based on the data source and data storage technology, is used as the timestamp of the last change. - SourceName: Order by source name; sources without source names will be returned last (optional)</param>
        /// <returns>Task of ItemSearchPreviewPaginatedListV1</returns>
        public async System.Threading.Tasks.Task<ItemSearchPreviewPaginatedListV1> SearchItemsAsync (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy)
        {
             // Only Data is returned.
             ApiResponse<ItemSearchPreviewPaginatedListV1> localVarResponse = await SearchItemsAsyncWithHttpInfo(filters, scope, asset, types, includeProperties, offset, limit, orderBy);
             return localVarResponse.Data;

        }

        /// <summary>
        /// **Experimental** Search for Items according to specified filters 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filters">Text search filters to be ANDed together to filter the items listed. Note that &#x27;result&#x27; is a (case-insensitive) substring match, whereas &#x27;resultExactly&#x27; is an exact (case-insensitive) match. (optional)</param>
        /// <param name="scope">Scope of where the filters should be applied (optional)</param>
        /// <param name="asset">Specify an Asset ID to limit the returned items to only children of that asset (optional)</param>
        /// <param name="types">Specify object types to limit the returned items (optional)</param>
        /// <param name="includeProperties">Comma-separated list of extra properties to include in the returned list. Must be defined on the chosen types. (optional)</param>
        /// <param name="offset">The number of items to skip before starting to collect the result set (optional)</param>
        /// <param name="limit">The numbers of items to return (optional)</param>
        /// <param name="orderBy">Property by which the search results will be ordered. Possible values for ordering by a property (e.g. [name&#x3D;\&quot;My Signal\&quot;,name&#x3D;\&quot;My Document\&quot;,AgeOfRecord&#x3D;\&quot;PT36H\&quot;,AgeOfChange&#x3D;\&quot;P3m\&quot;]): - Name: ascending or descending alphabetical order of the Name Properties - StartIndex: Ascending or descending order of the index of the signals\&#x27; start capsules - EndIndex: Ascending or descending order of the index of the signals\&#x27; end capsules - InterpolationStrategy: Order by the interpolation strategies of the signals - MaximumInterpolation: Order by the maximum interpolations (in string format) of the signals - UnitOfMeasure: Ascending or descending order of the unit of the measure of the signals - Calculation: Order of the TelneriaQL formula for Calculations - ValueUnitOfMeasure: Order of the value unit of measures of condition items - ThresholdMetric: Order of the threshold metric name for the condition items - Interval: Ascending or descending order of the search interval start times - Duration: Ascending or descending order of the duration time for intervals - Flag: Order by whether an item has been flagged or not - Order: Ascending or descending order of the display order of content in a Topic Property value on an item - Text: Ascending or descending order of the text of the item - Link: Ascending or descending order of the link of the item - AgeOfRecord: Ascending or descending order of the record age of scheduled data sources. For Data Upload, the upload timestamp is used. For CDA, the runDone in the source column begins the timestamp of the record and the recordIdColumn (which defaults to recordStatusColumn) ends the timestamp. For OPC DA and OPC UA, the data collection tool initialization is used. For NEXUS and PI, the timestamps at the bottom of the OPC DocMon Management Console are used (per data collector mapping) as the timestamp of the record. - AgeOfChange: Ascending or descending order of the value age of scheduled data sources. The timestamp of the change, based on the data source and data storage technology, is used as the timestamp of the last change. - SourceName: Order by source name; sources without source names will be returned last (optional)</param>
        /// <returns>Task of ApiResponse (ItemSearchPreviewPaginatedListV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<ItemSearchPreviewPaginatedListV1>> SearchItemsAsyncWithHttpInfo (List<string> filters, List<string> scope, string asset, List<string> types, List<string> includeProperties, int? offset, int? limit, List<string> orderBy)
        {

            var localVarPath = "/items";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            // Query parameters are built exactly as in the synchronous search, so both paths send
            // identical URLs for the same arguments.
            if (filters != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "filters", filters)); // query parameter
            if (scope != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "scope", scope)); // query parameter
            if (asset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "asset", asset)); // query parameter
            if (types != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "types", types)); // query parameter
            if (includeProperties != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "includeProperties", includeProperties)); // query parameter
            if (offset != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "offset", offset)); // query parameter
            if (limit != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("", "limit", limit)); // query parameter
            if (orderBy != null) localVarQueryParams.AddRange(Configuration.ApiClient.ParameterToKeyValuePairs("multi", "orderBy", orderBy)); // query parameter
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.GET, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // A single attempt. Status 0 or 504 is not retried here.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SearchItems", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<ItemSearchPreviewPaginatedListV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (ItemSearchPreviewPaginatedListV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(ItemSearchPreviewPaginatedListV1)));
            
        }

        /// <summary>
        /// Set ACL for the item.   Access rules referencing users/groups provided in ids list that are not listed in access rules property will be removed.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">The desired value of the ACL for the item</param>
        /// <returns>AclOutputV1</returns>
        public AclOutputV1 SetAcl (string id, AclInputV1 body)
        {
             // Only the updated AclOutputV1 is returned.
             ApiResponse<AclOutputV1> localVarResponse = SetAclWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Set ACL for the item.   Access rules referencing users/groups provided in ids list that are not listed in access rules property will be removed.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">The desired value of the ACL for the item</param>
        /// <returns>ApiResponse of AclOutputV1</returns>
        public ApiResponse< AclOutputV1 > SetAclWithHttpInfo (string id, AclInputV1 body)
        {
            // No custom headers are passed.
            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
            return SetAclWithHeadersAndHttpInfo(id, body, headersDictionary);
        }

        /// <summary>
        /// Set ACL for the item.   Access rules referencing users/groups provided in ids list that are not listed in access rules property will be removed.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">The desired value of the ACL for the item</param>
        /// <param name="customHeaders">Dictionary of header key-value pairs to include in request</param>
        /// <returns>ApiResponse of AclOutputV1</returns>
        public ApiResponse< AclOutputV1 > SetAclWithHeadersAndHttpInfo (string id, AclInputV1 body, Dictionary<string, string> customHeaders)
        {
             // Check required parameters
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetAcl");
            // A null body is rejected locally, since the ACL replaces the item's rules and cannot
            // be sent empty.
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetAcl");


            // The ACL path takes only the item ID. The new rules travel in the body.
            var localVarPath = "/items/{id}/acl";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The byte[] branch is kept for the generic body handling. An AclInputV1 instance is
            // always serialized.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // The body is serialized once before the loop, so every retry posts the identical
                // payload.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // add additional custom headers
            foreach (var item in customHeaders)
            {
                // Custom headers are applied last and override Accept, csrf and the defaults.
                localVarHeaderParams[item.Key] = item.Value;
            }

            // Measure time for retryTimeout
            Stopwatch stopwatch = new Stopwatch();
            // All attempts share one timeout budget.
            stopwatch.Start();
            while (true)
            {
                // make the HTTP request
                IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                    Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                    localVarPathParams, localVarHttpContentType);

                int localVarStatusCode = (int)localVarResponse.StatusCode;
                // Retrying a POST that sets the whole ACL resends the same desired state. Applying
                // the same ACL twice ends in the same rules.
                if (localVarStatusCode == 0 || localVarStatusCode == 504)
                {
                    if (stopwatch.ElapsedMilliseconds <= retryTimeout && retryTimeout != 0)
                        continue;
                }

                // The factory decides whether the final status becomes an exception.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SetAcl", localVarResponse);
                    if (exception != null) throw exception;
                }

                return new ApiResponse<AclOutputV1>(localVarStatusCode,
                    localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                    (AclOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(AclOutputV1)));
            }
        }

        /// <summary>
        /// Set ACL for the item.   Access rules referencing users/groups provided in ids list that are not listed in access rules property will be removed. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">The desired value of the ACL for the item</param>
        /// <returns>Task of AclOutputV1</returns>
        public async System.Threading.Tasks.Task<AclOutputV1> SetAclAsync (string id, AclInputV1 body)
        {
             // Only Data reaches the caller.
             ApiResponse<AclOutputV1> localVarResponse = await SetAclAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Set ACL for the item.   Access rules referencing users/groups provided in ids list that are not listed in access rules property will be removed. 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="body">The desired value of the ACL for the item</param>
        /// <returns>Task of ApiResponse (AclOutputV1)</returns>
        public async System.Threading.Tasks.Task<ApiResponse<AclOutputV1>> SetAclAsyncWithHttpInfo (string id, AclInputV1 body)
        {
            // Check required parameters
            if (id == null)
                throw new ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetAcl");
            // A null body throws a 400 ApiException before any await.
            if (body == null)
                throw new ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetAcl");


            var localVarPath = "/items/{id}/acl";
            var localVarPathParams = new Dictionary<string, string>();
            var localVarQueryParams = new List<KeyValuePair<string, string>>();
            var localVarHeaderParams = new Dictionary<string, string>(Configuration.DefaultHeader);
            var localVarFormParams = new Dictionary<string, string>();
            var localVarFileParams = new Dictionary<string, FileParameter>();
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

            if (id != null) localVarPathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (body != null && body.GetType() != typeof(byte[]))
            {
                // Serialization runs before the single async attempt. A failure here throws before
                // any request is sent.
                localVarPostBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                localVarPostBody = body; // byte array
            }
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                localVarHeaderParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)await Configuration.ApiClient.CallApiAsync(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            // One attempt only. A timeout is not retried on the async path.
            int localVarStatusCode = (int)localVarResponse.StatusCode;

            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory("SetAcl", localVarResponse);
                if (exception != null) throw exception;
            }

            return new ApiResponse<AclOutputV1>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (AclOutputV1)Configuration.ApiClient.Deserialize(localVarResponse, typeof(AclOutputV1)));
            
        }

        /// <summary>
        /// Set ACL Inheritance for the item.  Inheritance ensures that nested items are returned in the Search API that are provided the same Access Rules as the parent item. This method only applies to Datasource objects.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="inheritAcl">The desired state of the ACL inheritance for the item</param>
        /// <returns>AclOutputV1</returns>
        public AclOutputV1 SetAclInheritance (string id, bool? inheritAcl)
        {
             // inheritAcl is nullable. What a null value sends is decided in the method called
             // here.
             ApiResponse<AclOutputV1> localVarResponse = SetAclInheritanceWithHttpInfo(id, inheritAcl);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Set ACL Inheritance for the item.  Inheritance ensures that nested items are returned in the Search API that are provided the same Access Rules as the parent item. This method only applies to Datasource objects.
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the item</param>
        /// <param name="inheritAcl">The desired state of the ACL inheritance for the item</param>
        /// <returns>ApiResponse of AclOutputV1</returns>
        public ApiResponse< AclOutputV1 > SetAclInheritanceWithHttpInfo (string id, bool? inheritAcl)
        {
            // An empty dictionary means no custom headers for this call.
            Dictionary<string, string> headersDictionary = new Dictionary<string, string>();
            return SetAclInheritanceWithHeadersAndHttpInfo(id, inheritAcl, headersDictionary);
        }
    }
}
