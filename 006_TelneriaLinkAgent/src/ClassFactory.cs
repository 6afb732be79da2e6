/*
 * Builds the agent's main objects through virtual methods, so a subclass can substitute any of
 * them. Most methods are plain constructor calls. The connection pool method logs operating system
 * details and gives the pool a delegate that, for each pool member index, picks a WebSocket
 * connection class by OS version and passes it the same link URL, auth manager, certificate path
 * and identification settings.
 */
using System.Reflection;
using JetBrains.Annotations;
using log4net;
using OsInfo;
using OsInfo.Extensions;
using Telneria.Link.Agent.Interfaces;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.Agent
{
    [UsedImplicitly]
    public class ClassFactory
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public virtual Program CreateProgram()
        {
            return new Program();
        }

        public virtual IAgent CreateAgent()
        {
            return new Agent();
        }

        public virtual IConnectorLoader CreateConnectorLoader()
        {
            return new ConnectorLoader();
        }

        public virtual ITelneriaWsConnectionPool CreateTelneriaWsConnectionPool(string linkURL, ILoginAuthManager loginAuthManager, string certPath, bool isRemoteAgent, string agentIdentification, ITelneriaApiProvider apiProvider)
        {
			var currentOs = System.Environment.OSVersion;

			log.InfoFormat("OS Information: Version:      {0}", currentOs);
			// The cast to object lets ?? supply the "(null)" text when no service pack version is
			// returned.
			log.InfoFormat("OS Information: Service Pack: {0}", (object) currentOs.GetServicePackVersion() ?? "(null)");
			log.InfoFormat("OS Information: 64-bit:       {0}", currentOs.Is64Bit());

			return new TelneriaWsConnectionPool(linkURL, loginAuthManager, apiProvider, (pool, poolMemberIndex) =>
			{
				// currentOs is captured when the pool is created, so every member the delegate
				// builds takes the same branch.
				if (currentOs.IsGreaterThanOrEqualTo(OsVersion.Windows8Server2012))
				{
					log.Info("Windows Server 2012 or later detected, using DotNetWebSocketConnection (for proxy server support)");
					return new DotNetWebSocketConnection(pool, poolMemberIndex, linkURL, loginAuthManager, certPath, isRemoteAgent, agentIdentification);
				}

				log.Info("Windows Server 2012 or later NOT detected, using WebSocket4NetConnection (no proxy server support!)");
				return new WebSocket4NetConnection(pool, poolMemberIndex, linkURL, loginAuthManager, certPath, isRemoteAgent, agentIdentification);
			});
		}

		public virtual ITelneriaHttpConnection CreateTelneriaHttpConnection(string restURL, ILoginAuthManager loginAuthManager, string certPath, ITelneriaApiProvider apiProvider, ITelneriaApiProvider indexingApiProvider)
        {
            return new TelneriaHttpConnection(restURL, loginAuthManager, certPath, apiProvider, indexingApiProvider);
        }
    }
}
