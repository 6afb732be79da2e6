/*
 * Reads a JSON feed through the base JsonReader parser into a caller-supplied DataTable, turning
 * each typed entity into a row whose columns are matched by property name. The base parser drives
 * the whole read; these overrides only decide what is created and where values go.
 */
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DataAccessServiceClientLibrary.JSON.NET
{
    public class DataTableReader : JsonReader
    {
        DataTable table;

        public DataTableReader(string url, DataTable table)
            : base(url)
        {
            this.table = table;
        }

        /// <summary>
        /// Every collection, at any nesting depth, resolves to this same table, so all rows end up
        /// in it.
        /// </summary>
        protected override object CreateCollection(MetaData metaData, object entry)
        {
            return table;
        }

        protected override bool TryAddEntity(object collection, object entity)
        {
            if (collection is DataTable && entity is DataRow)
            {
                (collection as DataTable).Rows.Add(entity as DataRow);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Only entities whose metadata carried a type become rows; untyped ones stay base
        /// dictionaries, which TryAddEntity then refuses to add.
        /// </summary>
        protected override object CreateEntity(MetaData metaData)
        {
            if (metaData == null || metaData.EntityType == null)
                return base.CreateEntity(metaData);

            return table.NewRow();
        }

        protected override bool TrySetPropertyValue(object entity, string name, object value)
        {
            // set up to work with DataRows
            if (entity is DataRow)
            {
                try
                {
                    // A property with no matching column, or a value the column rejects (caught
                    // below), is dropped and reported as false.
                    DataColumn c = table.Columns[name];
                    if (c == null)
                    {
                        return false;
                    }
                    (entity as DataRow)[c] = value;
                    return true;
                }
                catch { return false; }
            }
            else
                return base.TrySetPropertyValue(entity, name, value);
        }

        /// <summary>
        /// Returning the raw name means any non-null type string marks an entity for a row.
        /// </summary>
        protected override object GetEntityType(string name)
        {
            // EntityType will be fully qualified
            return name;
        }
    }

}
