/*
 * Stands in for a PI connection description: every member is a plain settable property, so setting
 * IsConnected or the timeouts only records the value and opens no connection.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using System;
using RealWrapper = OSIsoft.AF.PI.PIConnectionInfo;
using PIConnectionInfoMock = Telneria.Link.Connector.PI.Common.Wrapper.Mock.PIConnectionInfo;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
    public class PIConnectionInfo : IPIConnectionInfo
    {
        public bool IsConnected { get; set; }

        public PIConnectionInfo()
        {
        }

        public OSIsoft.AF.AFConnectionPreference Preference { get; set; }
        public TimeSpan ConnectionTimeOut { get; set; }
        public TimeSpan OperationTimeOut { get; set; }
    }
}
