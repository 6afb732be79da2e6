using System.Data;
using System.Data.SqlClient;
using Telneria.Link.Connector.Wonderware;

namespace Telneria.Link.Connector.Wonderware.Interfaces
{
    /// <summary>
    /// An interface for defining how to create objects from a datareader
    /// </summary>
    /// <typeparam name="TObject"> The type of object to create</typeparam>
    public interface ICreateFromDataReader<TObject>
    {
        /// <summary>
        /// Create an TObject from a datareader object.
        /// </summary>
        /// <param name="reader"> A reference to an initialized datareader object</param>
        /// <returns>An initialized TObject with data from the datareader</returns>
        TObject CreateFromDataReader(IDataReader reader);
    }
}
