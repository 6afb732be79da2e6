using System.Collections.Generic;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Holds a name, an approval flag and free-form properties, and is unapproved by default.
    /// </summary>
    public class ExportDefinitionV1
    {
        // The name of the export definition
        public string Name;

        // Indicates whether this definition has been approved to be exported
        public bool Approved = false;

        // The properties of the definition
        public Dictionary<string, object> Properties = new Dictionary<string, object>();
    }
}
