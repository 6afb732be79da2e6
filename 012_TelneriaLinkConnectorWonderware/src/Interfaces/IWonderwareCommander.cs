using System;
using System.Collections.Generic;
using Telneria.Link.Connector.Wonderware.Config;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.Wonderware.Interfaces
{
    public interface IWonderwareCommander
    {
        /// <summary>
        /// Max number of rows that will be returned from the SQL server per query.
        /// </summary>
        int MaxRowsPerQuery { get; }
        
        /// <summary>
        /// Sets the sql connection configuration and initiates the connection.
        /// </summary>
        /// <param name="serverConfig"> Configuration used for the Wonderware connection</param>
        /// <param name="agent"> SDK Agent Service Interface for utility functions</param>
        void Connect(WonderwareServerConfigV1 serverConfig, IAgentService agent);

        /// <summary>
        /// Checks if the connection to a Wonderware Aveva database is open or closed.
        /// </summary>
        /// <returns>
        /// bool - true if it's open, false if not.
        /// </returns>
        bool IsConnected();

        /// <summary>
        /// Counts the number of points to be enumerated by EnumeratePoints.
        /// </summary>
        /// <returns>The number of points</returns>
        int CountPoints();

        /// <summary>
        /// Returns a IEnumerable with the samples (value + timestamp) for one specific
        /// point and a given timestamp range, and within bounds of the max queries limit.
        /// </summary>
        /// <param name="getSamplesParameters">Utility class containg arguments to be used when getting sample data. Represents the start/end time of the samples to obtain as well as a max return count</param>
        /// <param name="pointId"> Unique ID of the point/tag to obtain sample data for</param>
        /// <param name="setLatestKey"> Action called when the enumeration is being completed, which updates the status message to be the timestamp of the lastest obtained sample</param>
        /// <param name="tightStart">
        /// Timestamp to start querying samples at, regardless if the sample start time is
        /// truncated by max samples
        /// </param>
        /// <returns>An IEnumerable of Samples</returns>
        IEnumerable<Sample> GetSamplesInternal(GetSamplesParameters getSamplesParameters, string pointId, Action<TimeInstant> setLatestKey, TimeInstant tightStart = null);

        /// <summary>
        /// Returns an IEnumerable of points read from the tag tables.
        /// </summary>
        /// <param name="importHierarchy"> true if hierarchy information should be included in the query to construct tags while enumerating, false otherwise</param>
        /// <returns>
        /// An iterable that returns the points
        /// </returns>
        IEnumerable<WonderwarePoint> EnumeratePoints(bool importHierarchy);

        /// <summary>
        /// Gets a reference to the public namespace sql handler
        /// </summary>
        /// <param name="sqlCommandString"> The sql query used when acquiring nameSpace records </param>
        /// <param name="recordLimit"> The limit on number of records to acquire when executing the sql query</param>
        /// <returns>WonderwarePublicNameSpaceSqlCommandHandler</returns>
        SqlCommandHandler<WonderwarePublicNameSpaceRecord> WonderwarePublicNameSpaceSqlCommandHandler(string sqlCommandString,
            int recordLimit);
        
        /// <summary>
        /// Gets a reference to the point sql handler
        /// </summary>
        /// <param name="sqlCommandString"> The sql query used when acquiring point records </param>
        /// <param name="recordLimit"> The limit on number of records to acquire when executing the sql query</param>
        /// <returns>WonderwarePointSqlCommandHandler</returns>
        SqlCommandHandler<WonderwarePoint> WonderwarePointSqlCommandHandler(string sqlCommandString,
            int recordLimit);

        /// <summary>
        /// Close the sql connection.
        /// </summary>
        void Close();
    }
}
