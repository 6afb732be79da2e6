using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using Newtonsoft.Json.Linq;
using RestSharp;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Keeps configuration objects on the server, as the JSON of the agent's connector item of
    /// the same name (GET and POST on /agents/{agentName}/connectors/{name}, JSON text under
    /// "json"). The server announces changes through <see cref="OnConfigChanged"/>.
    /// </summary>
    public class RemoteConfigObjectProvider : IRemoteConfigObjectProvider
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const string ConnectorPath = "/agents/{agentName}/connectors/{connectorName}";
        private const string JsonContentType = "application/vnd.telneria.v1+json";

        private readonly ConcurrentDictionary<string, Action<string>> callbacks = new ConcurrentDictionary<string, Action<string>>();
        private ITelneriaApiProvider apiProvider;
        private string agentName;

        public void Initialize(ITelneriaApiProvider apiProvider, string agentName)
        {
            this.apiProvider = apiProvider;
            this.agentName = agentName;
        }

        /// <summary>
        /// A server that cannot be reached, or that holds no configuration under the name, gives
        /// an empty wrapper.
        /// </summary>
        public ConfigObjectWrapper LoadConfigObject(string name, ConfigObject[] supportedConfigObjects)
        {
            try
            {
                var connector = call(name, Method.GET, null);
                var json = (string)connector?["json"];
                if (string.IsNullOrWhiteSpace(json))
                {
                    return new ConfigObjectWrapper(null, this);
                }
                return new ConfigObjectWrapper(ConfigObjectSerialization.Read(name, json, supportedConfigObjects), this);
            }
            catch (Exception e)
            {
                log.Debug($"No remote configuration '{name}' for agent '{agentName}'", e);
                return new ConfigObjectWrapper(null, this);
            }
        }

        public void SaveConfigObject(string name, object configObject)
        {
            call(name, Method.POST, new JObject { ["json"] = ConfigObjectSerialization.Write(configObject) });
        }

        public void RegisterChangeCallback(string name, Action<string> callback)
        {
            callbacks[name] = callback;
        }

        public void UnregisterChangeCallback(string name)
        {
            callbacks.TryRemove(name, out _);
        }

        /// <summary>
        /// Calls the callback registered for the name; names nobody registered are ignored.
        /// </summary>
        public void OnConfigChanged(string name)
        {
            if (callbacks.TryGetValue(name, out var callback))
            {
                callback(name);
            }
        }

        private JObject call(string name, Method method, JObject body)
        {
            var headers = new Dictionary<string, string> { ["Accept"] = JsonContentType };
            var pathParams = new Dictionary<string, string> { ["agentName"] = agentName, ["connectorName"] = name };
            return apiProvider.ApiClient.CallApi(ConnectorPath, method, new List<KeyValuePair<string, string>>(),
                body?.ToString(), headers, new Dictionary<string, string>(), new Dictionary<string, FileParameter>(),
                pathParams, JsonContentType, (JObject)null);
        }
    }
}
