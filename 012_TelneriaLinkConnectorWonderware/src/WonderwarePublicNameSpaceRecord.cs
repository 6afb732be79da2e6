/*
 * Holds one public namespace row as a Name with integer NameKey and ParentKey values.
 * CreateFromDataReader reads the three columns of the reader's current row into a new instance,
 * leaving the instance it is called on unchanged.
 */
using System;
using System.Data;
using Telneria.Link.Connector.Wonderware.Interfaces;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwarePublicNameSpaceRecord : ICreateFromDataReader<WonderwarePublicNameSpaceRecord>
    {
        public string Name { get; set; }
        public int NameKey { get; set; }
        public int ParentKey { get; set; }

        public WonderwarePublicNameSpaceRecord()
        {
        }

        public WonderwarePublicNameSpaceRecord(string name, int nameKey, int parentKey)
        {
            this.Name = name;
            this.NameKey = nameKey;
            this.ParentKey = parentKey;
        }

        /// <summary>
        /// Both keys go through Convert.ToInt32, so a DBNull or non-numeric key throws instead of
        /// becoming zero.
        /// </summary>
        public WonderwarePublicNameSpaceRecord CreateFromDataReader(IDataReader reader)
        {
            var newObj = new WonderwarePublicNameSpaceRecord(
                reader["Name"].ToString(),
                Convert.ToInt32(reader["NameKey"]),
                Convert.ToInt32(reader["ParentKey"]));
            return newObj;
        }
    }
}
