// Stand-in for Opc.Ua.Client (Session, NodeCache, CoreClientUtils, ClientBase) of the OPC UA .NET libraries: a
// session is opened, by endpoint URL, to one of the in-process servers of the stand-in's data file (see
// InProcess/UaDataFile.cs) and calls its services directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Opc.Ua.InProcess;

namespace Opc.Ua.Client
{
    public static class CoreClientUtils
    {
        /// <summary>
        /// The endpoint of the server at the URL, with the user token policies it accepts.
        /// </summary>
        public static EndpointDescription SelectEndpoint(string discoveryUrl, bool useSecurity)
        {
            var server = UaDataFile.FindServer(discoveryUrl)
                         ?? throw new ServiceResultException(StatusCodes.BadNotConnected, "No OPC UA server answers at " + discoveryUrl);
            return new EndpointDescription { EndpointUrl = server.Url, UserIdentityTokens = server.UserTokenPolicies };
        }
    }

    public class ClientBase
    {
        /// <summary>
        /// Throws when a response does not hold one result per request item.
        /// </summary>
        public static void ValidateResponse(IList response, IList request)
        {
            if (response == null || request == null || response.Count != request.Count)
                throw new ServiceResultException(StatusCodes.BadUnexpectedError,
                    "The server returned " + (response?.Count ?? 0) + " results for " + (request?.Count ?? 0) + " operations");
        }

        /// <summary>
        /// Throws when diagnostics were returned, but not one per request item.
        /// </summary>
        public static void ValidateDiagnosticInfos(DiagnosticInfoCollection response, IList request)
        {
            if (response != null && response.Count > 0 && response.Count != request.Count)
                throw new ServiceResultException(StatusCodes.BadUnexpectedError, "The server returned the wrong number of diagnostics");
        }
    }

    /// <summary>
    /// The nodes of the session's server, looked up by id.
    /// </summary>
    public class NodeCache
    {
        private readonly Session session;

        internal NodeCache(Session session)
        {
            this.session = session;
        }

        public INode Find(ExpandedNodeId nodeId)
        {
            return session.Server.Find(ExpandedNodeId.ToNodeId(nodeId, session.NamespaceUris));
        }
    }

    public class Session : IDisposable
    {
        private bool closed;

        private readonly string url;

        private Session(UaServer server, string sessionName)
        {
            url = server.Url;
            SessionName = sessionName;
            NamespaceUris = new NamespaceTable(server.NamespaceUris);
            NodeCache = new NodeCache(this);
        }

        /// <summary>
        /// The server at the session's URL as the data file now holds it (a changed file is read again).
        /// </summary>
        internal UaServer Server => UaDataFile.FindServer(url)
                                    ?? throw new ServiceResultException(StatusCodes.BadServerNotConnected, "The server at " + url + " is gone");
        public string SessionName { get; }
        public NamespaceTable NamespaceUris { get; }
        public NodeCache NodeCache { get; }
        public bool Connected => !closed;
        public bool Disposed { get; private set; }

        /// <summary>
        /// Opens a session to the endpoint's server with the identity; the task fails with a ServiceResultException
        /// when no server is there or the identity is refused.
        /// </summary>
        public static Task<Session> Create(ApplicationConfiguration configuration, ConfiguredEndpoint endpoint, bool updateBeforeConnect,
            string sessionName, uint sessionTimeout, IUserIdentity identity, IList<string> preferredLocales)
        {
            try
            {
                var server = UaDataFile.FindServer(endpoint.Description.EndpointUrl)
                             ?? throw new ServiceResultException(StatusCodes.BadNotConnected, "No OPC UA server answers at " + endpoint.Description.EndpointUrl);
                server.CheckIdentity(identity);
                return Task.FromResult(new Session(server, sessionName));
            }
            catch (Exception e)
            {
                return Task.FromException<Session>(e);
            }
        }

        private void CheckOpen()
        {
            if (closed || Disposed)
                throw new ServiceResultException(StatusCodes.BadServerNotConnected, "The session is closed");
        }

        public void Close()
        {
            closed = true;
        }

        public void Dispose()
        {
            closed = true;
            Disposed = true;
        }

