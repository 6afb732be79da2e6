// Stand-in for an ETP 1.1 WebSocket session with a WITSML store: messages to the in-process store are queued and
// answered on the session's own thread after a short network-like delay, so every reply arrives after the request has
// returned its message id.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Energistics.Common;
using Energistics.DataAccess.Store;

namespace Energistics
{
    internal sealed class EtpSession
    {
        /// <summary>
        /// Every reply waits at least this long after it is posted. This is a fixed delay, whereas
        /// over a real WebSocket the delay depends on the network and the store.
        /// </summary>
        private static readonly TimeSpan latency = TimeSpan.FromMilliseconds(30);

        /// <summary>The time between the parts of a multi-part answer.</summary>
        public static readonly TimeSpan PartInterval = TimeSpan.FromMilliseconds(100);

        private readonly string uri;
        private readonly IDictionary<string, string> headers;
        private readonly BlockingCollection<KeyValuePair<DateTime, Action>> queue = new BlockingCollection<KeyValuePair<DateTime, Action>>();
        private long lastMessageId;
        private volatile bool open;
        private volatile bool closed;

        public EtpSession(string uri, string application, string version, IDictionary<string, string> headers)
        {
            this.uri = uri;
            this.headers = headers;
        }

        public bool IsOpen => open && !closed;

        public EtpStore Store { get; private set; }

        /// <summary>
        /// Starts the session thread and asks the store for a session; IsOpen turns true when it accepts.
        /// </summary>
        public void Connect()
        {
            var thread = new Thread(run) { IsBackground = true, Name = "ETP session " + uri };
            thread.Start();
            Post(() =>
            {
                StoreEndpoint endpoint;
                try
                {
                    endpoint = StoreData.Find(uri);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.TraceWarning("ETP session to {0} refused: {1}", uri, e.Message);
                    return;
                }
                if (endpoint.Store.User != null)
                {
                    var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(endpoint.Store.User + ":" + (endpoint.Store.Password ?? "")));
                    if (!headers.TryGetValue("Authorization", out var given) || given != expected)
                    {
                        System.Diagnostics.Trace.TraceWarning("ETP session to {0} refused: 401 Unauthorized", uri);
                        return;
                    }
                }
                Store = new EtpStore(endpoint);
                open = true;
            });
        }

        public void Close()
        {
            // Replies still queued are dropped and nothing is sent to the store, whereas ETP 1.1
            // ends a session with the Core CloseSession message.
            closed = true;
            queue.CompleteAdding();
        }

        public long NextMessageId() => Interlocked.Increment(ref lastMessageId);

        public MessageHeader Header(int protocol, long correlationId, int flags) => new MessageHeader
        {
            Protocol = protocol,
            MessageId = NextMessageId(),
            CorrelationId = correlationId,
            MessageFlags = flags
        };

        public void Post(Action reply, TimeSpan? delay = null)
        {
            if (!queue.IsAddingCompleted)
                queue.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow + (delay ?? latency), reply));
        }

        private void run()
        {
            foreach (var item in queue.GetConsumingEnumerable())
            {
                var wait = item.Key - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                if (closed)
                    break;
                try
                {
                    item.Value();
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.TraceError("ETP session to {0}: a handler failed: {1}", uri, e);
                }
            }
        }
    }
}
