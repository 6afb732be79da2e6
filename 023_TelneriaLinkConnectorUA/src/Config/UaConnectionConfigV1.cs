using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.UA.Config
{
    public enum UaServerType
    {
        /// <summary>
        /// Serialized by name through StringEnumConverter, so renaming a member breaks existing
        /// configuration files.
        /// </summary>
        PCS7,

        INMATION,

        DATAPARC,

        DEFAULT
    }

    public class UAConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        public UAConnectionConfigV1() { }

        public string URL { get; set; }

        /// <summary>
        /// Username and Password are public fields, not properties, unlike the settings around
        /// them.
        /// </summary>
        public string Username;
        public string Password;

        public List<string> ExcludedObjects { get; set; }

        public List<string> IncludeSignalTypeDefinitions { get; set; }

        /// <summary>
        /// Nullable, so a missing setting stays distinct from an explicit value.
        /// </summary>
        public uint? MaxNodesPerServerRequest { get; set; }

        /// <summary>
        /// The start node ids in string widely supported by the UA Connectors
        /// </summary>
        public string[] RootNodeIds { get; set; }

        /// <summary>
        /// Create an Asset Tree
        /// </summary>
        public bool? CreateAssetTree { get; set; }

        /// <summary>
        /// The enum is written as its member name, and PCS7 is used when the setting is absent.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UaServerType? ServerType = UaServerType.PCS7;

        public bool VerboseLogging { get; set; }

        // This is used to resolve the password with either SDC or a Vault reference.
        public string ResolvePassword()
        {
            // The stored Password holds a secret reference, or the secret itself, that
            // SecretsHelper turns into the real password.
            return SecretsHelper.ResolveSecret(Password);
        }
    }
}
