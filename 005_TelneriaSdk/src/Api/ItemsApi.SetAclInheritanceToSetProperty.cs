using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using System.Threading.Tasks;
namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class ItemsApi : IItemsApi, Telneria.Sdk.Client.IApiAccessor
    {
        /// <summary>
        /// Sets or gets the ACL for an item or asset. Also allows updating whether the item uses organization level inheritance of its Access Control List.
        /// Enables/Disables the inheritance of the ACL for this Item from the Asset (typically 'Organizational') that contains it.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item</param>
        /// <param name="inheritAcl">So long as the request is authorized by the requester, this will enable or disable inheritance.</param>
        /// <remarks>By default the organization Asset's access controls are inherited by items living within that organization. <br/>In the rare case where breaking this inheritance is desired the <code> inheritAcl</code> parameter of this endpoint can be used.</remarks>
        /// <returns>AclOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1> SetAclInheritanceWithHeadersAndHttpInfo (string id, bool? inheritAcl, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetAclInheritance");
            // verify the required parameter 'inheritAcl' is set
            if (inheritAcl  == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'inheritAcl' when calling ItemsApi->SetAclInheritance");

            // Both placeholders are filled from pathParams by the client, so every name in braces
            // needs a matching pathParams entry.
            var path = "/items/{id}/inheritacl/{inheritAcl}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            // DefaultHeader is copied into a new dictionary so that the additions made for this
            // call never change the shared configuration.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            // This endpoint sends no body. The enable or disable flag travels only as a path
            // segment.
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            // SelectHeaderContentType picks from the vendor media type list. The list holds a
            // single entry, so the server's versioned JSON type is the one requested.
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            // If no Accept value is chosen, any Accept from DefaultHeader stays in place.
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The nullable bool was checked for null above, so this always adds the value. It is
            // placed into the path through ParameterToString, not sent in the body.
            if (inheritAcl != null) pathParams.Add("inheritAcl", Configuration.ApiClient.ParameterToString(inheritAcl)); // path parameter

            // The CSRF token header is sent only when the configured key, with its prefix, is
            // non-empty. GetApiKeyWithPrefix is called a second time to read the value it sets.
            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Custom headers are applied last, so a caller-supplied key replaces the Accept value,
            // the x-sq-csrf token or any default header with the same name. An empty dictionary
            // leaves the headers unchanged. A null dictionary throws here, after validation has
            // passed.
            foreach (var item in customHeaders)
            {
                headerParams[item.Key] = item.Value;
            }

            // The stopwatch starts once, before the first attempt, so the retry window covers all
            // attempts together rather than each one separately.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            // The loop ends only through a return or a throw. A status other than 0 or 504 always
            // leaves it, and so does a timeout after the retry window has run out.
            while (true)
            {
                // make the HTTP request

                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.POST,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType);
                // Casting HttpStatusCode to int gives the numeric code that the timeout check
                // compares against.
                int statusCode = (int)response.StatusCode;
            // Only two outcomes are retried. Status 0 means RestSharp got no HTTP response at all,
            // such as a connection failure or a client-side timeout. Status 504 is a gateway
            // timeout. Every other status, including other 5xx codes, leaves the loop on the first
            // pass.
            if (statusCode == 0 || statusCode == 504)
            {
                // Retrying stops once more than retryTimeout milliseconds have passed since the
                // first attempt. A retryTimeout of zero turns retrying off, so the first timeout
                // is handled like any other response. For example, with retryTimeout at 30000, a
                // 504 received at 29990 ms sends the request again, but one received at 30010 ms
                // is returned or thrown.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    // When retries are exhausted, ExceptionFactory decides whether the timeout
                    // becomes an exception. If the factory is unset or returns null, the timeout
                    // is returned to the caller as an ordinary response with status 0 or 504.
                    if (ExceptionFactory != null)
                    {
                        // The name passed to the factory is the public operation name, not this
                        // method's name. This keeps the factory's messages the same across the
                        // sync and async variants.
                        Exception exception = ExceptionFactory("SetAclInheritance", response);
                        if (exception != null) throw exception;
                    }
                    // This is reached only after a timeout, so Data is whatever Deserialize makes
                    // of an empty or gateway body. Callers should check StatusCode before they use
                    // Data.
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.AclOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AclOutputV1)));
                    
                } else {
                    // The same request is sent again straight away, with no delay between
                    // attempts. It reuses the same path, headers and serialized body.
                    continue;
                } 
            }
            else 
            {
                // Non-timeout responses, including 4xx and 5xx errors, go through ExceptionFactory
                // exactly once with the operation name. When the factory raises nothing, the error
                // body is still deserialized into the model type.
                if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetAclInheritance", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.AclOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AclOutputV1)));
                }
            }

        }
        /// <summary>
        /// Sets or gets the ACL for an item or asset. Also allows updating whether the item uses organization level inheritance of its Access Control List.
        /// Enables/Disables the inheritance of the ACL for this Item from the Asset (typically 'Organizational') that contains it.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item</param>
        /// <param name="inheritAcl">So long as the request is authorized by the requester, this will enable or disable inheritance.</param>
        /// <remarks>By default the organization Asset's access controls are inherited by items living within that organization. <br/>In the rare case where breaking this inheritance is desired the <code> inheritAcl</code> parameter of this endpoint can be used.</remarks>
        /// <returns>Task of AclOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.AclOutputV1> SetAclInheritanceAsync (string id, bool? inheritAcl)
        {

             // Only Data is returned, so the status code and headers are lost. Callers who need to
             // tell a returned timeout from success should use the WithHttpInfo variant.
             ApiResponse<Telneria.Sdk.Model.AclOutputV1> localVarResponse = await SetAclInheritanceAsyncWithHttpInfo(id, inheritAcl);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Sets or gets the ACL for an item or asset. Also allows updating whether the item uses organization level inheritance of its Access Control List.
        /// Enables/Disables the inheritance of the ACL for this Item from the Asset (typically 'Organizational') that contains it.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item</param>
        /// <param name="inheritAcl">So long as the request is authorized by the requester, this will enable or disable inheritance.</param>
        /// <remarks>By default the organization Asset's access controls are inherited by items living within that organization. <br/>In the rare case where breaking this inheritance is desired the <code> inheritAcl</code> parameter of this endpoint can be used.</remarks>
        /// <returns>Task of ApiResponse (AclOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1>> SetAclInheritanceAsyncWithHttpInfo (string id, bool? inheritAcl)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetAclInheritance");
            // verify the required parameter 'inheritAcl' is set
            if (inheritAcl == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'inheritAcl' when calling ItemsApi->SetAclInheritance");

            var path = "/items/{id}/inheritacl/{inheritAcl}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            if (inheritAcl != null) pathParams.Add("inheritAcl", Configuration.ApiClient.ParameterToString(inheritAcl)); // path parameter

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Unlike the synchronous variant, this method takes no custom headers. Only the
            // defaults, Accept and the CSRF token are sent.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int)response.StatusCode;
            // Only status 0 (no response) and 504 are retried. Any other status ends the loop on
            // the first pass.
            if (statusCode == 0 || statusCode == 504)
            {
                // The same retry rule applies in the async path: elapsed time is measured from the
                // first attempt, and a zero retryTimeout means a single attempt.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    // Timeouts that outlast the retry window are offered to ExceptionFactory. If
                    // it raises nothing, the timeout is returned as a normal response.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetAclInheritance", response);
                        if (exception != null) throw exception;
                    }


                    // Data here comes from a timed-out response, so callers need to check
                    // StatusCode.
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1>(statusCode,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (Telneria.Sdk.Model.AclOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AclOutputV1)));
                    
                } else {
                    // The request is awaited again immediately, with no pause, using the same
                    // headers and body.
                    continue;
                } 
            }
            else 
            {
                // Every non-timeout status is passed to ExceptionFactory once. A null result still
                // deserializes the body into the model.
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SetAclInheritance", response);
                    if (exception != null) throw exception;
                }


                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.AclOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.AclOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.AclOutputV1)));
            }
            }
            

        }
        /// <summary>
        /// Sets the formula and/or parameters for a calculated scalar or signal
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Model.CalculatedItemOutputV1 SetFormula (string id, FormulaUpdateInputV1 body)
        {
             // Only Data is returned. When ExceptionFactory raises nothing on an error, this may
             // be a default or partly filled model with no status attached.
             ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> localVarResponse = SetFormulaWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Sets the formula and/or parameters for a calculated scalar or signal
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> SetFormulaWithHttpInfo (string id, FormulaUpdateInputV1 body)
        {
            // An empty header set is passed, so only the configured defaults and the CSRF token go
            // out.
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return SetFormulaWithHeadersAndHttpInfo(id, body, customHeaders);
        }
        /// <summary>
        /// Sets the formula and/or parameters for a calculated scalar or signal
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> SetFormulaWithHeadersAndHttpInfo (string id, FormulaUpdateInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetFormula");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetFormula");

            var path = "/items/{id}/formula";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The model is serialized to JSON once, before the retry loop, so every retry sends
            // identical content. Later changes to the body object do not reach the retries.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

       if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Caller headers override earlier entries with the same name, including Accept and
            // x-sq-csrf.
            foreach (var item in customHeaders)
            {
                headerParams[item.Key] = item.Value;
            }

            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request

                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.POST,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType);
                int statusCode = (int)response.StatusCode;
            // Only status 0 and 504 are treated as retryable timeouts.
            if (statusCode == 0 || statusCode == 504)
            {
                // A zero retryTimeout gives a single attempt. Otherwise the request is resent
                // while the total elapsed time is at most retryTimeout milliseconds.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    // Exhausted timeouts reach ExceptionFactory. If it returns null, a response
                    // with status 0 or 504 is returned.
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetFormula", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
                    
                } else {
                    // The formula update is posted again without delay, so the server may receive
                    // it more than once if an earlier attempt took effect before the gateway timed
                    // out.
                    continue;
                } 
            }
            else 
            {
                // Any other status goes through ExceptionFactory once. Bodies that are not thrown
                // are deserialized into CalculatedItemOutputV1.
                if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetFormula", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
                }
            }

        }
        /// <summary>
        /// Sets the formula and/or parameters for a calculated scalar or signal
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>Task of CalculatedItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.CalculatedItemOutputV1> SetFormulaAsync (string id, FormulaUpdateInputV1 body)
        {

             ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1> localVarResponse = await SetFormulaAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Sets the formula and/or parameters for a calculated scalar or signal
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>> SetFormulaAsyncWithHttpInfo (string id, FormulaUpdateInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetFormula");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetFormula");

            var path = "/items/{id}/formula";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The body is serialized before the loop, so all retries send the same formula
            // payload.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // This variant sends no custom headers, only the defaults, Accept and the CSRF token.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // Async retries follow the same rule: a window measured from the first attempt,
                // with a zero timeout meaning no retry.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetFormula", response);
                        if (exception != null) throw exception;
                    }


                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
                    
                } else {
                    // The request is resent immediately, so a formula update can reach the server
                    // more than once.
                    continue;
                } 
            }
            else 
            {
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SetFormula", response);
                    if (exception != null) throw exception;
                }


                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.CalculatedItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.CalculatedItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.CalculatedItemOutputV1)));
            }
            }
            

        }
        /// <summary>
        /// Sets selected item user attributes. If a body property is not supplied it will not be changed.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>ItemUserAttributesOutputV1</returns>
        public Telneria.Sdk.Model.ItemUserAttributesOutputV1 SetItemUserAttributes (string id, ItemUserAttributesInputV1 body)
        {
             // Only Data is returned; status and headers are dropped.
             ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> localVarResponse = SetItemUserAttributesWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Sets selected item user attributes. If a body property is not supplied it will not be changed.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ItemUserAttributesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> SetItemUserAttributesWithHttpInfo (string id, ItemUserAttributesInputV1 body)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return SetItemUserAttributesWithHeadersAndHttpInfo(id, body, customHeaders);
        }
        /// <summary>
        /// Sets selected item user attributes. If a body property is not supplied it will not be changed.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ItemUserAttributesOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> SetItemUserAttributesWithHeadersAndHttpInfo (string id, ItemUserAttributesInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetItemUserAttributes");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetItemUserAttributes");

            // Only properties present in the body change on the server. Properties left out of the
            // serialized JSON keep their current values.
            var path = "/items/{id}/userAttributes";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The attributes are serialized once, before the retry loop, so each retry posts the
            // same JSON.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

       if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Custom headers are applied after Accept and the CSRF token, so a caller-supplied key
            // with the same name replaces them.
            foreach (var item in customHeaders)
            {
                headerParams[item.Key] = item.Value;
            }

            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request

                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.POST,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType);
                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // A zero retryTimeout means one attempt. Otherwise status 0 and 504 are retried
                // until more than retryTimeout milliseconds have passed.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetItemUserAttributes", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
                    
                } else {
                    // The attribute update is resent at once, with the same headers and body.
                    continue;
                } 
            }
            else 
            {
                // A non-timeout status goes to ExceptionFactory once. If nothing is thrown, the
                // body is deserialized into ItemUserAttributesOutputV1.
                if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetItemUserAttributes", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
                }
            }

        }
        /// <summary>
        /// Sets selected item user attributes. If a body property is not supplied it will not be changed.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>Task of ItemUserAttributesOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemUserAttributesOutputV1> SetItemUserAttributesAsync (string id, ItemUserAttributesInputV1 body)
        {

             ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1> localVarResponse = await SetItemUserAttributesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Sets selected item user attributes. If a body property is not supplied it will not be changed.
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The item's ID property</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ItemUserAttributesOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>> SetItemUserAttributesAsyncWithHttpInfo (string id, ItemUserAttributesInputV1 body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetItemUserAttributes");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetItemUserAttributes");

            var path = "/items/{id}/userAttributes";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The body is serialized before the loop, so async retries send identical content.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // This async variant takes no custom headers.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // The retry window is shared by all async attempts, and zero disables retrying.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetItemUserAttributes", response);
                        if (exception != null) throw exception;
                    }


                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(statusCode,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
                    
                } else {
                    continue;
                } 
            }
            else 
            {
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SetItemUserAttributes", response);
                    if (exception != null) throw exception;
                }


                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemUserAttributesOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemUserAttributesOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemUserAttributesOutputV1)));
            }
            }
            

        }
        /// <summary>
        /// Sets or gets scalar properties at the asset or item level
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item or asset</param>
        /// <param name="body"></param>
        /// <returns>ItemOutputV1</returns>
        public Telneria.Sdk.Model.ItemOutputV1 SetProperties (string id, List<ScalarPropertyV1> body)
        {
             // Only Data is returned. A timeout that was not thrown shows up only through the
             // WithHttpInfo variant.
             ApiResponse<Telneria.Sdk.Model.ItemOutputV1> localVarResponse = SetPropertiesWithHttpInfo(id, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Sets or gets scalar properties at the asset or item level
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item or asset</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesWithHttpInfo (string id, List<ScalarPropertyV1> body)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return SetPropertiesWithHeadersAndHttpInfo(id, body, customHeaders);
        }
        /// <summary>
        /// Sets or gets scalar properties at the asset or item level
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item or asset</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of ItemOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesWithHeadersAndHttpInfo (string id, List<ScalarPropertyV1> body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetProperties");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetProperties");

            // The whole list of properties is posted in one request, and the server answers with
            // the updated item.
            var path = "/items/{id}/properties";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // The full list is serialized once, before the loop. An empty list is still sent as an
            // empty JSON array.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

       if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Caller headers are applied last and replace any entry with the same name.
            foreach (var item in customHeaders)
            {
                headerParams[item.Key] = item.Value;
            }

            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request

                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.POST,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType);
                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // A zero retryTimeout gives a single attempt. Otherwise timeouts are retried until
                // more than retryTimeout milliseconds have passed since the start.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetProperties", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemOutputV1)));
                    
                } else {
                    // The list is posted again immediately, with the same body.
                    continue;
                } 
            }
            else 
            {
                // A non-timeout status is handed to ExceptionFactory once. An unthrown body is
                // deserialized into ItemOutputV1.
                if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetProperties", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemOutputV1)));
                }
            }

        }
        /// <summary>
        /// Sets or gets scalar properties at the asset or item level
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item or asset</param>
        /// <param name="body"></param>
        /// <returns>Task of ItemOutputV1</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Model.ItemOutputV1> SetPropertiesAsync (string id, List<ScalarPropertyV1> body)
        {

             ApiResponse<Telneria.Sdk.Model.ItemOutputV1> localVarResponse = await SetPropertiesAsyncWithHttpInfo(id, body);
             return localVarResponse.Data;

        }

        /// <summary>
        /// Sets or gets scalar properties at the asset or item level
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID of the item or asset</param>
        /// <param name="body"></param>
        /// <returns>Task of ApiResponse (ItemOutputV1)</returns>
        public async System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>> SetPropertiesAsyncWithHttpInfo (string id, List<ScalarPropertyV1> body)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetProperties");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetProperties");

            var path = "/items/{id}/properties";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter

            // Async retries resend the JSON that was serialized here, once, before the loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

            if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Only default headers, Accept and the CSRF token are sent from this variant.
            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request
                IRestResponse response = (IRestResponse) await Configuration.ApiClient.CallApiAsync(path,
                    Method.POST, queryParams, postBody, headerParams, formParams, fileParams,
                    pathParams, httpContentType);

                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // Elapsed time counts from the first async attempt, and zero means no retry.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetProperties", response);
                        if (exception != null) throw exception;
                    }


                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>(statusCode,
                            response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                            (Telneria.Sdk.Model.ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemOutputV1)));
                    
                } else {
                    continue;
                } 
            }
            else 
            {
                if (ExceptionFactory != null)
                {
                    Exception exception = ExceptionFactory("SetProperties", response);
                    if (exception != null) throw exception;
                }


                return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.ItemOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.ItemOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.ItemOutputV1)));
            }
            }
            

        }
        /// <summary>
        /// Gets or sets a single scalar property of an item or asset
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID property of this asset or item</param>
        /// <param name="propertyName">The name of the property that we&#39;re getting or setting</param>
        /// <param name="body"></param>
        /// <returns>PropertyHrefOutputV1</returns>
        public Telneria.Sdk.Model.PropertyHrefOutputV1 SetProperty (string id, string propertyName, PropertyInputV1 body)
        {
             // Only Data is returned; status and headers are discarded.
             ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1> localVarResponse = SetPropertyWithHttpInfo(id, propertyName, body);
             return localVarResponse.Data;
        }

        /// <summary>
        /// Gets or sets a single scalar property of an item or asset
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID property of this asset or item</param>
        /// <param name="propertyName">The name of the property that we&#39;re getting or setting</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of PropertyHrefOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1> SetPropertyWithHttpInfo (string id, string propertyName, PropertyInputV1 body)
        {
            Dictionary<String, String> customHeaders = new Dictionary<String, String>();
            return SetPropertyWithHeadersAndHttpInfo(id, propertyName, body, customHeaders);
        }
        /// <summary>
        /// Gets or sets a single scalar property of an item or asset
        /// 
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">The ID property of this asset or item</param>
        /// <param name="propertyName">The name of the property that we&#39;re getting or setting</param>
        /// <param name="body"></param>
        /// <returns>ApiResponse of PropertyHrefOutputV1</returns>
        public Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1> SetPropertyWithHeadersAndHttpInfo (string id, string propertyName, PropertyInputV1 body, Dictionary<String, String> customHeaders)
        {
            // verify the required parameter 'id' is set
            if (id == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'id' when calling ItemsApi->SetProperty");
            // verify the required parameter 'propertyName' is set
            if (propertyName == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'propertyName' when calling ItemsApi->SetProperty");
            // verify the required parameter 'body' is set
            if (body == null)
                throw new Telneria.Sdk.Client.ApiException(400, "Missing required parameter 'body' when calling ItemsApi->SetProperty");

            // The property name is a path segment, so each call sets exactly one property. Both
            // placeholders must have pathParams entries.
            var path = "/items/{id}/properties/{propertyName}";

            var pathParams = new Dictionary<String, String>();
            var queryParams = new List<KeyValuePair<String, String>>();
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();
            Object postBody = null;

            String[] httpContentTypes = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpContentType = Configuration.ApiClient.SelectHeaderContentType (httpContentTypes);

            String[] httpHeaderAccepts = new String[] {
                    "application/vnd.telneria.v1+json"
                };
            String httpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(httpHeaderAccepts);
            if (httpHeaderAccept != null)
                headerParams["Accept"] = httpHeaderAccept;

            // path parameter
            if (id != null) pathParams.Add("id", Configuration.ApiClient.ParameterToString(id)); // path parameter
            // The property name goes through ParameterToString before it is placed in the path. It
            // was checked for null above, so it is always added.
            if (propertyName != null) pathParams.Add("propertyName", Configuration.ApiClient.ParameterToString(propertyName)); // path parameter

            // The PropertyInputV1 body is serialized once, before the retry loop.
            if (body != null && body.GetType() != typeof(byte[]))
            {
                postBody = Configuration.ApiClient.Serialize(body); // http body (model) parameter
            }
            else
            {
                postBody = body; // byte array
            }

       if (!String.IsNullOrEmpty(Configuration.GetApiKeyWithPrefix("x-sq-csrf")))
            {
                headerParams["x-sq-csrf"] = Configuration.GetApiKeyWithPrefix("x-sq-csrf");
            } // header (api token)


            // Custom headers override Accept, the CSRF token and default headers that share a key.
            foreach (var item in customHeaders)
            {
                headerParams[item.Key] = item.Value;
            }

            var watch = System.Diagnostics.Stopwatch.StartNew();

            while (true)
            {
                // make the HTTP request

                IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(path,
                Method.POST,
                queryParams,
                postBody,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                httpContentType);
                int statusCode = (int)response.StatusCode;
            if (statusCode == 0 || statusCode == 504)
            {
                // A zero retryTimeout means one attempt. Status 0 and 504 are otherwise retried
                // until more than retryTimeout milliseconds have passed.
                if(watch.ElapsedMilliseconds > retryTimeout || retryTimeout == 0) {
                    
                    if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetProperty", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.PropertyHrefOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.PropertyHrefOutputV1)));
                    
                } else {
                    // The single-property update is resent immediately with the same path and
                    // body.
                    continue;
                } 
            }
            else 
            {
                // A non-timeout status goes to ExceptionFactory once. Responses that are not
                // thrown are deserialized into PropertyHrefOutputV1.
                if (ExceptionFactory != null)
                    {
                        Exception exception = ExceptionFactory("SetProperty", response);
                        if (exception != null) throw exception;
                    }
                    return new Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.PropertyHrefOutputV1>(statusCode,
                        response.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                        (Telneria.Sdk.Model.PropertyHrefOutputV1) Configuration.ApiClient.Deserialize(response, typeof(Telneria.Sdk.Model.PropertyHrefOutputV1)));
                }
            }

        }
    }
}
