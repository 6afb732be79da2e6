/*
 * Wraps an ETP client so the WITSML 2.0 client can open and close the session, register protocol
 * handlers and turn XML into typed objects, with Real exposing the wrapped Energistics client
 * directly.
 */
using System.Collections.Generic;
using Energistics;
using Energistics.Common;
using log4net;

namespace Telneria.Link.Connector.WITSML.Wrapper
{
    public interface IEtpClient
    {
        void Open();
        void Close(string reason);
        bool IsOpen { get; }
        string ServerUri { get; }
        void Register<TContract, THandler>() where TContract : IProtocolHandler where THandler : TContract; // accepts protocol interface (e.g. IChannelStreamingConsumer), instance of protocol handler
        THandler Handler<THandler>() where THandler : IProtocolHandler;
        IList<int> GetSupportedProtocols();
        TResult XmlToObject<TResult>(string xml);
        Energistics.EtpClient Real { get; }
    }
}
