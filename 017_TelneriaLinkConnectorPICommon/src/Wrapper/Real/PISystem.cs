/*
 * Wraps an SDK PI system behind IPISystem for connection handling, element counts and lookups of
 * elements, templates, attributes and event frames. Connect, Connect with a credential and
 * Disconnect translate only PIConnectionException into PIExceptionWrapper. Lookups call the SDK's
 * static find methods, wrap each result through PIUtilities or the wrapper types' wrap methods,
 * and copy lists into new lists. Token-based event frame searches and the security collections are
 * handed to the shared versioning utilities. Databases and ConnectionInfo build a new wrapper on
 * every read instead of going through the class factory.
 */
using System;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.EventFrame;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using System.Collections.Generic;
using System.Net;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class PISystem : IPISystem
    {
        readonly OSIsoft.AF.PISystem real;

        static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();

        public PISystem(OSIsoft.AF.PISystem _real)
        {
            real = _real;
        }

        /// <summary>
        /// A new database wrapper is built on each read, so two reads give two different wrapper
        /// objects.
        /// </summary>
        public IAFDatabases Databases => new AFDatabases(real.Databases);
        public Guid ID => real.ID;
        public string UniqueID => real.UniqueID;
        public string Name => real.Name;
        
        public void Disconnect()
        {
            try
            {
                real.Disconnect();
            }
            catch (PIConnectionException ex)
            {
                throw new PIExceptionWrapper(ex);
            }
        }

        public void Connect()
        {
            try
            {
                real.Connect();
            }
            catch (PIConnectionException ex)
            {
                throw new PIExceptionWrapper(ex);
            }
        }

        public void Connect(NetworkCredential credential)
        {
            try
            {
                real.Connect(credential);
            }
            catch (PIConnectionException ex)
            {
                throw new PIExceptionWrapper(ex);
            }
        }

        public IAFConnectionInfo ConnectionInfo => new AFConnectionInfo(real.ConnectionInfo);
        public event EventHandler ConnectChanged
        {
            add => real.ConnectChanged += value;
            remove => real.ConnectChanged -= value;
        }

        public void Refresh()
        {
            real.Refresh();
        }
        public OSIsoft.AF.PISystem Real => real;

        /// <summary>
        /// Static SDK call on the unwrapped list; this system's own SDK object plays no part in it.
        /// </summary>
        public void LoadElements(IAFNamedCollectionList_AFElement elements)
        {
            OSIsoft.AF.Asset.AFElement.LoadElements(elements.Real);
        }

        /// <summary>
        /// Asks the SDK for object counts with a null argument and picks the element entry from the
        /// result.
        /// </summary>
        public long GetElementCount()
        {
            return real.GetObjectCounts(null)[AFIdentity.Element];
        }

        public AFTime ServerTime => real.ServerTime;
        public string ServerVersion => real.ServerVersion.ToString();
        public IAFElement FindElement(Guid id)
        {
            return PIUtilities.GetAFElement(OSIsoft.AF.Asset.AFElement.FindElement(real, id));
        }

        public IList<IAFElementTemplate> FindElementTemplates(IAFDatabase afDatabase, string query)
        {
            // Matches the query against template names, sorts the matches by name in ascending
            // order, and passes 2 as the maximum count, so at most two templates come back.
            var templates = OSIsoft.AF.Asset.AFElementTemplate.FindElementTemplates(afDatabase.Real, query, AFSearchField.Name, AFSortField.Name, AFSortOrder.Ascending, 2);
            var result = new List<IAFElementTemplate>();
            foreach (var template in templates)
            {
                result.Add(AFElementTemplate.wrap(template));
            }

            return result;
        }

        public IAFAttribute FindAttribute(IAFBaseElement baseElement, Guid id)
        {
            // The base element is cast to IAFElement to reach its SDK object, so any other kind of
            // base element throws InvalidCastException.
            return AFAttribute.wrap(OSIsoft.AF.Asset.AFAttribute.FindAttribute(((IAFElement) baseElement).Real, id));
        }

        public IAFEventFrame FindEventFrame(Guid searchRootId)
        {
            return AFEventFrame.wrap(OSIsoft.AF.EventFrame.AFEventFrame.FindEventFrame(real, searchRootId));
        }

        public IList<IAFEventFrame> FindEventFrames(IAFDatabase afDatabase, IAFEventFrame searchRoot,
            AFSearchMode afSearchMode,
            AFTime afStartTime, AFTime afEndTime, string eventFrameNameFilter, string elementNameFilter,
            IAFCategory elementCategory, IAFElementTemplate elementTemplate, bool searchFullHierarchy, int offset,
            int limit)
        {
            // A null search root, category or template becomes a null SDK argument through ?.Real.
            // Results are always sorted by start time in ascending order, and offset and limit
            // page through them.
            var eventFrames = OSIsoft.AF.EventFrame.AFEventFrame.FindEventFrames(afDatabase.Real, searchRoot?.Real, afSearchMode,
                afStartTime, afEndTime, eventFrameNameFilter, elementNameFilter, elementCategory?.Real, elementTemplate?.Real,
                null, searchFullHierarchy, AFSortField.StartTime, AFSortOrder.Ascending, offset, limit);
            var result = new List<IAFEventFrame>();

            foreach (var eventFrame in eventFrames)
            {
                result.Add(AFEventFrame.wrap(eventFrame));
            }

            return result;
        }

        public IEnumerable<IAFEventFrame> FindObjects(IAFDatabase afDatabase, AFSearchMode afSearchMode,
            AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            // Both token-string searches pass only the caller's arguments to the versioning
            // utilities, not this wrapper or its SDK object.
            return piVersioningUtilities.FindObjects(afDatabase, afSearchMode, afStartTime, afEndTime, tokenString, offset, limit);
        }

        public IEnumerable<IAFEventFrame> FindEventFrames(IAFDatabase afDatabase, AFSearchMode afSearchMode,
            AFTime afStartTime, AFTime afEndTime, string tokenString, int offset, int limit)
        {
            return piVersioningUtilities.FindEventFrames(afDatabase, afSearchMode, afStartTime, afEndTime, tokenString, offset, limit);
        }
        
        /// <summary>
        /// Both properties pass this wrapper to the utilities and are recomputed on every read.
        /// </summary>
        public IAFSecurityIdentities SecurityIdentities => piVersioningUtilities.SecurityIdentities(this);
        public IAFSecurityMappings SecurityMappings => piVersioningUtilities.SecurityMappings(this);
        public OSIsoft.AF.Diagnostics.AFRpcMetric[] GetRpcMetrics()
        {
            return real.GetRpcMetrics();
        }

        /// <summary>
        /// Uses the same name and unique ID format as the server wrapper's ToString.
        /// </summary>
        public override string ToString()
        {
            return $"{real.Name} (UniqueID: {real.UniqueID})";
        }
    }
}
