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
    /// Samples that replace the stored samples of a signal over their range.
    /// </summary>
    [DataContract]
    public class SamplesOverwriteInputV1 : IEquatable<SamplesOverwriteInputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Samples
        /// </summary>
        [DataMember(Name="samples", EmitDefaultValue=false)]
        public List<SampleInputV1> Samples { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SamplesOverwriteInputV1" /> class.
        /// </summary>
        public SamplesOverwriteInputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SamplesOverwriteInputV1" /> class.
        /// </summary>
        /// <param name="Samples">Samples.</param>
        public SamplesOverwriteInputV1(List<SampleInputV1> Samples = null)
        {
            this.Samples = Samples;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class SamplesOverwriteInputV1 {\n");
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
            return this.Equals(obj as SamplesOverwriteInputV1);
        }

        /// <summary>
        /// Returns true if SamplesOverwriteInputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of SamplesOverwriteInputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(SamplesOverwriteInputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Samples == other.Samples ||
                    this.Samples != null &&
                    other.Samples != null &&
                    this.Samples.SequenceEqual(other.Samples)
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
                if (this.Samples != null)
                    foreach (var item in this.Samples)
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