        /// <summary>
        /// The Value attribute of a node; throws when the read fails.
        /// </summary>
        public DataValue ReadValue(NodeId nodeId)
        {
            CheckOpen();
            var value = Server.Read(new ReadValueId { NodeId = nodeId, AttributeId = Attributes.Value });
            if (StatusCode.IsBad(value.StatusCode))
                throw new ServiceResultException(value.StatusCode);
            return value;
        }

        /// <summary>
        /// Browses one node (all result fields); throws when the node cannot be browsed.
        /// </summary>
        public void Browse(RequestHeader requestHeader, ViewDescription view, NodeId nodeToBrowse, uint maxResultsToReturn,
            BrowseDirection browseDirection, NodeId referenceTypeId, bool includeSubtypes, uint nodeClassMask,
            out byte[] continuationPoint, out ReferenceDescriptionCollection references)
        {
            CheckOpen();
            var result = Server.Browse(new BrowseDescription
            {
                NodeId = nodeToBrowse,
                BrowseDirection = browseDirection,
                ReferenceTypeId = referenceTypeId,
                IncludeSubtypes = includeSubtypes,
                NodeClassMask = nodeClassMask,
                ResultMask = (uint)BrowseResultMask.All
            }, maxResultsToReturn);
            if (StatusCode.IsBad(result.StatusCode))
                throw new ServiceResultException(result.StatusCode);
            continuationPoint = result.ContinuationPoint;
            references = result.References;
        }

        /// <summary>
        /// Browses many nodes, one result (with its own status and continuation point) per description.
        /// </summary>
        public void Browse(RequestHeader requestHeader, ViewDescription view, uint requestedMaxReferencesPerNode,
            BrowseDescriptionCollection nodesToBrowse, out BrowseResultCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            CheckOpen();
            var server = Server;
            results = new BrowseResultCollection();
            results.AddRange(nodesToBrowse.Select(d => server.Browse(d, requestedMaxReferencesPerNode)));
            diagnosticInfos = new DiagnosticInfoCollection();
        }

        public void BrowseNext(RequestHeader requestHeader, bool releaseContinuationPoint, byte[] continuationPoint,
            out byte[] revisedContinuationPoint, out ReferenceDescriptionCollection references)
        {
            CheckOpen();
            var result = Server.BrowseNext(continuationPoint, releaseContinuationPoint);
            if (StatusCode.IsBad(result.StatusCode))
                throw new ServiceResultException(result.StatusCode);
            revisedContinuationPoint = result.ContinuationPoint;
            references = result.References;
        }

        /// <summary>
        /// Reads attributes, one DataValue per item in order; an item that cannot be read gets a bad status.
        /// </summary>
        public void Read(RequestHeader requestHeader, double maxAge, TimestampsToReturn timestampsToReturn,
            ReadValueIdCollection nodesToRead, out DataValueCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            CheckOpen();
            results = new DataValueCollection(nodesToRead.Select(Server.Read));
            if (timestampsToReturn == TimestampsToReturn.Neither || timestampsToReturn == TimestampsToReturn.Server)
                results.ForEach(v => v.SourceTimestamp = DateTime.MinValue);
            diagnosticInfos = new DiagnosticInfoCollection();
        }

        /// <summary>
        /// Reads raw history (the details must be ReadRawModifiedDetails), one result per node in order.
        /// </summary>
        public void HistoryRead(RequestHeader requestHeader, ExtensionObject historyReadDetails, TimestampsToReturn timestampsToReturn,
            bool releaseContinuationPoints, HistoryReadValueIdCollection nodesToRead,
            out HistoryReadResultCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            CheckOpen();
            var server = Server;
            results = new HistoryReadResultCollection();
            foreach (var nodeToRead in nodesToRead)
            {
                results.Add(historyReadDetails?.Body is ReadRawModifiedDetails details
                    ? server.HistoryRead(details, nodeToRead, releaseContinuationPoints)
                    : new HistoryReadResult { StatusCode = StatusCodes.BadHistoryOperationUnsupported });
            }
            diagnosticInfos = new DiagnosticInfoCollection();
        }
    }
}
