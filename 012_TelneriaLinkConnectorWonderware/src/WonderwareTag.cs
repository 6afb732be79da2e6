/*
 * Builds one tag from the current row of a data reader: database nulls become null strings.
 * HierarchicalName, RawType and InterpolationType may be absent from the row, because only the
 * hierarchy query returns HierarchicalName and the InSQL query leaves out the other two. Reading a
 * missing column throws, and that exception is caught and stored as null. TagName, Description,
 * TagType and EUKey have no such guard, so a row without them throws.
 */
using System;
using System.Data;
using Telneria.Link.Connector.Wonderware.Interfaces;

namespace Telneria.Link.Connector.Wonderware
{
    public class WonderwareTag : ICreateFromDataReader<WonderwareTag>
    {
        public string TagName { get; set; }
        public string TagDescription { get; set; }
        public string HierarchicalName { get; set; }
        public string TagType { get; set; }
        public string RawType { get; set; }
        public string InterpolationType { get; set; }
        public string EUKey { get; set; }

        public WonderwareTag CreateFromDataReader(IDataReader reader)
        {
            // Turns both a .NET null and DBNull into null, and any other value into its ToString
            // form.
            Func<object, string> getDbValue = dbValue => dbValue != null && !(dbValue is DBNull)
                ? dbValue.ToString()
                : null;

            string hierarchicalName;
            try
            {
                // Only the hierarchy import query selects this column, so a failed lookup is
                // treated as "not requested".
                hierarchicalName = getDbValue(reader["HierarchicalName"]);
            }
            catch
            {
                hierarchicalName = null;
            }

            // RawType and InterpolationType are not in the InSQL query; their absence likewise
            // yields null.
            Func<string, string> getOptionalDbValue = column =>
            {
                try
                {
                    return getDbValue(reader[column]);
                }
                catch
                {
                    return null;
                }
            };

            return new WonderwareTag
            {
                TagName = getDbValue(reader["TagName"]),
                TagDescription = getDbValue(reader["Description"]),
                TagType = getDbValue(reader["TagType"]),
                RawType = getOptionalDbValue("RawType"),
                InterpolationType = getOptionalDbValue("InterpolationType"),
                HierarchicalName = hierarchicalName,
                EUKey = getDbValue(reader["EUKey"])
            };
        }
    }
}
