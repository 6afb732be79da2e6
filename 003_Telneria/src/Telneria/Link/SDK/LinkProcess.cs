/*
 * Keeps a connector's list of datasource connections and adds a new one only when neither its Id
 * nor its Name is already in the list. The generic class owns the list and the uniqueness check,
 * and the plain class is the shape of each entry.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using log4net.Util;
using Newtonsoft.Json;
using Telneria.Link.SDK.Utilities;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Telneria.Link.SDK
{
    public class ConnectorConfig<TConnectionConfig> : ConfigObject where TConnectionConfig : DatasourceConnectionConfig
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public List<TConnectionConfig> Connections { get; set; }

        /// <summary>
        /// Only derived types can construct this, and the list starts empty.
        /// </summary>
        protected ConnectorConfig()
        {
            Connections = new List<TConnectionConfig>();
        }

        public bool AddConnection(TConnectionConfig connectionConfig)
        {
            // Id is matched exactly and case-sensitively, but Name is matched ignoring case, so
            // "Main" and "main" clash.
            var connectionIdExists = Connections.Exists(x => x.Id == connectionConfig.Id);
            var connectionNameExists = Connections.Exists(x => x.Name.Equals(connectionConfig.Name, StringComparison.InvariantCultureIgnoreCase));

            // Both clashes are logged before rejecting, so a double duplicate gives two warnings,
            // and the list is left unchanged when this returns false.
            if (connectionIdExists || connectionNameExists)
            {
                if (connectionIdExists)
                {
                    log.WarnFormat("A connection with Id: '{0}' already exists.", connectionConfig.Id);
                }
                if (connectionNameExists)
                {
                    log.WarnFormat("A connection with Name: '{0}' already exists.", connectionConfig.Name);
                }
                return false;
            }
            Connections.Add(connectionConfig);
            return true;
        }
    }

    public class DatasourceConnectionConfig
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public bool Enabled { get; set; }
    }
}
