using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Telneria.Sdk.Model
{
    /// <summary>
    /// The dependencies of a calculated item.
    /// </summary>
    [DataContract]
    public class ItemDependencyOutputV1 : IEquatable<ItemDependencyOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Dependencies
        /// </summary>
        [DataMember(Name="dependencies", EmitDefaultValue=false)]
        public List<FormulaDependencyV1> Dependencies { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDependencyOutputV1" /> class.
        /// </summary>
        public ItemDependencyOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemDependencyOutputV1" /> class.
        /// </summary>
        /// <param name="Dependencies">Dependencies.</param>
        public ItemDependencyOutputV1(List<FormulaDependencyV1> Dependencies = null)
        {
            this.Dependencies = Dependencies;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class ItemDependencyOutputV1 {\n");
            sb.Append("  Dependencies: ").Append(Dependencies).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ItemDependencyOutputV1);
        }

        /// <summary>
        /// Returns true if ItemDependencyOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of ItemDependencyOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ItemDependencyOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Dependencies == other.Dependencies ||
                    this.Dependencies != null &&
                    other.Dependencies != null &&
                    this.Dependencies.SequenceEqual(other.Dependencies)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 41;
                if (this.Dependencies != null)
                    foreach (var item in this.Dependencies)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }

}
