// Stand-in for the ETP DevKit 1.x base types (Energistics.Common): protocol handler contract, message header and the
// event arguments and delegates through which handlers deliver the ETP store's replies.
using System;
using Energistics.Protocol.Core;

namespace Energistics.Common
{
    public interface IProtocolHandler
    {
    }

    public class MessageHeader
    {
        public int Protocol { get; set; }
        public long MessageId { get; set; }
        public long CorrelationId { get; set; }
        public int MessageFlags { get; set; }
    }

    public class ProtocolEventArgs<T> : EventArgs
    {
        public ProtocolEventArgs(MessageHeader header, T message)
        {
            Header = header;
            Message = message;
        }

        public MessageHeader Header { get; }
        public T Message { get; }
    }

    public class ProtocolEventArgs<T, TContext> : ProtocolEventArgs<T>
    {
        public ProtocolEventArgs(MessageHeader header, T message, TContext context) : base(header, message)
        {
            Context = context;
        }

        public TContext Context { get; }
    }

    public delegate void ProtocolEventHandler<T>(object sender, ProtocolEventArgs<T> e);

    public delegate void ProtocolEventHandler<T, TContext>(object sender, ProtocolEventArgs<T, TContext> e);

    /// <summary>
    /// What every protocol handler shares: the session it sends through once the client is open, and the
    /// Acknowledge and ProtocolException replies of its protocol.
    /// </summary>
    public abstract class EtpProtocolHandler : IProtocolHandler
    {
        internal EtpSession Session { get; set; }

        internal abstract int ProtocolId { get; }

        public event ProtocolEventHandler<Acknowledge> OnAcknowledge;

        public event ProtocolEventHandler<ProtocolException> OnProtocolException;

        internal EtpSession OpenSession()
        {
            var session = Session;
            if (session == null || !session.IsOpen)
                throw new InvalidOperationException("The ETP session is not open");
            return session;
        }

        internal void Acknowledge(long correlationId)
        {
            OnAcknowledge?.Invoke(this, new ProtocolEventArgs<Acknowledge>(Session.Header(ProtocolId, correlationId, 0), new Acknowledge()));
        }

        internal void Exception(long correlationId, int errorCode, string errorMessage)
        {
            OnProtocolException?.Invoke(this, new ProtocolEventArgs<ProtocolException>(Session.Header(ProtocolId, correlationId, 0),
                new ProtocolException { ErrorCode = errorCode, ErrorMessage = errorMessage }));
        }
    }
}

namespace Energistics.Protocol.Core
{
    public class ProtocolException
    {
        public int ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class Acknowledge
    {
    }
}
