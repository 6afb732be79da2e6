// Stand-in for OSIsoft.AF.PISystems / PISystem / AFDatabases / AFDatabase / AFChangeInfo of the AF SDK: the
// known AF systems come from the shared registry (Support.StandInStore), so every `new PISystems()` sees the
// same objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Support;
using OSIsoft.AF.Time;

namespace OSIsoft.AF
{
    /// <summary>The known AF systems of this client.</summary>
    public class PISystems : IEnumerable<PISystem>
    {
        public PISystems()
        {
            StandInStore.EnsureLoaded();
        }

        /// <summary>The client library version, from the data file (e.g. "2.10.5.0").</summary>
        public string Version => StandInStore.Version;

        public string ApplicationIdentity => StandInStore.ApplicationIdentity;

        public PISystem DefaultPISystem => StandInStore.PISystems.FirstOrDefault(s => s.IsDefault) ?? StandInStore.PISystems.FirstOrDefault();

        public PISystem this[string name] =>
            StandInStore.PISystems.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public int Count => StandInStore.PISystems.Count;

        /// <summary>
        /// Does nothing here, whereas the AF SDK re-reads the list of known PI systems.
        /// </summary>
        public void Refresh(bool refreshConnectedPISystems)
        {
        }

        public void SetApplicationIdentity(string appIdentity)
        {
            StandInStore.ApplicationIdentity = appIdentity;
        }

        public IEnumerator<PISystem> GetEnumerator() => StandInStore.PISystems.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An AF system: databases, security identities and mappings; reachable or not per the data.</summary>
    public class PISystem
    {
        internal PISystem()
        {
            ConnectionInfo = new AFConnectionInfo(() => connected);
            Databases = new AFDatabases(this);
        }

        private bool connected;
        internal bool Reachable = true;
        internal bool IsDefault;
        internal string Version = "2.10.5.0";

        public Guid ID { get; internal set; }
        public string UniqueID => ID.ToString();
        public string Name { get; internal set; }
        public AFConnectionInfo ConnectionInfo { get; }
        public AFDatabases Databases { get; }
        public AFSecurityIdentities SecurityIdentities { get; } = new AFSecurityIdentities();
        public AFSecurityMappings SecurityMappings { get; } = new AFSecurityMappings();
        /// <summary>
        /// Taken from this machine's clock, whereas the AF SDK reports the AF server's time.
        /// </summary>
        public AFTime ServerTime => new AFTime(DateTime.UtcNow);
        public string ServerVersion => Version;

        public event EventHandler ConnectChanged;

        public void Connect() => Connect(null);

