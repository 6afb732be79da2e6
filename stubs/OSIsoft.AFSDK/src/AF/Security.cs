// Stand-in for the AF SDK security types (OSIsoft.AF.AFSecurity*): rights, entries, identities and mappings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OSIsoft.AF
{
    /// <summary>
    /// Keeps security in memory: each AFSecurity holds a plain list of entries, and its security
    /// string is built from that list. CanRead and CanWrite are settable flags that start as true.
    /// The AF SDK instead gets these from the AF server for the current user.
    /// </summary>
    [Flags]
    public enum AFSecurityRights
    {
        None = 0,
        Read = 1,
        Write = 2,
        ReadWrite = Read | Write,
        ReadData = 4,
        WriteData = 8,
        Admin = 16
    }

    public class AFSecurityIdentity
    {
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public bool IsEnabled { get; internal set; } = true;
        public bool IsDeleted { get; internal set; }
        public override string ToString() => Name;
    }

    public class AFSecurityIdentities : IEnumerable<AFSecurityIdentity>
    {
        internal readonly List<AFSecurityIdentity> Items = new List<AFSecurityIdentity>();
        public int Count => Items.Count;
        public AFSecurityIdentity this[int index] => Items[index];
        public AFSecurityIdentity this[string name] =>
            Items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        public IEnumerator<AFSecurityIdentity> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public class AFSecurityMapping
    {
        public Guid ID { get; internal set; }
        public AFSecurityIdentity SecurityIdentity { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string Account { get; internal set; }
        public string AccountDisplayName { get; internal set; }
        public bool IsDeleted { get; internal set; }
        public override string ToString() => Name;
    }

    public class AFSecurityMappings : IEnumerable<AFSecurityMapping>
    {
        internal readonly List<AFSecurityMapping> Items = new List<AFSecurityMapping>();
        public int Count => Items.Count;
        public AFSecurityMapping this[int index] => Items[index];
        public IEnumerator<AFSecurityMapping> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public class AFSecurityEntry
    {
        public AFSecurityEntry(AFSecurityIdentity identity, AFSecurityRights rights, bool allowAccess)
        {
            Identity = identity;
            Rights = rights;
            AllowAccess = allowAccess;
        }

        public AFSecurityIdentity Identity { get; }
        public AFSecurityRights Rights { get; }
        public bool AllowAccess { get; }
    }

    /// <summary>Access entries of one AF object; the security string lists them as "name: A(r,w) | name2: D(w)".</summary>
    public class AFSecurity
    {
        internal readonly List<AFSecurityEntry> Entries = new List<AFSecurityEntry>();

        public bool CanRead { get; internal set; } = true;
        public bool CanWrite { get; internal set; } = true;

        public IEnumerable<AFSecurityEntry> GetSecurityEntries() => Entries.ToList();

        public string GetSecurityString()
        {
            return string.Join(" | ", Entries.Select(e =>
                e.Identity.Name + ": " + (e.AllowAccess ? "A" : "D") + "(" + RightsText(e.Rights) + ")"));
        }

        internal static string RightsText(AFSecurityRights rights)
        {
            var parts = new List<string>();
            if ((rights & AFSecurityRights.Read) != 0) parts.Add("r");
            if ((rights & AFSecurityRights.Write) != 0) parts.Add("w");
            if ((rights & AFSecurityRights.ReadData) != 0) parts.Add("rd");
            if ((rights & AFSecurityRights.WriteData) != 0) parts.Add("wd");
            if ((rights & AFSecurityRights.Admin) != 0) parts.Add("a");
            return string.Join(",", parts);
        }
    }
}
