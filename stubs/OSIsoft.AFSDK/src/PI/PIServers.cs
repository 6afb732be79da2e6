// Stand-in for the AF SDK PI Data Archive connection types (OSIsoft.AF.PI): PIServers, PIServer, PIConnectionInfo,
// PICollective, PIServerFeature. The servers come from the shared registry (Support.StandInStore), so every
// `new PIServers()` returns the same PIServer objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using OSIsoft.AF.Support;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.PI
{
    /// <summary>
    /// Every PIServers object lists the servers held by StandInStore after loading it, and each
    /// PIServer keeps its connection state, points and security collections in memory, with the
    /// Reachable and ArchiveOffline flags making calls fail with PI connection or archive errors.
    /// Connect checks reachability and, when a user table is set, the credential, then raises
    /// ConnectChanged only when the state changes, as Disconnect does.
    /// </summary>
    public enum PIServerFeature { DeleteRange, QueryPointsByAttribute, BatchDataCalls, Annotations, WriteFuturedata, FutureData, ReplaceValues }

    public class PIServers : IEnumerable<PIServer>
    {
        public PIServers()
        {
            StandInStore.EnsureLoaded();
        }

        public PIServer DefaultPIServer => StandInStore.PIServers.FirstOrDefault(s => s.IsDefault) ?? StandInStore.PIServers.FirstOrDefault();

        /// <summary>The known server of that name, or null.</summary>
        public PIServer this[string name] =>
            StandInStore.PIServers.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Count => StandInStore.PIServers.Count;

        public void Refresh()
        {
        }

        public IEnumerator<PIServer> GetEnumerator() => StandInStore.PIServers.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PIConnectionInfo
    {
        internal PIConnectionInfo(PIServer server)
        {
            this.server = server;
        }

        private readonly PIServer server;
        public bool IsConnected => server.Connected;
        public AFConnectionPreference Preference { get; set; } = AFConnectionPreference.Any;
        public TimeSpan ConnectionTimeOut { get; set; } = TimeSpan.FromSeconds(10);
        public TimeSpan OperationTimeOut { get; set; } = TimeSpan.FromSeconds(60);
    }

    /// <summary>A collective of servers; switching records the preference asked for.</summary>
    public class PICollective
    {
        public AFConnectionPreference CurrentPreference { get; private set; } = AFConnectionPreference.Any;

        public void SwitchMember(AFConnectionPreference preference)
        {
            CurrentPreference = preference;
        }
    }

    /// <summary>A PI Data Archive: points, identities, mappings, database securities; reachable or not per the data.</summary>
    public class PIServer
    {
        internal PIServer()
        {
            ConnectionInfo = new PIConnectionInfo(this);
        }

        internal bool Connected;
        internal bool Reachable = true;
        internal bool ArchiveOffline;
        internal bool IsDefault;
        internal int ArcMaxCollect;
        internal TimeSpan ServerTimeOffset = TimeSpan.Zero;
        internal HashSet<PIServerFeature> Features = new HashSet<PIServerFeature>((PIServerFeature[])Enum.GetValues(typeof(PIServerFeature)));
        internal Dictionary<string, string> Users;
        internal readonly List<PIPoint> Points = new List<PIPoint>();
        internal readonly object Sync = new object();

        public string Name { get; internal set; }
        public Guid ID { get; internal set; }
        public string UniqueID { get; internal set; }
        /// <summary>
        /// A fixed version string here, whereas the AF SDK reports the version of the connected
        /// server.
        /// </summary>
        public string ServerVersion { get; internal set; } = "3.4.440.477";
        public AFTimeZone ServerTimeZone { get; internal set; } = AFTimeZone.CreateCustomTimeZone("UTC", TimeSpan.Zero, "UTC", "UTC");
        public PIConnectionInfo ConnectionInfo { get; }
        public PICollective Collective { get; internal set; }
        public PIIdentities Identities { get; } = new PIIdentities();
        public PIIdentityMappings IdentityMappings { get; } = new PIIdentityMappings();
        public PIDatabaseSecurities DatabaseSecurities { get; } = new PIDatabaseSecurities();
        public AFTime ServerTime => new AFTime(DateTime.UtcNow + ServerTimeOffset);

        public event EventHandler ConnectChanged;

        /// <summary>
        /// autoPrompt is ignored and no credential is passed on, whereas the AF SDK can prompt for
        /// credentials when autoPrompt is true.
        /// </summary>
        public void Connect(bool autoPrompt) => Connect(null, ConnectionInfo.Preference);

        public void Connect(NetworkCredential credential) => Connect(credential, ConnectionInfo.Preference);

        public void Connect(NetworkCredential credential, AFConnectionPreference preference)
        {
            CheckReachable();
            if (credential != null && Users != null &&
                !(Users.TryGetValue(credential.UserName, out var password) && password == credential.Password))
                throw new PIConnectionException("[-10401] No Access - Secure Object for user '" + credential.UserName + "' on '" + Name + "'");
            ConnectionInfo.Preference = preference;
            if (!Connected)
            {
                Connected = true;
                ConnectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Disconnect()
        {
            if (Connected)
            {
                Connected = false;
                ConnectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing in this stub, whereas the AF SDK refreshes the server object's cached
        /// information from the server.
        /// </summary>
        public void Refresh()
        {
        }

        public bool Supports(PIServerFeature feature) => Features.Contains(feature);

        /// <summary>Calls on an unreachable server fail as a lost connection.</summary>
        internal void CheckReachable()
        {
            if (!Reachable)
            {
                Connected = false;
                throw new PIConnectionException("[-10722] PINET: Timeout on PI RPC or System Call to '" + Name + "'");
            }
        }

        /// <summary>Archive calls (values) fail while the archive subsystem is off-line; point lookups still answer.</summary>
        internal void CheckArchive()
        {
            CheckReachable();
            if (ArchiveOffline)
                throw new PIException(null, "[-10733] PINET: RPC Resolver is Off-Line for the archive of '" + Name + "'", -10733);
        }

        /// <summary>Creates a point with the given attributes (pointtype as a type name, step 0/1); the name must be new.</summary>
        public PIPoint CreatePIPoint(string pointName, IDictionary<string, object> attributeValues)
        {
            CheckReachable();
            lock (Sync)
            {
                if (Points.Any(p => string.Equals(p.Name, pointName, StringComparison.OrdinalIgnoreCase)))
                    throw new PIException(null, "[-10550] Point already exists: '" + pointName + "'", -10550);
                var type = PIPointType.Float32;
                if (attributeValues != null && attributeValues.TryGetValue(PICommonPointAttributes.PointType, out var typeValue) && typeValue != null)
                    type = (PIPointType)Enum.Parse(typeof(PIPointType), typeValue.ToString(), true);
                var point = new PIPoint(this, Points.Count == 0 ? 1 : Points.Max(p => p.ID) + 1, pointName, type);
                if (attributeValues != null)
                {
                    foreach (var attribute in attributeValues)
                        point.Store(attribute.Key, attribute.Value);
                }
                point.Store(PICommonPointAttributes.ChangeDate, ServerTime.UtcTime);
                Points.Add(point);
                return point;
            }
        }

        public void DeletePIPoint(string pointName)
        {
            CheckReachable();
            lock (Sync)
            {
                var removed = Points.RemoveAll(p => string.Equals(p.Name, pointName, StringComparison.OrdinalIgnoreCase));
                if (removed == 0)
                    throw new PIPointInvalidException(null, "[-12011] PI Point not found '" + pointName + "'.", -12011, pointName);
            }
        }

        public override string ToString() => Name;
    }
}