        /// <summary>
        /// The credential is ignored here, while the AF SDK uses it to authenticate; the only
        /// failure is an unreachable system.
        /// </summary>
        public void Connect(NetworkCredential credential)
        {
            if (!Reachable)
                throw new PI.PIConnectionException("Cannot connect to AF server '" + Name + "'");
            if (!connected)
            {
                connected = true;
                ConnectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Disconnect()
        {
            if (connected)
            {
                connected = false;
                ConnectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing here, unlike the AF SDK, which reloads this system's objects from the
        /// server.
        /// </summary>
        public void Refresh()
        {
        }

        internal void CheckReachable()
        {
            if (!Reachable)
                throw new PI.PIConnectionException("AF server '" + Name + "' is not reachable");
        }

        /// <summary>Call metrics; empty when the server answers.</summary>
        public Diagnostics.AFRpcMetric[] GetRpcMetrics()
        {
            CheckReachable();
            // Always an empty array here, whereas the AF SDK returns the recorded call metrics.
            return new Diagnostics.AFRpcMetric[0];
        }

        /// <summary>Counts of objects per kind over one database, or all when null.</summary>
        public IDictionary<AFIdentity, int> GetObjectCounts(AFDatabase database)
        {
            CheckReachable();
            var databases = database == null ? Databases.ToList() : new List<AFDatabase> { database };
            return new Dictionary<AFIdentity, int>
            {
                { AFIdentity.Element, databases.Sum(d => d.AllElements().Count()) },
                { AFIdentity.ElementTemplate, databases.Sum(d => d.ElementTemplates.Count) },
                { AFIdentity.Database, databases.Count },
            };
        }

        public override string ToString() => Name;
    }

    public class AFDatabases : IEnumerable<AFDatabase>
    {
        internal AFDatabases(PISystem system)
        {
            this.system = system;
        }

        private readonly PISystem system;
        internal readonly List<AFDatabase> Items = new List<AFDatabase>();

        public int Count => Items.Count;
        public AFDatabase this[int index] => Items[index];
        public AFDatabase this[string name] => Items.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        public AFDatabase DefaultDatabase => Items.FirstOrDefault(d => d.IsDefault) ?? Items.FirstOrDefault();
        public AFDatabase ConfigurationDatabase => this["Configuration"];
        public IEnumerator<AFDatabase> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>An AF database: root elements, templates, categories, security.</summary>
    public partial class AFDatabase : AFObject
    {
        internal AFDatabase(PISystem system)
        {
            PISystem = system;
            Elements = new AFElements(null, this);
        }

        internal bool IsDefault;
        internal readonly List<AFElementTemplate> ElementTemplates = new List<AFElementTemplate>();
        internal readonly List<EventFrame.AFEventFrame> EventFrames = new List<EventFrame.AFEventFrame>();

        public PISystem PISystem { get; }
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public AFElements Elements { get; }
        public AFCategories ElementCategories { get; } = new AFCategories();
        public AFSecurity Security { get; } = new AFSecurity();

        public string GetPath() => "\\\\" + PISystem.Name + "\\" + Name;
        public string Persist() => GetPath() + "?" + ID;

        /// <summary>
        /// Does nothing here; the AF SDK commits this database's pending checked-out changes to the
        /// server.
        /// </summary>
        public void CheckIn()
        {
        }

        internal IEnumerable<AFElement> AllElements()
        {
            var stack = new Stack<AFElement>(Elements.Reverse());
            var seen = new HashSet<AFElement>();
            while (stack.Count > 0)
            {
                var element = stack.Pop();
                if (!seen.Add(element)) continue;
                yield return element;
                foreach (var child in element.Elements.Reverse())
                    stack.Push(child);
            }
        }

        /// <summary>
        /// Elements or templates changed after the cookie (an AFTime; null = now, so nothing); the next cookie is the
        /// latest change time seen.
        /// </summary>
        public IList<AFChangeInfo> FindChangedItems(AFIdentity identity, bool searchSandbox, int maxCount, object cookie, out object nextCookie)
        {
            // searchSandbox is ignored here, while the AF SDK uses it to also return uncommitted
            // changes from the user's sandbox.
            PISystem.CheckReachable();
            StandInStore.RefreshFromFile();
            var since = cookie is AFTime t ? t : AFTime.Now;
            IEnumerable<(Guid id, AFTime modified)> changed;
            if (identity == AFIdentity.ElementTemplate)
                changed = ElementTemplates.Select(x => (x.ID, x.ModifyDate));
            else
                changed = AllElements().Select(x => (x.ID, x.Version.ModifyDate));
            var list = changed.Where(c => c.modified > since).OrderBy(c => c.modified).ToList();
            if (maxCount > 0) list = list.Take(maxCount).ToList();
            nextCookie = list.Count > 0 ? list.Max(c => c.modified) : since;
            return list.Select(c => new AFChangeInfo(c.id, identity, this)).ToList();
        }

        internal AFObject FindObject(Guid id, AFIdentity identity)
        {
            if (identity == AFIdentity.ElementTemplate)
                return ElementTemplates.FirstOrDefault(x => x.ID == id);
            return AllElements().FirstOrDefault(x => x.ID == id);
        }

        public override string ToString() => Name;
    }

    /// <summary>One change found by FindChangedItems.</summary>
    public struct AFChangeInfo
    {
        internal AFChangeInfo(Guid id, AFIdentity identity, AFDatabase database)
        {
            ID = id;
            Identity = identity;
            this.database = database;
        }

        private readonly AFDatabase database;
        public Guid ID { get; }
        public AFIdentity Identity { get; }

        /// <summary>
        /// The system argument is ignored here; the object is looked up in the database that
        /// produced this change.
        /// </summary>
        public AFObject FindObject(PISystem system) => database?.FindObject(ID, Identity);
    }
}
