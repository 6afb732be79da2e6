using System;

namespace Telneria.Link.Connector.AF.Config
{
    /// <summary>
    /// Configuration parameters the database version 1.
    /// </summary>
    public class AFDatabaseConfigV1
    {
        /// <summary>
        /// Name of the database.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Unique identifier, generated using AFDatabse.ID.ToString()
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Whether to sync this database.
        /// </summary>
        public bool Enabled { get; set; }
    }
}
