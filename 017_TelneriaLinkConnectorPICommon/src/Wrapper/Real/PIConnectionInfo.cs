/*
 * Forwards connection state and settings to an SDK PI connection-info object. IsConnected is
 * read-only, while Preference and both timeouts read and write straight through. Setting them
 * changes the wrapped object directly, and so affects any other code holding the same SDK
 * instance.
 */
using System;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF;
using OSIsoft.AF.PI;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    internal class PIConnectionInfo : IPIConnectionInfo
    {
        readonly OSIsoft.AF.PI.PIConnectionInfo real;

        public PIConnectionInfo(OSIsoft.AF.PI.PIConnectionInfo _real)
        {
            real = _real;
        }

        public bool IsConnected => real.IsConnected;

        public AFConnectionPreference Preference
        {
            get => real.Preference;
            set => real.Preference = value;
        }

        public TimeSpan ConnectionTimeOut
        {
            get => real.ConnectionTimeOut;
            set => real.ConnectionTimeOut = value;
        }

        public TimeSpan OperationTimeOut
        {
            get => real.OperationTimeOut;
            set => real.OperationTimeOut = value;
        }
    }
}
