/*
 * Sends blocking HTTP GET requests to the local query server's JSON API and turns each response
 * into a typed result. Each public query builds a localhost URL from the configured port, logs it
 * through the connection service, and passes it to DoQuery. DoQuery fetches the response body and
 * deserializes it with Json.NET. Besides the config and the logger, the client keeps no state
 * between calls, so the queries can be made in any order.
 */
using Newtonsoft.Json;
using Telneria.Link.Connector.ValveLink.Config;
using Telneria.Link.Connector.ValveLink.Properties;
using Telneria.Link.SDK.Interfaces;
using System;
using System.Net.Http;
using System.Web;

namespace Telneria.Link.Connector.ValveLink
{
	class VLQueryClient : IDisposable
	{
		public VLQueryClient(IDatasourceConnectionServiceV2 connectionService, ValveLinkProxyConnectionConfigV1 config)
		{
			this.config = config;
			this.connectionService = connectionService;
		}

		public void Dispose()
		{
		}

		public ServerVersions QueryServerVersions()
		{
			// When the port is not configured, the URL falls back to the server's default port
			// from resources.
			var url = $"http://{HOST}:{config.VlQueryServerPort ?? VLQueryServer.DEFAULT_PORT}/api/v1/server/version";
			connectionService.Log.InfoFormat("     ... Querying {0}", url);
			return DoQuery<ServerVersions>(url);
		}


		public ServerStatus QueryServerStatus()
		{
			var url = $"http://{HOST}:{config.VlQueryServerPort ?? VLQueryServer.DEFAULT_PORT}/api/v1/server/status";
			connectionService.Log.InfoFormat("     ... Querying {0}", url);
			return DoQuery<ServerStatus>(url);
		}

		public TreeStructure QueryIndex(string type, int? offset, int? limit)
		{
			// The type is lowercased and trimmed before it becomes a path segment. A null offset
			// becomes 0 and a null limit becomes the resource default, so QueryIndex(" Tags",
			// null, null) requests index/tags?offset=0&limit=<default>.
			var url = $"http://{HOST}:{config.VlQueryServerPort ?? VLQueryServer.DEFAULT_PORT}/api/v1/query/index/{type.ToLower().Trim()}" +
					$"?offset={offset ?? 0}&limit={limit ?? int.Parse(Resources.DEFAULT_METADATA_QUERY_LIMIT)}";
			connectionService.Log.InfoFormat("     ... Querying {0}", url);
			return DoQuery<TreeStructure>(url);
		}

		public SamplePoint[] QueryData(string uniqueId, DateTime start, DateTime end, int? limit)
		{
			// The tag and both times are URL-encoded, and the times use the round-trip "o" format,
			// whose ':' and '+' characters would otherwise be altered in the query string.
			var url = $"http://{HOST}:{config.VlQueryServerPort}/api/v1/query/data" +
			         $"?tag={HttpUtility.UrlEncode(uniqueId)}&start={HttpUtility.UrlEncode(start.ToString("o"))}" +
			         $"&end={HttpUtility.UrlEncode(end.ToString("o"))}&limit={limit ?? int.Parse(Resources.DEFAULT_METADATA_QUERY_LIMIT)}";
			connectionService.Log.InfoFormat("     ... Querying {0}", url);
			return DoQuery<SamplePoint[]>(url);
		}

		/// <summary>
		/// Creates a new HttpClient for each call and blocks on both the request and the body read.
		/// A non-success status throws from EnsureSuccessStatusCode, and failures inside the tasks
		/// surface as AggregateException from Wait.
		/// </summary>
		private T DoQuery<T>(string targetURL)
		{
			T result = default(T);
			using(var client = new HttpClient())
			{
				// Each request may take up to twenty minutes; after that the request task faults.
				client.Timeout = new TimeSpan(0, 20, 0);
				using (var task = client.GetAsync(targetURL))
				{
					task.Wait();
					task.Result.EnsureSuccessStatusCode();

					using (var task2 = task.Result.Content.ReadAsStringAsync())
					{
						task2.Wait();
						result = JsonConvert.DeserializeObject<T>(task2.Result);
					}
				}
			}
			return result;
		}

		private const string HOST = "localhost";

        private ValveLinkProxyConnectionConfigV1 config;
		private readonly IDatasourceConnectionServiceV2 connectionService;
	}
}
