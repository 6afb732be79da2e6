// Stand-in for the ETP DevKit 1.x client (Energistics.EtpClient) and Energistics.Security.Authorization: the client
// registers protocol handlers and opens a session with the in-process ETP store answering at its URI (a loopback URI
// listed in the WITSML store data file). Like a WebSocket client, Open returns before the session is open: IsOpen
// turns true once the store has answered, and stays false when no store accepts the session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Energistics.Common;
using Energistics.Datatypes;

namespace Energistics
{
    public class EtpClient : IDisposable
    {
        private readonly string uri;
        private readonly string application;
        private readonly string version;
        private readonly IDictionary<string, string> headers;
        private readonly Dictionary<Type, EtpProtocolHandler> handlers = new Dictionary<Type, EtpProtocolHandler>();
        private EtpSession session;

        public EtpClient(string uri, string application, string version, IDictionary<string, string> headers)
        {
            this.uri = uri;
            this.application = application;
            this.version = version;
            this.headers = headers ?? new Dictionary<string, string>();
        }

        public bool IsOpen => session != null && session.IsOpen;

        public void Register<TContract, THandler>() where TContract : IProtocolHandler where THandler : TContract
        {
            var handler = Activator.CreateInstance(typeof(THandler)) as EtpProtocolHandler;
            if (handler == null)
                throw new ArgumentException($"{typeof(THandler)} is not a protocol handler of this client");
            handlers[typeof(TContract)] = handler;
        }

        public T Handler<T>() where T : IProtocolHandler
        {
            if (!handlers.TryGetValue(typeof(T), out var handler))
                throw new InvalidOperationException($"No handler registered for {typeof(T).Name}");
            return (T)(object)handler;
        }

        public IList<SupportedProtocol> GetSupportedProtocols(bool isSender)
        {
            return handlers.Values.Select(h => new SupportedProtocol { Protocol = h.ProtocolId }).ToList();
        }

        public void Open()
        {
            session?.Close();
            session = new EtpSession(uri, application, version, headers);
            foreach (var handler in handlers.Values)
                handler.Session = session;
            session.Connect();
        }

        public void Close(string reason)
        {
            session?.Close();
        }

        public void Dispose()
        {
            Close("Disposed");
        }
    }
}

namespace Energistics.Security
{
    public static class Authorization
    {
        public static IDictionary<string, string> Basic(string username, string password)
        {
            var token = Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
            return new Dictionary<string, string> { { "Authorization", "Basic " + token } };
        }
    }
}
