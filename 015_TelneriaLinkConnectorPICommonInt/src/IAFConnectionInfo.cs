/*
 * Reports whether an AF connection is up, and gets or sets its connection preference.
 */
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFConnectionInfo
    {
        bool IsConnected { get; }

        AFConnectionPreference Preference { get; set; }
    }
}
