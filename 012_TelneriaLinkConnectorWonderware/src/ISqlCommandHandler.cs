using System.Collections.Generic;

namespace Telneria.Link.Connector.Wonderware
{
    /// <summary>
    /// Interface for Commanders that inherit from SqlCommander for how to create
    /// different objects from sql commands.
    /// </summary>
    public interface ISqlCommandHandler
    {
        /// <summary>
        /// Creates a WonderwaresSample enumerator from a sql command.
        /// </summary>
        /// <param name="connectionString"> The sql connection string </param>
        /// <param name="commandString"> The sql query command to execute.</param>
        /// <param name="maxRows"> The result set limit used by sql</param>
        /// <returns> IEnumerable of WonderwareSample</returns>
        IEnumerable<WonderwareSample> WonderwareSampleHandler(string connectionString, string commandString,
            int maxRows);

        /// <summary>
        /// Creates a WonderwareTag enumerator from a sql command.
        /// </summary>
        /// <param name="connectionString"> The sql connection string </param>
        /// <param name="commandString"> THe sql query command to execute.</param>
        /// <param name="maxRows"> The result set limit used by sql</param>
        /// <returns> IEnumerable of WonderwareTag</returns>
        IEnumerable<WonderwareTag> WonderwareTagHandler(string connectionString, string commandString,
            int maxRows);

        /// <summary>
        /// Creates a WonderwarePoint enumerator from a sql command.
        /// </summary>
        /// <param name="connectionString"> The sql connection string </param>
        /// <param name="commandString"> THe sql query command to execute.</param>
        /// <param name="maxRows"> The result set limit used by sql</param>
        /// <returns> IEnumerable of WonderwarePoint</returns>
        IEnumerable<WonderwarePoint> WonderwarePointHandler(string connectionString, string commandString,
            int maxRows);

        
        /// <summary>
        /// Creates a WonderwarePoint scalar from a sql command.
        /// </summary>
        /// <param name="connectionString"> The sql connection string </param>
        /// <param name="commandString"> THe sql query command to execute.</param>
        /// <param name="maxRows"> The result set limit used by sql</param>
        /// <returns> The scalar result of the query</returns>
        object WonderwarePointHandlerScalar(string connectionString, string commandString,
            int maxRows);

        
        /// <summary>
        /// Creates a WonderwareEngineeringUnit enumerator from a sql command.
        /// </summary>
        /// <param name="connectionString"> The sql connection string </param>
        /// <param name="commandString"> THe sql query command to execute.</param>
        /// <param name="maxRows"> The result set limit used by sql</param>
        /// <returns> IEnumerable of WonderwareEngineeringUnit</returns>
        IEnumerable<WonderwareEngineeringUnit> WonderwareEngineeringUnitHandler(string connectionString,
            string commandString,
            int maxRows);
    }
}
