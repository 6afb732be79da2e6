/*
 * Adapts an OpcCom-backed HDA server to the wrapper contract. Connect, status, attribute, browse
 * and validation calls all go through an OpcApi whose scheduler is sized by maxConnections. Each
 * call blocks until the queued work finishes and rethrows any exception from that work; once the
 * optional timeout passes, the worker is aborted and a TimeoutException is raised. Browsers and
 * trends created here share the same OpcApi, so their calls queue alongside the server's own. Name
 * and Url are read and written directly without queuing.
 */
using System;
using Opc;
using Opc.Hda;
using opcCom=OpcCom;
using GalneLin = Telneria.Link.Connector.HDA.Wrapper.GalneLin;

namespace Telneria.Link.Connector.HDA.Wrapper.Real.Hda
{
    /// <summary>
    /// Contains logic specific to interacting with an OPC Real HDA server.
    /// </summary>
    public class Server : GalneLin.Hda.Server
    {
        private readonly Opc.Hda.Server real;
        /// <summary>
        /// Also sizes the OpcApi scheduler. A value of zero or less makes every guarded call throw
        /// before anything is queued.
        /// </summary>
        private readonly int maxConcurrentRequests;
        private readonly OpcApi opcApi;
        /// <summary>
        /// Null means no timeout, so calls wait as long as the server takes. The value is read on
        /// each call and copied into each browser and trend when it is created.
        /// </summary>
        private TimeSpan? opcApiCallTimeout = null;

        public Server(opcCom.Factory factory, URL url, int maxConnections)
        {
            real = new Opc.Hda.Server(factory, url);
            this.maxConcurrentRequests = maxConnections;
            opcApi = new OpcApi(maxConcurrentRequests);
        }

        public Server(opcCom.Factory factory, URL url) : this(factory, url, 0)
        {
        }

	    /// <summary>
	    /// Guard for the server-level API calls: it rejects a non-positive limit, then hands the
	    /// work to OpcApi, which blocks until the work completes.
	    /// </summary>
	    private void call(Action fn, TimeSpan? timeout)
	    {
            if (maxConcurrentRequests <= 0)
            {
                throw new Exception("MaxConcurrentRequests must be set higher that 0");
            }

            opcApi.Call(fn, timeout);
	    }

	    public Opc.Hda.Server Real
        {
            get { return real; }
        }

        public void Connect()
        {
            call(() =>
            {
                real.Connect();
            }, opcApiCallTimeout);
        }

        public void Connect(ConnectData connectData)
        {
            call(() =>
            {
                real.Connect(connectData);
            }, opcApiCallTimeout);
        }

        public void Disconnect()
        {
            call(() =>
            {
                real.Disconnect();
            }, opcApiCallTimeout);
        }

        /// <summary>
        /// The server is disposed through the queue first, and only then is the scheduler disposed,
        /// because the disposal call needs the scheduler to run.
        /// </summary>
        public void Dispose()
        {
            call(() =>
            {
                real.Dispose();
            }, opcApiCallTimeout);
            opcApi.Dispose();
        }

        public bool IsConnected
        {
            get
            {
                var isConnected = false;
                call(() =>
                {
                    isConnected = real.IsConnected;
                }, opcApiCallTimeout);
                return isConnected;
            }
        }

	    public TimeSpan? OpcApiCallTimeout
        {
            get { return opcApiCallTimeout; }
            set { opcApiCallTimeout = value; }
        }

        public string Name
        {
            get { return real.Name; }
            set { real.Name = value; }
        }

        public URL Url
        {
            get { return real.Url;  }
            set { real.Url = value; }
        }

        public Opc.Hda.ServerStatus GetStatus()
        {
            Opc.Hda.ServerStatus status = null;
            call(() =>
            {
                status = real.GetStatus();
            }, opcApiCallTimeout);
            return status;
        }

	    public Opc.Hda.Attribute[] GetAttributes()
        {
            Opc.Hda.Attribute[] attributes = null;
            call(() =>
            {
                attributes = real.GetAttributes();
            }, opcApiCallTimeout);
            return attributes;
        }

	    public GalneLin.Hda.Trend CreateTrend()
        {
            // Trend calls go straight to the shared OpcApi rather than through the guard above.
            return (new Trend(this, opcApiCallTimeout, opcApi));
        }

	    public IBrowser CreateBrowser(BrowseFilter[] filters, out ResultID[] results)
        {
            IBrowser browser = null;
            ResultID[] _results = null;
            call(() =>
            {
                browser = real.CreateBrowser(filters, out _results);
            }, opcApiCallTimeout);
            results = _results;
            return (new Browser(browser, opcApiCallTimeout, opcApi));
        }

	    public IdentifiedResult[] ValidateItems(ItemIdentifier[] items)
	    {
	        IdentifiedResult[] status = null;
	        call(() =>
	        {
	            status = real.ValidateItems(items);
	        }, opcApiCallTimeout);
	        return status;
	    }
    }
}
