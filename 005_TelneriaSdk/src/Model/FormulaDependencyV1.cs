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
    /// One dependency of a calculated item, with the assets above it.
    /// </summary>
    [DataContract]
    public class FormulaDependencyV1 : IEquatable<FormulaDependencyV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Ancestors
        /// </summary>
        [DataMember(Name="ancestors", EmitDefaultValue=false)]
        public List<ItemPreviewV1> Ancestors { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaDependencyV1" /> class.
        /// </summary>
        public FormulaDependencyV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaDependencyV1" /> class.
        /// </summary>
        /// <param name="Ancestors">Ancestors.</param>
        public FormulaDependencyV1(List<ItemPreviewV1> Ancestors = null)
        {
            this.Ancestors = Ancestors;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FormulaDependencyV1 {\n");
            sb.Append("  Ancestors: ").Append(Ancestors).Append("\n");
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
            return this.Equals(obj as FormulaDependencyV1);
        }

        /// <summary>
        /// Returns true if FormulaDependencyV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of FormulaDependencyV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FormulaDependencyV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Ancestors == other.Ancestors ||
                    this.Ancestors != null &&
                    other.Ancestors != null &&
                    this.Ancestors.SequenceEqual(other.Ancestors)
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
                if (this.Ancestors != null)
                    foreach (var item in this.Ancestors)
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
