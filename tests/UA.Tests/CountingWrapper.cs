/*
 * Wraps an IUAWrapper so that every member forwards to the wrapped instance with the same
 * arguments. OpcHistoryRead also adds one to a public counter before forwarding. Swapping it into
 * a connection lets a test count history reads, retries included. It holds no other state.
 */
using System;
using log4net;
using Opc.Ua;
using Telneria.Link.Connector.UA.Wrapper;

namespace UA.Tests
{
    /// <summary>Passes every call on to the connector's wrapper, counting the history reads.</summary>
    public class CountingWrapper : IUAWrapper
    {
        /// <summary>
        /// Set once in the constructor; every call is forwarded to it.
        /// </summary>
        private readonly IUAWrapper inner;
        /// <summary>
        /// A public field the test reads directly after the calls are made; it only ever goes up.
        /// </summary>
        public int HistoryReads;

        public CountingWrapper(IUAWrapper inner)
        {
            this.inner = inner;
        }

        public HistoryData OpcHistoryRead(string serverUrl, ReadRawModifiedDetails details, HistoryReadValueIdCollection nodesToRead)
        {
            // The counter moves before the call, so a read that throws is still counted.
            // UAJobTests depends on this to see both attempts of a failing read.
            HistoryReads++;
            return inner.OpcHistoryRead(serverUrl, details, nodesToRead);
        }

        /// <summary>
        /// Shares the wrapped instance's logger rather than creating one.
        /// </summary>
        public ILog Log => inner.Log;
        public NodeId ContractNodeId(string serverUrl, ExpandedNodeId expandedId) => inner.ContractNodeId(serverUrl, expandedId);
        public void CreateOpcClient(string name, int maxSamples, int? maxMessageSizeInBytes, TimeSpan channelLifetime, bool validate) =>
            inner.CreateOpcClient(name, maxSamples, maxMessageSizeInBytes, channelLifetime, validate);
        public void CreateOpcClient(ApplicationConfiguration opcConfig, string name) => inner.CreateOpcClient(opcConfig, name);
        public void CreateOpcSession(string serverUrl, string username, string password) => inner.CreateOpcSession(serverUrl, username, password);
        public void Destroy() => inner.Destroy();
        public void Disconnect(string serverUrl) => inner.Disconnect(serverUrl);
        public string GetDataType(string serverUrl, NodeId nodeId) => inner.GetDataType(serverUrl, nodeId);
        public bool IsConnected(string serverUrl) => inner.IsConnected(serverUrl);
        public string GetServerStatus(string serverUrl) => inner.GetServerStatus(serverUrl);
        public bool HasSession(string serverUrl) => inner.HasSession(serverUrl);
        public BrowseResultCollection OpcBrowseManyNodes(string serverUrl, BrowseDescriptionCollection nodesToBrowse, uint maxReferencesPerNode) =>
            inner.OpcBrowseManyNodes(serverUrl, nodesToBrowse, maxReferencesPerNode);
        public ReferenceDescriptionCollection OpcBrowseOneNode(string serverUrl, NodeId nodeToBrowse, uint maxResults, NodeId referenceTypeId) =>
            inner.OpcBrowseOneNode(serverUrl, nodeToBrowse, maxResults, referenceTypeId);
        public DataValueCollection OpcRead(string serverUrl, ReadValueIdCollection nodesToRead) => inner.OpcRead(serverUrl, nodesToRead);
        public void VerifyOwnCertificate() => inner.VerifyOwnCertificate();
        public string GetAttributeName(uint attributeId) => inner.GetAttributeName(attributeId);
        /// <summary>
        /// Continuation tokens pass through unchanged in both directions, so paged browsing sees
        /// the same tokens with or without this wrapper.
        /// </summary>
        public ReferenceDescriptionCollection OpcBrowseOneNodeInitialBatch(string serverUrl, NodeId nodeToBrowse, uint maxResults, NodeId referenceTypeId, out byte[] continuationToken) =>
            inner.OpcBrowseOneNodeInitialBatch(serverUrl, nodeToBrowse, maxResults, referenceTypeId, out continuationToken);
        public ReferenceDescriptionCollection OpcBrowseOneNodeNextBatch(string serverUrl, byte[] currentContinuationToken, out byte[] nextContinuationToken) =>
            inner.OpcBrowseOneNodeNextBatch(serverUrl, currentContinuationToken, out nextContinuationToken);
    }
}
