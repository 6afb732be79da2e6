// Stand-in for the plant Data Access Service: the net.tcp transport of its hosts. Mono's net.tcp channel listener hands
// an accepted connection from its accept callback to its acceptor without a lock, and loses one now and then (its
// client then waits for the preamble's answer for ever); this listener accepts every connection on its own thread,
// queues it, and opens Mono's own session channel on it.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace DasServer
{
    /// <summary>The transport of a NetTcpBinding, with an <see cref="AcceptingListener"/> for its session channels.</summary>
    public class NetTcpTransport : TcpTransportBindingElement
    {
        private NetTcpTransport(TcpTransportBindingElement other) : base(other)
        {
        }

        /// <summary>The binding's elements with this transport in place of its own.</summary>
        public static Binding Over(Binding binding)
        {
            var elements = binding.CreateBindingElements();
            var index = elements.IndexOf(elements.Find<TcpTransportBindingElement>());
            elements[index] = new NetTcpTransport((TcpTransportBindingElement)elements[index]);
            return new CustomBinding(elements);
        }

        public override BindingElement Clone()
        {
            return new NetTcpTransport(this);
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            var listener = base.BuildChannelListener<TChannel>(context);
            return typeof(TChannel) == typeof(IDuplexSessionChannel)
                ? (IChannelListener<TChannel>)new AcceptingListener((ChannelListenerBase)(object)listener)
                : listener;
        }
    }

    /// <summary>
    /// Listens on the port of Mono's net.tcp listener in its place: a thread accepts each connection and queues it, and
    /// AcceptChannel makes Mono's session channel (with Mono's listener as its manager) on the next one.
    /// </summary>
    public class AcceptingListener : ChannelListenerBase<IDuplexSessionChannel>
    {
        private readonly ChannelListenerBase mono;
        private readonly object info;
        private readonly ConstructorInfo channel;
        private readonly BlockingCollection<TcpClient> accepted = new BlockingCollection<TcpClient>();
        private readonly Func<TimeSpan, IDuplexSessionChannel> accept;
        private TcpListener tcp;

        public AcceptingListener(ChannelListenerBase mono)
        {
            this.mono = mono;
            info = mono.GetType().GetField("info", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mono);
            channel = typeof(TcpTransportBindingElement).Assembly.GetType("System.ServiceModel.Channels.NetTcp.TcpDuplexSessionChannel")
                .GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(ChannelListenerBase), info.GetType(), typeof(TcpClient) }, null);
            accept = OnAcceptChannel;
        }

        public override Uri Uri => mono.Uri;

        public override T GetProperty<T>()
        {
            return mono.GetProperty<T>() ?? base.GetProperty<T>();
        }

        protected override void OnOpen(TimeSpan timeout)
        {
            tcp = new TcpListener(Uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? IPAddress.Any : Dns.GetHostAddresses(Uri.Host)[0], Uri.Port);
            tcp.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        accepted.Add(tcp.AcceptTcpClient());
                }
                catch (Exception) when (State != CommunicationState.Opened)
                {
                    // stopped
                }
            }) { IsBackground = true, Name = "net.tcp accept " + Uri }.Start();
        }

        protected override IDuplexSessionChannel OnAcceptChannel(TimeSpan timeout)
        {
            return accepted.TryTake(out var client, timeout > TimeSpan.FromMilliseconds(int.MaxValue) ? Timeout.InfiniteTimeSpan : timeout)
                ? (IDuplexSessionChannel)channel.Invoke(new[] { mono, info, client })
                : null;
        }

        protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            return accept.BeginInvoke(timeout, callback, state);
        }

        protected override IDuplexSessionChannel OnEndAcceptChannel(IAsyncResult result)
        {
            return accept.EndInvoke(result);
        }

        protected override bool OnWaitForChannel(TimeSpan timeout)
        {
            throw new NotSupportedException();
        }

        protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        protected override bool OnEndWaitForChannel(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        protected override void OnClose(TimeSpan timeout)
        {
            OnAbort();
        }

        protected override void OnAbort()
        {
            tcp?.Stop();
            accepted.CompleteAdding();
        }

        protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        protected override void OnEndOpen(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        protected override void OnEndClose(IAsyncResult result)
        {
            throw new NotSupportedException();
        }
    }
}
