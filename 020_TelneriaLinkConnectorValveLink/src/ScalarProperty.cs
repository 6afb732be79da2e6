/*
 * Shapes of the query server's index results. ItemMetadata holds the shared UniqueId, Name and
 * Description. Signals add scalar name-value properties, interpolation hints and a unit, while
 * assets add nothing. TreeRelationship links a child to a parent by unique id. TreeStructure
 * carries one array of each kind, and the connection reads the array that matches each query.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.ValveLink
{
    public class ScalarProperty
    {
        public ScalarProperty()
        {
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ItemMetadata
    {
        public ItemMetadata() { }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class SignalMetadata : ItemMetadata
    {
        public SignalMetadata() { }

        /// <summary>
        /// Null unless set; the connection calls Select and Find on it, so every signal needs a
        /// list.
        /// </summary>
        public List<ScalarProperty> Properties { get; set; }

        public string RecommendedInterpolationMethod { get; set; }

        public string RecommendedMaximumInterpolation { get; set; }

        public string UnitOfMeasure { get; set; }
    }

    public class AssetMetadata : ItemMetadata
    {
        public AssetMetadata()
        {
        }
    }

    public class TreeRelationship
    {
        public TreeRelationship()
        {
        }
        public string ChildUniqueId { get; set; }
        public string ParentUniqueId { get; set; }
    }

    public class TreeStructure
    {
        public TreeStructure()
        {
            // Every array starts empty rather than null.
            assets = new AssetMetadata[0];
            relationships = new TreeRelationship[0];
            roots = new AssetMetadata[0];
            signals = new SignalMetadata[0];
        }

        public AssetMetadata[] assets { get; set; }
        public TreeRelationship[] relationships { get; set; }
        public AssetMetadata[] roots { get; set; }
        public SignalMetadata[] signals { get; set; }
    }
}
