using Newtonsoft.Json;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Base of every configuration object that the config service loads and saves (agent and
    /// connector configurations).
    /// </summary>
    public class ConfigObject
    {
        /// <summary>
        /// The name of the concrete type. It is written into each saved file, and picks which of
        /// the supported types a file is read back into.
        /// </summary>
        [JsonProperty(Order = -2)]
        public string ConfigType => GetType().Name;
    }
}
