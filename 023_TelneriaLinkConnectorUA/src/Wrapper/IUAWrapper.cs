/*
 * Declares the OPC UA client operations that the indexer relies on. Each call that targets a
 * server takes that server's URL. UAIndexer passes browse results through ContractNodeId before
 * browsing further, and it matches the results of bulk reads to their requests by position.
 */
using System;
using log4net;
using Opc.Ua;

namespace Telneria.Link.Connector.UA.Wrapper
{
    public interface IUAWrapper
    {
        ILog Log { get; }
        NodeId ContractNodeId(string serverUrl, ExpandedNodeId expandedId);
        void CreateOpcClient(string opcApplicationName, int maxSamples, int? maxMessageSizeInBytes, TimeSpan channelLifetime, bool validateServerCertificate);
        void CreateOpcClient(ApplicationConfiguration opcConfig, string OpcApplicationName);
        void CreateOpcSession(string serverUrl, string username, string password);
        void Destroy();
        void Disconnect(string serverUrl);
        /// <summary>
        /// UAIndexer lowercases this result and checks whether it contains "string" or "boolean" to
        /// pick step interpolation.
        /// </summary>
        string GetDataType(string serverUrl, NodeId nodeId);
        bool IsConnected(string serverUrl);
        string GetServerStatus(string serverUrl);
        bool HasSession(string serverUrl);

        /// <summary>
        /// UAIndexer pairs result entry i with the candidate at position i.
        /// </summary>
        BrowseResultCollection OpcBrowseManyNodes(string serverUrl, BrowseDescriptionCollection nodesToBrowse,
            uint maxReferencesPerNode);

        /// <summary>
        /// UAIndexer passes 0 for maxResults, which it treats as no limit.
        /// </summary>
        ReferenceDescriptionCollection OpcBrowseOneNode(string serverUrl, NodeId nodeToBrowse, uint maxResults,
            NodeId referenceTypeId);

        HistoryData OpcHistoryRead(string serverUrl, ReadRawModifiedDetails details,
            HistoryReadValueIdCollection nodesToRead);

        /// <summary>
        /// UAIndexer slices the result in fixed-size groups, so values must come back in
        /// nodesToRead order.
        /// </summary>
        DataValueCollection OpcRead(string serverUrl, ReadValueIdCollection nodesToRead);
        void VerifyOwnCertificate();
        string GetAttributeName(uint attributeId);

        ReferenceDescriptionCollection OpcBrowseOneNodeInitialBatch(string serverUrl, NodeId nodeToBrowse,
            uint maxResults,
            NodeId referenceTypeId, out byte[] continuationToken);

        ReferenceDescriptionCollection OpcBrowseOneNodeNextBatch(string serverUrl, byte[] currentContinuationToken,
            out byte[] nextContinuationToken);
    }
}
