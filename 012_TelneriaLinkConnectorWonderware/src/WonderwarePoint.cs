/*
 * Describes one historian tag through read-only properties: ID, names, interpolation, data type,
 * description and units. The full constructor sets them all. CreateFromDataReader builds a new
 * point from the TagName column alone, so every other property of a point read that way stays
 * null.
 */
using Telneria.Link.Connector.Wonderware.Interfaces;
using System.Data;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwarePoint : ICreateFromDataReader<WonderwarePoint>
    {
        public string ID { get; private set; }
        public string Name { get; private set; }
        public string HierarchicalName { get; private set; }
        public string TagInterpolation { get; private set; }
        public string DataType { get; private set; }
        public string Description { get; private set; }
        public string Units { get; private set; }

        public WonderwarePoint()
        { }

        /// <summary>
        /// Units defaults to an empty string when EU is omitted. Note that description comes before
        /// dataType in the parameter order, the reverse of the property order.
        /// </summary>
        public WonderwarePoint(string id, string name, string hierarchicalName, string description, string dataType, string tagInterpolation, string EU="")
        {
            ID = id;
            Name = name;
            HierarchicalName = hierarchicalName;
            TagInterpolation = tagInterpolation;
            Description = description;
            DataType = dataType;
            Units = EU;
        }

        public WonderwarePoint CreateFromDataReader(IDataReader reader)
        {
            var newObj = new WonderwarePoint()
            {
                Name = reader["TagName"].ToString()
            };

            return newObj;
        }
    }
}
