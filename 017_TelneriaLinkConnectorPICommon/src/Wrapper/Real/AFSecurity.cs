/*
 * Wraps an SDK security object. CanRead and the security string are read straight from it.
 * GetSecurityEntries is handed to a static PIVersioningUtilities instance, which is shared by all
 * security wrappers and is given this wrapper.
 */
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class AFSecurity : IAFSecurity
    {
        private OSIsoft.AF.AFSecurity real;

        static readonly PIVersioningUtilities piVersioningUtilities = new PIVersioningUtilities();

        public AFSecurity(OSIsoft.AF.AFSecurity _real)
        {
            real = _real;
        }

        public bool CanRead => real.CanRead;

        /// <summary>
        /// Returns the interface type and turns a null input into null, so the Security property on
        /// other wrappers gives null for a missing object.
        /// </summary>
        public static IAFSecurity wrap(OSIsoft.AF.AFSecurity _real)
        {
            if (_real == null)
            {
                return null;
            }

            return new AFSecurity(_real);
        }

        public IList<IAFSecurityEntry> GetSecurityEntries()
        {
            return piVersioningUtilities.GetSecurityEntries(this);
        }

        public string GetSecurityString()
        {
            return real.GetSecurityString();
        }

        public OSIsoft.AF.AFSecurity Real => real;
    }
}
