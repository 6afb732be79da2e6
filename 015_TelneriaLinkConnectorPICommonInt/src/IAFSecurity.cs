/*
 * Wraps AF SDK security for an object: read permission, a security string, and the list of wrapped
 * entries.
 */
using System.Collections.Generic;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFSecurity
    {
        bool CanRead { get; }

        string GetSecurityString();

        IList<IAFSecurityEntry> GetSecurityEntries();

        AFSecurity Real { get; }
    }
}
