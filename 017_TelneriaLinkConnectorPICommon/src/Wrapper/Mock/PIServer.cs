/*
 * Emulates a PI Server in memory for tests. The constructor seeds ten points named TAG1 to TAG10
 * with fixed attributes and mixed point types, and adds a small set of identities, database
 * securities and identity mappings. Every Connect overload first calls ConnectionHookCallback. The
 * credential overloads then check the Credentials dictionary, and all of them finally mark the
 * connection info as connected and raise ConnectChanged. Point searches return the seeded list,
 * and the query overload also rewrites change dates. Lookups by an unknown ID, and point creation,
 * yield a private placeholder point whose members throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.PI;
using OSIsoft.AF.Search;
using OSIsoft.AF.Time;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Enumerable = System.Linq.Enumerable;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    /// <summary>
    /// Mock code that emulates a mostly empty PI Server.
    /// </summary>
    public class PIServer : IPIServer
    {
        public delegate void ConnectionHookDelegate(NetworkCredential credential, AFConnectionPreference preference = AFConnectionPreference.Any);

        /// <summary>
        /// Runs before any credential check in each Connect overload. An exception thrown from it
        /// leaves Connect before the connection flag changes.
        /// </summary>
        public ConnectionHookDelegate ConnectionHookCallback;
        private readonly string name;
        private readonly List<IPIPoint> points = new List<IPIPoint>();
        private readonly PIIdentities identities = new PIIdentities();
        private readonly PIIdentityMappings identityMappings = new PIIdentityMappings();
        private readonly PIDatabaseSecurities databaseSecurities = new PIDatabaseSecurities();
        /// <summary>
        /// Maps user name to password, and the passwords are compared by exact string equality. It
        /// starts empty, so a credential-based Connect fails with an authentication error until
        /// entries are added.
        /// </summary>
        private Dictionary<string, string> credentials = new Dictionary<string, string>();

        public Dictionary<string, string> Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }

        private readonly PIConnectionInfo connectionInfo = new PIConnectionInfo();

        public PIServer(string name, Guid id) : this(name, id.ToString())
        {
        }

        public PIServer(string name, string id)
        {
            this.name = name;
            ID = Guid.Parse(id);
            UniqueID = id;
            // Point IDs run from 1 to 10 and match the number in the name. IDs 1 to 3 stay
            // Float32. The others are 4 Blob, 5 Int32, 6 Int16, 7 String, 8 Float16, 9 Digital and
            // 10 Float64. Only IDs 5, 6, 7 and 9 pass true for compressOut.
            for (var i = 1; i <= 10; i++)
            {
                var pointName = "TAG" + i;
                var attributes = new SortedList<string, object>();
                // Every point starts with a change date of 1 January 2000, local kind. The query
                // overload of FindPIPoints casts this attribute to DateTime, so it must stay a
                // DateTime.
                attributes["changedate"] = DateTime.SpecifyKind(new DateTime(2000, 1, 1), DateTimeKind.Local);
                attributes["descriptor"] = pointName + " Description";
                attributes["exdesc"] = pointName + " Extended Description";
                attributes["engunits"] = "DEGF";
                attributes["pointsource"] = pointName + " source";
                attributes["excmax"] = 25;
                attributes["compmax"] = 50;
                attributes["displaydigits"] = 5;
                attributes["ptsecurity"] = "piadmin: A(r, w) | piadmins: A(r) | PIWorld: A(r)";
                attributes["datasecurity"] = "piadmin: A(r, w) | piadmins: A(r) | PIWorld: A(r)";

                var compressOut = false;
                var type = PIPointType.Float32;
                if (i == 4)
                {
                    type = PIPointType.Blob;
                }
                else if (i == 5)
                {
                    type = PIPointType.Int32;
                    compressOut = true;
                }
                else if (i == 6)
                {
                    type = PIPointType.Int16;
                    compressOut = true;
                }
                else if (i == 7)
                {
                    type = PIPointType.String;
                    compressOut = true;
                }
                else if (i == 8)
                {
                    type = PIPointType.Float16;
                }
                else if (i == 9)
                {
                    type = PIPointType.Digital;
                    compressOut = true;
                }
                else if (i == 10)
                {
                    type = PIPointType.Float64;
                }

                // The path is "//Test/" plus the name. Each point receives this server instance.
                var point = new PIPoint(i, pointName, type, @"//Test/" + pointName, attributes, compressOut, this);
                points.Add(point);
            }

            identities.Add(new PIIdentity("piadmin", "PIUser", true, true));
            identities.Add(new PIIdentity("piadmins", "PIGroup", true, true));
            identities.Add(new PIIdentity("PIWorld", "PIIdentity", true, true));
            identities.Add(new PIIdentity("disabled_identity", "PIIdentity", true, false));

            databaseSecurities.Add(new PIDatabaseSecurity("PIPOINT", "Text text", "piadmin: A(r,w) | piadmins: A(r,w)"));
            databaseSecurities.Add(new PIDatabaseSecurity("PIUSER", "Text text", "piadmin: A(r,w) | piadmins: A(r,w)"));


            // The mapping IDs ending in -3 and -4 are each added twice below, with a different
            // identity or final flag. Readers of IdentityMappings therefore see repeated IDs.
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-1", "piadmin", "Windows",
                "S-1-2-3-4-1", "DOMAIN1\\Administrator", true));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-2", "piadmin", "Windows", "S-1-2-3-4-2",
                "DOMAIN1\\User1", true));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-3", "piadmins", "Windows",
                "S-1-2-3-4-3", "DOMAIN1\\PIUser", true));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-4", "piadmin", "Windows", "S-1-2-3-4-4",
                "DOMAIN1\\User2", true));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-5", "piadmin", "Windows", "S-1-2-3-4-5",
                "DOMAIN2\\User2", true));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-3", "piadmin", "Windows", "S-1-2-3-4-3",
                "DOMAIN1\\PIUser", false));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-disabled", "piadmin", "Windows",
                "S-1-2-3-4-diasabled", "DOMAIN1\\Disabled", false));
            identityMappings.Add(new PIIdentityMapping("Windows_S-1-2-3-4-4", "disabled_identity", "Windows",
                "S-1-2-3-4-4", "DOMAIN1\\User2", true));
        }

        public virtual void Connect()
        {
            // The hook gets a null credential here, and no credential check follows.
            ConnectionHookCallback?.Invoke(null);
            setConnected(true);
        }

        public virtual void Connect(NetworkCredential credential)
        {
            ConnectionHookCallback?.Invoke(credential);
            // Both an unknown user name and a wrong password raise the same Authentication error.
            // For example, with Credentials {"u":"p"}, connecting as "u"/"x" fails at the password
            // comparison.
            if (!credentials.ContainsKey(credential.UserName))
                throw new PIExceptionWrapper(PIExceptionWrapper.Type.Authentication);
            if (credentials[credential.UserName] != credential.Password)
                throw new PIExceptionWrapper(PIExceptionWrapper.Type.Authentication);
            setConnected(true);
        }

        public void Connect(NetworkCredential credential, AFConnectionPreference preference)
        {
            ConnectionHookCallback?.Invoke(credential, preference);
            if (!credentials.ContainsKey(credential.UserName))
                throw new PIExceptionWrapper(PIExceptionWrapper.Type.Authentication);
            if (credentials[credential.UserName] != credential.Password)
                throw new PIExceptionWrapper(PIExceptionWrapper.Type.Authentication);
            setConnected(true);
        }

        /// <summary>
        /// Sets IsConnected and raises ConnectChanged with this server as sender.
        /// </summary>
        private void setConnected(bool connected)
        {
            connectionInfo.IsConnected = true;
            ConnectChanged?.Invoke(this, new EventArgs());
        }

        public event EventHandler ConnectChanged;

        public IPIConnectionInfo ConnectionInfo => connectionInfo;

        public IPICollective Collective { get; set; }

        /// <summary>
        /// Raises ConnectChanged even when the server was already disconnected.
        /// </summary>
        public void Disconnect()
        {
            connectionInfo.IsConnected = false;
            ConnectChanged?.Invoke(this, new EventArgs());
        }

        public Guid ID { get; }

        public string UniqueID { get; }

        public string Name => name;

        /// <summary>
        /// Recomputed on each read as 30 minutes past the current UTC time, so two reads differ.
        /// FindPIPoints uses it to stamp change dates.
        /// </summary>
        public AFTime ServerTime => new AFTime(DateTime.UtcNow.AddMinutes(30));

        public string ServerVersion => "Mock Server Version";

        /// <summary>
        /// Builds a new custom zone with a fixed UTC+8 offset on every read.
        /// </summary>
        public AFTimeZone ServerTimeZone =>
            AFTimeZone.CreateCustomTimeZone("Test Time Zone", TimeSpan.FromHours(8), "Test Time Zone", "TTZ");

        /// <summary>
        /// Reports every feature as supported.
        /// </summary>
        public bool Supports(string feature)
        {
            return true;
        }

        /// <summary>
        /// Ignores the filter. It throws when not connected and otherwise returns null.
        /// </summary>
        public IPIPoint FindPIPoint(string nameFilter)
        {
            if (!connectionInfo.IsConnected) throw new Exception("Disconnected");

            return null;
        }

        /// <summary>
        /// Accepts only "*" and ignores the source filter and attribute names. It returns the
        /// internal list itself rather than a copy, and it does not check the connection state.
        /// </summary>
        public IEnumerable<IPIPoint> FindPIPoints(string nameFilter, string sourceFilter = null,
            IEnumerable<string> attributeNames = null)
        {
            if (nameFilter != "*")
                throw new Exception("This mock only supports nameFilter == \"*\"");

            return points;
        }

        /// <summary>
        /// Each call sets the change date of every odd-ID point (TAG1, 3, 5, 7, 9) to the current
        /// ServerTime in local time. These changes persist on the shared point objects, so even-ID
        /// points keep their year-2000 date.
        /// </summary>
        public IEnumerable<IPIPoint> FindPIPoints(IEnumerable<PIPointQuery> queries, IEnumerable<string> attributeNames)
        {
            // Make half of the points have a new ChangeDate that's serverTime
            var result = new List<IPIPoint>();
            foreach (var loopPoint in points)
            {
                var point = (PIPoint) loopPoint;
                if (point.ID % 2 == 1)
                    point.UpdateChangeDate(ServerTime.LocalTime);
                result.Add(point);
            }

            // Only the first query is inspected. An empty query list yields the default value, and
            // all points are returned unfiltered.
            var firstQuery = queries.FirstOrDefault();
            if (firstQuery != default(PIPointQuery))
            {
                // Filtering happens only for a "changedate" attribute with the GreaterThanOrEqual
                // operator; any other query returns all ten points. For example, "changedate >=
                // 2020-01-01" returns the five odd-ID points just stamped.
                if (firstQuery.AttributeName == "changedate" &&
                    firstQuery.Operator == AFSearchOperator.GreaterThanOrEqual)
                {
                    // DateTime.Parse reads the value with the current culture and throws
                    // FormatException on text it cannot parse.
                    var minChangeDate = DateTime.Parse(firstQuery.AttributeValue);
                    // Where is deferred, so the comparison runs when the caller enumerates the
                    // result.
                    return result.Where(point => ((DateTime) point.GetAttribute("changedate")).CompareTo(minChangeDate) >= 0);
                }
            }

            return result;
        }

        /// <summary>
        /// Scans the list linearly. An unknown ID such as 11 returns a placeholder point instead of
        /// null, and that placeholder throws on first use.
        /// </summary>
        public IPIPoint FindPIPoint(int ID)
        {
            foreach (var pIPoint in points)
                if (pIPoint.ID == ID)
                    return pIPoint;
            return new NotFoundPIPoint();
        }

        /// <summary>
        /// Creates nothing: the name is not added to the points list, and the returned placeholder
        /// throws on use.
        /// </summary>
        public IPIPoint CreatePIPoint(string pointName, IDictionary<string, object> attributeValues = null)
        {
            return new NotFoundPIPoint();
        }

        /// <summary>
        /// Accepts any input and always returns null.
        /// </summary>
        public AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption option, string bufferOption)
        {
            return null;
        }

        public void DeletePIPoint(string pointName)
        {
            // No-op for this mock
        }

        /// <summary>
        /// Stands in for a missing point. Identity, path and value reads throw
        /// PIPointInvalidException, and attribute get and set throw NotImplementedException. Load
        /// and Save do nothing, and the write methods return null.
        /// </summary>
        private class NotFoundPIPoint : IPIPoint
        {
            /// <summary>
            /// Declared generic so that one helper can form the expression body of any member type.
            /// It never returns.
            /// </summary>
            private T throwException<T>()
            {
                throw new PIPointInvalidException(null, "Code Not Found in PInt", -12002,
                    null);
            }

            public override int ID => throwException<int>();

            public override string Name => throwException<string>();

            public override PIPointType PointType => throwException<PIPointType>();

            public override OSIsoft.AF.PI.PIPoint Real => throwException<OSIsoft.AF.PI.PIPoint>();

            public override IPIServer Server => throwException<IPIServer>();

            public override bool Step => throwException<bool>();

            public override object GetAttribute(string name)
            {
                throw new NotImplementedException();
            }

            public override void SetAttribute(string name, object value)
            {
                throw new NotImplementedException();
            }

            public override IDictionary<string, object> GetAttributes(params string[] names)
            {
                throw new NotImplementedException();
            }

            public override string GetPath()
            {
                return throwException<string>();
            }

            public override void LoadAttributes(params string[] AttributeNames)
            {
            }

            public override void SaveAttributes(params string[] AttributeNames)
            {
            }

            public override AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType,
                string filterExpression, bool includeFilteredValues)
            {
                return throwException<AFValues>();
            }

            public override AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType,
                string filterExpression, bool includeFilteredValues, int maxCount)
            {
                return throwException<AFValues>();
            }

            public override AFValue Snapshot()
            {
                return throwException<AFValue>();
            }

            public override AFValue CurrentValue()
            {
                return throwException<AFValue>();
            }

            public override AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption option)
            {
                return null;
            }

            public override AFErrors<AFValue> UpdateValues(IList<AFValue> values, AFUpdateOption option,
                string bufferOption)
            {
                return null;
            }

            public override AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values)
            {
                return null;
            }

            public override AFErrors<AFValue> ReplaceValues(AFTimeRange timeRange, IList<AFValue> values,
                string bufferOption)
            {
                return null;
            }
        }

        public IPIDatabaseSecurities DatabaseSecurities => databaseSecurities;

        public IPIIdentities Identities => identities;

        public IPIIdentityMappings IdentityMappings => identityMappings;

        /// <summary>
        /// The mock has no underlying SDK server, so reading this throws.
        /// </summary>
        public OSIsoft.AF.PI.PIServer Real => throw new NotImplementedException();

        public void Refresh()
        {
        }
    }
}
