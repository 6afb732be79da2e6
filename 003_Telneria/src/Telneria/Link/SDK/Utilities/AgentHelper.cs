using System;

namespace Telneria.Link.SDK.Utilities
{
    public class AgentHelper
    {
        readonly string agentName;
        /// <summary>
        /// Read once, when the helper is created.
        /// </summary>
        readonly string machineName = Environment.MachineName;

        /// <summary>
        /// Constructor for the AgentHelper class.
        /// </summary>
        /// <param name="agentName">The name of the agent</param>
        public AgentHelper(string agentName)
        {
            this.agentName = agentName;
        }

        /// <summary>
        /// Builds the string that describes the agent.
        /// </summary>
        /// <returns>
        /// Returns the agent name and the machine name
        /// </returns>
        public string AgentIdentification => agentName + ": " + machineName;
    }
}
