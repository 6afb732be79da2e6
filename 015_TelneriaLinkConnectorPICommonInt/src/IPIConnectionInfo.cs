/*
 * Reports whether a PI server connection is up. It also holds the connection preference and the
 * connection and operation timeouts, each settable as a TimeSpan.
 */
using System;
using OSIsoft.AF;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IPIConnectionInfo
    {
        bool IsConnected { get; }

        AFConnectionPreference Preference { get; set; }
        TimeSpan ConnectionTimeOut { get; set; }
        TimeSpan OperationTimeOut { get; set; }
    }
}
