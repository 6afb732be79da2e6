/*
 * Wraps an AF server: connecting and disconnecting with a change event, its databases, and
 * searches for elements, event frames, element templates and attributes. Searches take wrapped
 * objects as roots and filters and return wrapped results. It also reports server time and
 * version, security identities and mappings, an element count and RPC metrics.
 */
using System;
using System.Collections.Generic;
using System.Net;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Diagnostics;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPISystem
    {
        Guid ID { get; }

        string UniqueID { get; }

        string Name { get; }

        void Connect();

        void Connect(NetworkCredential credential);

        void Disconnect();

        event EventHandler ConnectChanged;

        IAFConnectionInfo ConnectionInfo { get; }

        void Refresh();

        IAFDatabases Databases { get; }

        OSIsoft.AF.PISystem Real { get; }

        IAFElement FindElement(Guid id);

        IAFEventFrame FindEventFrame(Guid searchRootId);

        /// <summary>
        /// afSearchMode decides how frames are matched against the start and end times. The name
        /// filters, category and template narrow the results. searchFullHierarchy looks below the
        /// direct children of searchRoot. offset and limit page the results.
        /// </summary>
        IList<IAFEventFrame> FindEventFrames(IAFDatabase afDatabase, IAFEventFrame searchRoot, AFSearchMode afSearchMode,
            AFTime afStartTime, AFTime afEndTime, string eventFrameNameFilter, string elementNameFilter,
            IAFCategory elementCategory, IAFElementTemplate elementTemplate, bool searchFullHierarchy, int offset,
            int limit);

        /// <summary>
        /// tokenString carries the whole query as AF search text, paged by offset and limit. This
        /// has the same signature and return type as the FindEventFrames overload below.
        /// </summary>
        IEnumerable<IAFEventFrame> FindObjects(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime,
            AFTime afEndTime, string tokenString, int offset, int limit);

        IEnumerable<IAFEventFrame> FindEventFrames(IAFDatabase afDatabase, AFSearchMode afSearchMode, AFTime afStartTime,
            AFTime afEndTime, string tokenString, int offset, int limit);

        IList<IAFElementTemplate> FindElementTemplates(IAFDatabase afDatabase, string query);

        /// <summary>
        /// Finds an attribute by its Guid under the given element.
        /// </summary>
        IAFAttribute FindAttribute(IAFBaseElement element, Guid id);

        /// <summary>
        /// Loads the given element list in bulk.
        /// </summary>
        void LoadElements(IAFNamedCollectionList_AFElement elements);

        /// <summary>
        /// Returned as a long rather than an int.
        /// </summary>
        long GetElementCount();

        AFTime ServerTime { get; }

        string ServerVersion { get; }

        IAFSecurityIdentities SecurityIdentities { get; }

        IAFSecurityMappings SecurityMappings { get; }

        /// <summary>
        /// Returns AF SDK diagnostics for RPC calls made on this system.
        /// </summary>
        AFRpcMetric[] GetRpcMetrics();
    }
}
