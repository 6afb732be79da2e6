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
    /// One page of datasources.
    /// </summary>
    [DataContract]
    public class DatasourceOutputListV1 : IEquatable<DatasourceOutputListV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Datasources
        /// </summary>
        [DataMember(Name="datasources", EmitDefaultValue=false)]
        public List<DatasourceOutputV1> Datasources { get; set; }

        /// <summary>
        /// Gets or Sets Next
        /// </summary>
        [DataMember(Name="next", EmitDefaultValue=false)]
        public string Next { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceOutputListV1" /> class.
        /// </summary>
        public DatasourceOutputListV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatasourceOutputListV1" /> class.
        /// </summary>
        /// <param name="Datasources">Datasources.</param>
        /// <param name="Next">Next.</param>
        public DatasourceOutputListV1(List<DatasourceOutputV1> Datasources = null, string Next = null)
        {
            this.Datasources = Datasources;
            this.Next = Next;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class DatasourceOutputListV1 {\n");
            sb.Append("  Datasources: ").Append(Datasources).Append("\n");
            sb.Append("  Next: ").Append(Next).Append("\n");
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
            return this.Equals(obj as DatasourceOutputListV1);
        }

        /// <summary>
        /// Returns true if DatasourceOutputListV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of DatasourceOutputListV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(DatasourceOutputListV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Datasources == other.Datasources ||
                    this.Datasources != null &&
                    other.Datasources != null &&
                    this.Datasources.SequenceEqual(other.Datasources)
                ) && 
                (
                    this.Next == other.Next ||
                    this.Next != null &&
                    this.Next.Equals(other.Next)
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
                if (this.Datasources != null)
                    foreach (var item in this.Datasources)
                        hash = hash * 59 + (item == null ? 0 : item.GetHashCode());
                if (this.Next != null)
                    hash = hash * 59 + this.Next.GetHashCode();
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
