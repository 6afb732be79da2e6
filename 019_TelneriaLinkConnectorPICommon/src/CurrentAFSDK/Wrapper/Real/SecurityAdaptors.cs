using Telneria.Link.Connector.PI.Common.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real
{
    /// <summary>
    /// AF security mappings of a PI system. Each enumeration wraps the SDK items anew.
    /// </summary>
    public class AFSecurityMappings : IAFSecurityMappings
    {
        OSIsoft.AF.AFSecurityMappings real;

        public AFSecurityMappings(OSIsoft.AF.AFSecurityMappings real)
        {
            this.real = real;
        }

        public int Count => real.Count;

        public IAFSecurityMapping ElementAt(int i)
        {
            // Enumerable.ElementAt throws ArgumentOutOfRangeException for i outside 0..Count-1.
            // Each call builds a new wrapper, so two calls for the same index are not the same
            // object.
            return AFSecurityMapping.wrap(real.ElementAt(i));
        }

        public IEnumerator<IAFSecurityMapping> GetEnumerator()
        {
            foreach (var afSecurityMapping in real)
            {
                // A null SDK item is yielded as null, not as a wrapper around null.
                yield return AFSecurityMapping.wrap(afSecurityMapping);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// wrap is the only place that turns a null SDK mapping into null; the constructor takes null
    /// unchecked, and every property would then throw NullReferenceException.
    /// </summary>
    class AFSecurityMapping : IAFSecurityMapping
    {
        OSIsoft.AF.AFSecurityMapping real;

        public AFSecurityMapping(OSIsoft.AF.AFSecurityMapping _real)
        {
            real = _real;
        }

        internal static IAFSecurityMapping wrap(OSIsoft.AF.AFSecurityMapping _real)
        {
            if (_real == null)
                return null;
            return new AFSecurityMapping(_real);
        }

        /// <summary>
        /// A null SDK identity comes back as null rather than as a wrapper.
        /// </summary>
        public IAFSecurityIdentity SecurityIdentity => AFSecurityIdentity.wrap(real.SecurityIdentity);
        public string Name => real.Name;
        public string Description => real.Description;
        public string Account => real.Account;
        public string AccountDisplayName => real.AccountDisplayName;
        public bool IsDeleted => real.IsDeleted;
    }

    /// <summary>
    /// PI identities of a PI server. Each enumeration wraps the SDK items anew.
    /// </summary>
    public class PIIdentities : IPIIdentities
    {
        OSIsoft.AF.PI.PIIdentities real;

        public PIIdentities(OSIsoft.AF.PI.PIIdentities real)
        {
            this.real = real;
        }

        public int Count => real.Count;

        public IPIIdentity ElementAt(int i)
        {
            return PIIdentity.wrap(real.ElementAt(i));
        }

        public IEnumerator<IPIIdentity> GetEnumerator()
        {
            foreach (var piIdentity in real)
            {
                yield return PIIdentity.wrap(piIdentity);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    class PIIdentity : IPIIdentity
    {
        OSIsoft.AF.PI.PIIdentity real;

        public PIIdentity(OSIsoft.AF.PI.PIIdentity _real)
        {
            real = _real;
        }

        internal static IPIIdentity wrap(OSIsoft.AF.PI.PIIdentity _real)
        {
            if (_real == null)
                return null;
            return new PIIdentity(_real);
        }

        public string Name => real.Name;
        public string Description => real.Description;
        public bool IsEnabled => real.IsEnabled;
        public bool CanDelete => real.CanDelete;
        public bool AllowTrusts => real.AllowTrusts;
        public bool AllowMappings => real.AllowMappings;
        public bool AllowExplicitLogin => real.AllowExplicitLogin;
        /// <summary>
        /// Passed on as the enum's name string, so callers need no SDK enum type.
        /// </summary>
        public string IdentityType => real.IdentityType.ToString();
    }

    /// <summary>
    /// PI identity mappings of a PI server. Each enumeration wraps the SDK items anew.
    /// </summary>
    public class PIIdentityMappings : IPIIdentityMappings
    {
        OSIsoft.AF.PI.PIIdentityMappings real;

        public PIIdentityMappings(OSIsoft.AF.PI.PIIdentityMappings real)
        {
            this.real = real;
        }

        public int Count => real.Count;

        public IPIIdentityMapping ElementAt(int i)
        {
            return PIIdentityMapping.wrap(real.ElementAt(i));
        }

        public IEnumerator<IPIIdentityMapping> GetEnumerator()
        {
            foreach (var piIdentityMapping in real)
            {
                yield return PIIdentityMapping.wrap(piIdentityMapping);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    class PIIdentityMapping : IPIIdentityMapping
    {
        OSIsoft.AF.PI.PIIdentityMapping real;

        public PIIdentityMapping(OSIsoft.AF.PI.PIIdentityMapping _real)
        {
            real = _real;
        }

        internal static IPIIdentityMapping wrap(OSIsoft.AF.PI.PIIdentityMapping _real)
        {
            if (_real == null)
                return null;
            return new PIIdentityMapping(_real);
        }

        public string Description => real.Description;
        public string Identity => real.Identity;
        /// <summary>
        /// Passed on as the enum's name string, like IdentityType on PIIdentity.
        /// </summary>
        public string IdentityMappingType => real.IdentityMappingType.ToString();
        public bool IsEnabled => real.IsEnabled;
        public string Name => real.Name;
        public string Principal => real.Principal;
        public string PrincipalName => real.PrincipalName;
    }

    /// <summary>
    /// Database securities of a PI server, read by index.
    /// </summary>
    public class PIDatabaseSecurities : IPIDatabaseSecurities
    {
        OSIsoft.AF.PI.PIDatabaseSecurities real;

        public PIDatabaseSecurities(OSIsoft.AF.PI.PIDatabaseSecurities real)
        {
            this.real = real;
        }

        public int Count => real.Count;

        public IPIDatabaseSecurity ElementAt(int i)
        {
            // Unlike the other collections here, this one is wrapped through
            // CurrentAFSDKUtilities, so what a null item gives is decided there. It also has no
            // enumerator.
            return CurrentAFSDKUtilities.CreatePIDatabaseSecurity(real.ElementAt(i));
        }
    }

    /// <summary>
    /// Public, unlike the other wrappers in this file, and its constructor does not check for null.
    /// </summary>
    public class PIDatabaseSecurity : IPIDatabaseSecurity
    {
        OSIsoft.AF.PI.PIDatabaseSecurity real;

        public PIDatabaseSecurity(OSIsoft.AF.PI.PIDatabaseSecurity real)
        {
            this.real = real;
        }

        public string Name => real.Name;
        public string Description => real.Description;
        public string SecurityString => real.SecurityString;
    }
}
