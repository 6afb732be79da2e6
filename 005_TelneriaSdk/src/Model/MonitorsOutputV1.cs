using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using OpenAPIDateConverter = Telneria.Sdk.Client.OpenAPIDateConverter;

namespace Telneria.Sdk.Model {
    /// <summary>
    /// MonitorsOutputV1
    /// </summary>
    [DataContract]
    public class MonitorsOutputV1 : IEquatable<MonitorsOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorsOutputV1" /> class.
        /// </summary>
        public MonitorsOutputV1() : this((List<string>)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorsOutputV1" /> class.
        /// </summary>
        /// <param name="MonitorPaths">MonitorPaths.</param>
        public MonitorsOutputV1(List<string> MonitorPaths = null)
        {
            // The list is kept by reference, not copied. Null means the "monitorPaths" key is
            // absent from the JSON.
            this.MonitorPaths = MonitorPaths;
        }
        
        /// <summary>
        /// Gets or Sets MonitorPaths
        /// </summary>
        [DataMember(Name="monitorPaths", EmitDefaultValue=false)]
        public List<string> MonitorPaths { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class MonitorsOutputV1 {\n");
            // A list prints its type name, so the paths themselves do not appear here; a null list
            // prints nothing.
            sb.Append("  MonitorPaths: ").Append(MonitorPaths).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) {
            return this.Equals(obj as MonitorsOutputV1);
        }

        /// <summary>
        /// Returns true if MonitorsOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of MonitorsOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MonitorsOutputV1 other) {
            if (other == null)
                return false;

            // Paths must match one for one, in the same order, with ordinal string comparison. The
            // same reference or both null is equal, and a null list never equals an empty one.
            return 
                (
                    this.MonitorPaths == other.MonitorPaths ||
                    this.MonitorPaths != null && other.MonitorPaths != null &&
                    this.MonitorPaths.SequenceEqual(other.MonitorPaths)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // A null list leaves the seed 41; otherwise the result is 41 * 59 + the list's
                // hash, i.e. 2419 + hash.
                int hash = 41;
                if (this.MonitorPaths != null)
                    foreach (var item in this.MonitorPaths)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rules are declared, so validation always returns an empty sequence.
            yield break;
        }
    }
}
