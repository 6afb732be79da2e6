using System;
using System.Linq;
using System.Reflection;
using log4net;
using Newtonsoft.Json.Linq;
using Telneria.Link.SDK.Services;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Reads a stored configuration into the supported type named by its ConfigType.
    /// </summary>
    internal static class ConfigObjectSerialization
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The stored ConfigType picks the type among the supported objects; a document without
        /// one is read as the first supported type.
        /// </summary>
        internal static ConfigObject Read(string name, string json, ConfigObject[] supportedConfigObjects)
        {
            var document = JObject.Parse(json);
            var configType = (string)document[nameof(ConfigObject.ConfigType)];
            var supported = supportedConfigObjects.FirstOrDefault(c => c.GetType().Name == configType);
            if (supported == null)
            {
                if (configType != null)
                {
                    log.WarnFormat("Configuration '{0}' has ConfigType '{1}', which is not one of {2}; reading it as {3}",
                        name, configType, string.Join(", ", supportedConfigObjects.Select(c => c.GetType().Name)),
                        supportedConfigObjects[0].GetType().Name);
                }
                supported = supportedConfigObjects[0];
            }
            return (ConfigObject)JsonConfigObjectMapper.FromJson(json, supported.GetType());
        }

        internal static string Write(object configObject)
        {
            return JsonConfigObjectMapper.ToJsonString(configObject);
        }
    }
}
