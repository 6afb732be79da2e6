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
    /// The licence status of the server, with the state of each additional feature.
    /// </summary>
    [DataContract]
    public class LicenseStatusOutputV1 : IEquatable<LicenseStatusOutputV1>, IValidatableObject
    {
        /// <summary>
        /// Gets or Sets AdditionalFeatures
        /// </summary>
        [DataMember(Name="additionalFeatures", EmitDefaultValue=false)]
        public List<LicensedFeatureStatusOutputV1> AdditionalFeatures { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStatusOutputV1" /> class.
        /// </summary>
        public LicenseStatusOutputV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseStatusOutputV1" /> class.
        /// </summary>
        /// <param name="AdditionalFeatures">AdditionalFeatures.</param>
        public LicenseStatusOutputV1(List<LicensedFeatureStatusOutputV1> AdditionalFeatures = null)
        {
            this.AdditionalFeatures = AdditionalFeatures;
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class LicenseStatusOutputV1 {\n");
            sb.Append("  AdditionalFeatures: ").Append(AdditionalFeatures).Append("\n");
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
            return this.Equals(obj as LicenseStatusOutputV1);
        }

        /// <summary>
        /// Returns true if LicenseStatusOutputV1 instances are equal
        /// </summary>
        /// <param name="other">Instance of LicenseStatusOutputV1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(LicenseStatusOutputV1 other)
        {
            if (other == null)
                return false;

            return 
                (
                    this.AdditionalFeatures == other.AdditionalFeatures ||
                    this.AdditionalFeatures != null &&
                    other.AdditionalFeatures != null &&
                    this.AdditionalFeatures.SequenceEqual(other.AdditionalFeatures)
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
                if (this.AdditionalFeatures != null)
                    foreach (var item in this.AdditionalFeatures)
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
