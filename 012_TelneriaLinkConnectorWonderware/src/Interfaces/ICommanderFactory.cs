using System;

namespace Telneria.Link.Connector.Wonderware.Interfaces
{
    /// <summary>
    /// ISqlCommanderFactory interface
    /// </summary>
    public interface ICommanderFactory
    {
        /// <summary>
        /// Method for creating an IWonderwareCommander based on the connection mode.
        /// </summary>
        /// <param name="connectionMode"> Type of connection to make, either Archestra or SQL</param>
        /// <returns>IWonderwareCommander</returns>
        IWonderwareCommander CreateCommander(string connectionMode);
    }
}
