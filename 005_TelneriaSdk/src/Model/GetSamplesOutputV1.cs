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
    /// One page of samples.
    /// </summary>
    [DataContract]
    public class GetSamplesOutputV1 : IEquatable<GetSamplesOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Next
        /// </summary>
        [DataMember(Name="next", EmitDefaultValue=false)]
        public string Next { get; set; }

        /// <summary>
        /// Gets or Sets Samples
        /// </summary>
        [DataMember(Name="samples", EmitDefaultValue=false)]
        public List<SampleOutputV1> Samples { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSamplesOutputV1" /> class.
        /// </summary>
        public GetSamplesOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSamplesOutputV1" /> class.
        /// </summary>
        /// <param name="Next">Next.</param>
        /// <param name="Samples">Samples.</param>
        public GetSamplesOutputV1(string Next = null, List<SampleOutputV1> Samples = null)
        {
            this.Next = Next;
            this.Samples = Samples;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetSamplesOutputV1 {\n");
            sb.Append("  Next: ").Append(Next).Append("\n");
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
            return this.Equals(obj as GetSamplesOutputV1);
        }

        /// <summary>
        /// Returns true if GetSamplesOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of GetSamplesOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetSamplesOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Next == other.Next ||
                    this.Next != null &&
                    this.Next.Equals(other.Next)
                ) && 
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
                if (this.Next != null)
                    hash = hash * 59 + this.Next.GetHashCode();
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
