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
    /// A single sample.
    /// </summary>
    [DataContract]
    public class GetSampleOutputV1 : IEquatable<GetSampleOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets Sample
        /// </summary>
        [DataMember(Name="sample", EmitDefaultValue=false)]
        public SampleOutputV1 Sample { get; set; }

        /// <summary>
        /// Gets or Sets StatusMessage
        /// </summary>
        [DataMember(Name="statusMessage", EmitDefaultValue=false)]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSampleOutputV1" /> class.
        /// </summary>
        public GetSampleOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetSampleOutputV1" /> class.
        /// </summary>
        /// <param name="Sample">Sample.</param>
        /// <param name="StatusMessage">StatusMessage.</param>
        public GetSampleOutputV1(SampleOutputV1 Sample = null, string StatusMessage = null)
        {
            this.Sample = Sample;
            this.StatusMessage = StatusMessage;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class GetSampleOutputV1 {\n");
            sb.Append("  Sample: ").Append(Sample).Append("\n");
            sb.Append("  StatusMessage: ").Append(StatusMessage).Append("\n");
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
            return this.Equals(obj as GetSampleOutputV1);
        }

        /// <summary>
        /// Returns true if GetSampleOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of GetSampleOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GetSampleOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.Sample == other.Sample ||
                    this.Sample != null &&
                    this.Sample.Equals(other.Sample)
                ) && 
                (
                    this.StatusMessage == other.StatusMessage ||
                    this.StatusMessage != null &&
                    this.StatusMessage.Equals(other.StatusMessage)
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
                if (this.Sample != null)
                    hash = hash * 59 + this.Sample.GetHashCode();
                if (this.StatusMessage != null)
                    hash = hash * 59 + this.StatusMessage.GetHashCode();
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
