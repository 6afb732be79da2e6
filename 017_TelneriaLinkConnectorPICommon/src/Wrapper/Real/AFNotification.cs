/*
 * Thin wrapper around an SDK notification. It keeps the notification reachable through Real and
 * forwards ToString.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public class AFNotification : IAFNotification
    {
        private readonly OSIsoft.AF.Notification.AFNotification real;

        public OSIsoft.AF.Notification.AFNotification Real => real;

        public AFNotification(OSIsoft.AF.Notification.AFNotification _real)
        {
            real = _real;
        }

        /// <summary>
        /// Turns null into null, so collection wrappers can pass SDK items through without their
        /// own check. Any other input gets a new wrapper on each call.
        /// </summary>
        public static AFNotification wrap(OSIsoft.AF.Notification.AFNotification _real)
        {
            if (_real == null)
            {
                return null;
            }
            else
            {
                return new AFNotification(_real);
            }
        }

        public override string ToString()
        {
            return real.ToString();
        }

    }
}
