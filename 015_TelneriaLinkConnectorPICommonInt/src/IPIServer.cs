/*
 * Wraps a PI server: connecting and disconnecting with optional credentials and preference,
 * connection state and a change event, and server time, version and time zone. It also covers
 * looking up, creating and deleting points. Points come back as IPIPoint wrappers, and security
 * data as database securities, identities and identity mappings. Collective gives member switching
 * for a collective.
 */
using System;
using System.Collections.Generic;
using System.Net;
using OSIsoft.AF;
using OSIsoft.AF.PI;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIServer
    {
        void Connect();

        void Connect(NetworkCredential credential);
        void Connect(NetworkCredential credential, AFConnectionPreference preference);

        IPIConnectionInfo ConnectionInfo { get; }

        IPICollective Collective { get; }

        /// <summary>
        /// Attach handlers before calling Connect, or the first state change goes unseen.
        /// </summary>
        event EventHandler ConnectChanged;

        void Disconnect();

        Guid ID { get; }

        string UniqueID { get; }

        string Name { get; }

        void Refresh();

        PIServer Real { get; }

        AFTime ServerTime { get; }

        string ServerVersion { get; }

        AFTimeZone ServerTimeZone { get; }

        bool Supports(string feature);

        IPIPoint FindPIPoint(string pointName);

        /// <summary>
        /// Only nameFilter is required; sourceFilter and attributeNames default to null.
        /// </summary>
        IEnumerable<IPIPoint> FindPIPoints(string nameFilter, string sourceFilter = null, IEnumerable<string> attributeNames = null);

        /// <summary>
        /// Takes several PIPointQuery objects at once, and attributeNames has no default here.
        /// </summary>
        IEnumerable<IPIPoint> FindPIPoints(IEnumerable<PIPointQuery> queries, IEnumerable<string> attributeNames);

        /// <summary>
        /// Looks up a point by the numeric ID that matches IPIPoint.ID.
        /// </summary>
        IPIPoint FindPIPoint(int ID);

        /// <summary>
        /// attributeValues defaults to null, so a point can be created from its name alone.
        /// </summary>
        IPIPoint CreatePIPoint(string pointName, IDictionary<string, object> attributeValues = null);

        void DeletePIPoint(string pointName);

        IPIDatabaseSecurities DatabaseSecurities { get; }
        IPIIdentities Identities { get; }
        IPIIdentityMappings IdentityMappings { get; }
    }
}
