/*
 * Chooses the indexer subclass for a connection from its configured server type and hands the same
 * connection service, wrapper and config to its constructor. A null or unmatched type throws
 * ArgumentException listing the UaServerType names.
 */
using System;
using System.Linq;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.UA.Indexer
{
    public class UAIndexerFactory
    {
        public UAIndexerFactory() { }

        /// <summary>
        /// Virtual, so a subclass can supply other indexers. Null is checked before the switch so
        /// it gets its own message.
        /// </summary>
        public virtual UAIndexer CreateUAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper, UAConnectionConfigV1 connectionConfig)
        {
            // If the user hasn't specified the server type, throw an exception
            if (connectionConfig.ServerType == null) throw new ArgumentException(
                $"Server type cannot be null. It must be one of {string.Join(", ", Enum.GetNames(typeof(UaServerType)).ToList())}");

            switch (connectionConfig.ServerType)
            {
                case UaServerType.PCS7:
                    return new SiemensPCS7UAIndexer(connectionService, uaWrapper, connectionConfig);
                case UaServerType.INMATION:
                    return new InmationUAIndexer(connectionService, uaWrapper, connectionConfig);
                // DEFAULT maps to the IO Server Simulator indexer, which turns unit scaling off.
                case UaServerType.DEFAULT:
                    return new IOServerSimulatorUAIndexer(connectionService, uaWrapper, connectionConfig);
                case UaServerType.DATAPARC:
                    return new DataParcUAIndexer(connectionService, uaWrapper, connectionConfig);
                // Reached by any UaServerType value that has no case above.
                default:
                    throw new ArgumentException(
                        $"Server type entered but not recognized. It must be one of {string.Join(", ", Enum.GetNames(typeof(UaServerType)).ToList())}");
            }
        }
    }
}
