using System;
using System.Linq;
using System.Collections.Generic;
using log4net;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.Connector.Wonderware.Resources;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using System.Reflection;

namespace Telneria.Link.Connector.Wonderware
{
    /// <summary>
    /// Component that encapsulates all access to and from a Wonderware server.  Utilizes a WonderwareCommander to access
    /// the Wonderware APIs.
    /// </summary>
    public class WonderwareServer
    {
        private readonly bool importHierarchy;
        protected virtual Wonderware.Interfaces.IWonderwareCommander commander { get; set; }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// For Moq tests, which can't construct an instance of <see cref="Wonderware.Interfaces.ICommanderFactory"/>.
        /// </summary>
        public WonderwareServer() { }

        public WonderwareServer(string connectionMode, bool importHierarchy, Wonderware.Interfaces.ICommanderFactory commanderFactory)
        {
            this.importHierarchy = importHierarchy;

            // The factory picks the commander type from the connection mode string.
            this.Commander = commanderFactory.CreateCommander(connectionMode);
        }

        /// <summary>
        /// Static, so one value is shared by every server instance.
        /// </summary>
        public static bool internalSelection { get; set; } = false;

        public virtual Wonderware.Interfaces.IWonderwareCommander Commander
        {
            get { return commander; }
            set { commander = value; }
        }

        /// <summary>
        /// A connection is diagnosed as a success if the connection to the Platform Modeling and Historian methods
        /// all returned success codes.
        /// </summary>
        /// <param name="serverConfig"></param>
        /// <param name="agent"></param>
        public virtual void Connect(WonderwareServerConfigV1 serverConfig, IAgentService agent)
        {
            try
            {
                // The error is logged with the host and then rethrown, so the caller decides what
                // to do with the failure.
                Commander.Connect(serverConfig, agent);
            }
            catch (Exception ex)
            {
                log.Error("Connection failed for " + serverConfig.Hostname + " : " + ex.Message);
                throw;
            }

            // Check if there was a problem connecting (success or failure)
            if (!Commander.IsConnected())
            {
                throw new ArgumentException("Not connected to Wonderware historian on host " + serverConfig.Hostname + ", with username " + serverConfig.SdkUsername);
            }
        }

        public virtual bool IsConnected()
        {
            return Commander.IsConnected();
        }

        public virtual void Disconnect()
        {
            Commander.Close();
        }

        public virtual int CountPoints()
        {
            return Commander.CountPoints();
        }

        public virtual IEnumerable<WonderwarePoint> EnumeratePoints()
        {
            // The hierarchy flag is fixed at construction from CreateAssetsUsingHierarchicalNames.
            return Commander.EnumeratePoints(importHierarchy);
        }
    }
}
