/*
 * Wraps a RestSharp-based REST client, exposing an auth token, identity path, read timeout and
 * default headers alongside the generic CallApi.
 */
using System.Collections.Generic;
using RestSharp;

namespace Telneria.Link.SDK.Interfaces
{
    public interface IApiClient
    {
        string AuthToken { get; set; }
 
        string IdentityPath { get; }
        int ReadTimeout { get; set; }
        IDictionary<string, string> DefaultHeaders { get;  }

        /// <summary>
        /// Because returnType is typed T, passing it lets the compiler infer T for the call.
        /// </summary>
        T CallApi<T>(string path, Method method, List<KeyValuePair<string, string>> queryParams, object postBody, Dictionary<string, string> headerParams, Dictionary<string, string> formParams, Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType, T returnType);
    }

}
