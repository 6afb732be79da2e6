/*
 * Adapts AF SDK security entries and identities to the connector's interfaces by holding the SDK
 * object and forwarding every property read to it, so no values are copied. Identity wrappers come
 * from an entry's Identity property and from the collection's enumerators. The collection and
 * identity wrap helpers return null for null input, while AFSecurityEntry.wrap always constructs a
 * wrapper.
 */
using Telneria.Link.Connector.PI.Common.CurrentAFSDK;
using Telneria.Link.Connector.PI.Common.Interfaces;
using System.Collections;
using System.Collections.Generic;
using OSIsoft.AF;
using OSIsoft.AF.Analysis;
using OSIsoft.AF.Asset;
using OSIsoft.AF.Data;
using OSIsoft.AF.Search;
using OSIsoft.AF.PI;
using OSIsoft.AF.Support;

namespace Telneria.Link.Connector.PI.Common.CurrentAFSDK.Wrapper.Real
{
    public class AFSecurityEntry : IAFSecurityEntry
    {
        OSIsoft.AF.AFSecurityEntry real;

        public AFSecurityEntry(OSIsoft.AF.AFSecurityEntry _real)
        {
            real = _real;
        }

        public static AFSecurityEntry wrap(OSIsoft.AF.AFSecurityEntry _real)
        {
            return new AFSecurityEntry(_real);
        }
        /// <summary>
        /// A new identity wrapper is created on every read, so two reads never return the same
        /// instance.
        /// </summary>
        public IAFSecurityIdentity Identity => AFSecurityIdentity.wrap(real.Identity);
        public AFSecurityRights Rights => real.Rights;
        public bool AllowAccess => real.AllowAccess;
    }
    
    class AFSecurityIdentities : IAFSecurityIdentities
    {
        OSIsoft.AF.AFSecurityIdentities real;

        public AFSecurityIdentities(OSIsoft.AF.AFSecurityIdentities real)
        {
            this.real = real;
        }

        public static IAFSecurityIdentities wrap(OSIsoft.AF.AFSecurityIdentities _real)
        {
            if (_real == null)
                return null;
            return new AFSecurityIdentities(_real);
        }

        public int Count => real.Count;

        /// <summary>
        /// Wrapping is lazy: each identity is wrapped only as the caller advances the iterator, and
        /// the non-generic enumerator below does the same.
        /// </summary>
        public IEnumerator<IAFSecurityIdentity> GetEnumerator()
        {
            foreach (var afSecurityIdentity in real)
            {
                yield return AFSecurityIdentity.wrap(afSecurityIdentity);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var afSecurityIdentity in real)
            {
                yield return AFSecurityIdentity.wrap(afSecurityIdentity);
            }
        }
    }
    
    class AFSecurityIdentity : IAFSecurityIdentity 
    {
        OSIsoft.AF.AFSecurityIdentity real;

        public AFSecurityIdentity(OSIsoft.AF.AFSecurityIdentity _real)
        {
            real = _real;
        }

        internal static IAFSecurityIdentity wrap(OSIsoft.AF.AFSecurityIdentity _real)
        {
            if (_real == null)
                return null;
            return new AFSecurityIdentity(_real);
        }

        public System.Guid ID => real.ID;
        public string Name => real.Name;
        public string Description => real.Description;
        public bool IsEnabled => real.IsEnabled;
        public bool IsDeleted => real.IsDeleted;
    }
}
