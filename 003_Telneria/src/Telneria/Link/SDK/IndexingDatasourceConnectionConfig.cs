using System.Collections.Generic;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK
{
    /// <summary>
    /// Base class for all indexing datasource connection configuration classes.
    /// </summary>
    public class IndexingDatasourceConnectionConfig : DatasourceConnectionConfig
    {
        /// <summary>
        /// Defaults to a new schedule, so a config without an Indexing section still indexes
        /// weekly, starting now.
        /// </summary>
        public IndexingSchedule Indexing { get; set; } = new IndexingSchedule();
        public List<PropertyTransformer.Spec> Transforms { get; set; }
    }
}
