using Telneria.Sdk.Model;

namespace Telneria.Link.Connector.DAS.DataStore
{
    /// <summary>
    /// One component of a tag's asset path: its name and, once built, the asset put for it.
    /// </summary>
    public class PathItem
    {
        public string name;
        public PutAssetInputV1 assetInput;
    }
}
