// Stand-in for the AF SDK PI security types (OSIsoft.AF.PI): identities, identity mappings, database securities
// and the parsing of PI security strings such as "piadmins: A(r,w) | PIWorld: A(r)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OSIsoft.AF.PI
{
    /// <summary>
    /// Identities, identity mappings and per-table database securities are records filled through
    /// internal setters and held in list-backed collections whose enumerators walk a copy of the
    /// list, while GetSecurityRights splits a security string at '|' into identity and rights
    /// pairs.
    /// </summary>
    public enum PIIdentityType { PIUser, PIGroup, PIIdentity }
    public enum PIIdentityMappingType { Windows, Certificate, OpenID }

    public class PIIdentity
    {
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public bool IsEnabled { get; internal set; } = true;
        public bool CanDelete { get; internal set; } = true;
        public bool AllowTrusts { get; internal set; } = true;
        public bool AllowMappings { get; internal set; } = true;
        public bool AllowExplicitLogin { get; internal set; }
        public PIIdentityType IdentityType { get; internal set; } = PIIdentityType.PIIdentity;
        public override string ToString() => Name;
    }

    public class PIIdentityMapping
    {
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        /// <summary>Name of the PI identity the principal is mapped to.</summary>
        public string Identity { get; internal set; }
        /// <summary>The account's id (e.g. a SID).</summary>
        public string Principal { get; internal set; }
        public string PrincipalName { get; internal set; }
        public PIIdentityMappingType IdentityMappingType { get; internal set; } = PIIdentityMappingType.Windows;
        public bool IsEnabled { get; internal set; } = true;
        public override string ToString() => Name;
    }

    public class PIIdentities : IEnumerable<PIIdentity>
    {
        internal readonly List<PIIdentity> Items = new List<PIIdentity>();
        public int Count => Items.Count;
        public PIIdentity this[int index] => Items[index];
        public PIIdentity this[string name] => Items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        public IEnumerator<PIIdentity> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PIIdentityMappings : IEnumerable<PIIdentityMapping>
    {
        internal readonly List<PIIdentityMapping> Items = new List<PIIdentityMapping>();
        public int Count => Items.Count;
        public PIIdentityMapping this[int index] => Items[index];
        public IEnumerator<PIIdentityMapping> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Security of one server table (e.g. PIPOINT); parses security strings into rights per identity.</summary>
    public class PIDatabaseSecurity
    {
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string SecurityString { get; internal set; }
        public override string ToString() => Name + ": " + SecurityString;

        /// <summary>
        /// Rights per identity of a string "identity: A(r,w) | identity2: A(r) | identity3: A()", in order. "r" gives
        /// Read, "w" Write, both ReadWrite, none None. A malformed entry throws FormatException.
        /// </summary>
        public static IList<KeyValuePair<string, AFSecurityRights>> GetSecurityRights(string securityString)
        {
            var result = new List<KeyValuePair<string, AFSecurityRights>>();
            if (string.IsNullOrWhiteSpace(securityString))
                return result;
            foreach (var entry in securityString.Split('|'))
            {
                var text = entry.Trim();
                if (text.Length == 0) continue;
                var colon = text.LastIndexOf(':');
                var open = text.IndexOf('(', colon + 1);
                var close = text.LastIndexOf(')');
                if (colon <= 0 || open < 0 || close < open)
                    throw new FormatException("Invalid security string entry '" + text + "' in '" + securityString + "'");
                var identity = text.Substring(0, colon).Trim();
                var rights = AFSecurityRights.None;
                foreach (var letter in text.Substring(open + 1, close - open - 1).Split(',').Select(s => s.Trim().ToLowerInvariant()))
                {
                    if (letter == "r") rights |= AFSecurityRights.Read;
                    else if (letter == "w") rights |= AFSecurityRights.Write;
                    else if (letter.Length > 0)
                        throw new FormatException("Unknown access '" + letter + "' in security string '" + securityString + "'");
                }
                result.Add(new KeyValuePair<string, AFSecurityRights>(identity, rights));
            }
            return result;
        }
    }

    public class PIDatabaseSecurities : IEnumerable<PIDatabaseSecurity>
    {
        internal readonly List<PIDatabaseSecurity> Items = new List<PIDatabaseSecurity>();
        public int Count => Items.Count;
        public PIDatabaseSecurity this[int index] => Items[index];
        public PIDatabaseSecurity this[string name] => Items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        public IEnumerator<PIDatabaseSecurity> GetEnumerator() => Items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
