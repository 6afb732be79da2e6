using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// The JSON form of configuration objects: indented, enums by name, and lists in a loaded
    /// object replaced rather than appended to the defaults its constructor made.
    /// </summary>
    public static class JsonConfigObjectMapper
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new StringEnumConverter() }
        };

        public static JToken ToJson(object value)
        {
            return JToken.FromObject(value, JsonSerializer.Create(Settings));
        }

        public static string ToJsonString(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public static object FromJson(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, Settings);
        }
    }
}
