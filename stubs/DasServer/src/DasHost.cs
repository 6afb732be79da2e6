// Stand-in for the plant Data Access Service: hosts the locator and the time-series service (basicHttpBinding, and
// netTcpBinding with security None when a TCP port is given) and the OData service, all on localhost.
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using DataAccessServiceClients.MasterDataAccessService;
using DataAccessServiceClients.WCFTimeSeries;

namespace DasServer
{
    public class DasHost : IDisposable
    {
        private ServiceHost locatorHost;
        private ServiceHost timeSeriesHost;
        private ODataService odata;

        public DasData Data { get; private set; }
        public TimeSeriesService TimeSeries { get; private set; }
        public string LocatorHttpUrl { get; private set; }
        public string LocatorTcpUrl { get; private set; }
        public string ODataUrl { get; private set; }

        /// <summary>
        /// HTTP: locator at http://localhost:{httpPort}/das/locator, time series at .../das/timeseries. TCP (when
        /// tcpPort > 0): locator at net.tcp://localhost:{tcpPort}/das/locator, time series on tcpPort + 1 (Mono
        /// cannot share one net.tcp port between two hosts). OData at http://{this machine's name}:{httpPort}/das/odata.svc:
        /// a client moves an OData service that is not on its own machine to the host and port it reached the locator at.
        /// Each host serves as many sessions and calls at once as a .NET Framework 4 host does by default.
        /// </summary>
        public static DasHost Start(string dataFile, int httpPort, int tcpPort)
        {
            var host = new DasHost();
            host.Data = DasData.Load(dataFile);
            var httpBase = "http://localhost:" + httpPort + "/das/";
            host.LocatorHttpUrl = httpBase + "locator";
            var timeSeriesHttp = httpBase + "timeseries";
            string timeSeriesTcp = null;
            if (tcpPort > 0)
            {
                host.LocatorTcpUrl = "net.tcp://localhost:" + tcpPort + "/das/locator";
                timeSeriesTcp = "net.tcp://localhost:" + (tcpPort + 1) + "/das/timeseries";
            }
            host.ODataUrl = "http://" + Environment.MachineName + ":" + httpPort + "/das/odata.svc";

            host.TimeSeries = new TimeSeriesService(host.Data);
            host.timeSeriesHost = new ServiceHost(host.TimeSeries);
            host.timeSeriesHost.AddServiceEndpoint(typeof(IWCFTimeSeries), new BasicHttpBinding(), timeSeriesHttp);
            if (timeSeriesTcp != null)
            {
                host.timeSeriesHost.AddServiceEndpoint(typeof(IWCFTimeSeries), NetTcpTransport.Over(new NetTcpBinding(SecurityMode.None)), timeSeriesTcp);
            }
            Open(Throttle(host.timeSeriesHost));

            var locator = new LocatorService(host.Data, timeSeriesTcp ?? timeSeriesHttp, timeSeriesHttp, host.ODataUrl);
            host.locatorHost = new ServiceHost(locator);
            host.locatorHost.AddServiceEndpoint(typeof(IDataAccessServiceLocator), new BasicHttpBinding(), host.LocatorHttpUrl);
            if (host.LocatorTcpUrl != null)
            {
                host.locatorHost.AddServiceEndpoint(typeof(IDataAccessServiceLocator), NetTcpTransport.Over(new NetTcpBinding(SecurityMode.None)), host.LocatorTcpUrl);
            }
            Open(Throttle(host.locatorHost));

            if (host.ODataUrl != null)
            {
                host.odata = new ODataService(host.Data, host.ODataUrl);
                host.odata.Start();
            }
            return host;
        }

        /// <summary>
        /// The service throttling of a .NET Framework 4 host: 100 sessions and 16 calls per processor (Mono's host
        /// serves 10 sessions, and a client keeps one open per time-series call until it is disposed).
        /// </summary>
        private static ServiceHost Throttle(ServiceHost host)
        {
            host.Description.Behaviors.Remove<ServiceThrottlingBehavior>();
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior
            {
                MaxConcurrentSessions = 100 * Environment.ProcessorCount,
                MaxConcurrentCalls = 16 * Environment.ProcessorCount,
                MaxConcurrentInstances = 116 * Environment.ProcessorCount,
            });
            return host;
        }

        /// <summary>
        /// Opens the host with a <see cref="SerialFormatter"/> on each operation, then the single instance context of each
        /// endpoint: Mono opens it on the first request, and of two first requests at once one fails.
        /// </summary>
        private static void Open(ServiceHost host)
        {
            foreach (var operation in host.Description.Endpoints.SelectMany(e => e.Contract.Operations).Distinct())
                operation.Behaviors.Add(new SerialFormatter());
            host.Open();
            foreach (ChannelDispatcher dispatcher in host.ChannelDispatchers)
            {
                foreach (var endpoint in dispatcher.Endpoints)
                {
                    if (endpoint.DispatchRuntime.SingletonInstanceContext?.State == CommunicationState.Created)
                        endpoint.DispatchRuntime.SingletonInstanceContext.Open();
                }
            }
        }

        public void Dispose()
        {
            odata?.Stop();
            foreach (var h in new[] { locatorHost, timeSeriesHost })
            {
                try
                {
                    h?.Close();
                }
                catch (Exception)
                {
                    h?.Abort();
                }
            }
        }
    }
}
