/*
 * Holds one engineering-unit row: an EUKey and its Unit text. CreateFromDataReader reads both
 * columns of the reader's current row as strings into a new instance, leaving the instance it is
 * called on unchanged.
 */
using Telneria.Link.Connector.Wonderware.Interfaces;
using System.Data;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareEngineeringUnit : ICreateFromDataReader<WonderwareEngineeringUnit>
    {
        public string EUKey { get; set; }
        public string Unit { get; set; }

        public WonderwareEngineeringUnit CreateFromDataReader(IDataReader reader)
        {
            var newObj = new WonderwareEngineeringUnit()
            {
                EUKey = reader["EUKey"].ToString(),
                Unit = reader["Unit"].ToString()
            };

            return newObj;
        }
    }
}
