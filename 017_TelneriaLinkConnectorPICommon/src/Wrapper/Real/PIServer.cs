/*
 * Wraps an SDK PI server behind IPIServer. Connect, both credentialed Connect overloads and
 * Disconnect translate only PIConnectionException into PIExceptionWrapper and let other exceptions
 * pass unchanged. Connection info and the collective come back as class factory objects. Point
 * lookups, creation and searches call the SDK and turn each SDK point into an IPIPoint through
 * PIUtilities. Feature checks and the security collections go to the shared versioning utilities
 * with this wrapper passed in, and Real exposes the SDK server itself.
 */
using OSIsoft.AF;
using OSIsoft.AF.PI;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using OS = OSIsoft.AF.PI;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class PIServer : IPIServer
    {
        readonly OSIsoft.AF.PI.PIServer real;

        static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();

        public PIServer(OSIsoft.AF.PI.PIServer _real)
        {
            real = _real;
        }

        /// <summary>
        /// Shows the server name followed by its unique ID; a server named Alpha with ID 42 shows
        /// as "Alpha (UniqueID: 42)".
        /// </summary>
        public override string ToString()
        {
            return $"{real.Name} (UniqueID: {real.UniqueID})";
        }

        public void Connect()
        {
            try
            {
                real.Connect(false);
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

        public void Connect(NetworkCredential credential, AFConnectionPreference preference)
        {
            try
            {
                real.Connect(credential, preference);
            }
            catch (PIConnectionException ex)
            {
                throw new PIExceptionWrapper(ex);
            }
        }

        public IPIConnectionInfo ConnectionInfo => (IPIConnectionInfo)ClassFactory.Instance.GetOrWrap(real.ConnectionInfo);
        public IPICollective Collective
        {
            get
            {
                // A missing collective yields null here, so the factory is never asked to wrap
                // null and callers must check the result for null.
                if (real.Collective == null)
                {
                    return null;
                }
                return (IPICollective)ClassFactory.Instance.GetOrWrap(real.Collective);
            }
        }

        /// <summary>
        /// Handlers attach to the SDK server itself, so the wrapper keeps no handler list of its
        /// own. Removal works only with the same delegate that was added.
        /// </summary>
        public event EventHandler ConnectChanged
        {
            add => real.ConnectChanged += value;
            remove => real.ConnectChanged -= value;
        }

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

        public string Name => real.Name;
        public Guid ID => real.ID;
        public string UniqueID => real.UniqueID;
        public void Refresh()
        {
            real.Refresh();
        }

        public OSIsoft.AF.Time.AFTime ServerTime => real.ServerTime;
        /// <summary>
        /// The SDK version object is converted to a string on each read.
        /// </summary>
        public string ServerVersion => real.ServerVersion.ToString();
        public OSIsoft.AF.Time.AFTimeZone ServerTimeZone => real.ServerTimeZone;
        public bool Supports(string feature)
        {
            return piVersioningUtilities.Supports(this, feature);
        }

        public IPIPoint FindPIPoint(string nameFilter)
        {
            return PIUtilities.GetPIPoint(OSIsoft.AF.PI.PIPoint.FindPIPoint(real, nameFilter));
        }

        public IEnumerable<IPIPoint> FindPIPoints(string nameFilter, string sourceFilter = null, IEnumerable<string> attributeNames = null)
        {
            // The Select is deferred, so points are wrapped only as the result is enumerated, and
            // wrapped again on each new enumeration.
            return OSIsoft.AF.PI.PIPoint.FindPIPoints(real, nameFilter, sourceFilter, attributeNames).Select(point => PIUtilities.GetPIPoint(point));
        }

        public IEnumerable<IPIPoint> FindPIPoints(IEnumerable<PIPointQuery> queries, IEnumerable<string> attributeNames)
        {
            return OSIsoft.AF.PI.PIPoint.FindPIPoints(real, queries, attributeNames).Select(point => PIUtilities.GetPIPoint(point));
        }

        public IPIPoint FindPIPoint(int ID)
        {
            return PIUtilities.GetPIPoint(OSIsoft.AF.PI.PIPoint.FindPIPoint(real, ID));
        }

        public IPIPoint CreatePIPoint(string pointName, IDictionary<string, object> attributeValues = null)
        {
            return PIUtilities.GetPIPoint(real.CreatePIPoint(pointName, attributeValues));
        }

        public void DeletePIPoint(string pointName)
        {
            real.DeletePIPoint(pointName);
        }

        /// <summary>
        /// All three properties are recomputed by the versioning utilities on every read rather
        /// than stored in the wrapper.
        /// </summary>
        public IPIDatabaseSecurities DatabaseSecurities => piVersioningUtilities.DatabaseSecurities(this);
        public IPIIdentities Identities => piVersioningUtilities.Identities(this);
        public IPIIdentityMappings IdentityMappings => piVersioningUtilities.IdentityMappings(this);
        public OSIsoft.AF.PI.PIServer Real => real;
    }
}
