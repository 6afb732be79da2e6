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
    /// The result of running a formula: samples or capsules, with metadata about the result.
    /// </summary>
    [DataContract]
    public class FormulaRunOutputV1 : IEquatable<FormulaRunOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Capsules
        /// </summary>
        [DataMember(Name="capsules", EmitDefaultValue=false)]
        public CapsulesOutputV1 Capsules { get; set; }

        /// <summary>
        /// Gets or Sets Metadata
        /// </summary>
        [DataMember(Name="metadata", EmitDefaultValue=false)]
        public Dictionary<string, string> Metadata { get; set; }

        /// <summary>
        /// Gets or Sets Samples
        /// </summary>
        [DataMember(Name="samples", EmitDefaultValue=false)]
        public GetSamplesOutputV1 Samples { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaRunOutputV1" /> class.
        /// </summary>
        public FormulaRunOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaRunOutputV1" /> class.
        /// </summary>
        /// <param name="Capsules">Capsules.</param>
        /// <param name="Metadata">Metadata.</param>
        /// <param name="Samples">Samples.</param>
        public FormulaRunOutputV1(CapsulesOutputV1 Capsules = null, Dictionary<string, string> Metadata = null, GetSamplesOutputV1 Samples = null)
        {
            this.Capsules = Capsules;
            this.Metadata = Metadata;
            this.Samples = Samples;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FormulaRunOutputV1 {\n");
            sb.Append("  Capsules: ").Append(Capsules).Append("\n");
            sb.Append("  Metadata: ").Append(Metadata).Append("\n");
            sb.Append("  Samples: ").Append(Samples).Append("\n");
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
            return this.Equals(obj as FormulaRunOutputV1);
        }

        /// <summary>
        /// Returns true if FormulaRunOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of FormulaRunOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FormulaRunOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Capsules == other.Capsules ||
                    this.Capsules != null &&
                    this.Capsules.Equals(other.Capsules)
                ) && 
                (
                    this.Metadata == other.Metadata ||
                    this.Metadata != null &&
                    other.Metadata != null &&
                    this.Metadata.SequenceEqual(other.Metadata)
                ) && 
                (
                    this.Samples == other.Samples ||
                    this.Samples != null &&
                    this.Samples.Equals(other.Samples)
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
                if (this.Capsules != null)
                    hash = hash * 59 + this.Capsules.GetHashCode();
                if (this.Metadata != null)
                    foreach (var item in this.Metadata)
                        hash = hash * 59 + item.GetHashCode();
                if (this.Samples != null)
                    hash = hash * 59 + this.Samples.GetHashCode();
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
