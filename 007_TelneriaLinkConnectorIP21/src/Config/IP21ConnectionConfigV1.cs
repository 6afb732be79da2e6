/*
 * Holds the settings for a pull datasource connection to an IP21 host: host, port, credentials,
 * field maps, a historian quality filter and an optional indexing page size. The stored password
 * is passed through SecretsHelper.ResolveSecret before it is used.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using AspenTech.SQLplus;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.IP21.Config
{
    public class IP21ConnectionConfigV1 : PullDatasourceConnectionConfig
    {
        public string HostName { get; set; }
        public uint Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public List<IP21FieldMapConfig> FieldMaps { get; set; }

        public string HistorianQualityFilter { get; set; }

        /// <summary>
        /// Nullable, so a missing setting stays distinct from zero.
        /// </summary>
        public int? MaxIndexingPageSize { get; set; }

        public string ResolvePassword()
        {
            return SecretsHelper.ResolveSecret(Password);
        }
    }
}
