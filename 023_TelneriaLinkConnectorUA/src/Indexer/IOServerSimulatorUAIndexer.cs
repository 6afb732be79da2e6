using System;
using System.Collections.Generic;
using Opc.Ua;
using Telneria.Link.Connector.UA.Config;
using Telneria.Link.Connector.UA.Wrapper;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Connector.UA.Indexer
{
    /// <summary>
    /// Indexer for the IO Server Simulator, with unit scaling turned off.
    /// </summary>
    public class IOServerSimulatorUAIndexer : UAIndexer
    {
        public static string DatasourceTypeName = "UAIntegrationObjectsReferenceServer";

        public IOServerSimulatorUAIndexer(IDatasourceConnectionServiceV2 connectionService, IUAWrapper uaWrapper, UAConnectionConfigV1 connectionConfig)
            : base(connectionService, uaWrapper, connectionConfig)
        {
            // Override base class to disable scaling by units since IO Server Simulator just repeats the units in the datasource,
            // but the value doesn't actually change.
            unitsEnabled = false;
        }

        public override string GetUnits(NodeId nodeId, ReferenceDescriptionCollection references, List<AttributeInfo> candidateAttributes)
        {
            // Override base class to disable units in the ConditionalMergeHelper, but it's never called either.
            throw new NotSupportedException();
        }
    }
}
