/*
 * Adapts the generated ApiClient to the SDK's IApiClient by forwarding the token, identity path,
 * timeout, default headers and calls to the wrapped instance.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Client;
using RestSharp;

namespace Telneria.Link.Agent
{
	internal class TelneriaApiClient : IApiClient
	{
		private readonly ApiClient apiClient;

		public TelneriaApiClient(ApiClient apiClient)
		{
			this.apiClient = apiClient;
		}

		public string AuthToken
		{
			get => apiClient.AuthToken;
			set => apiClient.AuthToken = value;
		}

		public string IdentityPath => apiClient.IdentityPath;

		/// <summary>
		/// Explicit interface member: the raw response from CallApi is cast to IRestResponse and
		/// deserialized into typeof(T), the generic argument of the call.
		/// </summary>
		T IApiClient.CallApi<T>(
			String path,
			Method method,
			List<KeyValuePair<string, string>> queryParams,
			Object postBody,
			Dictionary<String, String> headerParams,
			Dictionary<String, String> formParams,
			Dictionary<String, FileParameter> fileParams,
			Dictionary<String, String> pathParams,
			String contentType,
			T returnType)
		{
			return (T) apiClient.Deserialize(
					(IRestResponse) apiClient.CallApi(
					path,
					method,
					queryParams,
					postBody,
					headerParams,
					formParams,
					fileParams,
					pathParams,
					contentType
						), typeof(T)
				);
		}

		public int ReadTimeout
		{
			// Reads and writes go straight to the wrapped client's Configuration, so a change here
			// applies to that client's later requests.
			get => apiClient.Configuration.Timeout;
			set => apiClient.Configuration.Timeout = value;
		}

		public IDictionary<string, string> DefaultHeaders => apiClient.Configuration.DefaultHeader;
	}
}
