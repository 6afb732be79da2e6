/*
 * Wraps OSIsoft connection info, exposing whether the connection is up and its connection
 * preference.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFConnectionInfo : IAFConnectionInfo
    {
        private readonly OSIsoft.AF.AFConnectionInfo real;

        public AFConnectionInfo(OSIsoft.AF.AFConnectionInfo real)
        {
            this.real = real;

        } // constructor


        public bool IsConnected => this.real.IsConnected;


        public AFConnectionPreference Preference
        {
            get { return this.real.Preference; }
            // Writes straight through to the underlying connection info, so the change affects the
            // wrapped object itself.
            set { this.real.Preference = value; }
        }
    } // class AFConnectionInfo
} // wrapper namespace
