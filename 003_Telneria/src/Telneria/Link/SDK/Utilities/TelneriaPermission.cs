/*
 * Holds one identity's read and write flags for data and metadata and renders them as an identity,
 * a colon and a comma-separated flag list.
 */
using System.Collections.Generic;
using System.Text;

namespace Telneria.Link.SDK.Utilities
{
    public class TelneriaPermission
    {
        public TelneriaPermission(){}

        public string Identity { get; set;  }
        public bool ReadData { get; set; }
        public bool ReadMetadata { get; set; }
        public bool WriteData { get; set; }
        public bool WriteMetadata { get; set; }

        /// <summary>
        /// True when no flag is set, whatever Identity holds.
        /// </summary>
        public bool IsEmpty()
        {
            return (!ReadData && !ReadMetadata && !WriteData && !WriteMetadata);
        }

        /// <summary>
        /// Flags appear in the fixed order rd, r, wd, w; e.g. ReadData and WriteMetadata on
        /// identity 'u1' give 'u1:rd,w', and no flags give 'u1:'.
        /// </summary>
        public string ToTelneriaString()
        {
            var flags = new List<string>();
            if (ReadData)  flags.Add("rd");
            if (ReadMetadata) flags.Add("r");
            if (WriteData) flags.Add("wd");
            if (WriteMetadata) flags.Add("w");

            var result = new StringBuilder();
            result.Append(Identity);
            result.Append(":");
            result.Append(string.Join(",", flags));
            return result.ToString();
        }
    }
}
