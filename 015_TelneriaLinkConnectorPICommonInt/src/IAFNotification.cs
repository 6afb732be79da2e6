/*
 * Exposes an AF SDK AFNotification through Real, plus a text form.
 */
using OSIsoft.AF.Notification;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFNotification
    {
        AFNotification Real { get; }

        string ToString();
    }
}
