namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// One asset a formula depends on: its path (ancestor names joined with backslashes) and the id of its last
    /// ancestor, as listed by TelneriaWrapper.GetDependencyList for the editor.
    /// </summary>
    public class AssetDependencies
    {
        public string name;
        public string id;

        public AssetDependencies(string name, string id)
        {
            this.name = name;
            this.id = id;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
